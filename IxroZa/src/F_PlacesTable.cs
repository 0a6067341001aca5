/*
 * Shows location rows from t_places joined to t_produits in a grid and lets staff filter, edit,
 * move, withdraw and delete them while keeping each product's total in t_produits in line with its
 * location quantities. The constructor builds a base SELECT (m_REQ1) and a joined query (m_REQ2)
 * whose columns depend on configuration flags. Every search appends one condition to m_REQ2 and
 * loads it through RequestCombo or RefreshFromDB, which bind a fresh DataTable to the grid. All
 * database work goes through the single m_GSM instance; handlers open it before their queries and
 * close it after, and helpers such as CheckProduct, UpdateTotal and UpdateBox expect it already
 * open. Grid edits, moves and withdrawals change a location row, shift the product total by the
 * difference and write a logbook entry, while Verify and ButtonCorrect_Click compare or rewrite
 * totals against SUM(quantite) per reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Form derived from F_Mother holding the search boxes, the button panel and the grid. Handlers
    /// share state through m_GSM, the two query strings, the search box texts and a few flags.
    /// </summary>
    public class F_PlacesTable : F_Mother
    {
        /// <summary>
        /// Data access object shared by every handler. Helper methods here never open it
        /// themselves, so callers must call Open first and Close afterwards.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        ToolTip TP = FendatraDesign.MyToolTip();
        /// <summary>
        /// Relative path of the free-slot report that buttonFree_Click rewrites and then opens.
        /// </summary>
        const string FILE_FREE = ".\\Emplacements-Libres.txt";
        /// <summary>
        /// File that RequestCombo saves the reference combo items to. The location search also
        /// saves into this same file, while the ref2 and designation searches use m_FilePlaceRef2.
        /// </summary>
        string m_FilePlaceRef  = ".\\TEMP\\ComboPlaceRef1.text";
        string m_FilePlaceRef2 = ".\\TEMP\\ComboPlaceRef2.text";
        /// <summary>
        /// True while RefreshFromDB reapplies stored column widths, so DGV1_ColumnWidthChanged does
        /// not write back widths that are only being loaded. It starts true so nothing is saved
        /// before the first load.
        /// </summary>
        bool    m_LoadingColWidth = true; 
        /// <summary>
        /// ID of the last row inserted by SaveEmplacements, read back with GetMaxID. It is the
        /// fallback row when a selected row's ID is no longer found.
        /// </summary>
        public int     m_ID;
        IContainer components = null;
        Panel panel1;
        Button buttonDelete;
        Button buttonTotal;
        BindingSource bindingSource1;
        ComboBox comboBoxReference;
        SaveFileDialog saveFileDialog1;

        public F_PlacesTable()
        {
            // InitializeComponent has to run first because it creates bindingSource1 and the grid
            // used on the next line.
            this.InitializeComponent();
            DGV1.DataSource = this.bindingSource1;
            m_GSM.SetDefaultConnection();
            this.Text = "Places 24/11/2023";
            // The column order is id, jour, reference, then ref2 only when CConfig.Option > 0,
            // then emplacement, quantite and designation. RefreshFromDB headers and MoveMultiRef
            // cell indices depend on this order: with ref2 present, emplacement is column 4.
            m_REQ1 = "SELECT t_places.id, t_places.jour, t_places.reference";
            if (CConfig.Option > 0)
                m_REQ1 += ", t_produits.ref2";
            m_REQ1 += ",  t_places.emplacement, t_places.quantite ";
            m_REQ1 += " , t_produits.designation";
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                // Under this custom setting the whole column list is replaced, dropping jour and
                // the optional ref2. The order becomes id, reference, Designation, Ref2, Ref4,
                // Ref3, Fournisseur, emplacement, quantite, PUA, which RenameDGVEvravia relies
                // on.
                m_REQ1 = "SELECT t_places.id, t_produits.reference, t_produits.Designation, t_produits.Ref2, t_produits.Ref4, t_produits.Ref3, t_produits.Fournisseur, t_places.emplacement, t_places.quantite, t_produits.PUA";
            }
            if (CConfig.PLACEMENT (CConfig.Placements.MELMENIX_13))
                m_REQ1 += " , t_places.reserve";
            m_REQ1 += " from t_places, t_produits";
            // Every search appends only further AND conditions to m_REQ2, so the join condition
            // here must stay in place.
            m_REQ2 = m_REQ1 + " WHERE t_places.reference= t_produits.reference ";
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                m_REQ2 += " AND t_places.quantite > 0";
        }
        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal. For example
        /// O'Neil becomes O''Neil. Null stays null, and concatenating null into the query string
        /// yields an empty string.
        /// </summary>
        static string SqlText(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }
        /// <summary>
        /// Pre-fills a search box before the form loads. The Load handler then filters on it
        /// through MyRefresh. Under one custom setting the value goes to the ref2 box instead,
        /// which MyRefresh matches with LIKE.
        /// </summary>
        public void SetReference(string reference)
        {
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                comboBoxRef2.Text = reference;
            else
                comboBoxReference.Text = reference;
        }
        public void SetPlace(string place)
        {
            comboBoxEmplacement.Text = place;
        }
        /// <summary>
        /// Makes the withdrawal (Sortie) button visible, except under the custom setting that also
        /// hides it in SpecificDisplayEvravia.
        /// </summary>
        public void SetOutput()
        {
            buttonOutput.Visible = true; 
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                buttonOutput.Visible = false; 
        }
        /// <summary>
        /// Loads the query into the grid through bindingSource1, then applies fixed widths,
        /// configuration headers and stored widths. It returns 1 after showing m_GSM.ErrorMsg when
        /// loading fails, otherwise the LoadTable1 result.
        /// </summary>
        int RefreshFromDB(string Cmd)
        {
            DataTable dataTable = new DataTable();
            bindingSource1.DataSource = dataTable;
            int Error = m_GSM.LoadTable1(Cmd, bindingSource1);
            if (Error > 0)
            {
                Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }
            // Bound again: under Mono a grid does not take the columns of a new data source given to its BindingSource
            DGV1.DataSource = null;
            DGV1.DataSource = bindingSource1;

            // Traitemnet spécifiques 
            if (DGV1.Columns.Count > 5)
            {
                DGV1.Columns[0].Width = 50;
                DGV1.Columns[1].Width = 100;
                DGV1.Columns[2].Width = 100;
                DGV1.Columns[3].Width = 100;
                DGV1.Columns[4].Width = 100;
                DGV1.Columns[5].Width = 100;
                if (CConfig.Custom == CConfig.OEM.Jalvirel)
                {
                    DGV1.Columns[2].HeaderText = "EAN";
                    DGV1.Columns[3].HeaderText = "ref.Interne";
                }
                if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
                    DGV1.Columns["reserve"].HeaderText = "OF";


                // English headers follow m_REQ1's layout. Col starts at 1 to skip id, and the ref2
                // header is set only when that column was selected. With Option 0, for example,
                // 'location' lands on column 3 and 'quantity' on column 4.
                if (!Local.IsFrench())
                {
                    int Col = 1;
                    DGV1.Columns[Col++].HeaderText = "day";
                    DGV1.Columns[Col++].HeaderText = "reference";
                    if (CConfig.Option > 0)
                        DGV1.Columns[Col++].HeaderText = "ref2";
                    DGV1.Columns[Col++].HeaderText = "location";
                    DGV1.Columns[Col++].HeaderText = "quantity";
                    if (DGV1.Columns.Count > Col)
                        DGV1.Columns[Col++].HeaderText = "designation";
                }
            }
            // Loading widths raises ColumnWidthChanged for each column, and the flag keeps those
            // events from saving the widths straight back.
            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth4(DGV1);
            m_LoadingColWidth = false;
            return Error;
        }

        Button buttonDeletePlaceQtyNull;
        Button buttonOutput;
        Button buttonCorrect;
        Button buttonDeleteEmpl;
        Button buttonCheckAll;
        Button buttonMove;
        Button buttonRefresh;
        Button buttonCheck;
        Button buttonSave;
        Button buttonExport;
        Button buttonQuit;
        Button buttonChange;
        DataGridView DGV1;
        /// <summary>
        /// After confirmation, empties the whole location table by dropping and recreating
        /// t_places, then reloads the grid. The button starts hidden in InitializeComponent.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            bool ret = Local.MyQuestion(this, "Voulez-vous supprimer toute la table ? ");
            if (!ret)
                return;
            m_GSM.Open();
            int Error = m_GSM.DropTable("t_places");
            Error = m_GSM.CreateTable("t_places");
            m_GSM.Close();
            m_GSM.Error(Error);
            RefreshFromDB(m_REQ2);
        }

        void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Gives a button the same localised text as its caption and its tooltip, looked up by
        /// message number.
        /// </summary>
        void Message(Button BT, int Num)
        {
            string Msg = Local.Text(Num);
            BT.Text = Msg;
            TP.SetToolTip(BT, Msg);
        }
        /// <summary>
        /// Runs only for a non-French UI. The French captions are the ones set in
        /// InitializeComponent.
        /// </summary>
        public void SetTexts()
        {
            if (Local.French())
                return;
            Message(buttonCheck         , 488);// "Verify quantity"
            Message(buttonCheckAll      , 487);// "Verify all quantities"
            Message(buttonDelete        , 124);
            Message(buttonSave          , 80);
            Message(buttonExport        , 28);
            Message(buttonQuit          , 34);
            Message(buttonReference     , 464);// "References"
            Message(buttonEmplacement   , 14);
            Message(buttonRefresh       , 27);
            Message(buttonMove          , 485);
            Message(buttonTotal         , 486);// "Total quantity",
            Message(buttonDeleteEmpl    , 124);// "Delete empty placements",
        }
        /// <summary>
        /// Applies the first filled search box in the order reference, ref2, emplacement. Reference
        /// and emplacement match exactly, while ref2 matches any value containing the text. It
        /// returns true only on the custom-setting path with every box empty, which tells the Load
        /// handler to skip the rest of its setup.
        /// </summary>
        bool MyRefresh()
        {
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                string eq = " = '" + SqlText(comboBoxReference.Text) + "'";
                RefreshFromDB(m_REQ2 + " AND t_produits.reference " + eq);
                return false;
            }
            if (Tools.IsValidString(comboBoxRef2.Text))
            {
                string eq = "'%" + SqlText(comboBoxRef2.Text) + "%'";
                RefreshFromDB(m_REQ2 + " AND t_produits.ref2 LIKE " + eq);
                return false;
            }
            if (Tools.IsValidString(comboBoxEmplacement.Text))
            {
                string eq = " = '" + SqlText(comboBoxEmplacement.Text) + "'";
                RefreshFromDB(m_REQ2 + " AND t_places.emplacement " + eq);
                return false;
            }
            // With no filter under this custom setting the grid is not loaded at all. The form is
            // only styled and restricted to its read-only view.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                CConfig.ChangeAppearance(this);    // BlueDress XP
                SetTexts();
                SpecificDisplayEvravia();
                return true;
            }
            RefreshFromDB(m_REQ2);
            return false;
        }
        Button buttonReference;
        string m_REQ1 = "";
        string m_REQ2 = "";
        /// <summary>
        /// Buttons are hidden or relabelled per configuration before MyRefresh runs, because
        /// MyRefresh may return true and end this handler early.
        /// </summary>
        private void EmplacementsTableForm_Load(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
            {
                DGV1.ReadOnly = true;
                buttonCheck.Text = "Nouveau";
                buttonCheckAll.Visible = false;
                buttonCorrect.Visible = false;
                buttonOutput .Visible = false;
            }
            if (CConfig.CUSTOM(CConfig.OEM.ZENTAZA_103))
                DGV1.ReadOnly = true;
            // This button serves two actions, chosen by its caption in
            // buttonDeletePlaceQtyNull_Click: 'Etiquette' prints a label and any other caption
            // deletes zero-quantity rows. If both settings below are active, the second caption
            // wins.
            buttonDeletePlaceQtyNull.Visible = false;
            if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
            {
                buttonDeletePlaceQtyNull.Visible = true;
                buttonDeletePlaceQtyNull.Text = "Etiquette";
            }
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
            {
                buttonDeletePlaceQtyNull.Visible = true;
                buttonDeletePlaceQtyNull.Text = "Supprimer emplacements à 0";
            }
            // Memoriser reference avant refresh 
            string saveReference = comboBoxReference.Text;
            if (MyRefresh())
                return;
            m_GSM.Open();
            // Filling the combo replaces its items. The reference saved before MyRefresh is put
            // back right after so the typed or preset value stays in the box.
            m_GSM.FillComboBox2(comboBoxReference, "SELECT DISTINCT reference FROM t_produits ORDER BY reference", true);
            m_GSM.Close();
            comboBoxReference.Text = saveReference;
            // The ref2 search controls appear only when CConfig.Option > 0, matching the optional
            // ref2 column in m_REQ1.
            comboBoxRef2.Visible = CConfig.Option > 0;
            buttonRef2.Visible = CConfig.Option > 0;
            // Only under this custom setting are the captions changed and the free-slot report
            // button left visible.
            if (CConfig.Custom == CConfig.OEM.Jalvirel)
            {
                buttonReference.Text = "EAN";
                buttonRef2.Text = "Ref Interne";
            }
            else
                buttonFree.Visible = false;
            CConfig.ChangeAppearance(this);    // BlueDress XP
            SetTexts();
            if (buttonOutput.Visible)
                buttonOutput.BackColor = System.Drawing.Color.Orange;
            switch (CConfig.Custom)  // Traitements spécifiques
            {
                case CConfig.OEM.TALDATRO_73:
                    LoadComboPlaceLabSa();
                    comboBoxEmplacement.Width = 360;
                    buttonEmplacement  .Width = 360;
                    break;
                case CConfig.OEM.EVRAVIA_109:
                    SpecificDisplayEvravia();
                    break;
            }
        }
        /// <summary>
        /// Locks the form into a read-only view. It hides every button that changes stock, renames
        /// the search captions and grid headers, colours rows through Specifique_EVRAVIA, clears
        /// the reference box and switches the grid to cell selection.
        /// </summary>
        public void SpecificDisplayEvravia()
        {
            buttonMove.Visible = false;
            buttonDeleteEmpl.Visible = false;
            buttonCheck.Visible = false;
            buttonCheckAll.Visible = false;
            buttonCorrect.Visible = false;
            buttonOutput.Visible = false;
            buttonDeletePlaceQtyNull.Visible = false;
            RenameDGVEvravia ();
            buttonReference.  Text = "Ref fabricant";
            buttonRef2.       Text = "Ref NORVEX";
            buttonDesignation.Text = "Ref fournisseur";
            Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
            comboBoxReference.Text = "";
            DGV1.ReadOnly = true;
            DGV1.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
        /// <summary>
        /// Needs at least the nine columns of the custom query built in the constructor, and leaves
        /// the grid unchanged with fewer. Column 0 (id) is shrunk to 1 pixel rather than removed,
        /// so its values remain in each row.
        /// </summary>
        public void RenameDGVEvravia()
        {
            if (DGV1.Columns.Count < 9)
                return;
            DGV1.Columns[0].Width = 1;
            DGV1.Columns[1].HeaderText = "Ref GSM"             ;
            DGV1.Columns[2].HeaderText = "Désignation"         ;
            DGV1.Columns[3].HeaderText = "Ref NORVEX"          ;
            DGV1.Columns[4].HeaderText = "Ref fabricant"       ;
            DGV1.Columns[5].HeaderText = "Ref fournisseur"     ;
            DGV1.Columns[6].HeaderText = "Fournisseur"         ;
            DGV1.Columns[7].HeaderText = "Emplacement"         ;
            DGV1.Columns[8].HeaderText = "Quantite"            ;
        }

        Button buttonEmplacement;
        ComboBox comboBoxEmplacement;
        /// <summary>
        /// Refills the location combo from the custom place list, sorted ascending. NewPlace adds
        /// to that list, and the check button reloads this combo after it.
        /// </summary>
        public void LoadComboPlaceLabSa()
        {
            comboBoxEmplacement.Items.Clear();
            // Each name returned is added as a combo item in the same order.
            List<string> liste = m_GSM.GetCustomPlace("emplacement", "ORDER BY emplacement ASC");
            foreach(var place in liste)
                comboBoxEmplacement.Items.Add(place);
        }
        /// <summary>
        /// Shared by the search methods. It loads the grid with the query, then passes the combo to
        /// Tools.UpdateCombo and saves its items to FileName.
        /// </summary>
        private void RequestCombo(ComboBox CB, string Req, string FileName)
        {
            RefreshFromDB(Req);
            Tools.UpdateCombo(CB);
            Tools.SaveComboBox(CB, FileName);
        }
        /// <summary>
        /// Builds the reference search. By default the match is contains, so 'AB' finds 'XAB1'. One
        /// custom setting and one placement setting switch to exact equality. Under another custom
        /// setting the same pattern is applied to Ref4 instead, keeping only rows with a positive
        /// quantity.
        /// </summary>
        private void SearchReference()
        {
            string eq = " LIKE '%" + SqlText(comboBoxReference.Text) + "%'";
            if (CConfig.CUSTOM(CConfig.OEM.CALDALOR_112))
                eq = " ='" + SqlText(comboBoxReference.Text) + "'";
            if (CConfig.Placement == CConfig.Placements.BRARETEC_14)
                eq = " = '" + SqlText(comboBoxReference.Text) + "'";
            string Req = m_REQ2 + " AND t_produits.reference " + eq;
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Req = m_REQ2 + " AND t_produits.Ref4 " + eq;
                Req += " AND t_places.quantite > 0";
            }
            RequestCombo(comboBoxReference, Req, m_FilePlaceRef);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                RenameDGVEvravia();
                // The box is emptied after the search under this setting.
                comboBoxReference.Text = "";
            }
        }
        /// <summary>
        /// Builds one OR group of exact reference matches. For example, [A, B] appends AND
        /// (t_produits.reference = 'A' OR t_produits.reference = 'B'). An empty list appends no
        /// condition, so the grid then shows every location.
        /// </summary>
        private void SearchReferenceMultiple(List<object> lst)
        {
            string Req = m_REQ2;
            string Cond = "";
            foreach(object obj in lst)
                Cond += (Cond.Length == 0 ? "" : " OR ") + "t_produits.reference = '" + SqlText(obj.ToString()) + "'";
            if (Cond.Length > 0)
                Req += " AND (" + Cond + ")";
            RequestCombo(comboBoxReference, Req, m_FilePlaceRef);
        }
         
        Button buttonRef2;
        ComboBox comboBoxRef2;
        ComboBox comboBoxDesignation;
        Button buttonDesignation;
        /// <summary>
        /// ref2 always uses a contains match, unlike the reference search, whose match mode depends
        /// on configuration.
        /// </summary>
        private void SearchRef2()
        {
            string eq = "'%" + SqlText(comboBoxRef2.Text) + "%'";
            string Req = m_REQ2 + " AND ref2 LIKE " + eq;
            RequestCombo(comboBoxRef2, Req, m_FilePlaceRef2);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                RenameDGVEvravia();
            }
        }
        /// <summary>
        /// Pressing Enter ('\r') in the box runs the same search as the button beside it.
        /// </summary>
        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchReference();
        }
        private void buttonReference_Click(object sender, EventArgs e)
        {
            SearchReference();
        }
        private void buttonRef2_Click(object sender, EventArgs e)
        {
            SearchRef2();
        }
        private void comboBoxRef2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchRef2();
        }
        /// <summary>
        /// The location search uses a contains match, whereas MyRefresh matches a preset location
        /// exactly.
        /// </summary>
        private void SearchEmplacement()
        {
            string Req = m_REQ2 + " AND t_places.emplacement LIKE '%" + SqlText(comboBoxEmplacement.Text) + "%'";
            RequestCombo(comboBoxEmplacement, Req, m_FilePlaceRef);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                RenameDGVEvravia();
            }
        }
        /// <summary>
        /// Finds the references whose designation contains the text, then shows their locations
        /// through SearchReferenceMultiple. Under the custom setting the grid is instead filtered
        /// by Ref3 containing the text, and the ref2 combo receives the items. The search runs only
        /// from Enter in the designation box.
        /// </summary>
        private void SearchDesignation ()
        {
            string Req = "SELECT Reference FROM t_produits WHERE Designation LIKE '%" + SqlText(comboBoxDesignation.Text) + "%'";
            m_GSM.Open();
            // The returned list holds one object per matching reference and is what
            // SearchReferenceMultiple turns into the OR group.
            List<object> liste = m_GSM.ExecuteReader(Req);
            m_GSM.Close();
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                string eq = " LIKE '%" + SqlText(comboBoxDesignation.Text) + "%'";
                string Req2 = m_REQ2 + " AND t_produits.Ref3 " + eq;
                RequestCombo(comboBoxRef2, Req2, m_FilePlaceRef2);
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                RenameDGVEvravia();
            }
            else
                SearchReferenceMultiple(liste);
        }

        private void comboBoxEmplacement_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchEmplacement();
        }

        private void buttonEmplacement_Click(object sender, EventArgs e)
        {
            SearchEmplacement();
        }

        /// <summary>
        /// Works like SearchReference but without the exact-match placement setting or the Ref4
        /// switch, and it leaves the combo items unchanged. An empty box gives LIKE '%%', which
        /// lists every row whose reference is not null.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        { // Voir recherche reference
            string eq = "LIKE '%" + SqlText(comboBoxReference.Text) + "%'";
            if (CConfig.CUSTOM(CConfig.OEM.CALDALOR_112))
                eq = " ='" + SqlText(comboBoxReference.Text) + "'";
            RefreshFromDB(m_REQ2 + " AND t_produits.reference " + eq);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                RenameDGVEvravia();
            }
        }
        /// <summary>
        /// Moves each selected row in turn. The reference comes from cell 2 and the location from
        /// cell 4, matching m_REQ1's order when ref2 is selected. A cancelled dialog skips that
        /// row. A destination with no row for the reference gets a new CBox, which MoveProduct2
        /// receives as its target.
        /// </summary>
        void MoveMultiRef()
        {

             m_GSM.Open();
            foreach (DataGridViewRow DGVrow in DGV1.SelectedRows)
            {
                string reference = DGVrow.Cells[2].Value.ToString();
                CBox box = m_GSM.GetBoxByLocation(DGVrow.Cells[4].Value.ToString(), reference);
           
                F_MovingBox Fmove = new F_MovingBox();  
                Fmove.SetLabelReference(reference);
                // The dialog is given the box and its current location as the starting point.
                Fmove.Set(m_GSM, box, box.emplacement, false);
                Fmove.ShowDialog();
                m_GSM.Open();
                if (!Fmove.m_Cancel)
                {
                    CBox target = m_GSM.GetBoxByLocation(Fmove.m_Destination, box.reference);
                    if (target == null)
                    {   // Place nouvelle
                        target = new CBox();
                        target.emplacement = Fmove.m_Destination;
                        target.reference   = box.reference;
                    }
                    m_GSM.MoveProduct2(box, target, Fmove.m_Quantity, true, null, null, null);
                }
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Moves one location row. If only cells are selected, the row of the topmost selected cell
        /// is selected first: cells in rows 7 and 3 select row 3. The row's values fill a CBox that
        /// F_MovingBox edits, and a returned quantity of 0 ends the method without any database
        /// change.
        /// </summary>
        private void buttonMove_Click(object sender, EventArgs e)
        {
            // Table pour déplacer le box : le box indique la quantité
            if (DGV1.SelectedRows.Count == 0)
            {
                if (DGV1.SelectedCells.Count == 0)
                {
                    Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                    return;
                }
                int min = DGV1.SelectedCells.Cast<DataGridViewCell>().Min(x => x.RowIndex);
                DGV1.Rows[min].Selected = true;
            }
            DataGridViewRow DGVrow = DGV1.SelectedRows[0];
            if (DGVrow == null)
            {
                Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                return;
            }
            // Holding Ctrl under this custom setting moves every selected row through MoveMultiRef
            // instead of just the first one.
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
            {
                if (Tools.ControlKeyPressed())
                {
                    MoveMultiRef();
                    return;
                }
            }
            CBox box = new CBox();
            box.id          = (int   )DGVrow.Cells[    0].Value;
            box.reference   = (string)DGVrow.Cells["reference"].Value;
            // The quantity cell holds a boxed double, so it is unboxed as double before being
            // converted to decimal. Unboxing a double straight to decimal would throw.
            box.quantite    = (decimal)(double)DGVrow.Cells["quantite"].Value;
            box.emplacement = (string)DGVrow.Cells["emplacement"].Value;
            // The date is copied only under this placement setting, and 'reserve' only when that
            // column exists in the grid.
            if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
                box._date = (DateTime)DGVrow.Cells["jour"].Value;
            if (DGV1.Columns.Contains("reserve")) 
                box.reserve = (string)DGVrow.Cells["reserve"].Value;
            F_MovingBox Fmove = new F_MovingBox();
            Fmove.SetColors(this.BackColor, buttonEmplacement.BackColor);
            Fmove.Set(m_GSM, box, null, false);
            DialogResult Dr = Fmove.ShowDialog(this);
            if (Fmove.m_Quantity == 0)
                return;
            m_GSM.Open();
            int Error = m_GSM.MoveBox(this, box, Fmove.m_Destination, Fmove.m_Quantity, null);
            // Under these two custom settings the source row is then removed, and the product's
            // own Emplacement field is set to the destination.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.BRAROVAN_72:  // Pour etre utilisable avec un seul CB par ref
                case CConfig.OEM.PELVANEX_101:  // Pour avoir 50 lignes par reference
                    m_GSM.RemoveBox(box);
                    string Req = "UPDATE t_produits SET Emplacement = '" + SqlText(Fmove.m_Destination) + "' WHERE Reference = '" + SqlText(box.reference) + "'";
                    m_GSM.NonQuery(Req);
                    break;
            }
            m_GSM.Close();
            m_GSM.Error(Error);
            // Reloading through SearchReference shows the moved quantity under the current
            // reference filter.
            SearchReference();
        }
        /// <summary>
        /// Removes one entry, together with a separator, from a '/'-separated list. If the target
        /// is found past position 1, the preceding '/' goes with it; otherwise the following one
        /// does. For example, 'A/B/C' minus 'B' gives 'A/C', and minus 'A' gives 'B/C'.
        /// </summary>
        private string MyRemove(string text, string target)
        {
            int index = text.IndexOf(target);
            if (index > 1) text = text.Replace("/" + target, ""); else text = text.Replace(target + "/", "");
            return text;
        }
        /// <summary>
        /// Withdraws stock from the first selected row. It asks for a quantity and a comment
        /// (client under one placement setting), optionally picks an OF from the reserve values,
        /// then lowers the product total, reduces the location row and logs a 'Sortie' entry.
        /// Chantier stays '?' unless an OF was chosen, and only a chosen OF is written to the
        /// product's Project.
        /// </summary>
        private void Output()
        {
            string Chantier = "?";
            // Table pour déplacer le box : le box indique la quantité
            if (DGV1.SelectedRows.Count == 0)
            {
                Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                return;
            }
            
            DataGridViewRow DGVrow = DGV1.SelectedRows[0];
            if (DGVrow == null)
                return;
            CBox box = new CBox();
            box.id          = (int)DGVrow.Cells[0].Value;
            box.reference   = (string)DGVrow.Cells["reference"].Value;
            box.quantite    = (decimal)(double)DGVrow.Cells["quantite"].Value;
            box.emplacement = (string)DGVrow.Cells["emplacement"].Value;

            m_GSM.Open();
            CProduct product = m_GSM.GetProductByReference(box.reference);
            m_GSM.Close();
            // The withdrawal stops here when the product does not allow output.
            if (product.UnauthorizedOutput())
                return;
            FendatraMessageForm F0 = new FendatraMessageForm();
            F0.SetTitle("SORTIE " + box.reference + " Emplacement: " + box.emplacement);
            F0.SetColors(this.BackColor, buttonChange.BackColor);
            string txt;
            if (CConfig.Placement == CConfig.Placements.ANGEL_17)
                txt = "Client";
            else
                txt = "Commentaire";
            string txtQty = "Quantité";
            // txtQty and txt are passed by ref, and their values are read afterwards as the
            // entered quantity and comment.
            F0.GetString(ref txtQty, "1", ref txt, "");
            if (F0.DialogResult == DialogResult.Cancel)
                return;
            // Mettre l'OF 
            if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
            {
                FendatraSelectCombo SliF = new FendatraSelectCombo();
                m_GSM.Open();
                // The OF choice lists every distinct reserve value in t_places, with the row's own
                // reserve preselected.
                List<string> ListOF = m_GSM.GetMyList("SELECT DISTINCT reserve from t_places");
                m_GSM.Close();

                string SavedReserv = (string)DGVrow.Cells["reserve"].Value;
                SliF.Set(ListOF, "Choisissez un OF", "Sélection");
                SliF.SetText(SavedReserv);
                SliF.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
                SliF.ShowDialog(this);
                if (SliF.DialogResult == DialogResult.Cancel)
                    return;
                Chantier = SliF.GetString(false);
                // A reserve holding several OFs separated by '/' asks which one this withdrawal
                // uses. That OF is then removed from the row's reserve through MyRemove, so
                // 'OF1/OF2' withdrawing OF2 leaves 'OF1' stored.
                if (Chantier.Contains("/"))
                {
                    char[] delimiterChars = { '/' };
                    string[] words = Chantier.Split(delimiterChars);
                    FendatraSelectForm F2 = new FendatraSelectForm();
                    F2.SetRadio();
                    F2.Set(words);
                    SliF.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
                    DialogResult Dr = F2.ShowDialog();
                    if (Dr == DialogResult.OK)
                    Chantier = F2.GetString();
                    string MultiOF = MyRemove(SliF.GetString(false), Chantier);
                    if (words.Length < 2)
                        MultiOF = "";
                    m_GSM.Open();
                    int Error = m_GSM.NonQuery("UPDATE t_places SET reserve = '" + SqlText(MultiOF) +  "' WHERE ID = " + box.id);
                    m_GSM.Close();
                    m_GSM.Error(Error);
                }
            }
            decimal qty;

            // A quantity of 0 skips every stock change, so the product, location row and logbook
            // stay untouched.
            qty = Tools.ConvToDecimal3(txtQty);
            if (qty != 0)
            {
                if (!m_GSM.IsOpen())
                    m_GSM.Open();
                CProduct product2 = m_GSM.GetProductByReference(box.reference);
                // The product total drops by the withdrawn amount, so a total of 10 minus 3 gives
                // 7, and the price totals are adjusted by -qty.
                product2.Quantite -= qty;
                product2.UpdateTotalPrices(-qty);
                if (CConfig.Placement == CConfig.Placements.ANGEL_17)
                    product2.Client = txt;
                else
                    product2.Comment   = txt;
                int Error = m_GSM.UpdateProduct(product2);
                // The location row is looked up by place and reference, and its quantity is
                // reduced by the same amount through UpdateRemoveBoxQty.
                CBox box2 = m_GSM.GetBoxByLocation(box.emplacement, product2.Reference);
                if (box2 == null)
                    MessageBox.Show("Cet emplacement n'existe pas");
                else
                {
                    Error = m_GSM.UpdateRemoveBoxQty(box2, qty, null);
                    m_GSM.Error(Error);
                    // The logbook entry records this location and, when an OF was chosen, that OF
                    // as the project.
                    product2.Emplacement = box.emplacement;
                    if (Chantier != "?")
                        product2.Project = Chantier;
                    Error = m_GSM.InsertLogbook3("Sortie", product2, -qty, "", null, null, null, null);
                    if (Error != 0)
                        Local.MsgBox("Erreur 5 à la mise à jour du journal\r\n", 155, m_GSM.ErrorMsg);
                }
                m_GSM.Close();
                m_GSM.Error(Error);
                SearchReference();
            }

        }
        /// <summary>
        /// Under the custom setting the grid is reloaded with every location, including zero
        /// quantities, and exported by Specifique_EVRAVIA. Otherwise the rows currently in the
        /// grid are written to a chosen CSV file with ';' as separator.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                
                string sql = "SELECT t_places.id, t_produits.reference, t_produits.Designation, t_produits.Ref2, t_produits.Ref4, t_produits.Ref3, t_produits.Fournisseur, t_places.emplacement, t_places.quantite, t_produits.PUA";
                sql += " from t_places, t_produits";
                sql += " WHERE t_places.reference= t_produits.reference ";
                RefreshFromDB(sql);
                Specifique_EVRAVIA.ColorPlaceEvravia(m_GSM, DGV1);
                Specifique_EVRAVIA.ExportPlace(DGV1);
            }
            else
            {
                // The working directory is saved and restored around the dialog because the file
                // dialog can change it, and this form writes and reads relative paths such as
                // .\TEMP.
                string path = Directory.GetCurrentDirectory();
                saveFileDialog1.Filter = "*.csv|*.csv";
                DialogResult Rd = saveFileDialog1.ShowDialog();
                if (Rd != DialogResult.OK)
                    return;
                string fileName = saveFileDialog1.FileName;
                int Error = DGV.DGV_CopyToCSV2(fileName, DGV1, true, ";");
                if (Error == 0)
                    MessageBox.Show("Le fichier " + fileName + " a été crée avec succès");
                else
                    MessageBox.Show("Le fichier " + fileName + " n'a pas pu être crée");
                Directory.SetCurrentDirectory(path);
            }
        }
        Button buttonFree;
        /// <summary>
        /// Generates every slot name of one layout and lists those missing from t_places. A name is
        /// Col letter A–N, then '0' and Rack 1–2, LLen 01–23, Sto letter A–C and H 00–05, for
        /// example A01 + 01 + A + 00 = A0101A00. This gives 14 × 2 × 23 × 3 × 6 = 11592 names.
        /// </summary>
        void buttonFree_Click(object sender, EventArgs e)
        {
            List<string> ListFree = new List<string>();
            string Req = "SELECT DISTINCT emplacement from t_places ORDER BY emplacement";
            m_GSM.Open();
            List<string> Liste = m_GSM.GetMyList(Req);
            m_GSM.Close();
            if (Liste == null)
            {
                MessageBox.Show("Erreur accès table des placements");
                return;
            }
            int start = 0;
            int Total = 0;
            for (char L = 'A'; L < 'O'; L++)
            {
                string Col = L.ToString() ?? "";
                for (int Rack = 1; Rack < 3; Rack++)
                {
                    string Lo1 = Col + "0" + Rack.ToString();
                    for (int LLen = 1; LLen < 24; LLen++)
                    {
                        string Lo2 = Lo1 + LLen.ToString("00");
                        for (char Sto = 'A'; Sto < 'D'; Sto++)
                        {
                            string Lo3 = Lo2 + Sto.ToString();
                            for (int H = 0; H < 6; H++)
                            {
                                string Lo4 = Lo3 + H.ToString("00");
                                m_Target = Lo4;
                                Total++;
                                // The search resumes from the last found index, so it depends on
                                // the location list coming back in the same order as the
                                // generation, which the ORDER BY provides.
                                int Index = Liste.IndexOf(Lo4, start);
                                if (Index >= 0)
                                    start = Index;
                                else
                                    ListFree.Add(Lo4);
                            }
                        }
                    }
                }
            }
            // Used counts every distinct location in the table, including names outside this
            // layout, so Diff. reflects how far the table departs from the generated set.
            int Free = ListFree.Count;
            int Used = Liste.Count;
            string Msg = "Libres  : " + Free.ToString() + "\r\n";
            Msg = Msg + "Occupés: " + Used.ToString() + "\r\n";
            Msg = Msg + "Total  : " + Total.ToString() + "\r\n";

            Msg = Msg + "Diff.  : " + (Total - (Used + Free)).ToString() + "\r\n";
            // The report is rewritten on each run, starting with the counts, followed by one free
            // slot per line, and is then opened with Tools.Launcher.
            StreamWriter sw = File.CreateText(FILE_FREE);
            if (sw != null)
            {
                sw.WriteLine(Msg);
                foreach (string element in ListFree)
                    sw.WriteLine(element);
                sw.Close();
                Tools.Launcher(FILE_FREE, true);
            }
        }

        string m_Target = "";
        /// <summary>
        /// Records in m_MsgDoublons the first location name that appears twice for the reference.
        /// For example, rows at A1, B2, A1 add a line naming A1. Fewer than two rows need no check.
        /// It returns 1 only when the query returns no list, and 0 otherwise.
        /// </summary>
        private int Doublons(string reference)
        {
            string Req = "SELECT emplacement FROM t_places WHERE reference ='" + SqlText(reference) + "'";
            List<object> liste = m_GSM.ExecuteReader(Req);
            if (liste == null)
            {
                MessageBox.Show("Aucun emplacement trouvé");
                // Le produit existe bien puisque c'est la liste des produits, donc pas d'erreur
                return 1;
            }
            if (liste.Count < 2)
                return 0;
            List<string> listePlace = new List<string>();
            string           Doublon   = null;
            foreach (string empl in liste)
            {
                if (listePlace.Contains(empl))
                {
                    Doublon = empl;
                    break;
                }
                listePlace.Add(empl);
            }
            if (Doublon!=null)
                m_MsgDoublons += reference + "\tPlusieurs emplacements\t" + Doublon + "\r\n";
            return 0;
        }
        /// <summary>
        /// Collects duplicate-location lines across CheckProduct calls. Verify writes them at the
        /// top of its report when the text is not empty.
        /// </summary>
        string m_MsgDoublons = "";
        /// <summary>
        /// Compares the product's stored total with the sum of its location quantities. A match
        /// returns null, or an 'OK!' line when Verbose. A mismatch returns a tab-separated line
        /// whose Difference is locations minus total, so locations 12 with a total of 10 give 2. An
        /// unknown reference returns a line saying so.
        /// </summary>
        private string CheckProduct(string reference, bool Verbose)
        {
            CProduct Pdt = m_GSM.GetProductByReference(reference);
            if (Pdt == null)
                return reference + " inconnue\r\n";
            Doublons(reference);
            string Req = "SELECT SUM(quantite) FROM t_places WHERE reference ='" + SqlText(reference) + "'";
            object sum = m_GSM.GetValue(Req, true);
            string ret = null;
            decimal sumDecimal = Tools.ConvToDecimal(sum);
            if (Pdt.Quantite == sumDecimal)
            {
                if (Verbose)
                    ret = reference + "\tQuantité:\t" + sumDecimal.ToString() + "\tOK!"; // Total == places OK, on ne fait rien
            }
            else
                ret = reference + "\tEmplacements:\t" + sumDecimal.ToString() + "\tTotal:\t" + Pdt.Quantite.ToString() + "\tDifference:\t" + (sumDecimal - Pdt.Quantite).ToString() + "\r\n";
            return ret;
        }

        /// <summary>
        /// Sets the product total to the sum of its location quantities when the two differ, saves
        /// the product, and returns a line only when Verbose. The sum is used only if it comes back
        /// as a double; any other returned value counts as 0.
        /// </summary>
        private string UpdateTotal(string reference, bool Verbose)
        {
            int Error = 0;
            CProduct Pdt = m_GSM.GetProductByReference(reference);
            if (Pdt == null)
                return reference + " inconnue\r\n";
            string Req = "SELECT SUM(quantite) FROM t_places WHERE reference ='" + SqlText(reference) + "'";
            object sum = m_GSM.GetValue(Req, true);

            double sumDouble = 0d;
            if (sum is double)
                sumDouble = (double)sum;
            string ret = null;
            if (Pdt.Quantite != (decimal)sumDouble)
            {   // Il faut corriger les totaux
                Pdt.Quantite = (decimal)sumDouble;
                // UpdateTotalPrices receives the new total quantity here.
                Pdt.UpdateTotalPrices(Pdt.Quantite);
                Error = m_GSM.UpdateProduct(Pdt);
                if (Verbose) 
                    ret = "Ref: " + reference + " Quantité: " + sumDouble.ToString() + "\r\n";
            }
            m_GSM.Error(Error);
            return ret;

        }
        /// <summary>
        /// With a reference in the box, checks only that product and always shows the result. With
        /// an empty box, offers to delete zero-quantity rows, checks every product, writes
        /// mismatches and duplicates to PlacesErrors.txt and opens it. Verbose only controls the
        /// all-OK message.
        /// </summary>
        public void Verify(bool Verbose)
        {
            string error = null;
            string Ref = comboBoxReference.Text;
            if (Ref.Length != 0)
            {  // Verification small scale,
                m_GSM.Open();
                error = CheckProduct(Ref, true);
                m_GSM.Close();
                MessageBox.Show(error);
            }
            else
            {  // Verification full scale with erase null lines
                error = "";
                // Erase 0 box
                m_GSM.Open();
                List<object> liste = m_GSM.ExecuteReader("SELECT ID FROM t_places WHERE quantite = 0");
                if (liste != null && liste.Count >0)
                {
                    // Deletion of empty rows happens only if the user agrees. The count in the
                    // question comes from the ID query just above.
                    bool ret = Local.MyQuestion (this, "Supprimez " + liste.Count.ToString() + " emplacements vides", "Delete empty locations");
                    if (ret)
                        m_GSM.NonQuery("DELETE from t_places WHERE quantite=0");
                }
                // Check quantities with all places
                liste = m_GSM.ExecuteReader("SELECT DISTINCT reference FROM t_produits ORDER BY reference");
                if (liste == null)
                {
                    MessageBox.Show("Aucune référence");
                    return;
                }
                
                // Empty references are skipped, and each CheckProduct call runs on the connection
                // opened above.
                foreach (string reference in liste)
                {
                    if (reference.Length == 0)
                        continue;
                    error += CheckProduct(reference, false);
                }
                m_GSM.Close();
                // The report file is written only when some total differs. Duplicate locations
                // alone leave error empty, so they produce no report.
                if (error == "")
                {
                    if (Verbose)
                        MessageBox.Show("Les quantités sont OK");
                }
                else
                {
                    StreamWriter sw = File.CreateText("PlacesErrors.txt");
                    if (Tools.IsValidString(m_MsgDoublons))
                    {
                        sw.Write("\r\n********** Doublons Ref/Emplacement ***********\r\n");
                        sw.Write(m_MsgDoublons);
                    }
                    sw.Write("\r\n********** Quantités onlet produit/Emplacements *****\r\n");
                    sw.WriteLine(error);
                    sw.Close();
                    Tools.Launcher("PlacesErrors.txt", true);
                }
            }
        }
        /// <summary>
        /// Asks for a place name and inserts it into t_custom_places, the list that fills the
        /// location combo. An empty name is refused with a message.
        /// </summary>
        private void NewPlace()
        {
            FendatraMessageForm F = new FendatraMessageForm();
            string aa = F.GetString(Local.Msg("Nom emplacement", "Place name"), "", null, false);
            if (aa == "")
                MessageBox.Show("Impossible de créer un emplacement vide");
            else
            {
                string Req = "INSERT INTO t_custom_places (emplacement) VALUES ('" + SqlText(aa) + "')";
                m_GSM.Open();
                int Err = m_GSM.NonQuery(Req);
                if (Err != 0)
                    m_GSM.Error();
                else 
                    MessageBox.Show("Emplacement enregistré");
                m_GSM.Close();
            }
        }
        /// <summary>
        /// Under one custom setting this button, captioned 'Nouveau' by the Load handler, creates a
        /// place and reloads the location combo. Otherwise it checks quantities with Verify(true).
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
           if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
            {
                NewPlace();
                LoadComboPlaceLabSa();
            }
            else
                Verify(true);
        }

        /// <summary>
        /// Rewrites each selected row: the old row is deleted by ID and a new one inserted with the
        /// grid's location and quantity, today's date and the old row's reference, after which m_ID
        /// takes the new row's ID. If the ID is not found, the row at m_ID supplies the reference.
        /// The loop stops at the first insert error, and Verify(false) then checks the reference in
        /// the box, or all products when it is empty.
        /// </summary>
        private void SaveEmplacements()
        {
            m_GSM.Open();
            int count = DGV1.SelectedRows.Count;
            if (count == 0)
            {
                MessageBox.Show("Sélectionnez la ligne modifiée à enregistrer");
                return;
            }
            foreach (DataGridViewRow DGVrow in DGV1.SelectedRows)
            {
                int ID              = Tools.ConvToInt(DGVrow.Cells["ID"].Value);
                CBox CBoxold        = m_GSM.GetBoxByID(ID);
                if (CBoxold == null)
                    CBoxold = m_GSM.GetBoxByID(m_ID); //le dernier inséré
                CBox box = new CBox();
                box.emplacement = DGVrow.Cells["Emplacement"].Value.ToString();
                box.quantite    = Tools.ConvToDecimal(DGVrow.Cells["Quantite"].Value);
                box.reference   = CBoxold.reference;
                box._date = DateTime.Now;
                box.reserve = "";
                // The reserve is copied only when the grid has its column. Otherwise the
                // new row gets an empty reserve.
                if (DGV1.Columns.Contains("reserve"))
                {
                    if (DGVrow.Cells["reserve"] != null)
                        box.reserve = DGVrow.Cells["reserve"].Value.ToString();
                }
                // Product totals are not changed here. Verify afterwards reports any difference
                // between totals and location sums.
                m_GSM.RemoveBox(ID);
                int Err = m_GSM.InsertBox(box);
                if (Err != 0)
                {
                    m_GSM.Error();
                    break;
                }
                m_ID = m_GSM.GetMaxID("t_places");
            }
            m_GSM.Close();
            Verify(false);
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveEmplacements();
        }

        /// <summary>
        /// Adds up the quantite cell of every grid row, skipping nulls. For example, rows holding 2
        /// and 3.5 show Lignes: 2 and Quantité totale: 5.5.
        /// </summary>
        private void buttonTotal_Click(object sender, EventArgs e)
        {
            decimal Total = 0;
            int lines = DGV1.Rows.Count;
            for (int I = 0; I < lines; I++)
            {
                object O = DGV1.Rows[I].Cells["quantite"].Value;
                if (O != null)
                    Total += Convert.ToDecimal(O);
            }
            MessageBox.Show("Lignes: " + lines.ToString() + "\r\nQuantité totale: " + Total.ToString());
        }

        /// <summary>
        /// Clearing the reference box makes Verify take its full-table path.
        /// </summary>
        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            comboBoxReference.Text = ""; // Pour vérif générale
            Verify(true);
            Cursor.Current = Cursors.Default;
        }

        private void buttonDeleteEmpl_Click(object sender, EventArgs e)
        {
            DeleteLines();
       }

        /// <summary>
        /// Sets one location's quantity and shifts the product total by the difference, then logs
        /// it as 'Inventaire'; for example 8 → 5 lowers the total by 3. It returns 1 for an unknown
        /// product and 2 for a missing location row, closing the connection in those cases.
        /// </summary>
        private int UpdateQuantityOnly(string Reference, string Emplacement, decimal qtyAfter)
        {
            CProduct PdtBefore = m_GSM.GetProductByReference(Reference);
            if (PdtBefore == null)
            {
                MessageBox.Show("Produit introuvable: " + Reference);
                m_GSM.Close();
                return 1;
            }
            CBox BoxBefore = m_GSM.GetBoxByLocation(Emplacement, Reference);
            if (BoxBefore == null)
            {
                MessageBox.Show("Box introuvable: " + Reference + ", " + Emplacement);
                m_GSM.Close();
                return 2;
            }
            decimal qtyBefore = BoxBefore.quantite;
            int Error  = m_GSM.UpdateBoxQty(BoxBefore.id, qtyAfter, null);
            if (Error == 0)
            {
                PdtBefore.Quantite += (qtyAfter - qtyBefore);
                Error = m_GSM.UpdateProduct(PdtBefore);
            }
            if (Error == 0)
                Error = m_GSM.InsertLogbook3("Inventaire", PdtBefore, (qtyAfter - qtyBefore), "", null, null, null, null);
            return Error;
        }
        /// <summary>
        /// Like UpdateQuantityOnly, but finds the row by ID and also changes its location through
        /// UpdateBoxQtyPlace. The product total moves by the quantity difference, and the log entry
        /// uses 'Inventaire empl.'. The grid edit handler calls it with the connection already
        /// open.
        /// </summary>
        private int UpdateBox(int ID, string Reference, string Emplacement, decimal qtyAfter)
        {
            CProduct PdtBefore = m_GSM.GetProductByReference(Reference);
            if (PdtBefore == null)
            {
                MessageBox.Show("Produit introuvable: " + Reference);
                m_GSM.Close();
                return 1;
            }
            CBox BoxBefore = m_GSM.GetBoxByID(ID);
            if (BoxBefore == null)
            {
                MessageBox.Show("Box introuvable ID: " + ID.ToString());
                m_GSM.Close();
                return 2;
            }
            decimal qtyBefore = BoxBefore.quantite;
            int Error = m_GSM.UpdateBoxQtyPlace(BoxBefore.id, qtyAfter, Emplacement, null);
            if (Error == 0)
            {
                PdtBefore.Quantite += (qtyAfter - qtyBefore);
                Error = m_GSM.UpdateProduct(PdtBefore);
            }
            if (Error == 0)
                Error = m_GSM.InsertLogbook3("Inventaire empl.", PdtBefore, (qtyAfter - qtyBefore), "", null, null, null, null);
            return Error;
        }
        /// <summary>
        /// Moves stock from one product's location row to another product. It deletes the old row,
        /// lowers the old total by Quantite and logs that, then finds the target product by its
        /// ref2, held in BoxAfter.reference. It replaces that with the real reference, inserts the
        /// box and raises the target's total. It returns 2 when the delete or insert step fails and
        /// 3 when no product has that ref2.
        /// </summary>
        private int UpdateRef2(string Reference, string Emplacement, decimal Quantite, CBox BoxAfter)
        {
            CProduct PdtBefore = m_GSM.GetProductByReference(Reference);
            CBox     BoxBefore = m_GSM.GetBoxByLocation(Emplacement, Reference);
            int Error = m_GSM.RemoveBox(BoxBefore.id);

            if (Error == 0)
            {
                PdtBefore.Quantite -= Quantite;
                Error = m_GSM.UpdateProduct(PdtBefore);
            }
            if (Error != 0)
            {
                MessageBox.Show("Suppression Box impossible: " + Reference + ", " + Emplacement);
                return 2;
            }
            Error = m_GSM.InsertLogbook3("Inventaire", PdtBefore, -Quantite, "", null, null, null, null);
            m_GSM.Error(Error);
            // Mettre dans un box vers un produit
            CProduct PdtAfter   = m_GSM.GetProductByRef2(BoxAfter.reference);
            if (PdtAfter == null)
            {
                MessageBox.Show("Produit introuvable ref interne: " + BoxAfter.reference);
                return 3;
            }
            BoxAfter.reference = PdtAfter.Reference; 
            Error = m_GSM.InsertBox(BoxAfter);
            if (Error == 0)
            {
                PdtAfter.Quantite += BoxAfter.quantite;
                Error = m_GSM.UpdateProduct(PdtAfter);
            }
            if(Error != 0)
            {
                MessageBox.Show("CHangement de référence impossible: " + Reference + ", " + Emplacement);
                return 2;
            }
            Error = m_GSM.InsertLogbook3("Inventaire", PdtAfter, BoxAfter.quantite, "", null, null, null, null);
            return Error;
        }
        /// <summary>
        /// Opens the edit dialog prefilled with the row's values. It returns the edited box, or
        /// null when the dialog is not confirmed with OK.
        /// </summary>
        private CBox ChangePlaceJalvirel(string Emp, string Ref, string Ref2, string Des, decimal Quant)
        {
            F_PlaceModif F0 = new F_PlaceModif();
            F0.Set(Emp, Ref, Ref2, Des, Quant);
            DialogResult Dr = F0.ShowDialog();
            if (Dr != DialogResult.OK)
                return null;
            return F0.Get();
        }
        /// <summary>
        /// Acts only under one placement setting. It lets the user pick a new date for the row,
        /// writes it to jour, then reloads the grid with that single t_places row shown as SELECT *
        /// returns it.
        /// </summary>
        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow DGVrow = DGV1.Rows[e.RowIndex];
            int ID = (int)DGVrow.Cells["ID"].Value;
            if (!CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
                return;
            DateTime Date = (DateTime)DGVrow.Cells["jour"].Value;
            FendatraDatePicker DatePicker = new FendatraDatePicker();
            DatePicker.SetDate(Date);
            DatePicker.Set("Nouvelle date", "Date de l'emplacement");
            DatePicker.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            DatePicker.ShowDialog(this);
            Date = DatePicker.GetDate();
            // Open's result is added to the update's result so a failure in either step reaches
            // Error.
            int Error = m_GSM.Open();
            
            Error += m_GSM.NonQuery("UPDATE t_places SET jour= '" + Tools.DateSharpToSQL(Date) + "' WHERE ID = " + ID);
            m_GSM.Close();
            m_GSM.Error(Error);
            RefreshFromDB("SELECT * from t_places WHERE ID = " + ID);
        }

        /// <summary>
        /// Sets every product's total to the sum of its location quantities through UpdateTotal.
        /// Changed references are listed in Corrections.txt, which is then opened; when nothing
        /// changed, 'Aucune erreur' is shown instead.
        /// </summary>
        private void ButtonCorrect_Click(object sender, EventArgs e)
        {
            // Correction des totaux seulement
            m_GSM.Open();
            string ret = "";
            List<object> liste = m_GSM.ExecuteReader("SELECT DISTINCT reference FROM t_produits ORDER BY reference");
            if (liste == null)
                MessageBox.Show("Aucune référence");
            else
            { 
                foreach (string reference in liste)
                {
                    if (Tools.IsValidString(reference))
                        ret += UpdateTotal(reference, true);
                }
            }
            m_GSM.Close();
            if (ret.Length == 0)
                Local.MsgBox("Aucune erreur","No errors");
            else
            { 
                StreamWriter sw = File.CreateText("Corrections.txt");
                sw.WriteLine(ret);
                sw.Close();
                Tools.Launcher("Corrections.txt", true);
            }
        }

        private void buttonOutput_Click(object sender, EventArgs e)
        {
            Output();
        }

        /// <summary>
        /// Saves a grid edit to the database. For the first five edits since the process started
        /// (ChangeCount is static and shared by all instances), a quantity or location change needs
        /// confirmation. A refusal, or an edit in any other column, restores the row's stored
        /// quantity and location. From the sixth edit on, changes save without asking.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridViewRow DGVrow = DGV1.Rows[e.RowIndex];
            int     ID          = (int   )DGVrow.Cells["ID"].Value;
            double  dQuantity   = (double)DGVrow.Cells["quantite"].Value;
            string Emplacement = "";
            if (DGVrow.Cells["emplacement"].Value != null)
                Emplacement = DGVrow.Cells["emplacement"].Value.ToString();
            string reference   = (string)DGVrow.Cells["reference"].Value;
            
            if (ChangeCount++ < 5)
            {
                bool ret = false;
                switch (DGV1.Columns[e.ColumnIndex].Name)
                {
                    case "quantite"     : ret = Local.MyQuestion(this, "Modifer quantité " + dQuantity.ToString(), "Save quantity " + dQuantity.ToString()); break;
                    case "emplacement"  : ret = Local.MyQuestion(this, "Modifier emplacement " + Emplacement, "Save location " + Emplacement); break;
                }
                if (!ret)
                {
                    int Err = m_GSM.Open();
                    CBox box = m_GSM.GetBoxByID(ID);
                    // The handler is detached while the stored values are written back, so those
                    // writes do not re-enter this method.
                    DGV1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    DGVrow.Cells["quantite"].Value = box.quantite;
                    DGVrow.Cells["emplacement"].Value = box.emplacement;
                    DGV1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    m_GSM.Close();
                    m_GSM.Error(Err);
                    return;
                }
            }
            int Error = m_GSM.Open(); 
            // Under one custom setting the location and the integer quantity must pass the
            // CMapping place check, otherwise the row is restored from the database.
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                int  qty          = Tools.ConvToInt(dQuantity);
                bool emplValid = CMapping.IsValidPlacePelvanex(Emplacement, m_GSM, qty);
                if (!emplValid)
                {
                    CBox box = m_GSM.GetBoxByID(ID);
                    DGV1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    DGVrow.Cells["quantite"].Value = box.quantite;
                    DGVrow.Cells["emplacement"].Value = box.emplacement;
                    DGV1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    m_GSM.Close();
                    return;
                }
            }
            // UpdateBox shifts the product total by the edited minus the stored quantity, so
            // stored 4 and edited 10 raise the total by 6.
            Error += UpdateBox(ID, reference, Emplacement, (decimal)dQuantity);
            m_GSM.Close();
            m_GSM.Error(Error);
        }
        static int ChangeCount = 0;

        /// <summary>
        /// Deletes the selected rows by ID after confirmation, stopping at the first failure. If
        /// fewer rows were deleted than selected, it shows how many went, then reloads the
        /// unfiltered list.
        /// </summary>
        private void DeleteLines ()
        {
            int Err = 0;
            int count = 0;
            int tot = DGV1.SelectedRows.Count;
            bool notOK = Local.MyQuestion(this, "Supprimer " + tot.ToString() + " emplacements");
            if (!notOK)
                return;
            m_GSM.Open();
            foreach (DataGridViewRow DGVrow in DGV1.SelectedRows)
            {
                int ID = (int)DGVrow.Cells[0].Value;
                Err = m_GSM.Delete("t_places", (uint)ID);
                if (Err != 0)
                    break;
                count++;
            }
            m_GSM.Close();
            if (count != tot)
                MessageBox.Show("Supprimé " + count.ToString() + " emplacements seulement");
            RefreshFromDB(m_REQ2);
        }
        /// <summary>
        /// Ctrl+Delete in the grid deletes the selected rows, while plain Delete does nothing here.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != (int)Keys.Delete)
                return;
            if (!Tools.ControlKeyPressed())
                return;
            DeleteLines();
        }

        private void comboBoxDesignation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchDesignation();
        }
        /// <summary>
        /// Prints a label with the selected row's quantity, padded to two digits: 5 prints
        /// 'Quantité: 05'. The printer named under ETIQUETTE/IMPRIMANTE is installed as default for
        /// the print, and the previous default is restored afterwards.
        /// </summary>
        private void EtiquetteSIIS()
        {
            if (DGV1.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selectionnez une ligne");
                return;
            }
            DataGridViewRow DGVrow = DGV1.SelectedRows[0];
            double quantity = (double)DGVrow.Cells["quantite"].Value;
            Bitmap Bmap = new Bitmap(1000, 500);
            CLinePrinter2 Prn = new CLinePrinter2("Document");
            string Printer = CConfig.GetValue("ETIQUETTE", "IMPRIMANTE");
            CLinePrinter2.DefaultPrinterInstall(Printer);
            string current = CLinePrinter2.DefaultPrinterGet();
            bool print = true;
            // If the configured printer did not become the default, the user is asked before
            // printing on the current one.
            if (current != Printer)
                print = Local.MyQuestion(this, "Impression sur " + CLinePrinter2.DefaultPrinterGet(), false);
            if (print)
            {
                MessageBox.Show("Impression sur " + Prn.PrinterSettings.PrinterName);
                Prn.SetSize(8);
                Prn.SetYPos(200);
                Prn.SetSize(20);
                Prn.AddLine("Quantité: " + quantity.ToString("00"), false);
                Prn.Print();
            }
            CLinePrinter2.DefaultPrinterRestore();
        }
        /// <summary>
        /// The caption set in the Load handler decides whether this prints a label or deletes
        /// zero-quantity rows.
        /// </summary>
        private void buttonDeletePlaceQtyNull_Click(object sender, EventArgs e)
        {
            if (buttonDeletePlaceQtyNull.Text == "Etiquette")
                EtiquetteSIIS();
            else
                DeletePlaceQtyNull();
        }
        /// <summary>
        /// Reads every ID in t_places, loads each row and deletes those with quantity 0, counting
        /// the successful deletes. It then reloads the grid filtered by the reference box as a
        /// contains match.
        /// </summary>
        private void DeletePlaceQtyNull()
        {
            int ct = 0;
            m_GSM.Open();
            string req = "SELECT ID FROM t_places";
            List<object> liste = m_GSM.ExecuteReader(req);
            if (liste.Count > 0)
            {
                foreach (object obj in liste)
                {
                    CBox box = m_GSM.GetBoxByID(Tools.ConvToInt(obj));
                    if (box.quantite == 0)
                    {
                        string sql = "DELETE FROM t_places WHERE ID = " + obj;
                        int Err = m_GSM.NonQuery(sql);
                        if (Err!=0)
                            m_GSM.Error();
                        else
                            ct++;
                    }
                }
            }
           m_GSM.Close();
            MessageBox.Show(ct.ToString() + " emplacements supprimés");

            string eq = "'%" + SqlText(comboBoxReference.Text) + "%'";
            RefreshFromDB(m_REQ2 + " AND t_produits.reference LIKE " + eq);
            ct = 0;
        }
        /// <summary>
        /// Saves widths only after the user resizes a column, not while RefreshFromDB is loading
        /// them.
        /// </summary>
        private void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if(!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(DGV1);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the controls and wires their events. The constructor calls it
        /// before binding DGV1. buttonDelete starts hidden, and buttonChange is never added to the
        /// form but supplies the button colour for the withdrawal dialog.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            saveFileDialog1 = new SaveFileDialog();
            bindingSource1 = new BindingSource(components);
            comboBoxRef2 = new ComboBox();
            buttonRef2 = new Button();
            buttonTotal = new Button();
            buttonFree = new Button();
            buttonEmplacement = new Button();
            buttonDelete = new Button();
            comboBoxEmplacement = new ComboBox();
            comboBoxReference = new ComboBox();
            buttonReference = new Button();
            panel1 = new Panel();
            buttonDeletePlaceQtyNull = new Button();
            buttonOutput = new Button();
            buttonCorrect = new Button();
            buttonDeleteEmpl = new Button();
            buttonCheckAll = new Button();
            buttonMove = new Button();
            buttonRefresh = new Button();
            buttonCheck = new Button();
            buttonSave = new Button();
            buttonExport = new Button();
            buttonQuit = new Button();
            buttonChange = new Button();
            DGV1 = new DataGridView();
            buttonDesignation = new Button();
            comboBoxDesignation = new ComboBox();
            ((ISupportInitialize)bindingSource1).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)DGV1).BeginInit();
            SuspendLayout();

            comboBoxRef2.FormattingEnabled = true;
            comboBoxRef2.Location = new Point(180, 49);
            comboBoxRef2.Margin = new Padding(4);
            comboBoxRef2.Name = "comboBoxRef2";
            comboBoxRef2.Size = new Size(142, 24);
            comboBoxRef2.TabIndex = 62;
            comboBoxRef2.KeyPress += new KeyPressEventHandler(comboBoxRef2_KeyPress);

            buttonRef2.Location = new Point(180, 15);
            buttonRef2.Margin = new Padding(4);
            buttonRef2.Name = "buttonRef2";
            buttonRef2.Size = new Size(142, 26);
            buttonRef2.TabIndex = 61;
            buttonRef2.Text = "Ref2";
            buttonRef2.UseVisualStyleBackColor = true;
            buttonRef2.Click += new EventHandler(buttonRef2_Click);

            buttonTotal.Location = new Point(632, 15);
            buttonTotal.Margin = new Padding(4);
            buttonTotal.Name = "buttonTotal";
            buttonTotal.Size = new Size(157, 26);
            buttonTotal.TabIndex = 60;
            buttonTotal.Text = "Total";
            buttonTotal.UseVisualStyleBackColor = true;
            buttonTotal.Click += new EventHandler(buttonTotal_Click);

            buttonFree.Location = new Point(797, 15);
            buttonFree.Margin = new Padding(4);
            buttonFree.Name = "buttonFree";
            buttonFree.Size = new Size(120, 26);
            buttonFree.TabIndex = 59;
            buttonFree.Text = "Libres";
            buttonFree.UseVisualStyleBackColor = true;
            buttonFree.Click += new EventHandler(buttonFree_Click);

            buttonEmplacement.Location = new Point(344, 15);
            buttonEmplacement.Margin = new Padding(4);
            buttonEmplacement.Name = "buttonEmplacement";
            buttonEmplacement.Size = new Size(132, 26);
            buttonEmplacement.TabIndex = 58;
            buttonEmplacement.Text = "Emplacement";
            buttonEmplacement.UseVisualStyleBackColor = true;
            buttonEmplacement.Click += new EventHandler(buttonEmplacement_Click);

            buttonDelete.Location = new Point(632, 45);
            buttonDelete.Margin = new Padding(4);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(157, 30);
            buttonDelete.TabIndex = 6;
            buttonDelete.Text = "Supprimer";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Visible = false;
            buttonDelete.Click += new EventHandler(buttonDelete_Click);

            comboBoxEmplacement.FormattingEnabled = true;
            comboBoxEmplacement.Location = new Point(344, 49);
            comboBoxEmplacement.Margin = new Padding(4);
            comboBoxEmplacement.Name = "comboBoxEmplacement";
            comboBoxEmplacement.Size = new Size(132, 24);
            comboBoxEmplacement.TabIndex = 57;
            comboBoxEmplacement.KeyPress += new KeyPressEventHandler(comboBoxEmplacement_KeyPress);

            comboBoxReference.FormattingEnabled = true;
            comboBoxReference.Location = new Point(16, 49);
            comboBoxReference.Margin = new Padding(4);
            comboBoxReference.Name = "comboBoxReference";
            comboBoxReference.Size = new Size(142, 24);
            comboBoxReference.TabIndex = 56;
            comboBoxReference.KeyPress += new KeyPressEventHandler(comboBoxReference_KeyPress);

            buttonReference.Location = new Point(16, 15);
            buttonReference.Margin = new Padding(4);
            buttonReference.Name = "buttonReference";
            buttonReference.Size = new Size(142, 26);
            buttonReference.TabIndex = 55;
            buttonReference.Text = "Référence";
            buttonReference.UseVisualStyleBackColor = true;
            buttonReference.Click += new EventHandler(buttonReference_Click);

            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel1.Controls.Add(buttonDeletePlaceQtyNull);
            panel1.Controls.Add(buttonOutput);
            panel1.Controls.Add(buttonCorrect);
            panel1.Controls.Add(buttonDeleteEmpl);
            panel1.Controls.Add(buttonCheckAll);
            panel1.Controls.Add(buttonMove);
            panel1.Controls.Add(buttonRefresh);
            panel1.Controls.Add(buttonCheck);
            panel1.Controls.Add(buttonSave);
            panel1.Controls.Add(buttonExport);
            panel1.Controls.Add(buttonQuit);
            panel1.Location = new Point(1024, 4);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(161, 600);
            panel1.TabIndex = 7;

            buttonDeletePlaceQtyNull.Location = new Point(0, 419);
            buttonDeletePlaceQtyNull.Margin = new Padding(4);
            buttonDeletePlaceQtyNull.Name = "buttonDeletePlaceQtyNull";
            buttonDeletePlaceQtyNull.Size = new Size(157, 54);
            buttonDeletePlaceQtyNull.TabIndex = 67;
            buttonDeletePlaceQtyNull.Text = "Qté nulle/Etiquette";
            buttonDeletePlaceQtyNull.UseVisualStyleBackColor = true;
            buttonDeletePlaceQtyNull.Click += new EventHandler(buttonDeletePlaceQtyNull_Click);

            buttonOutput.BackColor = Color.Orange;
            buttonOutput.Location = new Point(0, 360);
            buttonOutput.Margin = new Padding(4);
            buttonOutput.Name = "buttonOutput";
            buttonOutput.Size = new Size(157, 54);
            buttonOutput.TabIndex = 66;
            buttonOutput.Text = "Sortie";
            buttonOutput.UseVisualStyleBackColor = false;
            buttonOutput.Click += new EventHandler(buttonOutput_Click);

            buttonCorrect.Location = new Point(0, 301);
            buttonCorrect.Margin = new Padding(4);
            buttonCorrect.Name = "buttonCorrect";
            buttonCorrect.Size = new Size(157, 54);
            buttonCorrect.TabIndex = 65;
            buttonCorrect.Text = "Corriger total";
            buttonCorrect.UseVisualStyleBackColor = true;
            buttonCorrect.Click += new EventHandler(ButtonCorrect_Click);

            buttonDeleteEmpl.Location = new Point(0, 125);
            buttonDeleteEmpl.Margin = new Padding(4);
            buttonDeleteEmpl.Name = "buttonDeleteEmpl";
            buttonDeleteEmpl.Size = new Size(157, 54);
            buttonDeleteEmpl.TabIndex = 63;
            buttonDeleteEmpl.Text = "Supprimer";
            buttonDeleteEmpl.UseVisualStyleBackColor = true;
            buttonDeleteEmpl.Click += new EventHandler(buttonDeleteEmpl_Click);

            buttonCheckAll.Location = new Point(0, 242);
            buttonCheckAll.Margin = new Padding(4);
            buttonCheckAll.Name = "buttonCheckAll";
            buttonCheckAll.Size = new Size(157, 54);
            buttonCheckAll.TabIndex = 11;
            buttonCheckAll.Text = "Vérifier Tout";
            buttonCheckAll.UseVisualStyleBackColor = true;
            buttonCheckAll.Click += new EventHandler(buttonCheckAll_Click);

            buttonMove.Location = new Point(0, 64);
            buttonMove.Margin = new Padding(4);
            buttonMove.Name = "buttonMove";
            buttonMove.Size = new Size(157, 54);
            buttonMove.TabIndex = 9;
            buttonMove.Text = "Déplacer";
            buttonMove.UseVisualStyleBackColor = true;
            buttonMove.Click += new EventHandler(buttonMove_Click);

            buttonRefresh.Location = new Point(0, 4);
            buttonRefresh.Margin = new Padding(4);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Size = new Size(157, 54);
            buttonRefresh.TabIndex = 8;
            buttonRefresh.Text = "Rafraîchir";
            buttonRefresh.UseVisualStyleBackColor = true;
            buttonRefresh.Click += new EventHandler(buttonRefresh_Click);

            buttonCheck.Location = new Point(0, 183);
            buttonCheck.Margin = new Padding(4);
            buttonCheck.Name = "buttonCheck";
            buttonCheck.Size = new Size(157, 54);
            buttonCheck.TabIndex = 7;
            buttonCheck.Text = "Vérifier";
            buttonCheck.UseVisualStyleBackColor = true;
            buttonCheck.Click += new EventHandler(buttonCheck_Click);

            buttonSave.Location = new Point(0, 815);
            buttonSave.Margin = new Padding(4);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(157, 54);
            buttonSave.TabIndex = 5;
            buttonSave.Text = "Enregistrer";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new EventHandler(buttonSave_Click);

            buttonExport.Location = new Point(0, 481);
            buttonExport.Margin = new Padding(4);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new Size(157, 54);
            buttonExport.TabIndex = 4;
            buttonExport.Text = "Exporter";
            buttonExport.UseVisualStyleBackColor = true;
            buttonExport.Click += new EventHandler(buttonExport_Click);

            buttonQuit.Location = new Point(0, 543);
            buttonQuit.Margin = new Padding(4);
            buttonQuit.Name = "buttonQuit";
            buttonQuit.Size = new Size(157, 58);
            buttonQuit.TabIndex = 2;
            buttonQuit.Text = "Quitter";
            buttonQuit.UseVisualStyleBackColor = true;
            buttonQuit.Click += new EventHandler(buttonQuit_Click);

            buttonChange.Location = new Point(0, 0);
            buttonChange.Name = "buttonChange";
            buttonChange.Size = new Size(75, 23);
            buttonChange.TabIndex = 0;

            DGV1.AllowUserToAddRows = false;
            DGV1.AllowUserToOrderColumns = true;
            alternatingStyle.BackColor = Color.FromArgb(255, 224, 192);
            DGV1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            DGV1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            DGV1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DGV1.Location = new Point(13, 101);
            DGV1.Margin = new Padding(4);
            DGV1.Name = "DGV1";
            DGV1.RowHeadersWidth = 62;
            DGV1.Size = new Size(993, 502);
            DGV1.TabIndex = 5;
            DGV1.CellContentDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellContentDoubleClick);
            DGV1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            DGV1.ColumnWidthChanged += new DataGridViewColumnEventHandler(DGV1_ColumnWidthChanged);
            DGV1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);

            buttonDesignation.Location = new Point(484, 15);
            buttonDesignation.Margin = new Padding(4);
            buttonDesignation.Name = "buttonDesignation";
            buttonDesignation.Size = new Size(132, 26);
            buttonDesignation.TabIndex = 63;
            buttonDesignation.Text = "Designation";
            buttonDesignation.UseVisualStyleBackColor = true;

            comboBoxDesignation.FormattingEnabled = true;
            comboBoxDesignation.Location = new Point(484, 49);
            comboBoxDesignation.Margin = new Padding(4);
            comboBoxDesignation.Name = "comboBoxDesignation";
            comboBoxDesignation.Size = new Size(132, 24);
            comboBoxDesignation.TabIndex = 64;
            comboBoxDesignation.KeyPress += new KeyPressEventHandler(comboBoxDesignation_KeyPress);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1198, 617);
            Controls.Add(comboBoxDesignation);
            Controls.Add(buttonDesignation);
            Controls.Add(comboBoxRef2);
            Controls.Add(buttonRef2);
            Controls.Add(buttonTotal);
            Controls.Add(buttonFree);
            Controls.Add(buttonEmplacement);
            Controls.Add(buttonDelete);
            Controls.Add(comboBoxEmplacement);
            Controls.Add(comboBoxReference);
            Controls.Add(buttonReference);
            Controls.Add(panel1);
            Controls.Add(DGV1);
            Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            Name = "F_PlacesTable";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Table des emplacements";
            Load += new EventHandler(EmplacementsTableForm_Load);
            ((ISupportInitialize)bindingSource1).EndInit();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)DGV1).EndInit();
            ResumeLayout(false);
        }
    }
}
