/*
 * Edits the lines of a label (Affaire, Web, Sigle) plus an optional lot, and builds a CLabel4 from
 * them. Each line is a combo filled from t_affaires or t_fournisseurs. LoadCombos3 chooses the
 * table and fills the Affaire list. A change there refills the Web and Sigle lists for that
 * societe. Choosing a Web or a Sigle selects the matching other value and, when lots are enabled,
 * reloads the lot list. The fill helpers never open the database, so every handler opens m_GSM
 * around them and closes it afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FenviRia;
using TelneRo;
using ZentaLin;


namespace IxroZa
{
    /// <summary>
    /// Editeur d'étiquette
    /// </summary>
    public class UC_EditLabel2 : UC_Mother
    {
        /// <summary>
        /// Shared data access object; the Fill and Update helpers below assume it has already been
        /// opened by their caller.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// While a flag is false, the matching handler returns at once, so code can set a combo
        /// without starting another refill cycle.
        /// </summary>
        bool m_Line1ChangedEnabled = true;   //désactive Line1_IndexChanged
        bool m_Line1BChangedEnabled = true;   //désactive Line1B_IndexChanged
        bool m_Line2ChangedEnabled = true;   //désactive Line2_IndexChanged
        bool m_Line3ChangedEnabled = true; //désactive Line3_IndexChanged
        int m_LabelCode = 0;
        /// <summary>
        /// Stays empty until LoadCombos3 sets it, so every query built before then has no table
        /// name.
        /// </summary>
        string table = "";
        public bool m_Ref2 = false;
        /// <summary>
        /// Copied from UC_BarCode.m_EtiquetteSelected on each Affaire change; FamilyChanged acts
        /// only on "Affaires" or "Fournisseurs".
        /// </summary>
        public string conf = "";
        DateTime m_DateTime = DateTime.Now;
        /// <summary>
        /// Constructeur
        /// </summary>
        public UC_EditLabel2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        static string EscapeSql(string value)
        {
            // A null value becomes an empty string, so the LIKE clause matches only empty fields.
            if (value == null) return "";
            // Doubles each apostrophe so the value stays inside its quoted literal, e.g. O'Neil
            // becomes O''Neil.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Initialiser le texte des champs "Affaire", "Web", "Sigle"
        /// </summary>
        /// <param name="tx1">"Affaire"</param>
        /// <param name="tx2">"Web"</param>
        /// <param name="tx3">"Sigle"</param>
        public void SetText(string tx1, string tx2, string tx3)
        {
            labelAffaire.Text = tx1;
            labelWeb.Text = tx2;
            labelSigle.Text = tx3;
        }

        /// <summary>
        /// Affiche les champs de l'étiquette
        /// </summary>
        public void SetLabel(int Code)
        {
            m_LabelCode = Code;
            // The check box is shown only for the REF1_REF2_26 custom build, and then the third
            // line is relabelled "EAN".
            checkBoxRef.Visible = CConfig.Custom == CConfig.OEM.REF1_REF2_26;
            if (checkBoxRef.Visible) labelSigle.Text = "EAN";
        }

        /// <summary>
        /// Retourne le lot en toute lettre
        /// </summary>
        public string GetLot()
        {
            return comboBoxLot.Text;
        }

        /// <summary>
        /// Remplir le combo "Web"
        /// </summary>
        void FillComboWeb()
        {
            // Lists each distinct Web of the selected societe; the Web handler is muted while the
            // list is replaced.
            string sql = "SELECT DISTINCT Web FROM " + table + " WHERE societe LIKE '" + EscapeSql(comboBoxAffaire.Text) + "'";
            m_Line2ChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxWeb, sql);
            m_Line2ChangedEnabled = true;
        }


        /// <summary>
        /// Remplir le combo "Sigle"
        /// </summary>
        void FillComboSigle()
        {
            string sql = "SELECT DISTINCT sigle FROM " + table + " WHERE societe LIKE '" + EscapeSql(comboBoxAffaire.Text) + "'";
            m_Line3ChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxSigle, sql);
            m_Line3ChangedEnabled = true;
        }

        /// <summary>
        /// Selectionner le web correspondant au sigle actuel
        /// </summary>
        void UpdateComboWeb(string sigle)
        {
            // Looks up the Web whose sigle matches and writes it into the Web combo; a null result
            // leaves the combo unchanged.
            string sql = "SELECT Web FROM " + table;
            sql += " WHERE sigle LIKE '" + EscapeSql(sigle) + "'";
            object name = m_GSM.GetValue(sql, true);
            m_Line2ChangedEnabled = false;
            if (name != null) comboBoxWeb.Text = name.ToString();
            m_Line2ChangedEnabled = true;
        }

        /// <summary>
        /// Selectionner le sigle correspondant au web actuel
        /// </summary>
        void UpdateComboSigle(string web)
        {

            string sql = "SELECT Sigle FROM " + table;

            sql += " WHERE Web LIKE '" + EscapeSql(web) + "'";
            object name = m_GSM.GetValue(sql, true);
            m_Line3ChangedEnabled = false;
            if (name != null) comboBoxSigle.Text = name.ToString();
            m_Line3ChangedEnabled = true;
        }

        void FamilyChanged()
        {
            // The result of Open is only used to show a message; both lists are still refilled
            // when the base is unreachable.
            int res = m_GSM.Open(null);
            switch (conf)
            {
                case "Affaires":
                    if (res != 0) System.Windows.Forms.MessageBox.Show("La base n'est pas accessible pour comboBoxFamily_SelectedIndexChanged dans ControlBarCode Affaires");
                    FillComboWeb();
                    FillComboSigle();
                    break;

                case "Fournisseurs":
                    if (res != 0) System.Windows.Forms.MessageBox.Show("La base n'est pas accessible pour comboBoxFamily_SelectedIndexChanged dans ControlBarCode Fournisseurs");
                    FillComboWeb();
                    FillComboSigle();
                    break;


            }
            m_GSM.Close();
        }

        void comboBoxFamille_SelectedIndexChanged(object sender, EventArgs e)
        {
            // conf is refreshed before the flag check, so it is updated even when the change comes
            // from LoadCombos3.
            conf = UC_BarCode.m_EtiquetteSelected;
            if (!m_Line1ChangedEnabled) return;
            FamilyChanged();
        }

        int FillComboLotFromRef()
        {
            // Returns 1 when no product has this reference; otherwise returns the FillComboBox2
            // result and shows ErrorMsg when it is nonzero.
            CProduct pro = m_GSM.GetProductByReference(comboBoxSigle.Text);
            if (pro == null) return 1;
            // The lot names are read from t_lots using the product's Reference, not the text typed
            // in the combo.
            int res = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + EscapeSql(pro.Reference) + "'", true);
            if (res != 0) System.Windows.Forms.MessageBox.Show(m_GSM.ErrorMsg);
            return res;
        }

        int FillComboLotFromDesignation()
        {
            CProduct pro = m_GSM.GetProductByDesignation(comboBoxWeb.Text);
            if (pro == null) return 1;
            int res = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + EscapeSql(pro.Reference) + "'", true);
            if (res != 0) System.Windows.Forms.MessageBox.Show(m_GSM.ErrorMsg);
            return res;
        }

        /// <summary>
        /// Selection d'un web (mise à jour du sigle)
        /// </summary>
        void comboBoxDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the Sigle list, then selects the Sigle paired with this Web; Line3 stays
            // muted while that happens, so the Sigle handler cannot refill the Web list in turn.
            if (!m_Line2ChangedEnabled) return;
            m_GSM.Open(null);
            FillComboSigle();
            UpdateComboSigle(comboBoxWeb.Text);
            if (CConfig.Lot != CConfig.TypLot.NONE) FillComboLotFromDesignation();
            m_GSM.Close();
        }


        /// <summary>
        /// Mise à jour en fonction du sigle
        /// </summary>
        void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of the Web handler: the Web list is refilled and then the Web paired with
            // this Sigle is selected.
            if (!m_Line3ChangedEnabled) return;
            m_GSM.Open(null);
            FillComboWeb();
            UpdateComboWeb(comboBoxSigle.Text);
            if (CConfig.Lot != CConfig.TypLot.NONE) FillComboLotFromRef();
            m_GSM.Close();
        }


        /// <summary>
        /// Mise à jour en fonction de la famille
        /// </summary>
        void comboBoxLine1B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_Line1BChangedEnabled) return;
            m_GSM.Open(null);
            FillComboSigle();
            FillComboWeb();
            m_GSM.Close();
        }

        /// <summary>
        /// Retourne un label simple (2 lignes + titre)
        /// </summary>
        public CLabel4 GetLabel(string title)
        {
            CLabel4 label = null;

            // Without lots the label is built from Affaire, Web and Sigle, in that order.
            if (CConfig.Lot == CConfig.TypLot.NONE) label = LibLabelFactory.GetLabel(m_GSM, comboBoxAffaire.Text, comboBoxWeb.Text, comboBoxSigle.Text, title ,false);
            else
            {
                m_GSM.Open(null);
                CProduct pro = m_GSM.GetProductByDesignation(comboBoxWeb.Text);
                // With lots, an unknown Web designation gives a label built from Sigle, Web and
                // Affaire, and the lot is skipped.
                if (pro == null)
                {
                    label = LibLabelFactory.GetLabel(m_GSM, comboBoxSigle.Text, comboBoxWeb.Text, comboBoxAffaire.Text, title, false);
                    m_GSM.Close();
                    return label;
                }
                CLot lot = m_GSM.GetLotByNameAndProdID(comboBoxLot.Text, pro.Id);
                m_GSM.Close();
                // A lot found by name and product id replaces the title with its name and DLC
                // short date, e.g. "L07 " followed by that date.
                if (lot!=null)title = lot.Nom + " " + lot.Dlc.ToShortDateString();
                string syg = comboBoxSigle.Text;
                // In Code128 mode 3 the lot name is appended to the sigle, e.g. sigle AB12 with
                // lot L07 gives AB12_L07.
                if(CConfBC.m_Code128 == 3 && lot != null)syg += "_"+  lot.Nom;
                label = LibLabelFactory.GetLabel(m_GSM, syg, comboBoxWeb.Text, comboBoxAffaire.Text, title, false);
            }
                
            return label;
        }

        /// <summary>
        /// Remplir le combo Affaire
        /// </summary>
        public void LoadCombos3()
        {
            // Any other selection keeps the previous table value.
            switch (UC_BarCode.m_EtiquetteSelected)
            {
                case "Affaires":
                    table = "t_affaires";
                    break;
                case "Fournisseurs":
                    table = "t_fournisseurs";
                    break;
            }
            // Muted so that filling the Affaire list does not run FamilyChanged.
            m_Line1ChangedEnabled = false;
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxAffaire, "SELECT DISTINCT societe FROM " + table, true);
            m_GSM.Close();
            m_Line1ChangedEnabled = true;
        }

        void SetLocalTexts()
        {
            labelAffaire.Text = Local.Text(373);
            labelWeb.Text = Local.Text(375);
            labelSigle.Text = Local.Text(374);
            labelLot.Text = Local.Text(376);
        }

        /// <summary>
        /// Initialisations après le chargement
        /// </summary>
        private void UserControlEditLabel_Load(object sender, EventArgs e)
        {
            if (CConfig.Lot == CConfig.TypLot.NONE)
            {
                comboBoxLot.Visible = false;
                labelLot.Visible = false;
            }
            // The default connection targets gsm.mdb in the working folder and is passed to
            // CConfig.GetValue with DIVERS/Connection1. The value returned is the connection used.
            // It must be set before LoadCombos3, which opens the base.
            string ConnectionMdbGsm = ZentaLin.LibSQL.GetConnectionOledb4(".\\gsm.mdb");
            ConnectionMdbGsm = CConfig.GetValue("DIVERS", "Connection1", ConnectionMdbGsm);
            m_GSM.SetConnexionString(ConnectionMdbGsm);

            LoadCombos3();
            if (!Local.French()) SetLocalTexts();
            // The Affaire combo starts with a placeholder text in the current language.
            if (Local.IsFrench()) comboBoxAffaire.Text = "Famille";
            else comboBoxAffaire.Text = "Category";
        }

        private void labelLine3_Click(object sender, EventArgs e)
        {

        }

        private void checkBoxRef_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the state, then reruns FamilyChanged, which refills the Web and Sigle lists.
            m_Ref2 = checkBoxRef.Checked;
            FamilyChanged();
        }

        private void comboBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers the lookup. The Sigle text is read as a product reference, and
            // the product's designation and family fill the Web and Affaire combos.
            if (e.KeyChar != '\r') return;
            // Muted so that writing the family into the Affaire combo does not refill the lists.
            m_Line1ChangedEnabled = false;
            string ref1 = comboBoxSigle.Text;
            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(ref1);
            if (prod != null)
            {
                comboBoxWeb.Text = prod.Designation;
                comboBoxAffaire.Text = prod.Famille;
            }
            else System.Windows.Forms.MessageBox.Show("La référence n'existe pas !");
            m_GSM.Close();
            m_Line1ChangedEnabled = true;
        }

        private System.Windows.Forms.CheckBox checkBoxRef;
        private System.Windows.Forms.Label labelLot;
        private System.Windows.Forms.ComboBox comboBoxLot;
        private System.Windows.Forms.Label labelWeb;
        private System.Windows.Forms.ComboBox comboBoxWeb;
        private System.Windows.Forms.Label labelAffaire;
        private System.Windows.Forms.ComboBox comboBoxAffaire;
        private System.Windows.Forms.Label labelSigle;
        private System.Windows.Forms.ComboBox comboBoxSigle;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Affaire to the family handler, Web to the designation handler and Sigle to the
        /// reference handler; the lot combo and its label start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxRef = new System.Windows.Forms.CheckBox();
            this.labelLot = new System.Windows.Forms.Label();
            this.comboBoxLot = new System.Windows.Forms.ComboBox();
            this.labelWeb = new System.Windows.Forms.Label();
            this.comboBoxWeb = new System.Windows.Forms.ComboBox();
            this.labelAffaire = new System.Windows.Forms.Label();
            this.comboBoxAffaire = new System.Windows.Forms.ComboBox();
            this.labelSigle = new System.Windows.Forms.Label();
            this.comboBoxSigle = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // checkBoxRef
            // 
            this.checkBoxRef.AutoSize = true;
            this.checkBoxRef.Location = new System.Drawing.Point(488, 11);
            this.checkBoxRef.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxRef.Name = "checkBoxRef";
            this.checkBoxRef.Size = new System.Drawing.Size(101, 21);
            this.checkBoxRef.TabIndex = 124;
            this.checkBoxRef.Text = "Ref. Externe";
            this.checkBoxRef.UseVisualStyleBackColor = true;
            this.checkBoxRef.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // 
            // labelLot
            // 
            this.labelLot.AutoSize = true;
            this.labelLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLot.Location = new System.Drawing.Point(470, 47);
            this.labelLot.Name = "labelLot";
            this.labelLot.Size = new System.Drawing.Size(26, 16);
            this.labelLot.TabIndex = 123;
            this.labelLot.Text = "Lot";
            this.labelLot.Visible = false;
            // 
            // comboBoxLot
            // 
            this.comboBoxLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLot.FormattingEnabled = true;
            this.comboBoxLot.Location = new System.Drawing.Point(543, 45);
            this.comboBoxLot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxLot.Name = "comboBoxLot";
            this.comboBoxLot.Size = new System.Drawing.Size(161, 24);
            this.comboBoxLot.TabIndex = 122;
            this.comboBoxLot.Visible = false;
            // 
            // labelWeb
            // 
            this.labelWeb.AutoSize = true;
            this.labelWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWeb.Location = new System.Drawing.Point(5, 86);
            this.labelWeb.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelWeb.Name = "labelWeb";
            this.labelWeb.Size = new System.Drawing.Size(37, 16);
            this.labelWeb.TabIndex = 121;
            this.labelWeb.Text = "Web";
            // 
            // comboBoxWeb
            // 
            this.comboBoxWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxWeb.FormattingEnabled = true;
            this.comboBoxWeb.Location = new System.Drawing.Point(111, 83);
            this.comboBoxWeb.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.comboBoxWeb.Name = "comboBoxWeb";
            this.comboBoxWeb.Size = new System.Drawing.Size(349, 24);
            this.comboBoxWeb.TabIndex = 120;
            this.comboBoxWeb.SelectedIndexChanged += new System.EventHandler(this.comboBoxDesignation_SelectedIndexChanged);
            // 
            // labelAffaire
            // 
            this.labelAffaire.AutoSize = true;
            this.labelAffaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAffaire.Location = new System.Drawing.Point(5, 11);
            this.labelAffaire.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelAffaire.Name = "labelAffaire";
            this.labelAffaire.Size = new System.Drawing.Size(53, 16);
            this.labelAffaire.TabIndex = 119;
            this.labelAffaire.Text = "Affaires";
            // 
            // comboBoxAffaire
            // 
            this.comboBoxAffaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxAffaire.FormattingEnabled = true;
            this.comboBoxAffaire.Location = new System.Drawing.Point(111, 6);
            this.comboBoxAffaire.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.comboBoxAffaire.Name = "comboBoxAffaire";
            this.comboBoxAffaire.Size = new System.Drawing.Size(349, 24);
            this.comboBoxAffaire.TabIndex = 118;
            this.comboBoxAffaire.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamille_SelectedIndexChanged);
            // 
            // labelSigle
            // 
            this.labelSigle.AutoSize = true;
            this.labelSigle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSigle.Location = new System.Drawing.Point(5, 49);
            this.labelSigle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelSigle.Name = "labelSigle";
            this.labelSigle.Size = new System.Drawing.Size(39, 16);
            this.labelSigle.TabIndex = 117;
            this.labelSigle.Text = "Sigle";
            // 
            // comboBoxSigle
            // 
            this.comboBoxSigle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSigle.FormattingEnabled = true;
            this.comboBoxSigle.Location = new System.Drawing.Point(111, 45);
            this.comboBoxSigle.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.comboBoxSigle.Name = "comboBoxSigle";
            this.comboBoxSigle.Size = new System.Drawing.Size(349, 24);
            this.comboBoxSigle.TabIndex = 116;
            this.comboBoxSigle.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            // 
            // UC_EditLabel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxRef);
            this.Controls.Add(this.labelLot);
            this.Controls.Add(this.comboBoxLot);
            this.Controls.Add(this.labelWeb);
            this.Controls.Add(this.comboBoxWeb);
            this.Controls.Add(this.labelAffaire);
            this.Controls.Add(this.comboBoxAffaire);
            this.Controls.Add(this.labelSigle);
            this.Controls.Add(this.comboBoxSigle);
            this.Name = "UC_EditLabel2";
            this.Load += new System.EventHandler(this.UserControlEditLabel_Load);
            this.Size = new System.Drawing.Size(718, 122);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
