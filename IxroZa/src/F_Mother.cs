/*
 * Base form that the other forms derive from. It gives each one two keyboard shortcuts and a
 * shared rights value. The constructor builds the layout and turns on KeyPreview, so
 * MotherForm_KeyDown sees F1 and F2 even when a child control has focus. F1 maps the active
 * control to a manual page in French or English and opens it through StartOnlineHelp. F2 captures
 * the primary screen, saves it as a PNG and uploads it. m_Rights is static, so every form reads
 * and writes the same value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

////////////////////////////////////////////////////////////
/// Mother form for all forms
////////////////////////////////////////////////////////////
namespace IxroZa
{
    public class F_Mother : Form
    {
        private System.ComponentModel.IContainer components = null;

        public static bool m_InitFont = false;
        /// <summary>
        /// Static, so all forms share one value; it starts with every bit set until SetRights
        /// replaces it.
        /// </summary>
        public static UInt32 m_Rights = UInt32.MaxValue; // rights 

        public F_Mother()
        {
            InitializeComponent();
            this.KeyPreview = true;
        }

        /// <summary>
        /// Although it is called on one form instance, it writes the static field, so the new
        /// rights apply to every form derived from F_Mother at once.
        /// </summary>
        public void SetRights(UInt32 rights)
        {
            m_Rights = rights;
        }

        /// <summary>
        /// Returns 0 when the process starts and 1 on any exception, which is discarded without
        /// being reported. With a null arg the path is started on its own, with no arguments.
        /// </summary>
        public static int StartOnlineHelp(string Path, string arg = null)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();

            try
            {
                if (arg == null) System.Diagnostics.Process.Start(Path);
                else System.Diagnostics.Process.Start(Path, arg);
            }
            catch 
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Only the primary screen is captured, at its own bounds, so other monitors are left out.
        /// The image is written to screenshot.png in the working directory, then uploaded from the
        /// same relative path. Capture and save happen outside the try block, so their errors reach
        /// the caller; only upload errors are shown in a message box.
        /// </summary>
        void CopyScreen(string Destination)
        {
            using (System.Drawing.Bitmap printscreen = new System.Drawing.Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(printscreen as System.Drawing.Image))
            {
                graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, 0, 0, Screen.PrimaryScreen.Bounds.Size, System.Drawing.CopyPixelOperation.SourceCopy);

                printscreen.Save(("screenshot.png"), System.Drawing.Imaging.ImageFormat.Png);
            }

            // send it to the server
            try
            {
                byte[] result;
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    client.Headers.Add("Content-Type", "binary/octet-stream");
                    result = client.UploadFile(Destination, "POST", @".\screenshot.png");
                }
                string s = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
                // The reply counts as success only when its text contains "<head>"; any other
                // reply is shown verbatim as the failure message.
                if (!s.Contains("<head>")) MessageBox.Show("SEND FAILED:\r\n" + s);
                else
                {
                    MessageBox.Show("Screen copy sent to\r\n" + Destination);
                    TelneRo.Tools.Launcher("http://upload.example/LOG/VIEW", true);
                }
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message);
            }
        }

        /// <summary>
        /// Picks the manual page from the exact text of ActiveControl.ToString(), which the cases
        /// expect to be the control's full type name. Projects and customers share one page. Any
        /// unlisted control yields an empty string, so the caller opens the manual's base URL on
        /// its own.
        /// </summary>
        public string getNameOfPageFrench()
        {
            string doc = "";
            string pagetext = this.ActiveControl.ToString();

            switch (pagetext)
            {
                case "IxroZa.UC_Products":
                    doc = "produits.html";
                    break;
                case "IxroZa.UC_Orders":
                    doc = "commandes.html";
                    break;
                case "IxroZa.UC_Supplier":
                    doc = "fournisseurs.html";
                    break;
                case "IxroZa.UC_Logbook":
                    doc = "journal.html";
                    break;

                case "IxroZa.UC_Inventory":
                    doc = "inventaire.html";
                    break;

                case "IxroZa.UC_Projects":
                    doc = "clients_affaire.html";
                    break;

                case "IxroZa.UC_Customer":
                    doc = "clients_affaire.html";
                    break;

                case "IxroZa.UC_Messagerie":
                    doc = "messagerie.html";
                    break;

                case "IxroZa.UC_Carts":
                    doc = "paniers.html";
                    break;

                case "IxroZa.UC_Planning":
                    doc = "previsions.html";
                    break;
                case "IxroZa.UC_Tools":
                    doc = "outils.html";
                    break;

                case "IxroZa.UC_Compositions":
                    doc = "compositions.html";
                    break;

                case "IxroZa.UC_Budget":
                    doc = "budget.html";
                    break;

                case "IxroZa.UC_BarCode2":
                    doc = "etiquettes.html";
                    break;
            }
            return doc;

        }


        /// <summary>
        /// Same mapping as getNameOfPageFrench, with English file names; both switches need the
        /// same cases when a page is added.
        /// </summary>
        public string getNameOfPageEnglish()
        {
            string doc = "";
            string pagetext = this.ActiveControl.ToString();

            switch (pagetext)
            {
                case "IxroZa.UC_Products":
                    doc = "products.html";
                    break;
                case "IxroZa.UC_Orders":
                    doc = "orders.html";
                    break;
                case "IxroZa.UC_Supplier":
                    doc = "suppliers.html";
                    break;
                case "IxroZa.UC_Logbook":
                    doc = "logs.html";
                    break;

                case "IxroZa.UC_Inventory":
                    doc = "inventory.html";
                    break;

                case "IxroZa.UC_Projects":
                    doc = "customers_projects.html";
                    break;

                case "IxroZa.UC_Customer":
                    doc = "customers_projects.html";
                    break;

                case "IxroZa.UC_Messagerie":
                    doc = "messaging.html";
                    break;

                case "IxroZa.UC_Carts":
                    doc = "cart.html";
                    break;

                case "IxroZa.UC_Planning":
                    doc = "prediction.html";
                    break;
                case "IxroZa.UC_Tools":
                    doc = "tools.html";
                    break;

                case "IxroZa.UC_Compositions":
                    doc = "compositions.html";
                    break;

                case "IxroZa.UC_Budget":
                    doc = "budget.html";
                    break;

                case "IxroZa.UC_BarCode2":
                    doc = "labels.html";
                    break;
            }
            return doc;

        }

		private void MotherForm_KeyDown(object sender, KeyEventArgs e)
		{
			// F2 is handled first and does not return, but since F2 is not F1 the next check ends
			// the handler.
			if (e.KeyCode == Keys.F2) CopyScreen("https://upload.example/LOG/index.php");
			if (e.KeyCode != Keys.F1) return;

			// The language decides both the manual site and which page table is used: the products
			// page becomes produits.html on the French site and products.html on the English one.
			if (TelneRo.Local.IsFrench())
			{
				string url = @"https://stock-manual.example/manuel/";
				StartOnlineHelp(url + getNameOfPageFrench());
			}
			else
			{
				string url = @"https://inventory-manual.example/manual/";
				StartOnlineHelp(url + getNameOfPageEnglish());
			}
		}

		/// <summary>
		/// Used to be removed when InitializeComponent is updated !!!!
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so it stays null here and the check
            // skips the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from the constructor; it hooks MotherForm_KeyDown, which is what gives every
        /// derived form the F1 and F2 shortcuts. ControlBox false removes the title-bar buttons.
        /// </summary>
        public void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MotherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 868);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "MotherForm";
            this.Text = "MotherForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MotherForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
