/*
 * Builds an edit form at run time from the columns of a grid, with one label and one text box per
 * column, filled from the selected row unless a new demand is being created. On save it validates
 * the entries, may insert a row with the next ID, and writes each text box back to m_Table one
 * column at a time through m_GSM. For modes below 6 it first adjusts stock totals. Set and the two
 * public flags must be set before the form loads, because the Load handler reads m_Table and
 * m_DGV. Text box names equal the grid header texts and serve as database column names, and most
 * rules branch on CConfig.Demands, where mode 6 has its own lookup, checks and save path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using TelneRo;

namespace IxroZa
{
    public partial class LordetroDataModifForm : Form
    {
        /// <summary>
        /// Table name that is concatenated into every SQL statement here, and matched in the Load
        /// handler against the three supported tables.
        /// </summary>
        string m_Table = "";
        int m_ID = 0;
        LibGSM m_GSM = null;
        /// <summary>
        /// Horizontal gap between a label and its text box, and also the x position where layout
        /// moves to a second column once m_Y passes MAX_Y.
        /// </summary>
        const int MAX_X = 400;
        const int MAX_Y = 500;
        /// <summary>
        /// Source grid: its columns define which fields exist, and its first selected row supplies
        /// the values when editing.
        /// </summary>
        DataGridView m_DGV = null;
        /// <summary>
        /// When true, saving inserts a row before writing, and UpdateAppros adds the full quantity
        /// instead of a difference.
        /// </summary>
        public bool m_InsertNewOP = false; // New operation (insert new line)
        /// <summary>
        /// When true, fields start empty and saving keeps the form open so further articles can be
        /// added; it is cleared when the user declines to add another.
        /// </summary>
        public bool m_CreateDemand = false;
        /// <summary>
        /// Layout cursor for the next label and text box pair; it advances 22 px per field.
        /// </summary>
        int m_Y = 10;
        int m_X = 10;

        public LordetroDataModifForm()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            switch (CConfig.Demands)
            {
                case 0: break;
                case 1: break;
                case 2: break;
                case 3: break;
                case 4: break;
                case 5: break;
                case 6: break;
            }
        }
        // ********************************************************
        public void SetColors(Color col1, Color col2)
        {
            // col1 colours the form background and col2 colours both buttons.
            this.BackColor = col1;
            buttonCancel.BackColor = col2;
            buttonSave.BackColor = col2;
        }
        // **********************************************************
        public void Set(LibGSM GSM, string Table, DataGridView DGV, int Id)
        {
            // Must be called before the form is shown, since DataToForm and every database call
            // depend on these fields.
            m_GSM = GSM;
            m_Table = Table;
            m_ID = Id;
            m_DGV = DGV;
        }
        // ************************************************************
        private void DataToForm()
        {
            // A row that is not attached to a grid has Index -1, so when m_CreateDemand is true no
            // cells are read and the text boxes stay empty; otherwise at least one grid row must
            // be selected.
            DataGridViewRow dr = new DataGridViewRow();

            // Get the selected line from the grid

            if (!m_CreateDemand)
                dr = m_DGV.SelectedRows[0];

            // Lecture ligne

            for (int i = 0; i < m_DGV.Columns.Count; i++)
            {
                System.Windows.Forms.Label L = new System.Windows.Forms.Label();
                System.Windows.Forms.TextBox T = new System.Windows.Forms.TextBox();

                L.Location = new Point(m_X, m_Y);
                L.Width = 300;

                // Each text box sits MAX_X pixels to the right of its label on the same line.
                T.Location = new Point(m_X + MAX_X, m_Y);
                T.Width = 300;

                // Starting at 10, m_Y reaches 10 + 22 × 23 = 516 after the 23rd field, which
                // exceeds MAX_Y and triggers the column wrap below.
                m_Y += 22;

                L.Text = m_DGV.Columns[i].HeaderText;
                // The header text becomes the control name, which selects the per-field rules
                // below and is later passed to UpdateCustomDemand as the column name.
                T.Name = m_DGV.Columns[i].HeaderText;

                // If NOT a new ligne , then fill the text box with current values
                if (dr.Index != -1)
                {
                    // Cell i matches column i, because cells are read in grid column order.
                    T.Text = dr.Cells[i].Value.ToString();
                }

                Controls.Add(L);
                Controls.Add(T);

                switch (T.Name)
                {
                    // ID and the computed quantity fields are shown but disabled, so the user
                    // cannot edit them.
                    case "ID": T.Enabled = false; break;

                    case "SUIVI": 
                        // SUIVI gets the text "Création" for a new demand; ClearSelectedTextBoxes
                        // does not list SUIVI, so this text stays.
                        if (m_CreateDemand) T.Text = "Création";
                        T.Enabled = false; 
                        break;
                    
                    case "QtePreparee": T.Enabled = false; break;
                    case "Quantité_preparee": T.Enabled = false; break;
                    case "Qtéréceptionnée_CDE": T.Enabled = false; break;
                    case "Quantitérestante_CDE": T.Enabled = false; break;
                    case "Quantitérestante": T.Enabled = false; break;
                        
                    case "datesouhaitreelle":
                        // A value ending in " 00:00:00" keeps only its date part.
                        T.Text = T.Text.Replace(" 00:00:00", "");
                        break;

                    case "DateTraitementGSM":
                        // In mode 6 the date is overwritten with today's short date, so saving an
                        // edit stamps the current date.
                        if(TelneRo.CConfig.Demands < 6)
                            T.Text = T.Text.Replace(" 00:00:00", "");

                        if (TelneRo.CConfig.Demands == 6)
                            T.Text = DateTime.Now.ToShortDateString();

                        T.Enabled = false; 
                        break;
                }

                // Search the article designation when the reference is entered

                if (T.Name == "article" || T.Name == "Article" || T.Name == "SIMPAC" || T.Name == "CodearticleLyonnaise_ART")
                {
                    // Pressing Enter in any reference field starts the designation lookup.
                    T.KeyPress += new KeyPressEventHandler(SearchDesignationFromRef);
                }

                // Clear all fields but not ref fournisseur nor gsm
                
                if (m_InsertNewOP || m_CreateDemand)
                {
                    // This runs after the switch, so it overrides values copied from the row; only
                    // the names listed in ClearSelectedTextBoxes are reset, for example ID becomes
                    // "NEW".
                    ClearSelectedTextBoxes(T);
                }
                // **************************************************
                // Size of Form
                if (m_Y > MAX_Y)
                {
                    // Layout wraps: later fields start again at the top, at x = MAX_X.
                    m_X = MAX_X;
                    m_Y = 10;
                }
            }
        }
        // ****************************************************
        private void ClearSelectedTextBoxes(TextBox Tx)
        {
            // Resets one newly created text box: ID is marked "NEW", which FormToData later
            // resolves to the newest ID; article, label and quantity fields are blanked; prepared
            // and received counters start at "0".
            switch (Tx.Name)
            {
                case "ID":
                    Tx.Text = "NEW";
                    break;

                case "article":
                case "lib":
                case "QteDemand":
                case "Libellé":
                case "PIECE":
                case "SIMPAC":
                case "Quantité":
                case "CodearticleLyonnaise_ART":
                case "LibelléArticleCommande_ART":
                case "QtéCdée_CDE":
                case "Quantitérestante":
                case "Article":
                case "Designation":
                case "Famille":
                case "Ref_fournisseur":
                    Tx.Text = "";
                    break;

                case "QtePreparee":
                case "Quantité_preparee":
                case "Qtéréceptionnée_CDE":
                    Tx.Text = "0";
                    break;
            }
        }
        // ****************************************************
        private void ClearSelectedTextBoxes2()
        {
            // Same reset applied to every control on the form. It is used after one article of a
            // new demand has been saved, so the order number and other fields not listed keep
            // their values for the next article.
            int max = Controls.Count;
            for (int i = 0; i < max; i++)
            {
                Control C = Controls[i];
                switch (C.Name)
                {
                    case "article":
                    case "lib":
                    case "QteDemand":
                    case "Libellé":
                    case "PIECE":
                    case "SIMPAC":
                    case "Quantité":
                    case "CodearticleLyonnaise_ART":
                    case "LibelléArticleCommande_ART":
                    case "QtéCdée_CDE":
                    case "Quantitérestante":
                    case "Article":
                    case "Designation":
                    case "Famille":
                    case "Ref_fournisseur":
                        C.Text = "";
                        break;

                    case "QtePreparee":
                    case "Quantité_preparee":
                    case "Qtéréceptionnée_CDE":
                        C.Text = "0";
                        break;
                }
            }
        }
        // ********************************************************
        private void SearchDesignationFromRef(Object sender, KeyPressEventArgs e)
        {
            // Every key other than Enter is ignored and typed normally.
            if (e.KeyChar != (int)Keys.Return)
                return;

            if (ActiveControl == null)  
                return;

            if (ActiveControl.Name == "article" || ActiveControl.Name == "Article" ||ActiveControl.Name == "SIMPAC" || ActiveControl.Name == "CodearticleLyonnaise_ART")
            {
                // The reference is read from the focused control, which is the box where Enter was
                // pressed.
                string SimpacRef = ActiveControl.Text;
                CProduct P = new CProduct();
                m_GSM.Open();

                // Modes 0 to 5 use GetProductByReference and mode 6 uses GetProductByRef2; any
                // other mode leaves P as the freshly constructed CProduct.
                switch (CConfig.Demands)
                {
                    case 0: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 1: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 2: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 3: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 4: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 5: P = m_GSM.GetProductByReference(SimpacRef); break;
                    case 6: P = m_GSM.GetProductByRef2(SimpacRef); break;
                }

                m_GSM.Close();

                if (P == null)
                {
                    MessageBox.Show("Reference " + SimpacRef + " introuvable.");
                }
                else
                {
                    if (P.Designation == "")
                    {
                        MessageBox.Show("La désignation de l'article " + SimpacRef + " n'est pas renseignée.");
                    }
                    else
                    {
                        // The designation is copied into every description field present; mode 6
                        // also fills Designation, Famille and Ref_fournisseur from the product.
                        foreach (Control C in Controls)
                        {
                            switch (C.Name)
                            {
                                // Name is the field name in the database
                                case "lib":
                                case "Libellé":
                                case "PIECE":
                                case "LibelléArticleCommande_ART":
                                    C.Text = P.Designation;
                                    break;

                                case "Designation":
                                    if (CConfig.Demands == 6) C.Text = P.Designation;
                                    break;

                                case "Famille":
                                    if (CConfig.Demands == 6) C.Text = P.Famille;
                                    break;

                                case "Ref_fournisseur":
                                    if (CConfig.Demands == 6) C.Text = P.Fournisseur;
                                    break;
                            }
                        }
                    }
                }
            }
        }
        // ***********************************************
        private void InsertNewLine()
        {
            // Returns unless m_InsertNewOP is set or the mode is 5 or higher. The inserted row
            // carries only its ID, max + 1 (for example 41 gives 42), and its other columns are
            // filled afterwards by UpdateCustomDemand.
            if (!m_InsertNewOP && CConfig.Demands < 5 ) return;

            int NewId = GetMaxID() + 1;

            m_GSM.Open();
            // Insert new line
            m_GSM.ExecuteReader("INSERT INTO " + m_Table + " (ID) VALUES (" + NewId + ")");
            m_GSM.Close();
        }
        // ***********************************************
        private void FormToDataCreateDemand()
        {
            // Mode 6 creation path: it inserts a row, takes the highest ID as that row, and writes
            // every named field into it.
            if (!m_CreateDemand) return;

            // Controls on the form
            int max = Controls.Count;
            string Num = "";
            int ID = 0;

            // New line into DB
            InsertNewLine();

            // Retrieve the ID of NEW line
            ID = GetMaxID();

            // Readfrom and update table
            for (int i = 0; i < max; i++)
            {
                string Name = Controls[i].Name;
                string Value = Controls[i].Text;

                // Ne pas enregistrer les nouvelles lignes
                switch (Name)
                {
                    // Buttons, the ID box and the unnamed labels are skipped, so only data text
                    // boxes reach the database.
                    case "buttonSave":
                    case "buttonCancel":
                    case "ID":
                    case "":
                        continue;
                }

                // On ne doit pas enregistrer les lignes Totaux
                switch (Value)
                {
                    case "ID": continue;
                }

                // Replace / by .
                if (Name.Contains("date"))
                {
                    // The test is case-sensitive, so it matches datesouhaitreelle but not
                    // DateTraitementGSM. A value whose length is exactly 10 is kept as typed, and
                    // any other length has its slashes replaced by dots.
                    if (Value.Length != 10)
                    {
                        Value = Value.Replace("/", ".");
                    }
                }

                if (Name == "Numero_demande") Num = Value;

                if (Name == "ID" && Value != "NEW")
                {
                    ID = Tools.ConvToInt(Value);
                }

                m_GSM.Open();
                // Each field is a separate update with its own open and close, and any non-zero
                // result is reported through m_GSM.Error.
                int iRetour = m_GSM.UpdateCustomDemand(m_Table, Name, Value, ID);
                m_GSM.Close();

                if (iRetour != 0)
                    m_GSM.Error();                
            }
        }
        // ************************************************
        private void FormToData()
        {
            int id = 0;
            int max;
            int iRetour = 0;

            // In creation mode only mode 6 writes data here. The user is then asked whether to add
            // another article: No clears the flag, so buttonSave_Click closes the form, and Yes
            // clears the article fields and keeps it open.
            if (m_CreateDemand)
            {
                if (CConfig.Demands == 6) FormToDataCreateDemand();

                // Ask question about adding other lines in this demand

                bool r = Tools.MyQuestion(this, "Voulez-vous ajouter un autre article à la demande ?");

                if (!r)
                {
                    m_CreateDemand = false;
                    return;
                }
                else
                {
                    ClearSelectedTextBoxes2();
                    return;
                }
            }

            // ************************
            id = 0;

            // Edit or insert path. For modes below 6, UpdateAppros runs before the loop because it
            // compares against the quantity already stored for the row, which the loop then
            // overwrites.
            max = Controls.Count;

            // New line into DB
            if (CConfig.Demands < 6)
                UpdateAppros(); // FillAppros

            // Readfrom and update table
            for (int i = 0; i < max; i++)
            {
                string Name = Controls[i].Name;
                string Value = Controls[i].Text;

                // Ne pas enregistrer les nouvelles lignes
                switch (Name)
                {
                    // Buttons and unnamed labels are not columns, so they are skipped.
                    case "buttonCancel":
                    case "buttonSave":
                    case "":
                        continue;

                    // DateTraitementGSM is written only in mode 6; in other modes it is skipped.
                    case "DateTraitementGSM":
                        if (CConfig.Demands == 6) break;
                        continue;

                    // "NEW" resolves to the highest ID, which is the row InsertNewLine just added.
                    // Fields are written with the id known at that point, so the ID column must
                    // come before the others in the grid; an id of 0 stops the save.
                    case "ID":
                        // In case of new line
                        if (Value == "NEW")
                            id = GetMaxID();
                        else
                            id = Tools.ConvToInt(Value);

                        // On bloque !
                        // On ne peut pas enregistrer si l'id = 0
                        if (id == 0)
                        {
                            MessageBox.Show("Erreur à l'ajout de la nouvelle ligne dans " + m_Table);
                            return;
                        }
                        // ID itself is never written, since it only identifies the row.
                        continue;
                }

                // Replace / by .
                if (Name.Contains("date"))
                {
                    if (Value.Length != 10)
                    {
                        Value = Value.Replace("/", ".");
                    }
                }

                m_GSM.Open();
                iRetour = m_GSM.UpdateCustomDemand(m_Table, Name, Value, id);
                m_GSM.Close();

                if (iRetour != 0)
                    m_GSM.Error();

                if (CConfig.Demands == 6 && Name == "DateTraitementGSM")
                {
                    m_GSM.Open();
                    iRetour = m_GSM.UpdateCustomDemand(m_Table, Name, Value, id);
                    m_GSM.Close();

                    if (iRetour != 0)
                        m_GSM.Error();
                }
            }
            // ***************************
        }
        // **************************************
        private void UpdateAppros()
        {
            // Reads quantity, article and order number from the form, then adjusts the stock
            // totals. A new line adds its full quantity, and an edit adds only the difference from
            // the quantity previously stored for that article and order number.
            int max;
            int iRetour = 0;

            // ************************
            // INCREMENTER les quantités approS
            max = Controls.Count;
            
            decimal oldQuantity = 0;
            decimal newQuantity = 0;
            string Article = "";
            string Table = "";
            string Num = "";
            string Intervention = "";
            decimal modified = 0m;
                
            // Readfrom and update table
            for (int i = 0; i < max; i++)
            {
                string Name = Controls[i].Name;
                string Value = Controls[i].Text;

                switch (Name)
                {
                    // Whichever quantity field exists decides the table; if none exists, Table
                    // stays empty and no stock update happens.
                    case "QteDemand": // Requisition et Intervention
                        newQuantity = Tools.ConvToDecimal(Value);
                        Table = "t_demandes";
                        break;

                    case "Quantité":  // Dotation
                        newQuantity = Tools.ConvToDecimal(Value);
                        Table = "t_dotations";
                        break;

                    case "QtéCdée_CDE": // Reception
                        newQuantity = Tools.ConvToDecimal(Value);
                        Table = "t_receptions";
                        break;

                    case "article": case "SIMPAC": case "CodearticleLyonnaise_ART":
                        Article = Value;
                        break;

                    // The order or intervention number identifies the existing line whose previous
                    // quantity is looked up.
                    case "numero":    // Dotation
                    case "intervention":    // Requisition et Intervention
                    case "NoCommandetouttype_CDE":    // Reception
                        Num = Value;
                        break;
                }
            }

            m_GSM.Open();

            switch (Table)
            {
                case "t_demandes": 
                case "t_dotations":
                    // Valeur actuelle dans la Base de donnée appros
                    oldQuantity = m_GSM.GetMyQteDemandee(Article);

                    if (m_InsertNewOP)
                    {
                        // Nouvelle ligne
                        modified = oldQuantity + newQuantity;
                    }
                    else
                    {
                        // Modification ligne existante -> il faut retrouver l'ancienne qté qui a toute chance d'avoir été changée
                        decimal previousQuantity = m_GSM.GetMyOldOrder(Article, Num, Table); // Retrieve the old quantity in Requisition or Intervention                            
                        // Example: stock demanded 10, line previously 3, now 5, so Diff is 2 and
                        // modified is 12.
                        decimal Diff = newQuantity - previousQuantity;
                        modified = oldQuantity + Diff;
                    }

                    // **************
                    // update appros
                    m_GSM.UpdateApprosQteDemandes(Article, modified);
                    break;

                // Receptions adjust the expected quantity in the same way and also update the
                // remaining quantity of the reception line.
                case "t_receptions":
                    // Valeur actuelle dans la Base appros
                    oldQuantity = m_GSM.GetMyQteAttendue(Article);

                    if (m_InsertNewOP)
                    {
                        // Nouvelle ligne
                        modified = oldQuantity + newQuantity;
                    }
                    else
                    {
                        // Modification ligne existante -> il faut retrouver l'ancienne qté qui a toute chance d'avoir été changée
                        decimal previousQuantity = m_GSM.GetMyOldOrder(Article, Num, Table);// Retrieve the old quantity in Requisition or Intervention                            
                        decimal Diff = newQuantity - previousQuantity;
                        modified = oldQuantity + Diff;
                    }

                    // **************
                    // update appros
                    m_GSM.UpdateApprosQteAttendues(Article, modified);

                    // update table
                    iRetour = m_GSM.UpdateReceptionQteRestante(newQuantity, Article, Num);
                    break;
            }
            m_GSM.Close();

            // Only the reception update returns a status; for the other tables iRetour stays 0.
            if (iRetour != 0)
            {
                m_GSM.Error();
            }

            // ***************************
        }
        // ************************************************
        private int GetMaxID()
        {
            int ID = 0;
            string s;

            // The first value of the result is converted with Tools.ConvToInt, after the
            // connection has already been closed.
            s = "SELECT Max(ID) FROM " + m_Table;

            m_GSM.Open();
            List<object> L = m_GSM.ExecuteReader(s);
            m_GSM.Close();

            ID = Tools.ConvToInt(L[0].ToString());

            if(ID == 0) 
                return 0;
            else
                return ID;
        }
        // *************************************
        // Attach grid columns to controls
        private void LordetroDataModifForm_Load(object sender, EventArgs e)
        {
            // Fill the line to modify in the form
            switch (m_Table)
            {
                // Only these three tables build fields. An unknown table shows a message and
                // leaves a form with just the two buttons.
                case "t_demandes":
                    DataToForm();
                    Text = "Demande";
                    break;

                case "t_dotations":
                    DataToForm();
                    Text = "Dotation";
                    break;

                case "t_receptions":
                    DataToForm();
                    Text = "Reception";
                    break;

                default:
                    MessageBox.Show("Table LORDETRO inconnue: " + m_Table);
                    break;
            }

            // The height is fixed at 560 whatever the number of fields.
            this.Height = 560;
            DisableSelectedTextBoxes();
        }
        // *************************************
        private void DisableSelectedTextBoxes()
        {
            // Returns unless both flags are set. It then disables every enabled control whose name
            // has no "button" or "label", and re-enables only the article, description, quantity,
            // family and supplier fields.
            if (!m_InsertNewOP || !m_CreateDemand) return;

            foreach (Control C in Controls)
            {
                if (C.Enabled == false) continue;
                if (C.Name.Contains("button")) continue;
                if (C.Name.Contains("label")) continue;

                C.Enabled = false;

                switch (C.Name)
                {
                    case "article":
                    case "lib":
                    case "QteDemand":
                    case "Libellé":
                    case "PIECE":

                    case "SIMPAC":
                    case "Quantité":
                    case "CodearticleLyonnaise_ART":
                    case "LibelléArticleCommande_ART":
                    case "QtéCdée_CDE":
                    case "Article":
                    case "Designation":
                    case "Ref_fournisseur":
                    case "Famille":
                        C.Enabled = true;
                        break;
                }
            }
        }
        // *************************************
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written before Save, so closing here discards all edits.
            bool r = Tools.MyQuestion(this, "Voulez-vous annuler tous vos changements ?");
            if (r)
                Close();
        }
        // *************************************
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Order: validation, quantity check, row insert, field writes, then close unless the
            // user chose to add another article. Mode 6 creation skips InsertNewLine because
            // FormToDataCreateDemand inserts its own row.
            bool r = CheckMyOrder();
            if (r == false) return;

            int retour = CheckQuantity();
            if (retour != 0) return;

            if(m_InsertNewOP && !(m_CreateDemand && CConfig.Demands == 6)) InsertNewLine();

            FormToData();

            if (!m_CreateDemand)
                Close();
        }
        // *************************************
        private int CheckQuantity()
        {
            // Only checks that each quantity field is not empty; any non-zero return makes
            // buttonSave_Click stop before writing.
            foreach (Control C in Controls)
            {
                switch (C.Name)
                {
                    case "QteDemand":
                    case "Quantité":
                    case "QtéCdée_CDE":
                        if (C.Text == "")
                        {
                            MessageBox.Show("Veuillez renseigner une quantité pour " + C.Name);
                            return 99;
                        }
                        break;
                }
            }
            return 0;
        }
        // *************************************
        private bool CheckMyOrder()
        {
            string MyOrder = "";

            // The order number is read first, so the duplicate check below has it whatever the
            // control order.
            for (int i = 0; i < Controls.Count; i++)
            {
                Control C = Controls[i];
                if (C.Name == "Numero_Demande")
                    MyOrder = C.Text;
            }

            switch (CConfig.Demands)
            {
                case 0:
                    break;

                case 1: case 2: case 3: case 4: case 5:
                    break;

                // Mode 6 checks: QteDemand must not convert to 0, Numero_Demande and Affaire must
                // be non-empty, and Semaine must be between 1 and 52 (for example 53 is rejected).
                case 6:
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        Control C = Controls[i];

                        switch(C.Name)
                        {
                            case "QteDemand":
                                if (Tools.ConvToDecimal(C.Text) == 0)
                                {
                                    MessageBox.Show("La valeur " + C.Text + " n'est pas valable pour le champ : " + C.Name);
                                    return false;
                                }
                                break;

                            case "Numero_Demande":
                            case "Affaire":
                                if (C.Text == "")
                                {
                                    MessageBox.Show("Veuillez renseigner une valeur pour le champ : " + C.Name);
                                    return false;
                                }
                                break;

                            case "Semaine":
                                int x = Tools.ConvToInt(C.Text);
                                if (C.Text == "" || x == 0 || x > 52)
                                {
                                    MessageBox.Show("Valeur : " + C.Text + " incorrecte pour le numéro de semaine. Doit être compris entre 1 et 52.");
                                    return false;
                                }
                                break;

                            case "Article":

                                string article = C.Text;

                                // Single quotes are doubled so that a quote in the reference or
                                // order number stays inside the SQL string literal.
                                string sql = "Select * from " + m_Table + " WHERE Article = '" + article.Replace("'", "''") + "' AND Numero_Demande = '" + MyOrder.Replace("'", "''") + "'";

                                m_GSM.Open();
                                List<object> Liste = m_GSM.ExecuteReader(sql);
                                m_GSM.Close();

                                // A duplicate is rejected only while adding a new line to a new
                                // demand; an edit may match its own row.
                                if (m_InsertNewOP && m_CreateDemand)
                                {
                                    if(Liste.Count !=0)
                                    {
                                        MessageBox.Show("Cette référence : " + article + " a déjà été saisie pour cette commande.");
                                        return false;
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }

            return true;
        }
        // *************************************
    }
}
