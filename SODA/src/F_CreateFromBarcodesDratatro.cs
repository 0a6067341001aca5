/*
 * Turns scanned barcode strings into the fields of a new pallet row in t_data and saves it.
 * Pressing Enter in the scan box sends the text to InterpretBarcode, which picks a decoder by the
 * two-digit prefix: "00" fills SSCC and lot, and "02" fills EAN, DLC and quantity. Setting the EAN
 * box also looks up the product designation. An SSCC scan that matches an existing row offers to
 * set that row back to 'EN STOCK' instead of creating a new one. Validate counts empty boxes, asks
 * for confirmation, then SaveProduct maps every column to a value and saves through F_Modif. m_GSM
 * serves the lookups, and m_SODA serves the update, the logbook and the next Code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
using IxroZa;
using SODA;

namespace Soda
{
	/// <summary>
	/// Description résumée de F_CreateFromBarcodes.
	/// </summary>
	public class F_CreateFromBarcodesDratatro : System.Windows.Forms.Form
	{
        private TextBox textBoxScan;
        private Label labelSSCC;
        private Label labelLot;
        private Label labelEAN;
        private Label labelDate;
        private Label labelQty;
        private Label labelPlace;
        private TextBox textBoxSSCC;
        private TextBox textBoxLot;
        private TextBox textBoxEAN;
        private TextBox textBoxDate;
        private TextBox textBoxQty;
        private TextBox textBoxPlace;
        private FendatraRButton buttonValidate;
        private FendatraRButton buttonQuit;
        private Label labelScan;
        /// <summary>
        /// Both connections start as fresh instances and are replaced by whatever Set receives.
        /// </summary>
        private SODA.CSODALib m_SODA = new CSODALib();
        private IxroZa.LibGSM m_GSM = new LibGSM();
        private FendatraRButton buttonReset;
        private Label labelClient;
        private TextBox textBoxDesignation;
        private Label labelDescription;
        private ComboBox comboBoxClient;
        private DateTimePicker dateTimePickerInputDate;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

		public F_CreateFromBarcodesDratatro()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Call before the form is shown, because the Load handler already queries through m_GSM to
		/// fill the client list.
		/// </summary>
		public void Set(LibGSM gsm, CSODALib soda)
		{
            m_GSM = gsm;
            m_SODA = soda;
		}

        /// <summary>
        /// Returns true, and shows the found Code, when any t_data row has this SSCC. Single quotes
        /// are doubled so the value stays inside the SQL literal.
        /// </summary>
        private bool SSCCAlreadyExists(string sscc)
        {
            bool result = false;
            string sqlText = "SELECT Code FROM t_data WHERE SSCC = '" + sscc.Replace("'", "''") + "'";
            m_GSM.Open();
            object o = m_GSM.GetValue(sqlText);
            m_GSM.Close();
            if (o == null)
                return result;
            else
            {
                result = true;
                MessageBox.Show("Numéro SSCC déjà saisi, palette Code " + o.ToString());
                return result;
            }
        }

        private void DecodeSSCC(string barcode)
        {
            // A filled SSCC box means a new pallet's SSCC is arriving, so the previous pallet's
            // EAN side is cleared. When the box is empty, EAN data scanned first is kept so both
            // scans combine into one pallet.
            if (textBoxSSCC.Text != "")
                EmptyEANFields();
            const int SSCCStartPos = 2;
            // The layout is "00" + 18-digit SSCC (indexes 2-19) + optional "10" at 20-21 + lot
            // from index 22 to the end. At least 20 characters are required before any index is
            // read.
            if (barcode.Length < (18 + SSCCStartPos)) // 18 is the length of ssc
                return;
            const int SSCCLen = 18;
            const int SSCCEndPos = SSCCStartPos + SSCCLen - 1;

            // Example: "00" + "123456789012345678" + "10" + "AB12" gives sscc
            // "123456789012345678". SSCCEndPos is 19, chars 20-21 are "10", and the lot is "AB12".
            // With 20 or 21 characters, or no "10", the lot stays empty.
            string sscc = barcode.Substring(SSCCStartPos, SSCCLen);
            string lot = "";
            if (barcode.Length > SSCCEndPos + 2 && barcode[SSCCEndPos + 1] == '1' && barcode[SSCCEndPos + 2] == '0')
                lot = barcode.Substring(SSCCEndPos + 3);

            textBoxSSCC.Text = sscc;
            textBoxLot.Text = lot;

            // An existing SSCC never leads to a second row: the fields are cleared whether or not
            // the user restocks.
            if (SSCCAlreadyExists(sscc))
            {
                bool bModif = Local.MyQuestion(this, "Voulez-vous remettre la palette en stock ?");
                if (bModif)
                {
                    string sqlText = "UPDATE t_data SET Statut ='EN STOCK'" + " WHERE SSCC='" + sscc.Replace("'", "''") + "'";
                    m_SODA.Open();
                    int retVal = m_SODA.NonQuery(sqlText);
                    // The logbook entry and the confirmation message only happen when NonQuery
                    // returns 0. The id lookup runs on the same m_SODA connection before it is
                    // closed.
                    if (retVal == 0)
                    {
                        sqlText = "SELECT id FROM t_data WHERE SSCC='" + sscc.Replace("'", "''") + "'";
                        object o = m_SODA.GetValue(sqlText);
                        if (o != null)
                            m_SODA.InsertLogBook(CSODALib.LogType.Input, Tools.ConvToInt(o));
                    }
                    m_SODA.Close();
                    if (retVal == 0)
                        MessageBox.Show("Palette bien remise en stock");
                }
                // Passing false keeps the client and input date for the next pallet.
                EmptyAllFields(false);
            }
        }

        private void DecodeEAN(string barcode)
        {
            if (textBoxEAN.Text != "")
                EmptySSCCFields();
            const int EANStartPos = 2;
            // Needs at least 30 characters: "02", a 14-digit EAN at 2-15, "15" at 16-17, YYMMDD at
            // 18-23, "37" at 24-25, and the quantity from 26 to the end.
            if  (barcode.Length < 14 + 13 + EANStartPos + 1) // 14 is the length of EAN +13 + 1 (counting from 0)
                return;
            const int EANLen = 14;
            const int EANEndPos = EANStartPos + EANLen - 1;
            string ean = barcode.Substring(EANStartPos, EANLen);

            string date = "";
            if (barcode[EANEndPos + 1] == '1' && barcode[EANEndPos + 2] == '5')
                date = barcode.Substring(EANEndPos + 3, 6);

            string qty = "";
            // The positions are fixed, so a missing date block also moves or breaks the quantity
            // check.
            if (barcode[24] == '3' && barcode[25] == '7')
                qty = barcode.Substring(26);

            string newDate = "";
            if (date != "")
            {
                // Example: date "250131" becomes "2025/01/31". The century is always "20".
                newDate = "20" + date.Substring(0, 2);
                newDate += "/";
                newDate += date.Substring(2, 2);
                newDate += "/";
                newDate += date.Substring(4);
            }

            // Assigning the EAN fires textBoxEAN_TextChanged, which fills the designation.
            textBoxEAN.Text = ean;
            textBoxDate.Text = newDate;
            textBoxQty.Text = qty;
        }

        /// <summary>
        /// The designation is cleared here because it is derived from the EAN.
        /// </summary>
        private void EmptyEANFields()
        {
            textBoxEAN.Text = "";
            textBoxDate.Text = "";
            textBoxQty.Text = "";
            textBoxDesignation.Text = "";
        }

        private void EmptySSCCFields()
        {
            textBoxSSCC.Text = "";
            textBoxLot.Text = "";
        }

        /// <summary>
        /// true (Reset button) also clears the client and resets the input date to now. false is
        /// used after a save or a restock.
        /// </summary>
        private void EmptyAllFields(bool emptySecondaryFields = true)
        {
            EmptyEANFields();
            EmptySSCCFields();
            if (emptySecondaryFields)
            {
                comboBoxClient.Text = "";
                dateTimePickerInputDate.Value = DateTime.Now;
            }
            
        }

        /// <summary>
        /// Strips leading characters until one is '0', so a scanner prefix such as "]C1" before
        /// "00..." is skipped. Stripping stops once fewer than 3 characters remain, and the prefix
        /// is then read from what is left. Input under 3 characters is ignored.
        /// </summary>
        private void InterpretBarcode(string barcode)
        {
            if (barcode.Length < 3)
                return;
            string remainder = barcode;
            while (remainder[0] != '0')
            {
                remainder = remainder.Substring(1);
                if (remainder.Length < 3)
                    break;
            }

            string typeCode = remainder.Substring(0, 2);
                

            switch (typeCode)
            {
                case "00":
                    DecodeSSCC(remainder);
                    break;
                case "02":
                    DecodeEAN(remainder);
                    break;
                default:
                    MessageBox.Show("Format de code barre non reconnu");
                    break;
            }
        }

        /// <summary>
        /// Only direct children whose exact type is TextBox are counted. The client combo and date
        /// picker never count, while designation and place do, so the result ranges from 0 to 7.
        /// </summary>
        private int CheckEmptyFields()
        {
            int nEmptyFields = 0;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() != typeof(TextBox))
                    continue;
                TextBox textBox = (TextBox)c;
                // This string must match the Name set for the scan box in InitializeComponent.
                if (textBox.Name == "textBoxScan") // exception
                    continue;
                if (textBox.Text == "")
                    nEmptyFields++;
            }
            return nEmptyFields;
        }

        /// <summary>
        /// Builds the new row column by column from Format, skipping column 0. Each column is
        /// matched by name to a form value, and any column not listed receives null.
        /// </summary>
        private void SaveProduct()
        {
            F_Modif modifDlg = new F_Modif();
            modifDlg.m_Create = true;   // pour la requete Sql
            modifDlg.m_CheckNew = true; // pour que la verify d'existence sur la cle se fasse
            string sscc = this.textBoxSSCC.Text;
            string lot = this.textBoxLot.Text;
            string ean = this.textBoxEAN.Text;
            string dlc = this.textBoxDate.Text;
            string qty = this.textBoxQty.Text;
            string client = this.comboBoxClient.Text;
            string designation = this.textBoxDesignation.Text;
            // The '/' in this custom format is the culture's date separator, whereas DLC from
            // DecodeEAN always uses a literal '/'.
            string date_entree = this.dateTimePickerInputDate.Value.ToString("yyyy/MM/dd");
            string emplacement = this.textBoxPlace.Text;
            string type = "";
            string name = "";
            for (int i = 0; i < Format.NbCol; i++)
            {
                if (i == 0)
                {
                    // c'est id, on doit pas le gérer
                    continue;
                }
                type = Format.m_Type[i];
                name = Format.NameCol(i, "t_data");
                switch (name)
                {
                    case "SSCC":
                        modifDlg.Set(i, name, sscc, type);
                        break;
                    case "Client":
                        modifDlg.Set(i, name, client, type);
                        break;
                    case "D_Entree":
                        modifDlg.Set(i, name, date_entree, type);
                        break;
                    case "EAN":
                        modifDlg.Set(i, name, ean, type);
                        break;
                    case "Lot":
                        modifDlg.Set(i, name, lot, type);
                        break;
                    case "DLC":
                        modifDlg.Set(i, name, dlc, type);
                        break;
                    case "Quantite":
                        modifDlg.Set(i, name, qty, type);
                        break;
                    case "Statut":
                        modifDlg.Set(i, name, "EN STOCK", type);
                        break;
                    case "Produit":
                        modifDlg.Set(i, name, designation, type);
                        break;
                    case "Emplacement":
                        modifDlg.Set(i, name, emplacement, type);
                        break;
                    case "Code":
                        // Computed at save time: if GetLastCode returns 41, the new pallet gets
                        // 42.
                        int code = m_SODA.GetLastCode() + 1;
                        modifDlg.Set(i, name, code.ToString(), type);
                        break;
                    default: // pour le reste
                        modifDlg.Set(i, name, null, type);
                        break;
                }
            }
            // After saving, the scan fields are cleared while the client and input date stay for
            // the next pallet.
            modifDlg.Save();
            EmptyAllFields(false);
        }

        private void LoadComboClient()
        {
            // Offers every client name already present in t_data.
            string strReq = "SELECT DISTINCT Client FROM t_data";
            m_GSM.Open();
            List<string> list = m_GSM.GetMyList(strReq);
            m_GSM.Close();
            Tools.CopyListToCombo(list, comboBoxClient, true);
        }

        #region GESTION DU FORMULAIRE

        private void F_CreateFromBarcodesDratatro_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            buttonQuit.BackColor = Color.Red;
            buttonValidate.BackColor = Color.Green;
            dateTimePickerInputDate.Value = DateTime.Now;
            LoadComboClient();
            // Focus goes to the scan box so scanner input lands there.
            textBoxScan.Focus();
        }

        private void buttonValidate_Click(object sender, EventArgs e)
        {
            int nEmptyFields = CheckEmptyFields();
            // When fields are empty the user must confirm, and refusing saves nothing.
            if(nEmptyFields > 0)
            {
                bool bModif = Local.MyQuestion(this, "Il y a " + nEmptyFields.ToString()
                    + " champs non complétés. Créer la palette ?");
                if(! bModif)
                    return;
            }
            SaveProduct();
            // Focus returns to the scan box so the next pallet can be scanned at once.
            textBoxScan.Focus();
        }

        private void textBoxScan_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The scanner ends each code with a carriage return. Other keys just type into the
            // box, and it is emptied after decoding for the next scan.
            if (e.KeyChar != '\r')
                return;
            string scanStr = textBoxScan.Text;
            InterpretBarcode(scanStr);
            textBoxScan.Text = "";
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            EmptyAllFields();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void textBoxEAN_TextChanged(object sender, EventArgs e)
        {
            string refeanstring = textBoxEAN.Text;
            // The lookup runs on every text change, but only from 13 characters, so partial typing
            // or clearing leaves the designation alone.
            if (refeanstring.Length < 13)
                return;
            string strReq = "SELECT Produit FROM t_data WHERE EAN = '" + refeanstring.Replace("'", "''") + "'";
            m_GSM.Open();
            // Takes the Produit of a row with the same EAN and overwrites whatever designation was
            // there.
            string designation = Tools.ConvToString(m_GSM.GetValue(strReq));
            m_GSM.Close();
            textBoxDesignation.Text = designation;
        }
        #endregion

        #region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed when called from Dispose(true).
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

        /// <summary>
        /// Designer layout that also wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxScan = new System.Windows.Forms.TextBox();
            this.labelSSCC = new System.Windows.Forms.Label();
            this.labelLot = new System.Windows.Forms.Label();
            this.labelEAN = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.labelPlace = new System.Windows.Forms.Label();
            this.textBoxSSCC = new System.Windows.Forms.TextBox();
            this.textBoxLot = new System.Windows.Forms.TextBox();
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.textBoxPlace = new System.Windows.Forms.TextBox();
            this.buttonValidate = new TelneRo.FendatraRButton();
            this.buttonQuit = new TelneRo.FendatraRButton();
            this.labelScan = new System.Windows.Forms.Label();
            this.buttonReset = new TelneRo.FendatraRButton();
            this.labelClient = new System.Windows.Forms.Label();
            this.textBoxDesignation = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.dateTimePickerInputDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxScan
            // 
            this.textBoxScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxScan.Location = new System.Drawing.Point(112, 55);
            this.textBoxScan.Name = "textBoxScan";
            this.textBoxScan.Size = new System.Drawing.Size(803, 45);
            this.textBoxScan.TabIndex = 0;
            this.textBoxScan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScan_KeyPress);
            // 
            // labelSSCC
            // 
            this.labelSSCC.AutoSize = true;
            this.labelSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelSSCC.Location = new System.Drawing.Point(26, 274);
            this.labelSSCC.Name = "labelSSCC";
            this.labelSSCC.Size = new System.Drawing.Size(70, 25);
            this.labelSSCC.TabIndex = 1;
            this.labelSSCC.Text = "SSCC";
            // 
            // labelLot
            // 
            this.labelLot.AutoSize = true;
            this.labelLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelLot.Location = new System.Drawing.Point(26, 344);
            this.labelLot.Name = "labelLot";
            this.labelLot.Size = new System.Drawing.Size(39, 25);
            this.labelLot.TabIndex = 2;
            this.labelLot.Text = "Lot";
            // 
            // labelEAN
            // 
            this.labelEAN.AutoSize = true;
            this.labelEAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelEAN.Location = new System.Drawing.Point(26, 422);
            this.labelEAN.Name = "labelEAN";
            this.labelEAN.Size = new System.Drawing.Size(53, 25);
            this.labelEAN.TabIndex = 3;
            this.labelEAN.Text = "EAN";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelDate.Location = new System.Drawing.Point(670, 274);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(52, 25);
            this.labelDate.TabIndex = 4;
            this.labelDate.Text = "DLC";
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelQty.Location = new System.Drawing.Point(670, 344);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(86, 25);
            this.labelQty.TabIndex = 5;
            this.labelQty.Text = "Quantite";
            // 
            // labelPlace
            // 
            this.labelPlace.AutoSize = true;
            this.labelPlace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelPlace.Location = new System.Drawing.Point(670, 422);
            this.labelPlace.Name = "labelPlace";
            this.labelPlace.Size = new System.Drawing.Size(131, 25);
            this.labelPlace.TabIndex = 6;
            this.labelPlace.Text = "Emplacement";
            // 
            // textBoxSSCC
            // 
            this.textBoxSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxSSCC.Location = new System.Drawing.Point(112, 268);
            this.textBoxSSCC.Name = "textBoxSSCC";
            this.textBoxSSCC.Size = new System.Drawing.Size(418, 30);
            this.textBoxSSCC.TabIndex = 7;
            // 
            // textBoxLot
            // 
            this.textBoxLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxLot.Location = new System.Drawing.Point(112, 341);
            this.textBoxLot.Name = "textBoxLot";
            this.textBoxLot.Size = new System.Drawing.Size(334, 30);
            this.textBoxLot.TabIndex = 8;
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxEAN.Location = new System.Drawing.Point(112, 419);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(334, 30);
            this.textBoxEAN.TabIndex = 9;
            this.textBoxEAN.TextChanged += new System.EventHandler(this.textBoxEAN_TextChanged);
            // 
            // textBoxDate
            // 
            this.textBoxDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxDate.Location = new System.Drawing.Point(837, 268);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new System.Drawing.Size(368, 30);
            this.textBoxDate.TabIndex = 10;
            // 
            // textBoxQty
            // 
            this.textBoxQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxQty.Location = new System.Drawing.Point(837, 341);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(368, 30);
            this.textBoxQty.TabIndex = 11;
            // 
            // textBoxPlace
            // 
            this.textBoxPlace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxPlace.Location = new System.Drawing.Point(837, 419);
            this.textBoxPlace.Name = "textBoxPlace";
            this.textBoxPlace.Size = new System.Drawing.Size(368, 30);
            this.textBoxPlace.TabIndex = 12;
            // 
            // buttonValidate
            // 
            this.buttonValidate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.buttonValidate.Location = new System.Drawing.Point(1012, 589);
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.Size = new System.Drawing.Size(193, 78);
            this.buttonValidate.TabIndex = 13;
            this.buttonValidate.Text = "Valider";
            this.buttonValidate.UseVisualStyleBackColor = true;
            this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(31, 589);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(193, 78);
            this.buttonQuit.TabIndex = 14;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelScan
            // 
            this.labelScan.AutoSize = true;
            this.labelScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelScan.Location = new System.Drawing.Point(26, 69);
            this.labelScan.Name = "labelScan";
            this.labelScan.Size = new System.Drawing.Size(69, 25);
            this.labelScan.TabIndex = 15;
            this.labelScan.Text = "SCAN";
            // 
            // buttonReset
            // 
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.buttonReset.Location = new System.Drawing.Point(1048, 55);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(157, 45);
            this.buttonReset.TabIndex = 16;
            this.buttonReset.Text = "Réinitialiser";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelClient.Location = new System.Drawing.Point(64, 153);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(75, 29);
            this.labelClient.TabIndex = 17;
            this.labelClient.Text = "Client";
            // 
            // textBoxDesignation
            // 
            this.textBoxDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.textBoxDesignation.Location = new System.Drawing.Point(305, 506);
            this.textBoxDesignation.Name = "textBoxDesignation";
            this.textBoxDesignation.Size = new System.Drawing.Size(742, 30);
            this.textBoxDesignation.TabIndex = 20;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(163, 509);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(115, 25);
            this.labelDescription.TabIndex = 19;
            this.labelDescription.Text = "Designation";
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.comboBoxClient.FormattingEnabled = true;
            this.comboBoxClient.Location = new System.Drawing.Point(183, 150);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(485, 37);
            this.comboBoxClient.TabIndex = 21;
            // 
            // dateTimePickerInputDate
            // 
            this.dateTimePickerInputDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.dateTimePickerInputDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerInputDate.Location = new System.Drawing.Point(1032, 150);
            this.dateTimePickerInputDate.Name = "dateTimePickerInputDate";
            this.dateTimePickerInputDate.Size = new System.Drawing.Size(173, 30);
            this.dateTimePickerInputDate.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(832, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 29);
            this.label1.TabIndex = 23;
            this.label1.Text = "Date entrée";
            // 
            // F_CreateFromBarcodesDratatro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 737);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerInputDate);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.textBoxDesignation);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.labelScan);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonValidate);
            this.Controls.Add(this.textBoxPlace);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.textBoxEAN);
            this.Controls.Add(this.textBoxLot);
            this.Controls.Add(this.textBoxSSCC);
            this.Controls.Add(this.labelPlace);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelEAN);
            this.Controls.Add(this.labelLot);
            this.Controls.Add(this.labelSSCC);
            this.Controls.Add(this.textBoxScan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "F_CreateFromBarcodesDratatro";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "F_CreateFromBarcodesDratatro";
            this.Load += new System.EventHandler(this.F_CreateFromBarcodesDratatro_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
