/*
 * Edits one CImmo record through a form of labelled combo and date controls. The caller must call
 * Set before the form loads, because Set supplies the CSODALib and fills m_Immo. Set either loads
 * the record by ID or, for ID 0, creates and inserts a new one. On Load, DataToForm copies the
 * record into the controls; Save reads them back with FormToData and writes the record with
 * UpdateCustomImmo. Both database paths open the connection, sum return codes into rc, close, then
 * pass the total to Error.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TelneRo;
using IxroZa;


namespace SODA
{
    public class F_Immobilisations : Form
    {
        private IxroZa.UC_MyText uC_MyTextDetail;
        private IxroZa.UC_MyCombo uC_MyComboType;
        private FendatraRButton buttonSave;
        private FendatraRButton buttonCancel;
        private IxroZa.UC_MyCombo uC_MyCombo1;
        private IxroZa.UC_MyCombo uC_MyCombo2;
        private IxroZa.UC_MyCombo uC_MyCombo3;
        private IxroZa.UC_MyCombo uC_MyCombo4;
        private IxroZa.UC_MyCombo uC_MyCombo5;
        private IxroZa.UC_MyCombo uC_MyCombo6;
        private IxroZa.UC_MyCombo uC_MyCombo8;
        private UC_FieldDate uC_FieldDate9;
        private UC_FieldDate uC_FieldDate10;
        private IxroZa.UC_MyCombo uC_MyCombo11;
        private IxroZa.UC_MyCombo uC_MyCombo12;
        private IxroZa.UC_MyCombo uC_MyCombo13;
        private IxroZa.UC_MyCombo uC_MyCombo14;
        private IxroZa.UC_MyCombo uC_MyCombo15;
        private IxroZa.UC_MyCombo uC_MyCombo16;
        private UC_FieldDate uC_FieldDate7;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kept from Set and reused by buttonSave_Click for the update, so saving depends on Set
        /// having run.
        /// </summary>
        CSODALib m_SODA = null;
        /// <summary>
        /// Record being edited; it is null until Set runs, and DataToForm on Load dereferences it.
        /// </summary>
        CSODALib.CImmo m_Immo = null;

        public F_Immobilisations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// col1 colours the form background and Col2 colours both buttons.
        /// </summary>
        public void SetColors(Color col1, Color Col2)
        {
            this.BackColor = col1;
            this.buttonCancel.BackColor = Col2;
            this.buttonSave.BackColor = Col2;
        }

        /// <summary>
        /// ID 0 means a new record: it gets its ID from GetMaxID on t_custom and is inserted
        /// immediately, so later saves use UpdateCustomImmo in either case. The return codes of
        /// Open and InsertCustomImmo are added together, and one Error call reports the sum; the
        /// GetCustomImmo branch adds nothing to rc.
        /// </summary>
        public void Set(CSODALib lib,int ID)
        {
            m_SODA = lib;

            int rc = m_SODA.Open();
            if (ID == 0)
            {
                m_Immo = new CSODALib.CImmo();
                m_Immo.ID = m_SODA.GetMaxID("t_custom");
                rc += m_SODA.InsertCustomImmo(m_Immo);
            }
            else
                m_Immo = m_SODA.GetCustomImmo(ID);
            m_SODA.Close();
            m_SODA.Error(rc);
        }

        /// <summary>
        /// Copies each field into the control whose number follows the field order, with dates
        /// through SetDate and everything else through SetText. FormToData mirrors this, so a new
        /// field needs a line in both methods.
        /// </summary>
        private void DataToForm()
        {
            this.uC_MyCombo1.SetText(m_Immo.CodeBarres);
            this.uC_MyCombo2.SetText(m_Immo.NoContrat);
            this.uC_MyCombo3.SetText(m_Immo.NoSerie);
            this.uC_MyCombo4.SetText(m_Immo.RefFournisseur);
            this.uC_MyCombo5.SetText(m_Immo.NoFacture);
            this.uC_MyCombo6.SetText(m_Immo.Garantie);
            this.uC_FieldDate7.SetDate(m_Immo.DateAchat);
            this.uC_MyCombo8.SetText(m_Immo.TypeAmort);
            this.uC_FieldDate9.SetDate(m_Immo.DebutAmort);
            this.uC_FieldDate10.SetDate(m_Immo.FinAmort);
            this.uC_MyCombo11.SetText(m_Immo.CodeImmmo);
            this.uC_MyCombo12.SetText(m_Immo.PrixAchatHT);
            this.uC_MyCombo13.SetText(m_Immo.PrixAchatTTC);
            this.uC_MyCombo14.SetText(m_Immo.Amortissement);
            this.uC_MyCombo15.SetText(m_Immo.Solde);
            this.uC_MyCombo16.SetText(m_Immo.VNC);
        }

        /// <summary>
        /// Inverse of DataToForm: dates come back through GetDate, and the last five values
        /// (prices, amortisation, balance, VNC) through GetDecimal. uC_MyCombo1 is disabled on
        /// Load, so the user cannot change the value read back from it.
        /// </summary>
        private void FormToData()
        {
            m_Immo.CodeBarres = this.uC_MyCombo1.GetText();
            m_Immo.NoContrat = this.uC_MyCombo2.GetText();
            m_Immo.NoSerie = this.uC_MyCombo3.GetText();
            m_Immo.RefFournisseur = this.uC_MyCombo4.GetText();
            m_Immo.NoFacture = this.uC_MyCombo5.GetText();
            m_Immo.Garantie = this.uC_MyCombo6.GetText();
            m_Immo.DateAchat = this.uC_FieldDate7.GetDate();
            m_Immo.TypeAmort = this.uC_MyCombo8.GetText();
            m_Immo.DebutAmort = this.uC_FieldDate9.GetDate();
            m_Immo.FinAmort = this.uC_FieldDate10.GetDate();
            m_Immo.CodeImmmo = this.uC_MyCombo11.GetText();
            m_Immo.PrixAchatHT = this.uC_MyCombo12.GetDecimal();
            m_Immo.PrixAchatTTC = this.uC_MyCombo13.GetDecimal();
            m_Immo.Amortissement = this.uC_MyCombo14.GetDecimal();
            m_Immo.Solde = this.uC_MyCombo15.GetDecimal();
            m_Immo.VNC = this.uC_MyCombo16.GetDecimal();
        }



        /// <summary>
        /// Closes without FormToData, so edits are dropped; a record inserted by Set for ID 0 stays
        /// in the database.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// FormToData must run first so m_Immo holds the control values before UpdateCustomImmo.
        /// The form closes after Error whatever rc is.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            FormToData();

            int rc = m_SODA.Open();
            rc += m_SODA.UpdateCustomImmo(m_Immo);
            m_SODA.Close();
            m_SODA.Error(rc);

            this.Close();
        }

        /// <summary>
        /// Fills the controls before labelling them, then locks the barcode combo so it can only be
        /// displayed.
        /// </summary>
        private void F_Immobilisations_Load(object sender, EventArgs e)
        {
            DataToForm();
            this.uC_MyCombo1.Enabled = false;
            this.uC_MyCombo1.SetLabel("Code Barres");
            this.uC_MyCombo2.SetLabel("No Contrat");
            this.uC_MyCombo3.SetLabel("No Série");
            this.uC_MyCombo4.SetLabel("Ref Fournisseur");
            this.uC_MyCombo5.SetLabel("No Facture");
            this.uC_MyCombo6.SetLabel("Garantie");
            this.uC_FieldDate7.SetLabel("Date Achat");
            this.uC_MyCombo8.SetLabel("Type Amort.");
            this.uC_FieldDate9.SetLabel("Debut Amort.");
            this.uC_FieldDate10.SetLabel("Fin Amort.");
            this.uC_MyCombo11.SetLabel("Code Immmo");
            this.uC_MyCombo12.SetLabel("Prix Achat HT");
            this.uC_MyCombo13.SetLabel("Prix Achat TTC");
            this.uC_MyCombo14.SetLabel("Amortissement");
            this.uC_MyCombo15.SetLabel("Solde");
            this.uC_MyCombo16.SetLabel("VNC");

            // The three date fields sit at x 21 rather than 76 like the combos; each gets the same
            // label position of 56 with a second argument of 0.
            int width = 56;
            uC_FieldDate7.SetLabelPosition(width,0);
            uC_FieldDate9.SetLabelPosition(width,0);
            uC_FieldDate10.SetLabelPosition(width,0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control. uC_MyTextDetail and uC_MyComboType are created with
        /// Visible false. ControlBox false hides the title-bar buttons, leaving Abandonner and
        /// Enregistrer as the on-screen ways to close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.uC_MyTextDetail = new IxroZa.UC_MyText();
            this.uC_MyComboType = new IxroZa.UC_MyCombo();
            this.buttonSave = new FendatraRButton();
            this.buttonCancel = new FendatraRButton();
            this.uC_MyCombo1 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo2 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo3 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo4 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo5 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo6 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo8 = new IxroZa.UC_MyCombo();
            this.uC_FieldDate9 = new UC_FieldDate();
            this.uC_FieldDate10 = new UC_FieldDate();
            this.uC_MyCombo11 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo12 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo13 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo14 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo15 = new IxroZa.UC_MyCombo();
            this.uC_MyCombo16 = new IxroZa.UC_MyCombo();
            this.uC_FieldDate7 = new UC_FieldDate();
            this.SuspendLayout();

            this.uC_MyTextDetail.Location = new Point(59, 511);
            this.uC_MyTextDetail.Margin = new Padding(2, 2, 2, 2);
            this.uC_MyTextDetail.Name = "uC_MyTextDetail";
            this.uC_MyTextDetail.Size = new Size(386, 31);
            this.uC_MyTextDetail.TabIndex = 2;
            this.uC_MyTextDetail.Visible = false;

            this.uC_MyComboType.Location = new Point(76, 472);
            this.uC_MyComboType.Margin = new Padding(2);
            this.uC_MyComboType.Name = "uC_MyComboType";
            this.uC_MyComboType.Size = new Size(353, 25);
            this.uC_MyComboType.TabIndex = 3;
            this.uC_MyComboType.Visible = false;

            this.buttonSave.Location = new Point(439, 513);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(119, 53);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

            this.buttonCancel.Location = new Point(439, 443);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(119, 53);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.uC_MyCombo1.Location = new Point(76, 2);
            this.uC_MyCombo1.Margin = new Padding(2);
            this.uC_MyCombo1.Name = "uC_MyCombo1";
            this.uC_MyCombo1.Size = new Size(353, 25);
            this.uC_MyCombo1.TabIndex = 7;

            this.uC_MyCombo2.Location = new Point(76, 31);
            this.uC_MyCombo2.Margin = new Padding(2);
            this.uC_MyCombo2.Name = "uC_MyCombo2";
            this.uC_MyCombo2.Size = new Size(353, 25);
            this.uC_MyCombo2.TabIndex = 8;

            this.uC_MyCombo3.Location = new Point(76, 60);
            this.uC_MyCombo3.Margin = new Padding(2);
            this.uC_MyCombo3.Name = "uC_MyCombo3";
            this.uC_MyCombo3.Size = new Size(353, 25);
            this.uC_MyCombo3.TabIndex = 9;

            this.uC_MyCombo4.Location = new Point(76, 89);
            this.uC_MyCombo4.Margin = new Padding(2);
            this.uC_MyCombo4.Name = "uC_MyCombo4";
            this.uC_MyCombo4.Size = new Size(353, 25);
            this.uC_MyCombo4.TabIndex = 10;

            this.uC_MyCombo5.Location = new Point(76, 118);
            this.uC_MyCombo5.Margin = new Padding(2);
            this.uC_MyCombo5.Name = "uC_MyCombo5";
            this.uC_MyCombo5.Size = new Size(353, 25);
            this.uC_MyCombo5.TabIndex = 11;

            this.uC_MyCombo6.Location = new Point(76, 147);
            this.uC_MyCombo6.Margin = new Padding(2);
            this.uC_MyCombo6.Name = "uC_MyCombo6";
            this.uC_MyCombo6.Size = new Size(353, 25);
            this.uC_MyCombo6.TabIndex = 13;

            this.uC_MyCombo8.Location = new Point(76, 211);
            this.uC_MyCombo8.Margin = new Padding(2);
            this.uC_MyCombo8.Name = "uC_MyCombo8";
            this.uC_MyCombo8.Size = new Size(353, 25);
            this.uC_MyCombo8.TabIndex = 14;

            this.uC_FieldDate9.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate9.Location = new Point(21, 240);
            this.uC_FieldDate9.Margin = new Padding(2);
            this.uC_FieldDate9.Name = "uC_FieldDate9";
            this.uC_FieldDate9.Size = new Size(353, 25);
            this.uC_FieldDate9.TabIndex = 15;

            this.uC_FieldDate10.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate10.Location = new Point(21, 269);
            this.uC_FieldDate10.Margin = new Padding(2);
            this.uC_FieldDate10.Name = "uC_FieldDate10";
            this.uC_FieldDate10.Size = new Size(353, 25);
            this.uC_FieldDate10.TabIndex = 16;

            this.uC_MyCombo11.Location = new Point(76, 298);
            this.uC_MyCombo11.Margin = new Padding(2);
            this.uC_MyCombo11.Name = "uC_MyCombo11";
            this.uC_MyCombo11.Size = new Size(353, 25);
            this.uC_MyCombo11.TabIndex = 17;

            this.uC_MyCombo12.Location = new Point(76, 327);
            this.uC_MyCombo12.Margin = new Padding(2);
            this.uC_MyCombo12.Name = "uC_MyCombo12";
            this.uC_MyCombo12.Size = new Size(353, 25);
            this.uC_MyCombo12.TabIndex = 18;

            this.uC_MyCombo13.Location = new Point(76, 356);
            this.uC_MyCombo13.Margin = new Padding(2);
            this.uC_MyCombo13.Name = "uC_MyCombo13";
            this.uC_MyCombo13.Size = new Size(353, 25);
            this.uC_MyCombo13.TabIndex = 19;

            this.uC_MyCombo14.Location = new Point(76, 385);
            this.uC_MyCombo14.Margin = new Padding(2);
            this.uC_MyCombo14.Name = "uC_MyCombo14";
            this.uC_MyCombo14.Size = new Size(353, 25);
            this.uC_MyCombo14.TabIndex = 20;

            this.uC_MyCombo15.Location = new Point(76, 414);
            this.uC_MyCombo15.Margin = new Padding(2);
            this.uC_MyCombo15.Name = "uC_MyCombo15";
            this.uC_MyCombo15.Size = new Size(353, 25);
            this.uC_MyCombo15.TabIndex = 21;

            this.uC_MyCombo16.Location = new Point(76, 443);
            this.uC_MyCombo16.Margin = new Padding(2);
            this.uC_MyCombo16.Name = "uC_MyCombo16";
            this.uC_MyCombo16.Size = new Size(353, 25);
            this.uC_MyCombo16.TabIndex = 22;

            this.uC_FieldDate7.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate7.Location = new Point(21, 181);
            this.uC_FieldDate7.Margin = new Padding(5, 6, 5, 6);
            this.uC_FieldDate7.Name = "uC_FieldDate7";
            this.uC_FieldDate7.Size = new Size(391, 22);
            this.uC_FieldDate7.TabIndex = 23;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(595, 585);
            this.ControlBox = false;
            this.Controls.Add(this.uC_FieldDate7);
            this.Controls.Add(this.uC_MyCombo16);
            this.Controls.Add(this.uC_MyCombo15);
            this.Controls.Add(this.uC_MyCombo14);
            this.Controls.Add(this.uC_MyCombo13);
            this.Controls.Add(this.uC_MyCombo12);
            this.Controls.Add(this.uC_MyCombo11);
            this.Controls.Add(this.uC_FieldDate10);
            this.Controls.Add(this.uC_FieldDate9);
            this.Controls.Add(this.uC_MyCombo8);
            this.Controls.Add(this.uC_MyCombo6);
            this.Controls.Add(this.uC_MyCombo5);
            this.Controls.Add(this.uC_MyCombo4);
            this.Controls.Add(this.uC_MyCombo3);
            this.Controls.Add(this.uC_MyCombo2);
            this.Controls.Add(this.uC_MyCombo1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.uC_MyComboType);
            this.Controls.Add(this.uC_MyTextDetail);
            this.Name = "F_Immobilisations";
            this.Text = "Imobilisations";
            this.Load += new EventHandler(this.F_Immobilisations_Load);
            this.ResumeLayout(false);
        }
    }
}
