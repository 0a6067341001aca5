/*
 * Shows one imported batch row that failed, lets the user correct its reference, place or
 * quantity, and hands the corrected row back to the caller. Set and SetDGVRow must be called
 * before the form is shown, because Load reads m_Row and every lookup uses m_GSM. The error text
 * in cell 8 decides which inputs are unlocked and prefilled, and this only happens under the
 * EVRAVIA_109 configuration. Pressing Enter in the reference or place box opens an F_CustomSelect
 * lookup, Valid checks the entry against the database and adds one grid row, and Save closes the
 * form so the caller can read GetCorrectedRow and isMove. Each database method opens m_GSM and
 * closes it on every path it returns by.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using TelneRo;
using BeldaTro;

namespace IxroZa
{
    public class F_ModifBatch : Form
    {
        /// <summary>
        /// Database helper supplied through Set; it is opened and closed around each block of
        /// queries rather than held open.
        /// </summary>
        private LibGSM m_GSM;
        /// <summary>
        /// Caller's row, read by cell index: 0 type, 1 reference, 3 quantity, 7 place, 8 error
        /// text. Cancel and an empty Save set it to null, and GetCorrectedRow then returns null.
        /// </summary>
        private DataGridViewRow m_Row;
        /// <summary>
        /// Error text copied from cell 8 at load; it selects the case in AnalyseErrorEVRAVIA.
        /// </summary>
        public string m_Error = "";
        /// <summary>
        /// Filled from cell 0 only by FillType; if the error text matches no case it stays empty
        /// and isMove returns false.
        /// </summary>
        public string m_Type = "";

        /// <summary>
        /// Builds only the controls; the row and database arrive later through Set and SetDGVRow,
        /// before Load fires.
        /// </summary>
        public F_ModifBatch()
        {
            InitializeComponent();
        }

        public void Set(LibGSM GSM) { m_GSM = GSM; }

        public void SetDGVRow(DataGridViewRow row) { m_Row = row; }

        /// <summary>
        /// The columns are created first so that the five-value Rows.Add calls in CheckBeforeValid
        /// line up with them. Every input is then locked, and the error analysis unlocks only the
        /// inputs that fit the error; without EVRAVIA_109 they all stay locked.
        /// </summary>
        private void F_ModifBatch_Load(object sender, EventArgs e)
        {            
            InitDGV();
            DisabledControl();

            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) AnalyseErrorEVRAVIA();
        }

        private void InitDGV()
        {
            // Entete 
            dataGridView1.Columns.Add("Type", "Type");
            // Column order matters: GetCorrectedRow reads grid cells 1 to 4 by index as reference,
            // designation, quantity and place.
            dataGridView1.Columns.Add("Reference", "Reference");
            dataGridView1.Columns.Add("Designation", "Designation");
            dataGridView1.Columns.Add("Quantite", "Quantite");
            dataGridView1.Columns.Add("Emplacement", "Emplacement");
        }

        private void DisabledControl()
        {
            comboBoxType.Enabled = false;
            comboBoxReference.Enabled = false;
            numericUpDownQte.Enabled = false;
            comboBoxPlace.Enabled = false;
        }

        // Partie Symétrie
        // Fonction analysant quel est le problème
        private void AnalyseErrorEVRAVIA()
        {
            // Recupere la nature de l'erreur
            m_Error = m_Row.Cells[8].Value.ToString();

            // The switch compares the exact error strings; any other text leaves every input
            // locked and the suggestion label unchanged.
            labelError.Text = m_Error;

            // Traite les différents cas possibles
            switch (m_Error)
            {
                // Unknown product: only the reference is editable, and the place comes from the
                // t_custom_places mapping of cell 7.
                case "Le produit n'existe pas":
                    labelSuggest.Text = "* changer de référence";
                    comboBoxReference.Enabled = true;
                    FillType();
                    FillQte();
                    FillPlaceEVRAVIA();
                    break;
                // Place errors: only the place is editable. FillReference must run before
                // FillComboBoxPlaceEvravia because the list is built from comboBoxReference.Text.
                case "L'emplacement n'existe pas":
                case "La référence n'est pas présente à l'emplacement":
                case "Il n'y a pas assez de quantité à cette emplacement":
                case "La référence n'est pas présente à l'emplacement d'origine":
                    labelSuggest.Text = "* changer d'emplacement";
                    comboBoxPlace.Enabled = true;
                    FillType();
                    FillQte();
                    FillReference();
                    FillComboBoxPlaceEvravia(comboBoxReference.Text);
                    break;
                // Not enough stock at the origin: both place and quantity are editable.
                case "Il n'y a pas assez de quantité dans l'emplacement d'origine":
                    labelSuggest.Text = "* changer d'emplacement ou la quantité";
                    comboBoxPlace.Enabled = true;
                    numericUpDownQte.Enabled = true;
                    FillType();
                    FillQte();
                    FillReference();
                    FillComboBoxPlaceEvravia(comboBoxReference.Text);
                    break;
            }
        }

        // Fonction fill
        private void FillType()
        {
            m_Type = m_Row.Cells[0].Value.ToString();
            comboBoxType.Text = m_Type;
        }

        private void FillReference()
        {
            comboBoxReference.Text = m_Row.Cells[1].Value.ToString();
        }

        private void FillQte()
        {
            // The cell value goes through Tools.ConvToDecimal3 before being shown. NumericUpDown
            // rejects values outside its Minimum and Maximum.
            numericUpDownQte.Value = Tools.ConvToDecimal3(m_Row.Cells[3].Value);
        }

        private void FillPlace()
        {
            comboBoxPlace.Text = m_Row.Cells[7].Value.ToString();
        }

        // Protège une valeur insérée dans une requête
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal; for
            // example O'Neil becomes O''Neil. A null becomes an empty string.
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        // Fonctions spéciales Symétrie
        private void FillPlaceEVRAVIA()
        {
            // Looks up the t_custom_places row whose reference column equals cell 7 and shows its
            // place column; with no match, the raw cell text is shown.
            string place = m_Row.Cells[7].Value.ToString();

            m_GSM.Open();
            string sql = "SELECT place FROM t_custom_places WHERE reference = '" + SqlText(place) + "'";
            object ret = m_GSM.GetValue(sql);
            if(ret != null) comboBoxPlace.Text = ret.ToString();
            else comboBoxPlace.Text = place;
            m_GSM.Close();
        }

        private CProduct RefChangedEvravia(string ref2)
        {
            m_GSM.Open();

            // Matches products whose Ref2 or Reference contains the typed text anywhere.
            string queryref = "SELECT Ref2, Designation, Fournisseur " +
                "FROM t_produits WHERE Ref2 LIKE '%" + SqlText(ref2) + "%' OR Reference LIKE '%" + SqlText(ref2) + "%'";

            List<object> row = m_GSM.ExecuteReader(queryref);

            if (row.Count > 0)
            {
                // The reader result is treated as a flat list of three values per row (Ref2,
                // Designation, Fournisseur), which this state machine regroups. For example [A1,
                // Vis, F1, A2, Ecrou, F2] gives "A1 | Vis | F1" and "A2 | Ecrou | F2". A trailing
                // group of fewer than three values is dropped, because a line is added only in
                // state 2.
                int state = 0;
                List<object> columsplit = new List<object>();
                string colum = "";
                foreach (object o in row)
                {
                    switch (state)
                    {
                        case 0:
                            colum = o.ToString();
                            state++;
                            break;
                        case 1:
                            colum = colum + " | " + o?.ToString();
                            state++;
                            break;
                        case 2:
                            colum = colum + " | " + o?.ToString();
                            columsplit.Add(colum);
                            state = 0;
                            break;
                        default: break;
                    }
                }

                List<object> listChoose = new List<object>();
                foreach (object b in columsplit) listChoose.Add(b);

                // The dialog is modal and the connection stays open while it is shown. With no
                // match, no dialog appears and null is returned.
                F_CustomSelect f = new F_CustomSelect();
                f.Set(m_GSM, listChoose);
                f.ShowDialog();
                CProduct refchoose = f.GetProductEvravia();
                m_GSM.Close();
                return refchoose;
            }
            m_GSM.Close();
            return null;
        }

        private Tuple<string, string, string> PlaceChangedEvravia(string place)
        {
            m_GSM.Open();

            // Same flat-list pattern with two values per row: place, then reference.
            string querry = "SELECT place, reference FROM t_custom_places WHERE place LIKE '%" + SqlText(place) + "%' OR reference LIKE '%" + SqlText(place) + "%'";
            List<object> row = m_GSM.ExecuteReader(querry);
            List<string> columSplit = new List<string>();
            if (row.Count > 0)
            {
                int state = 0;
                string colum = "";
                foreach (object o in row)
                {
                    switch (state)
                    {
                        case 0:
                            state++;
                            colum = o.ToString();
                            // The place is split on '_' into site, magasin and emplacement to
                            // fetch its status. For example "S1_M2_A03" with status DISPO and
                            // reference R9 gives "S1_M2_A03 / DISPO / R9".
                            string[] split = colum.Split('_');

                            string sqlRef = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(split[0]) + "' AND magasin = '" + SqlText(split[1]) + "' AND emplacement = '" + SqlText(split[2]) + "'";
                            object statut = m_GSM.GetValue(sqlRef);
                            colum = colum + " / " + statut;
                            break;
                        case 1:
                            colum = colum + " / " + o.ToString();
                            columSplit.Add(colum);
                            colum = "";
                            state = 0;
                            break;
                    }
                }
            }
            // Unlike the product lookup, the dialog opens even when nothing matched, with an empty
            // list.
            F_CustomSelect f = new F_CustomSelect();
            f.Set(m_GSM, columSplit);
            f.ShowDialog();
            string result = f.GetResult();

            // An empty selection returns null, which comboBoxPlace_KeyPress reports as a missing
            // place.
            if (result == "")
            {
                // Si le resultat n'est pas bon
                m_GSM.Close();
                return null;
            }
            else
            {
                // Split result
                string[] splitResult = result.Split('/');
                string Site = splitResult[0];
                Site = Site.Trim();
                string Store = splitResult[1];
                Store = Store.Trim();
                string place1 = splitResult[2];
                place1 = place1.Trim();
                m_GSM.Close();
                return Tuple.Create(Site, Store, place1);
            }
        }

        // fill combobox with quantity place related with reference for evravia
        private void FillComboBoxPlaceEvravia(string reference)
        {
            m_GSM.Open();

            // Lists every box holding the reference as "place/STATUS (quantity)", for example
            // "S1_M2_A03/DISPO (12)". A place with three '_' parts whose status lookup finds no
            // row is skipped. A status other than the three known values adds no suffix, and a
            // place with fewer parts is listed without a status. The items are cleared only when
            // boxes are found, so an empty result keeps the previous list.
            List<CBox> query = m_GSM.GetBoxesByReference(reference);

            List<string> columSplit = new List<string>();

            if (query.Count > 0)
            {
                comboBoxPlace.Items.Clear();

                foreach (CBox q in query)
                {
                    string colum = q.emplacement;

                    string[] split = colum.Split('_');
                    if (split.Length > 2)
                    {
                        string sqlRefSite = split[0];
                        string sqlRefStore = split[1];
                        string sqlRefPlace = split[2];

                        string sqlRef = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(sqlRefSite) + "' AND magasin = '" + SqlText(sqlRefStore) + "' AND emplacement = '" + SqlText(sqlRefPlace) + "'";
                        object statut = m_GSM.GetValue(sqlRef);

                        if (statut == null)
                        {
                            continue;
                        }

                        switch (statut.ToString())
                        {
                            case "NON DISPO":
                                colum += "/NON DISPO";
                                break;
                            case "DISPO":
                                colum += "/DISPO";
                                break;
                            case "RESERVE":
                                colum += "/RESERVE";
                                break;
                        }
                    }

                    colum = colum + " (" + q.quantite.ToString() + ")";
                    columSplit.Add(colum);
                }
                foreach (string c in columSplit) comboBoxPlace.Items.Add(c);
            }
            m_GSM.Close();
        }

        // Sur pression d'une touche du clavier
        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Only Enter (character 13) triggers the lookup; other keys type normally.
            if (e.KeyChar != 13) return;

            CProduct product = RefChangedEvravia(comboBoxReference.Text);

            // On success the box shows the product's Reference, which is the exact value
            // CheckBeforeValid later looks up.
            if (product == null) MessageBox.Show("Le produit n'existe pas");
            else comboBoxReference.Text = product.Reference;
        }

        private void buttonValid_Click(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) CheckBeforeValid();
        }

        private void CheckBeforeValid()
        {
            // Verifie si toutes les informations sont correctes
            if (comboBoxType.Text == ""  || comboBoxReference.Text == "" || numericUpDownQte.Value == 0 || comboBoxPlace.Text == "")
            {
                // A quantity of zero counts as missing; negative values pass this check.
                MessageBox.Show("Toutes les informations ne sont pas complétées");
            }
            else
            {
                m_GSM.Open();
                //check si produit existe encore et quantite - pas ce cas dans ce projet
                string ref2 = comboBoxReference.Text;
                string place = comboBoxPlace.Text;
                // Unlike the Enter lookup, this needs an exact match on Reference.
                string sqlRef = "SELECT ID FROM t_produits WHERE Reference = '" + SqlText(ref2) + "'";
                object ret = m_GSM.GetValue(sqlRef);

                if (ret == null)
                {
                    MessageBox.Show("Le produit n'existe pas");
                    m_GSM.Close();
                }
                else
                {
                    // Récupère le produit
                    int pID = Tools.ConvToInt(ret);
                    CProduct p = m_GSM.GetProductById(pID);

                    // Splice place if it's from combobox
                    if (place.Contains("/"))
                    {
                        string[] placeprj = place.Split('/');
                        place = placeprj[0];
                    }
                    else if (place.EndsWith(")") && place.Contains(" ("))
                    {
                        place = place.Substring(0, place.LastIndexOf(" ("));
                    }

                    // Check if emplacement existe
                    string sqlRefPlace = "SELECT ID FROM t_custom_places WHERE place = '" + SqlText(place) + "'";
                    // The place is accepted if it matches either the place column or the reference
                    // column of t_custom_places.
                    object Place = m_GSM.GetValue(sqlRefPlace);
                    if (Place == null)
                    {
                        // Check if it's easyval format
                        string cmdEV = "SELECT ID FROM t_custom_places WHERE reference = '" + SqlText(place) + "'";
                        object isPlaceEV = m_GSM.GetValue(cmdEV);
                        if (isPlaceEV == null)
                        {
                            MessageBox.Show("L'emplacement n'existe pas");
                            m_GSM.Close();
                            return;
                        }
                    }

                    // Entree adds a row without a stock check. Sortie and Deplacement require the
                    // t_places quantity of this reference at this place to be at least the
                    // requested amount, and a missing row counts as zero; for example a stock of 5
                    // against a request of 8 is rejected. Any other type adds no row but still
                    // locks Valid.
                    switch (comboBoxType.Text)
                    {
                        case "Entree":
                            dataGridView1.Rows.Add(comboBoxType.Text, comboBoxReference.Text, p.Designation, numericUpDownQte.Value, place);
                            break;
                        case "Sortie":
                            {
                                decimal quantite = 0;
                                string sqlRefQte = "SELECT quantite FROM t_places WHERE Reference = '" + SqlText(ref2) + "' AND emplacement = '" + SqlText(place) + "'";
                                object qte = m_GSM.GetValue(sqlRefQte);
                                if(qte != null) quantite = Tools.ConvToDecimal3(qte);
                                if (quantite < numericUpDownQte.Value)
                                {
                                    MessageBox.Show("Il n'y a pas assez de quantité à cette emplacement");
                                    m_GSM.Close();
                                    return;
                                }
                                dataGridView1.Rows.Add(comboBoxType.Text, comboBoxReference.Text, p.Designation, numericUpDownQte.Value, place);
                            }
                            break;
                        case "Deplacement":
                            {
                                decimal quantite = 0;
                                string sqlRefQte = "SELECT quantite FROM t_places WHERE Reference = '" + SqlText(ref2) + "' AND emplacement = '" + SqlText(place) + "'";
                                object qte = m_GSM.GetValue(sqlRefQte);
                                if(qte != null) quantite = Tools.ConvToDecimal3(qte);
                                if (quantite < numericUpDownQte.Value)
                                {
                                    MessageBox.Show("Il n'y a pas assez de quantité à cette emplacement");
                                    m_GSM.Close();
                                    return;
                                }
                                dataGridView1.Rows.Add(comboBoxType.Text, comboBoxReference.Text, p.Designation, numericUpDownQte.Value, place);
                            }
                            break;
                    }
                    // Locking Valid lets this path add at most one grid row, which is the row
                    // GetCorrectedRow reads at index 0.
                    buttonValid.Enabled = false;

                    m_GSM.Close();
                }
            }
        }

        private void SaveEvravia()
        {
            // With nothing validated, m_Row is cleared so the caller receives null; the form
            // closes in both cases.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("Aucune information n'a été modifiée");
                m_Row = null;                
            }
            Close();
        }

        public DataGridViewRow GetCorrectedRow()
        {
            // Copies grid row 0 into the caller's row (reference, designation, quantity, and place
            // into cell 7) and clears the error in cell 8. It expects at least one grid row
            // whenever m_Row is still set.
            if (m_Row == null) return null;
            m_Row.Cells[1].Value = dataGridView1.Rows[0].Cells[1].Value;
            m_Row.Cells[2].Value = dataGridView1.Rows[0].Cells[2].Value;
            m_Row.Cells[3].Value = dataGridView1.Rows[0].Cells[3].Value;
            m_Row.Cells[7].Value = dataGridView1.Rows[0].Cells[4].Value;
            m_Row.Cells[8].Value = null;
            return m_Row;
        }

        public bool isMove()
        {
            // Uses the type read from cell 0 at load, not the current combo text.
            if (m_Type == "Deplacement") return true;
            return false;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) SaveEvravia();
        }

        private void comboBoxPlace_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13) return;

            // Only Item1 is written back into the place box.
            Tuple<string, string, string> result = PlaceChangedEvravia(comboBoxPlace.Text);

            if (result == null) MessageBox.Show("L'emplacement n'existe pas");
            else comboBoxPlace.Text = result.Item1;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Clearing the row makes GetCorrectedRow return null after a cancel.
            m_Row = null;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(F_ModifBatch));
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownQte = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxPlace = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelSuggest = new System.Windows.Forms.Label();
            this.buttonValid = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(752, 517);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(125, 59);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBoxType
            // 
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(119, 86);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(465, 24);
            this.comboBoxType.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Type";
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(17, 9);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(56, 20);
            this.labelError.TabIndex = 4;
            this.labelError.Text = "Erreur";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "Référence";
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(119, 126);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(465, 24);
            this.comboBoxReference.TabIndex = 5;
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 172);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "Quantité";
            // 
            // numericUpDownQte
            // 
            this.numericUpDownQte.Location = new System.Drawing.Point(119, 170);
            this.numericUpDownQte.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numericUpDownQte.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUpDownQte.Name = "numericUpDownQte";
            this.numericUpDownQte.Size = new System.Drawing.Size(465, 22);
            this.numericUpDownQte.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 212);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 17);
            this.label4.TabIndex = 12;
            this.label4.Text = "Emplacement";
            // 
            // comboBoxPlace
            // 
            this.comboBoxPlace.FormattingEnabled = true;
            this.comboBoxPlace.Location = new System.Drawing.Point(119, 209);
            this.comboBoxPlace.Name = "comboBoxPlace";
            this.comboBoxPlace.Size = new System.Drawing.Size(465, 24);
            this.comboBoxPlace.TabIndex = 11;
            this.comboBoxPlace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxPlace_KeyPress);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(20, 239);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(726, 337);
            this.dataGridView1.TabIndex = 14;
            // 
            // labelSuggest
            // 
            this.labelSuggest.AutoSize = true;
            this.labelSuggest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSuggest.ForeColor = System.Drawing.Color.Black;
            this.labelSuggest.Location = new System.Drawing.Point(17, 47);
            this.labelSuggest.Name = "labelSuggest";
            this.labelSuggest.Size = new System.Drawing.Size(92, 20);
            this.labelSuggest.TabIndex = 15;
            this.labelSuggest.Text = "Suggestion";
            // 
            // buttonValid
            // 
            this.buttonValid.Location = new System.Drawing.Point(599, 184);
            this.buttonValid.Name = "buttonValid";
            this.buttonValid.Size = new System.Drawing.Size(147, 49);
            this.buttonValid.TabIndex = 16;
            this.buttonValid.Text = "Valider";
            this.buttonValid.UseVisualStyleBackColor = true;
            this.buttonValid.Click += new System.EventHandler(this.buttonValid_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(752, 452);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(125, 59);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // F_ModifBatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(889, 588);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonValid);
            this.Controls.Add(this.labelSuggest);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxPlace);
            this.Controls.Add(this.numericUpDownQte);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.buttonSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "F_ModifBatch";
            this.Text = "Modifier un enregistrement";
            this.Load += new System.EventHandler(this.F_ModifBatch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer-created controls; components is never assigned here, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownQte;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxPlace;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelSuggest;
        private System.Windows.Forms.Button buttonValid;
        private System.Windows.Forms.Button buttonCancel;
    }
}
