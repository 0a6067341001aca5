/*
 * Shows a list of entries as radio buttons in a scrolling panel and keeps the text of the last one
 * touched in m_Select, so the caller can turn that text into a product. One of the Set overloads
 * fills the panel from objects, from strings, or from the rows a LibGSM command returns. After the
 * validation button closes the form, the caller reads the raw text with GetResult or resolves it
 * with one of the Get* lookups. Each lookup opens the LibGSM connection and closes it again before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class F_CustomSelect : Form
    {
        /// <summary>
        /// Vertical position for the next radio button; each list Set resets it to 5 and adds 35
        /// per item.
        /// </summary>
        int y_Start;
        int x_Start;
        /// <summary>
        /// Text of the last radio button whose state changed; it stays empty until the user picks
        /// one.
        /// </summary>
        public string m_Select = "";
        LibGSM m_GSM = new LibGSM();
        public string m_ReferenceFlag = "";
        /// <summary>
        /// Read only on Load; false replaces the designer's maximized window with a normal,
        /// centered one.
        /// </summary>
        public bool m_fullSize = true;

        public F_CustomSelect()
        {
            InitializeComponent();
        }

        public void SetButtonText(string text)
        {
            buttonValid.Text = text;
        }

        public void SetRefFlag(string reference)
        {
            m_ReferenceFlag = reference;
        }

        public void SetFullSize( bool full)
        {
            m_fullSize = full;
        }

        /// <summary>
        /// Each item's ToString becomes a label, stacked 35 px apart from (5,5), so the third item
        /// sits at y=75. The width of 1500 keeps long labels from being cut off inside the
        /// scrolling panel.
        /// </summary>
        public void Set(LibGSM GSM, List<object> lst)
        {
            y_Start = 5;
            x_Start = 5;
            m_GSM = GSM;
            foreach (object item in lst)
            {
                RadioButton rb = new RadioButton();
                rb.Text = item.ToString();
                rb.Font = new Font(rb.Font.FontFamily, 13);
                rb.Width = 1500;
                rb.CheckedChanged += rb_CheckChanged;
                rb.Location = new Point(x_Start, y_Start);
                y_Start += 35;
                panel1.Controls.Add(rb);
            }

            
        }

        public void SetTitle( string txt)
        {
            Text = txt;
        }

        public void Set(LibGSM GSM, List<string> lst)
        {
            y_Start = 5;
            x_Start = 5;
            m_GSM = GSM;
            foreach (string item in lst)
            {
                RadioButton rb = new RadioButton();
                rb.Text = item;
                rb.Font = new Font(rb.Font.FontFamily, 13);
                rb.Width = 1500;
                rb.CheckedChanged += rb_CheckChanged;
                rb.Location = new Point(x_Start, y_Start);
                y_Start += 35;
                panel1.Controls.Add(rb);
            }


        }

        /// <summary>
        /// Runs cmd between Open and Close, then lists the returned objects through the object
        /// overload.
        /// </summary>
        public void Set(LibGSM GSM, string cmd)
        {
            m_GSM = GSM;
            m_GSM.Open();
            List<object> items = m_GSM.ExecuteReader( cmd);
            m_GSM.Close();
            Set(m_GSM, items);
        }
        /// <summary>
        /// The sender's text is stored whichever way its state changed.
        /// </summary>
        public void rb_CheckChanged(object sender, EventArgs e)
        {
            RadioButton rb = ( RadioButton)sender;
            m_Select = rb.Text;
            buttonValid.Focus();
         }


        /// <summary>
        /// Treats the selection as '|'-separated fields and looks up the trimmed first one as a
        /// reference, so "AB12 | Widget" gives "AB12". Text with no '|' is used whole.
        /// </summary>
        public CProduct GetProductSelrodex()
        {
            CProduct product = null;
            if ( m_Select == "") return null;
            m_GSM.Open();
            string[] parts = m_Select.Split('|');
            string barcode = parts[0];
            barcode = barcode.Trim();
            product = m_GSM.GetProductByReference(barcode);
            m_GSM.Close();
            return product;

        }

        /// <summary>
        /// Expects at least three '|' fields. The first is a Ref2 prefix and the third a supplier
        /// substring, with quotes doubled for the SQL literal, so "X1 | desc | Acme" matches Ref2
        /// LIKE 'X1%' and Fournisseur LIKE '%Acme%'. A null value gives a null product; otherwise
        /// the returned Reference is loaded.
        /// </summary>
        public CProduct GetProductEvravia()
        {
            CProduct product = null;
            if (m_Select == "") return null;
            m_GSM.Open();
            string[] parts = m_Select.Split('|');
            string barcode = parts[0];
            barcode = barcode.Trim();
            string fournisseur = parts[2];
            fournisseur = fournisseur.Trim();
            string cmd = "SELECT Reference FROM t_produits WHERE Ref2 LIKE '" + barcode.Replace("'", "''") + "%'"
                        + " AND Fournisseur LIKE" + " '%" + fournisseur.Replace("'", "''") + "%'";
            object result = m_GSM.GetValue( cmd, true);
            if ( result == null)
            {
                m_GSM.Close();
                return null;
            }
            product = m_GSM.GetProductByReference(result.ToString());
            m_GSM.Close();
            return product;

        }

        /// <summary>
        /// The whole selection, unsplit, is matched against the column named by field. Any other
        /// field closes the connection and returns null.
        /// </summary>
        public CProduct GetProductEvravia( string field)
        {
            if ( m_Select != null && m_Select != "")
            {
                m_GSM.Open();
                switch (field)
                {
                    case "Ref3":
                        CProduct p1 = m_GSM.GetProductByRef3(m_Select);
                        m_GSM.Close();
                        return p1;
                    case "Ref4":
                        CProduct p2 = m_GSM.GetProductByRef4(m_Select);
                        m_GSM.Close();
                        return p2;
                    default:
                        m_GSM.Close();
                        return null;
                }
                 
            }
            return null;

        }
        /// <summary>
        /// Uses the whole selected text as the reference.
        /// </summary>
        public CProduct GetProduct()
        {
            if (m_Select != null && m_Select != "")
            {
                m_GSM.Open();
                CProduct p = m_GSM.GetProductByReference(m_Select);
                m_GSM.Close();
                if (p != null) return p;
                else return null;
            } 
            else return null;
        }

        public CProduct GetProductByDesignation()
        {
            if (m_Select != null && m_Select != "")
            {
                m_GSM.Open();
                CProduct p = m_GSM.GetProductByDesignation(m_Select);
                m_GSM.Close();
                if (p != null) return p;
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Raw selected text, or empty if nothing was picked.
        /// </summary>
        public string GetResult()
        {
            return m_Select;
        }
        private void F_CustomSelect_Load(object sender, EventArgs e)
        {
            if ( ! m_fullSize)
            {
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// Closing keeps m_Select, so the caller can still query it after the form is gone.
        /// </summary>
        private void buttonValid_Click(object sender, EventArgs e)
        {
            Close();

        }
    }
}
