/*
 * A Windows Forms dialog that edits one row of t_data, or of t_logbook in logbook mode, through a
 * column of generated field controls. The caller calls Set(Num, Etiq, Val, sType) once per column;
 * each call builds a CSoDaField and a matching user control, places it through Config and the
 * NextPosition methods, and appends both to ListObjSoDa and ListUserCtrl, so the two lists share
 * indices. On Load the dialog applies language, per-customer defaults and button layout. Save runs
 * customer validations, opens m_Lib, inserts or updates, and closes the form with OK only when the
 * database calls return 0. Many branches depend on CConfig.Custom and reach controls by fixed list
 * index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelneRo;
using static TelneRo.CConfig;
using static TelneRo.Local;
using static TelneRo.FendatraFile;
using static TelneRo.Tools;

namespace SODA
{
    public partial class F_Modif : Form
    {
        // Declarations
        private int limit_req;
        /// <summary>
        /// Default rights value; SetRights replaces it, and Load compares it with a fixed value to
        /// decide admin visibility under CM_SOLUTIONS with login.
        /// </summary>
        public uint m_Rights = 8388607u; // Rights in forms
        /// <summary>
        /// Chooses SaveCreate or SaveUpdate in Save, and enables the creation defaults in
        /// FormModif_Load.
        /// </summary>
        public Boolean m_Create; // true: create else update
        public Boolean m_DoublePrint = false;
        /// <summary>
        /// Supplied by the caller for an update; on creation SaveCreateSingleLine overwrites it
        /// with the max ID + 1 before inserting. The logbook, volume update and VelriZa duplicate
        /// check all key on it.
        /// </summary>
        public int m_ID = 0;                            // id row (0 if creation)
        private const int Y_START = 30, X_START = 15;   // position y of first control
        /// <summary>
        /// Barcode the record had when opened; SaveUpdate compares the current barcode with it so
        /// that keeping an existing barcode is not reported as a duplicate.
        /// </summary>
        public string m_StringCodeBarre;  // New Barcode
        /// <summary>
        /// Static, so these survive from one instance of the form to the next; m_Child1 is assigned
        /// by ConfigControlCombo when the CHILD1 column is built.
        /// </summary>
        private static UC_FieldCombo m_Child1 = null, m_Child2 = null;              // Defines the children combo controls
        /// <summary>
        /// Static filter values used to build the child combo queries in RefreshChild1,
        /// RefreshChild2 and ConfigControlCombo.
        /// </summary>
        private static string m_CurrentFamille = "", m_CurrentSousFamille = "";     // Keeps the current combo selection, to filter later the children combos
        /// <summary>
        /// Cursor for the next visible control; the NextPosition methods and Config move it, and
        /// AlignButtons sizes the form from the furthest point it reached.
        /// </summary>
        public System.Drawing.Point m_NextCtlPos = new System.Drawing.Point(X_START, Y_START);
        /// <summary>
        /// Zero-based index into ListUserCtrl set by SetFocus; the Paint handler focuses that
        /// control.
        /// </summary>
        private int m_SelectedField = 0;
        /// <summary>
        /// Static PrintDocument created once per type; a new PrintDocument reports the system
        /// default printer, which is captured here for the receipt button.
        /// </summary>
        private static PrintDocument prtdoc = new PrintDocument();
        private static string DefaultPrinter = prtdoc.PrinterSettings.PrinterName;
        /// <summary>
        /// Printer used by the ticket button.
        /// </summary>
        private string SecondPrinter = TelneRo.CConfig.PdfPrinter;
        public Boolean m_CheckNew = false;
        /// <summary>
        /// Record ID passed through Set with Num 0; DeleteRecord uses it rather than m_ID.
        /// </summary>
        private int m_RecordID = 0; // for deleting
        public List<CSoDaField> ListObjSoDa = new List<CSoDaField>();
        private CSODALib m_Lib = new CSODALib();
        /// <summary>
        /// Index i holds the control for the (i+1)th Set call with a non-zero Num; fixed indices
        /// throughout, and GetBarcode's ColBarCode - 1, assume Set was called with Num 1, 2, 3 … in
        /// order.
        /// </summary>
        public List<UC_Field> ListUserCtrl = new List<UC_Field>();
        /// <summary>
        /// Filled by SetCustomString and SetCustomString2; CustomDisplay substitutes them for the
        /// Marque and Machine_link values when they are not empty.
        /// </summary>
        private string m_customString1 = "", m_customString2 = "";
        public string m_Mail = null, m_NomClient = null;
        private Boolean m_LogbookMode = false;
        /// <summary>
        /// Column limits read from the DIVERS section; IsVisible compares field numbers with
        /// m_Limit1.
        /// </summary>
        public int m_Limit1 = 0, m_Limit2 = 0;
        /// <summary>
        /// View mode read by IsVisible: 0 shows every field, 1 the fields below m_Limit1, 2 the
        /// fields above it.
        /// </summary>
        public int m_Etat = 0;
        /// <summary>
        /// Y_NEXT_LINE is the row pitch and X_NEXT_COL the shift to the second column.
        /// </summary>
        private const int Y_NEXT_LINE = 25, X_NEXT_COL = 740, MAX_ROWS_IN_COL = 50;
        /// <summary>
        /// Vertical step between the stacked buttons in AlignButtons.
        /// </summary>
        private const int HButton = 52;
        /// <summary>
        /// Largest cursor Y and X reached during Config; AlignButtons places the buttons and sizes
        /// the window from them.
        /// </summary>
        private int m_MAX_Y = 0;
        private int m_MAX_X = 0;
        /// <summary>
        /// Offset between a field number and its ListUserCtrl index, also the first label column
        /// used by requestUpdate for t_data.
        /// </summary>
        private int m_StartColumn = 1;
        /// <summary>
        /// Counter file read through Persistant2: Load previews the value + 1 and a successful
        /// creation adds 1.
        /// </summary>
        private string NORRIVIO_TICKET_FILE = "NorrivioNumTicket.txt";                         // ticket counter file

        #region Init
        public F_Modif()
        {
            InitializeComponent();
            // The receipt button starts hidden; the column limits are read once per form instance.
            buttonPrintReceipt.Visible = false;
            m_Limit1 = CConfig.GetIntValue("DIVERS", "COL_LIMIT1");
            m_Limit2 = CConfig.GetIntValue("DIVERS", "COL_LIMIT2");
        }

        // Sets the bar code
        public void SetBarcode(string str)
        {
            m_StringCodeBarre = str;
        }

        // Get the value of a column
        public string GetValue(int col)
        {
            // A negative column returns an empty string; any index at or past Count throws from
            // the List indexer.
            if (col < 0) return "";
            return ListUserCtrl[col].GetValue();
        }

        // Set a text box value
        public void SetTextBox(int col, string Txt)
        {
            ListUserCtrl[col].SetTextBox(Txt);
        }

        public void SetLogBookMode(Boolean Log)
        {
            m_LogbookMode = Log;
        }
        // Sets the next position of the user control after inserting a CHECK
        private Boolean LastIsLeft = false;
        /// <summary>
        /// Lays checkboxes out two per row. With the cursor at (15,30): check A goes to (15,30) and
        /// the cursor moves to (15,55); check B goes to (315,30) and the cursor stays at (15,55); a
        /// third check starts the next row at (15,55).
        /// </summary>
        private void NextPositionCheck(UC_Field uc)
        {
            if (LastIsLeft)
            {
                LastIsLeft = false;
                uc.Location = new Point(m_NextCtlPos.X + 300, m_NextCtlPos.Y - Y_NEXT_LINE);
            }
            else
            {
                LastIsLeft = true;
                uc.Location = m_NextCtlPos;
                m_NextCtlPos.Y += Y_NEXT_LINE;
            }
        }

        // Sets the next position of the user control after inserting a TEXT
        private void NextPositionText(UC_Field uc)
        {
            // Clearing the flag makes a checkbox that follows a text field start a new row on the
            // left.
            LastIsLeft = false;
            uc.Location = m_NextCtlPos;
            m_NextCtlPos.Y += Y_NEXT_LINE;
        }

        // Sets the next position of the user control after inserting a TEXT for Obmevio scanner settings
        private void NextPositionObmevio(UC_Field uc)
        {
            // Fills a two-column grid 400 pixels wide, capping each control at 400. From X=15 the
            // control goes at 15 and X becomes 415; the next goes at 415, X returns to 15 and Y
            // moves down one row.
            uc.Location = m_NextCtlPos;
            if (uc.Width > 400) uc.Width = 400;

            if (m_NextCtlPos.X < 400) m_NextCtlPos.X += 400;
            else
            {
                m_NextCtlPos.X -= 400;
                m_NextCtlPos.Y += Y_NEXT_LINE;
            }
        }

        // a common part of configure a user control
        // Field = field definition
        private void Config(UC_Field uc, CSoDaField Field)
        {
            // Under CM_SOLUTIONS certain fields are hidden by name before the control takes its
            // value.
            if (CConfig.CUSTOM(CConfig.OEM.CM_SOLUTIONS)) HideControlsDorbeLix(uc, Field);

            // Sets the visual control and its values
            uc.Set(Field);

            // Sets the barcode button plus
            if (Field.Num == Format.ColBarCode)
            {
                // Only the barcode column gets the plus button, and only for text controls.
                if (uc is UC_FieldText || uc is UC_FieldLText) ((UC_FieldText)uc).EnableButtonPlus();
            }

            // Adds the control to the form
            this.Controls.Add(uc);

            // Sets an event to the created controls

            // Key press event
            if (uc is UC_FieldText) ((UC_FieldText)uc).textBox1.KeyPress += new KeyPressEventHandler(Field_Keypress);
            // Enter in a text or real field reaches Field_Keypress, which drives the customer
            // recalculations.
            if (uc is UC_FieldReal) ((UC_FieldReal)uc).textBox1.KeyPress += new KeyPressEventHandler(Field_Keypress);

            // A field rejected by IsVisible still joins Controls and ListUserCtrl, so indices stay
            // aligned with field numbers, but it gets no position and does not move the cursor.
            if (IsVisible(Field.Num))
            {
                // Sets the next position of the control
                if (CConfig.CUSTOM(CConfig.OEM.OBMEVIO_SCANNER_SETTINGS)) NextPositionObmevio(uc);
                else
                {
                    if (uc is UC_FieldCheck) NextPositionCheck(uc);
                    else NextPositionText(uc);
                }
                // Multi-line text takes extra height: under NORRIVIO one row plus the control
                // height minus 20 (a 100-pixel control adds 105), otherwise a fixed 75.
                if (Field.Type == "LTEXT") m_NextCtlPos.Y += CConfig.CUSTOM(CConfig.OEM.NORRIVIO) ? Y_NEXT_LINE + uc.Height - 20 : 75;

                // The layout wraps only once: when the first column passes Y 625 the cursor shifts
                // X by 740 and returns to Y_START, and RigthColumn latches so the second column
                // grows without limit.
                if (!RigthColumn)
                    if (m_NextCtlPos.Y > 625)
                    {
                        m_NextCtlPos.X += X_NEXT_COL;
                        m_NextCtlPos.Y = Y_START;
                        RigthColumn = true;
                    }
                if (m_MAX_Y < m_NextCtlPos.Y) m_MAX_Y = m_NextCtlPos.Y;
                if (m_MAX_X < m_NextCtlPos.X) m_MAX_X = m_NextCtlPos.X;

            }
            limit_req = Field.Num;
            ListUserCtrl.Add(uc);   // add object to my list of user controls
        }

        /// <summary>
        /// With m_Limit1 = 10, mode 1 shows fields 1 to 9 and mode 2 shows 11 upward; field 10 is
        /// shown only in mode 0.
        /// </summary>
        public Boolean IsVisible(int field)
        {
            if (m_Etat == 1) if (field < m_Limit1) return true;
            if (m_Etat == 2) if (field > m_Limit1) return true;
            if (m_Etat == 0) return true;
            return false;
        }

        // Doubles the single quotes of a value inserted in a SQL literal
        private static string EscapeSql(string value)
        {
            // Doubles each single quote (O'Brien becomes O''Brien); null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        // Refreshes the child combo (specific to familly -> subfamilly -> model)
        private void RefreshChild1(String TextValue)
        {
            // Called through the father combo's delegate: it remembers the chosen family and
            // reloads the first child with the distinct sub-family values for it.
            if (m_Child1 == null) return;

            m_CurrentFamille = TextValue;
            string req = "SELECT DISTINCT " + m_LabelSousFamille + " FROM t_data";
            req += " WHERE " + m_LabelFamille + " ='" + EscapeSql(m_CurrentFamille) + "'";
            m_Child1.RefreshCombo(req);
        }
        private void RefreshChild2(String TextValue)
        {
            // Filters models by both the remembered family and the chosen sub-family.
            if (m_Child2 == null) return;

            m_CurrentSousFamille = TextValue;
            string req = "SELECT DISTINCT Modele FROM t_data";
            req += "  WHERE " + m_LabelFamille + "='" + EscapeSql(m_CurrentFamille) + "'";
            req += " AND " + m_LabelSousFamille + "='" + EscapeSql(m_CurrentSousFamille) + "'";
            m_Child2.RefreshCombo(req);
        }

        /// <summary>
        /// Zero means not yet read, so the COMBO settings are fetched lazily on the first combo
        /// built.
        /// </summary>
        private int m_ColFather = 0;
        private int m_ColChild1 = 0;
        private string m_LabelFamille, m_LabelSousFamille;
        /// <summary>
        /// The default query lists a column's distinct values. The father column gets RefreshChild1
        /// as its change delegate; the CHILD1 column is filtered by the current family, gets
        /// RefreshChild2 and becomes m_Child1. Its query uses m_LabelFamille, so the father column
        /// must be built first.
        /// </summary>
        private void ConfigControlCombo(CSoDaField Ope)
        {
            UC_FieldCombo usercontrol = new UC_FieldCombo();
            // LISTB is the read-only variant of LIST.
            if (Ope.Type == "LISTB") usercontrol.SetReadOnly();

            string request = "";
            if (m_ColFather == 0) m_ColFather = CConfig.GetIntValue("COMBO", "FATHER");
            if (m_ColChild1 == 0) m_ColChild1 = CConfig.GetIntValue("COMBO", "CHILD1");
            request = "SELECT DISTINCT " + Ope.Name + " FROM t_data ORDER BY " + Ope.Name;

            if (Ope.Num == m_ColFather)
            {
                m_LabelFamille = Ope.Name;
                usercontrol.SetDelegate(RefreshChild1);
            }
            else
            {
                if (Ope.Num == m_ColChild1)
                {
                    request = "SELECT DISTINCT " + Ope.Name + " FROM t_data WHERE " + m_LabelFamille + "='" + EscapeSql(m_CurrentFamille) + "' ORDER BY " + Ope.Name;
                    m_LabelSousFamille = Ope.Name;
                    usercontrol.SetDelegate(RefreshChild2);
                    m_Child1 = usercontrol;
                }
            }

            if (CConfig.Custom != CConfig.OEM.None) CustomCombo(Ope, usercontrol, request);
            else usercontrol.RefreshCombo(request);
            Config(usercontrol, Ope);
        }

        /// <summary>
        /// For each customer, some column names are filled from a text file or a fixed list instead
        /// of the database query; every other column falls back to req.
        /// </summary>
        private void CustomCombo(CSoDaField Ope, UC_FieldCombo usercontrol, string req)
        {
            switch (CConfig.Custom)
            {
                case CConfig.OEM.LANRARIX_JEU: if (Ope.Name == "Statut") { usercontrol.FillCombo(".\\Status.txt"); usercontrol.SetReadOnly(); } else usercontrol.RefreshCombo(req); break;
                case CConfig.OEM.CM_SOLUTIONS: {
                        List<string> ListBonMoyenMauvais = new List<string>();
                        // SetListCombo takes six slots; the blank ones pad the three grades.
                        ListBonMoyenMauvais = usercontrol.SetListCombo("Bon", "Moyen", "Mauvais", "", "", "");

                        switch (Ope.Name)
                        {
                            case "Commercial": usercontrol.FillCombo("Commercial.txt"); break;
                            case "Etat": usercontrol.FillCombo("Etat.txt", true); break;

                            case "Lieu_de_sortie": usercontrol.SetReadOnly(); break;
                            case "Qualite_copie": usercontrol.FillComboFromList(ListBonMoyenMauvais); usercontrol.SetReadOnly(); break;
                            case "Etat_des_conso": usercontrol.FillComboFromList(ListBonMoyenMauvais); usercontrol.SetReadOnly(); break;
                            case "Aspect_exterieur": usercontrol.FillComboFromList(ListBonMoyenMauvais); usercontrol.SetReadOnly(); break;


                            case "Nombre_de_K7":
                                List<string> proces = new List<string>();
                                proces = usercontrol.SetListCombo("1", "2", "3", "4", "", "");
                                usercontrol.FillComboFromList(proces);
                                usercontrol.SetReadOnly();
                                break;
                            default: usercontrol.RefreshCombo(req); break;
                        }
                    }
                    break;
                // The En stock default applies only when creating a record.
                case CConfig.OEM.PELOUSES_VERTES_115: if (Ope.Name == "STATUT") { usercontrol.FillCombo(".\\PelousesStatuts.txt"); if (m_Create) { usercontrol.SetTextBox("En stock"); } } else usercontrol.RefreshCombo(req); break;
                case CConfig.OEM.VELRIZA: if (Ope.Name.ToUpper() == "ETAT") { usercontrol.FillCombo("VelriZaETAT.txt"); } else usercontrol.RefreshCombo(req); break;
                case CConfig.OEM.NORRIVIO: if (Ope.Name.ToUpper() == "STATUT") { usercontrol.FillCombo("NorrivioStatuts.txt"); } else usercontrol.RefreshCombo(req); break;
                case CConfig.OEM.EVRIRO: {
                        // Tests run in order, so a name containing both STATUT and BL is filled
                        // from the status file.
                        if (Ope.Name.ToUpper().Contains("STATUT")) { usercontrol.FillCombo("RenteviaCommandesStatut.txt"); }
                        else if (Ope.Name.ToUpper().Contains("SERVICE")) usercontrol.FillCombo("RenteviaCommandesServices.txt");
                        else if (Ope.Name.ToUpper().Contains("BL")) usercontrol.FillCombo("RenteviaCommandesBL.txt");
                        else usercontrol.RefreshCombo(req);
                        break; }

                default: usercontrol.RefreshCombo(req); break;
            }
        }

        /// <summary>
        /// SetCustomString reads element 0 and SetCustomString2 element 1; a shorter array throws.
        /// </summary>
        public void SetCustomString(string[] values) { m_customString1 = values[0]; }
        public void SetCustomString2(string[] values) { m_customString2 = values[1]; }
        /// <summary>
        /// The customer substitution runs first so the control shows the replaced value; INT uses
        /// the text control, and an unknown type falls back to it too.
        /// </summary>
        private void DisplayControl(CSoDaField Ope)
        {
            if (CConfig.Custom != CConfig.OEM.None) CustomDisplay(Ope);

            switch (Ope.Type)
            {
                case "REAL": Config(new UC_FieldReal(), Ope); break;
                case "CHECK": Config(new UC_FieldCheck(), Ope); break;
                case "DATE": Config(new UC_FieldDate(), Ope); break;
                case "LIST": case "LISTB": ConfigControlCombo(Ope); break;
                case "LTEXT": Config(new UC_FieldLText(), Ope); break;
                case "TEXT": case "INT": Config(new UC_FieldText(), Ope); break;
                default: Config(new UC_FieldText(), Ope); break;
            }
        }

        /// <summary>
        /// Replaces Ope.Val itself, so the substituted value is also what ListObjSoDa holds.
        /// </summary>
        private void CustomDisplay(CSoDaField Ope)
        {
            switch (Ope.Name)
            {
                case "Marque": if (m_customString1 != "") Ope.Val = m_customString1; break;
                case "Machine_link": if (m_customString2 != "") Ope.Val = m_customString2; break;
            }
        }

        /// <summary>
        /// Turns a 1-based field number into a list index: SetFocus(3) selects index 2, and
        /// SetFocus(0) gives -1, which the Paint handler ignores.
        /// </summary>
        public void SetFocus(int SelectedField)
        {
            m_SelectedField = SelectedField - m_StartColumn;
        }

        #endregion
        #region GardevanGaltavex
        /// <summary>
        /// Installed on the ANOMALIE combo by SetSolnofen; a change there reruns
        /// SetSolnofen(false), which builds the anomaly record.
        /// </summary>
        public void MyDelegate(String text)
        {
            SetSolnofen(false);
        }
        #endregion
        #region DorbeLix

        /// <summary>
        /// Applied under CM_SOLUTIONS before the control receives its value.
        /// </summary>
        private void HideControlsDorbeLix(UC_Field uc, CSoDaField Field)
        {
            switch (Field.Name)
            {
                case "Date_Sortie": uc.Visible = false; uc.SetTextBox(""); break; // Never show, make empty too
                case "Lieu_de_sortie": uc.Visible = false; break;       // Never show
            }
        }

        #endregion
        #region GardevanGaltavex
        /// <summary>
        /// Reads the controls at indices 0, 1, 2, 3, 5, 6 and 8 by position; only OUI at index 8
        /// inserts the anomaly, with m_Lib opened and closed around the insert.
        /// </summary>
        private void SolnofenInitAnomalie()
        {
            string Imei = ListUserCtrl[2].GetValue();
            m_Anomalie = true;
            CSODALib.CAnomalie anomalie = new CSODALib.CAnomalie();
            anomalie.IMEI = ListUserCtrl[2].GetValue();
            anomalie.SERIE = ListUserCtrl[3].GetValue();
            anomalie.Magasin = ListUserCtrl[6].GetValue();
            anomalie.Enseigne = ListUserCtrl[5].GetValue();
            anomalie.Gamme = ListUserCtrl[0].GetValue();
            anomalie.Produit = ListUserCtrl[1].GetValue();
            string Valid = ListUserCtrl[8].GetValue();
            switch (Valid)
            {
                case "OUI": m_Lib.Open(); int ret1 = m_Lib.InsertCustom(anomalie); m_Lib.Close(); m_Lib.Error(ret1); break;
                case "NON": MessageBox.Show("Anomalie terminée"); break;
                default: MessageBox.Show("Anomalie incorecte: " + Valid); break;
            }
        }

        private Boolean m_Solnofen = false;
        public Boolean m_Anomalie = false;
        /// <summary>
        /// Makes every control visible, and on the ANOMALIE control either hooks the delegate
        /// (Init) or builds the anomaly. Setting m_Solnofen makes CustomValidations run only the
        /// store check and makes Save clear date_anomalie on NON rows.
        /// </summary>
        public void SetSolnofen(Boolean Init = true)
        {
            Boolean visible = true;
            foreach (UC_Field uc in ListUserCtrl)
            {
                uc.Visible = visible;

                string Label = uc.GetLabel();
                if (Label == "ANOMALIE")
                {
                    if (Init)
                    {
                        // The cast assumes the control labelled ANOMALIE is a combo; any other
                        // control type throws InvalidCastException.
                        UC_FieldCombo auc = (UC_FieldCombo)uc;
                        auc.SetDelegate(MyDelegate);
                    }
                    else SolnofenInitAnomalie();
                }
            }
            m_Solnofen = true;
        }

        /// <summary>
        /// When index 5 contains MAGASIN, index 6 must hold a valid string; otherwise the user is
        /// warned and saving stops.
        /// </summary>
        private Boolean SolnofenSaisieMagasinOK()
        {
            string Alim = ListUserCtrl[5].GetValue();   // Is it Alim or Franchisé ?
            if (Alim.Contains("MAGASIN"))
            {
                string NMagasin = ListUserCtrl[6].GetValue();
                if (!IsValidString(NMagasin)) { MessageBox.Show("Choisissez une enseigne!"); return false; }
            }
            return true;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// With m_MAX_X 15 and m_MAX_Y 600: x = 755 and y starts at 132, then receipt 132, checkbox
        /// 184, ticket 236, delete 288, cancel 340, save 392; the dictionary button sits at (10,
        /// 464) and y ends at 484. A negative start is clamped to 0.
        /// </summary>
        public void AlignButtons()
        {
            int x = m_MAX_X + X_NEXT_COL;

            int y = m_MAX_Y - 468;
            if (y < 0) y = 0;
            buttonPrintReceipt.Location = new Point(x, y);
            y += HButton;
            checkBoxDoublePrint.Location = new Point(x, y);
            y += HButton;
            buttonPrintTicket.Location = new Point(x, y);
            y += HButton;
            buttonDelete.Location = new Point(x, y);
            y += HButton;
            buttonCancel.Location = new Point(x, y);
            y += HButton;
            buttonSave.Location = new Point(x, y);
            y += HButton;

            buttonDictionnary.Location = new Point(10, y + 20);
            y += 40; // Y for listbox

            if (y > m_MAX_Y) m_MAX_Y = y;
            this.MaximumSize = new System.Drawing.Size(x + buttonSave.Width + 70, m_MAX_Y + 80);
            // Setting MaximumSize first and then Size to the same value keeps the window from
            // growing larger than its content.
            this.Size = MaximumSize;
        }

        /// <summary>
        /// Latched by Config once the layout moves to the second column.
        /// </summary>
        private Boolean RigthColumn = false;


        #endregion

        #region Public Methods
        /// <summary>
        /// Num 0 only carries the record ID and creates no control. In logbook mode every field
        /// becomes a plain text control whatever its type.
        /// </summary>
        public void Set(int Num, string Etiq, string Val, string sType)
        {
            if (Num == 0) // Record id
            {
                m_RecordID = ConvToInt(Val);
            }
            else
            {
                CSoDaField Ope = new CSoDaField();
                Ope.Num = Num;
                Ope.Name = Etiq;
                Ope.ConditionDate = (sType == "DATE");
                Ope.Val = Val;
                Ope.Type = sType;
                if (m_LogbookMode) Config(new UC_FieldText(), Ope);
                else DisplayControl(Ope);
                // Keeps ListObjSoDa index i paired with ListUserCtrl index i, which Print passes
                // to PrintLib together.
                ListObjSoDa.Add(Ope);   // l'ordre doit correspondre à l'ordre des visuals controles
            }
        }

        #region Update and Insert names

        /// <summary>
        /// Column names come from Format.GetInsertLabels and values from GetAllValues, so their
        /// count and order must match ListUserCtrl.
        /// </summary>
        private string requestInsert()
        {
            string request = "INSERT INTO "; // insertion data base;
            request += "t_data (";
            request += Format.GetInsertLabels();
            request += ") VALUES (";
            request += GetAllValues();
            request += ")";
            return request;
        }

        /// <summary>
        /// Pairs each control with a label column number: for t_data control 0 goes to column 1;
        /// for t_logbook control 3 goes to column 1, control 4 to column 2, and so on. Commas go
        /// only between pairs, and the loop stops when the control index reaches Count.
        /// </summary>
        private string requestUpdate(int id_row, string Table)
        {
            string request = "UPDATE " + Table + " SET "; // update data base;
            int col = 0;
            if (Table == "t_logbook") col = 3;

            int colLabel = m_StartColumn;
            if (Table == "t_logbook") colLabel = 1;
            while (true)
            {
                string valToReplace = ListUserCtrl[col++].GetValue();
                request += Format.UpdateStr(colLabel++, valToReplace); // label, valeur
                if (col == ListUserCtrl.Count) break;
                request += ",";
            }
            // t_logbook rows are keyed by LID, t_data rows by ID.
            if (Table == "t_logbook") request = request + " WHERE LID=" + id_row.ToString() + ";";
            else request = request + " WHERE ID=" + id_row.ToString() + ";";
            return request;
        }

        private string requestUpdate(int id_row)
        {
            return requestUpdate(id_row, "t_data"); // Sessions Lists
        }

        private string requestUpdateLogBook(int id_row)
        {
            return requestUpdate(id_row, "t_logbook"); // Last Modifications Lists
        }
        /// <summary>
        /// The first value is quoted after EscapeSql; the rest pass through
        /// CSODALib.FilterSimpleLine. A control returning the text null is written unquoted, and
        /// under CM_SOLUTIONS index 6 is always stored as an empty string.
        /// </summary>
        private string GetAllValues()
        {
            string Values;
            // the first field must not contain a comma
            Values = "'" + EscapeSql(ListUserCtrl[0].GetValue()) + "'";
            for (int col = 1; col < ListUserCtrl.Count; col++)
            {
                string val = ListUserCtrl[col].GetValue();
                if (val == "null")
                {
                    Values += "," + CSODALib.FilterSimpleLine(val);
                    continue;
                }
                if (CConfig.CUSTOM(CConfig.OEM.CM_SOLUTIONS)) { if (col == 6) { Values += ",''"; continue; } }
                Values += ",'" + CSODALib.FilterSimpleLine(val) + "'";
            }
            return Values;
        }
        #endregion

        /// <summary>
        /// ColBarCode is 1-based and below 1 means no barcode column: ColBarCode 4 reads index 3,
        /// ColBarCode 0 returns an empty string.
        /// </summary>
        private string GetBarcode()
        {
            if (Format.ColBarCode < 1) return "";
            UC_Field uc = ListUserCtrl[Format.ColBarCode - 1];
            return uc.GetValue();
        }

        private void SetBarcodeControl(string str)
        {
            if (Format.ColBarCode < 1) return;
            UC_Field uc = ListUserCtrl[Format.ColBarCode - 1];
            uc.SetTextBox(str);
        }

        /// <summary>
        /// Deletes by m_RecordID; the caller opens and closes m_Lib around it.
        /// </summary>
        private void DeleteRecord()
        {
            string request = "DELETE FROM t_data WHERE ID=" + m_RecordID.ToString();
            int ret = m_Lib.NonQuery(request);
            m_Lib.Error(ret);
        }

        public void SetRights(uint right)
        {
            m_Rights = right; // user rights;
        }
        /// <summary>
        /// Sets the view mode IsVisible reads during Config, so it must be called before the field
        /// Set calls.
        /// </summary>
        public void Set(int checkEtat)
        {
            m_Etat = checkEtat;
        }

        /// <summary>
        /// Stores the product of three columns into a fourth, by column index: columns 11 = 10 × 9
        /// × 8, or 13 = 12 × 11 × 10 under INT_TORLEVIK. Only row m_ID is updated.
        /// </summary>
        private void UpdateVolume()
        {
            string request = "UPDATE t_data  SET ";
            if (CConfig.Custom == CConfig.OEM.INT_TORLEVIK)
            {
                request += Format.NameCol(13, "t_data");
                request += " = " + Format.NameCol(12, "t_data");
                request += " * " + Format.NameCol(11, "t_data");
                request += " * " + Format.NameCol(10, "t_data");
            }
            else
            {
                request += Format.NameCol(11, "t_data");
                request += " = " + Format.NameCol(10, "t_data");
                request += " * " + Format.NameCol(9, "t_data");
                request += " * " + Format.NameCol(8, "t_data");
            }
            request = request + " WHERE ID=" + m_ID.ToString();
            int ret = m_Lib.NonQuery(request);
            m_Lib.Error(ret);
        }

        /// <summary>
        /// Barcode derived from the highest ID: a maximum of 41 gives 10042.
        /// </summary>
        static public int GetNextBarcode(CSODALib Lib)
        {
            int bc = 10000 + Lib.GetMaxDataID();
            return bc + 1;
        }

        /// <summary>
        /// Under INT_IMMO, Load builds a logbook request from the row as it stood before editing;
        /// SaveUpdate runs it ahead of the update.
        /// </summary>
        string m_InitialValues = null;

        /// <summary>
        /// Expects m_Lib open. A failing statement shows the error and stops before the volume
        /// update and the logbook entry; a logbook failure only shows a message.
        /// </summary>
        public void UpdateDateAndLogBook(string req, CSODALib.LogType type)
        {
            int ret = m_Lib.NonQuery(req);
            if (ret != 0) { m_Lib.Error(); return; }
            if (CConfig.Storage != CConfig.CStorage.NONE) UpdateVolume();
            ret = m_Lib.InsertLogBook(type, m_ID);
            if (ret != 0) MsgBox("Jounal : " + m_Lib.ErrorMsg, "Logbook :" + m_Lib.ErrorMsg);
        }

        private void CreateImmo(int ID, string Barcode)
        {
            // Only the barcode is filled in the new immo record.
            CSODALib.CImmo Immo = new CSODALib.CImmo();
            Immo.CodeBarres = Barcode;
            int ret = m_Lib.InsertCustomImmo(Immo);
            m_Lib.Error(ret);
        }

        /// <summary>
        /// Returns true when no control is labelled Commercial or its value is empty; otherwise the
        /// first such value must appear in Commercial.txt.
        /// </summary>
        private Boolean CheckIfCommercialIsGood()
        {
            Boolean BollIsGood = true;

            List<Object> listCommerciaux = new List<Object>();
            FileToList("Commercial.txt", listCommerciaux);

            foreach (UC_Field uc in ListUserCtrl)
            {
                if (uc.GetLabel() == "Commercial")
                {

                    string Comm = uc.GetValue();
                    if (Comm == "") return true;
                    if (!listCommerciaux.Contains(Comm)) return false;
                }
            }

            return BollIsGood;
        }
        /*
         * return true in case not exist
         */
        private Boolean ContinueAfterWarnDoubledNumbersVelriZa()
        {
            // Opens the connection only if it was closed and closes only what it opened, on both
            // return paths.
            bool b = m_Lib.IsOpen();
            if (!b) m_Lib.Open();

            string ex = "";
            foreach (UC_Field uc in ListUserCtrl)
            {
                // Only these three labels are checked; the continue skips every other control.
                switch (uc.GetLabel())
                {
                    case "NumSerie": break;
                    case "NumInventaire": break;
                    case "NumImmobilisation": break;
                    default: continue;
                }
                // Excluding m_ID keeps the row being edited from matching its own values.
                if (m_Lib.ExistsExceptID("t_data", uc.GetValue(), uc.GetLabel(), m_ID))
                {
                    ex += "\r\n- " + uc.GetLabel() + " : " + uc.GetValue();
                }
            }
            if (IsValidString(ex))
            {
                ex = "ATTENTION : des numéros sont déjà existants" + "\r\n" + ex + "\r\n\r\n" + "Sauvegarder tout de même ?";
                // The user can still choose to save despite the duplicates.
                bool save = TelneRo.Local.MyQuestion(this, ex, false);
                if (!b) m_Lib.Close();
                return save;
            }
            else { if (!b) m_Lib.Close(); return true; }

        }
        /// <summary>
        /// In Solnofen mode only the store check runs. PELOUSES_VERTES_115 and JALVEZO recompute
        /// derived fields here instead of validating, and always pass.
        /// </summary>
        private Boolean CustomValidations()
        {
            if (m_Solnofen) return SolnofenSaisieMagasinOK(); // Solnofen

            switch (CConfig.Custom)
            {
                case CConfig.OEM.CM_SOLUTIONS: if (!CheckIfCommercialIsGood()) { MessageBox.Show("Vous devez indiquer un commercial présent dans la liste"); return false; } break;
                case CConfig.OEM.PELOUSES_VERTES_115: CalculateSquareMeterPelouses(); RefSpecialCutPelouses(); break;
                case CConfig.OEM.JALVEZO: CalculateSquareMeterJalveZo(); break;
                case CConfig.OEM.VELRIZA: return ContinueAfterWarnDoubledNumbersVelriZa();
            }
            return true;
        }
        /// <summary>
        /// Updates the t_logbook row m_ID and closes with OK even when the statement reports an
        /// error.
        /// </summary>
        private void SaveLogbookMode()
        {
            int ret = m_Lib.Open();
            string req = requestUpdateLogBook(m_ID);
            ret = m_Lib.NonQuery(req);
            m_Lib.Error(ret);
            m_Lib.Close();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// LANRARIX_JEU creates copies through SaveCreateMultipleLines, which ignores the barcode
        /// passed in.
        /// </summary>
        private int SaveCreate(string barcode)
        {

            Boolean M2M = CConfig.Custom == CConfig.OEM.LANRARIX_JEU;
            if (M2M)
            {
                return SaveCreateMultipleLines();
            }
            else
            {
                return SaveCreateSingleLine(barcode);
            }
        }
        /// <summary>
        /// Cancel, an empty entry or a non-number returns 1 so Save leaves the form open. More than
        /// 10 rows needs confirmation; entering 3 creates three rows, each with its own generated
        /// barcode, stopping at the first non-zero result.
        /// </summary>
        private int SaveCreateMultipleLines()
        {

            FendatraMessageForm f = new FendatraMessageForm();
            f.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            f.ShowCancelButton("Annuler");
            string Times = f.GetString("Combien de ligne identiques à créer ?", "1", "Creation multiple", false);
            if (f.DialogResult == DialogResult.Cancel) return 1;
            if (!IsValidString(Times))
            {
                MessageBox.Show("Aucune valeur saisie");
                return 1;
            }
            if (!IsNum(Times))
            {
                MessageBox.Show("Veuillez renseigner un nombre");
                return 1;
            }
            var cycles = ConvToInt(Times);
            if (cycles > 10)
            {
                var confirmation = TelneRo.Local.MyQuestion(this, "Vous êtes sur le point de créer " + cycles.ToString() + " nouvelles lignes." + "\r\n" + "Vous confirmez ?", false);
                if (!confirmation) return 1;
            }
            int ret = 0;
            for (int i = 0; i < cycles; i++)
            {
                ret = SaveCreateSingleLine();
                if (ret != 0) { break; }
            }
            return ret;
        }

        /// <summary>
        /// The new ID is the current maximum + 1. NO_BARCODE skips every barcode check. An empty
        /// barcode is generated and written into the control so the insert carries it; under
        /// LANRARIX_JEU it is the last numeric barcode + 1, so 507 gives 508.
        /// </summary>
        private int SaveCreateSingleLine(string barcode = "")
        {
            bool b = m_Lib.IsOpen();
            if (!b) m_Lib.Open();

            m_ID = m_Lib.GetMaxDataID() + 1;

            if (CConfig.CUSTOM(CConfig.OEM.NO_BARCODE))
            {
                UpdateDateAndLogBook(requestInsert(), CSODALib.LogType.New);
                return 0;
            }

            if (!IsValidString(barcode))
            {
                barcode = GetNextBarcode(m_Lib).ToString();

                if (CConfig.CUSTOM(CConfig.OEM.LANRARIX_JEU))
                {
                    int lastcode = m_Lib.GetLastCode("CAST(" + Format.Barcode + " AS UNSIGNED)");
                    lastcode++;
                    barcode = lastcode.ToString();
                }
                SetBarcodeControl(barcode);
            }
            if (m_Lib.AlreadyExists(barcode))
            {
                MsgBox("Ce code-barres existe déjà: " + barcode, "This barcode already exists: " + barcode);
                if (!b) m_Lib.Close();
                // Closes only a connection this method opened.
                return 1;
            }
            UpdateDateAndLogBook(requestInsert(), CSODALib.LogType.New);
            switch (CConfig.Custom)
            {
                case CConfig.OEM.INT_IMMO: CreateImmo(m_ID, barcode); break;
                // Advancing the stored counter here matches the counter + 1 that Load shows on the
                // ticket field.
                case CConfig.OEM.NORRIVIO: TelneRo.Persistant2.Add(NORRIVIO_TICKET_FILE, 1); break;
            }
            if (!b) m_Lib.Close();
            return 0;
        }


        /// <summary>
        /// Except under ARS_CLIMA, an existing barcode is rejected unless it is the one the record
        /// was opened with. Return codes are summed, and on success the update request is built
        /// again and handed to UpdateDateAndLogBook with a Change entry.
        /// </summary>
        private int SaveUpdate(string barcode)
        {
            int ret = 0;
            if (!CConfig.CUSTOM(CConfig.OEM.ARS_CLIMA))
            {
                if (m_Lib.AlreadyExists(barcode))
                {
                    if (m_StringCodeBarre != barcode)  // no problem: I don't change the barcode. I ust consider I update it with the same one.
                    {
                        MsgBox("Ce code-barres existe déjà: " + barcode, "This barcode already exists: " + barcode);
                        return 1;
                    }
                }
            }
            if (m_InitialValues != null)  ret += m_Lib.NonQuery(m_InitialValues);
            string req = requestUpdate(m_ID);
            ret += m_Lib.NonQuery(req);
            m_Lib.Error(ret);
            if (ret != 0) CLog.Trace(req); // DEBUG
            if (ret == 0) UpdateDateAndLogBook(requestUpdate(m_ID), CSODALib.LogType.Change);
            return ret;
        }

        /// <summary>
        /// Validation runs before the connection opens. A non-zero result leaves the form open so
        /// the user can correct it.
        /// </summary>
        public void Save()
        {
            if (m_LogbookMode)
            {
                SaveLogbookMode();
                return;
            }
            if (!CustomValidations()) return;

            string barcode = GetBarcode();
            int ret = m_Lib.Open();
            if (m_Create) ret = SaveCreate(barcode);
            else ret = SaveUpdate(barcode);

            if (m_Solnofen) m_Lib.NonQuery("UPDATE t_data SET date_anomalie = '' WHERE ANOMALIE = 'NON'");

            m_Lib.Close();
            if (ret == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            Save();
        }

        #endregion

        private void button_quit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The Delete logbook entry uses m_ID and is written before the row is removed by
        /// m_RecordID. The form closes whether or not the user confirms.
        /// </summary>
        public void buttonDelete_Click(object sender, EventArgs e)
        {
            if (m_LogbookMode)
            {
                MessageBox.Show("Impossible de supprimer un enregistrement du journal");
                return;
            }

            Boolean ret = MyQuestion(this, "Supprimer ?", "Delete?");
            if (ret == true)
            {
                m_Lib.Open();
                m_Lib.InsertLogBook(CSODALib.LogType.Delete, m_ID);
                DeleteRecord();
                m_Lib.Close();
            }
            Close();
        }

        /// <summary>
        /// Runs on every repaint; the range check skips a negative or too-large index from
        /// SetFocus.
        /// </summary>
        private void Form_request_Paint(object sender, PaintEventArgs e)
        {
            //
            // Set focus on the expected control
            //
            if (m_SelectedField >= 0 && m_SelectedField < ListUserCtrl.Count)
                ListUserCtrl[m_SelectedField].Focus();
        }

        /// <summary>
        /// The checkbox or m_DoublePrint enables double printing; the printer name goes to PrintLib
        /// before printing all controls with their definitions.
        /// </summary>
        private void Print(string sPrinter)
        {
            bool doublePrint = m_DoublePrint || checkBoxDoublePrint.Checked;
            PrintLib.SetMyDefaultPrinter(sPrinter);
            PrintLib.Print(ListUserCtrl, ListObjSoDa, doublePrint, "Product");
        }
        private void buttonPrint1_Click(object sender, EventArgs e)
        {
            Print(DefaultPrinter);
        }

        private void buttonPrint2_Click(object sender, EventArgs e)
        {
            Print(SecondPrinter);
        }

        /// <summary>
        /// Looks up the clipboard text in Dictionary.txt with tab as separator. A result equal to
        /// the input counts as no match; otherwise the clipboard is replaced with the definition.
        /// </summary>
        private void buttonDictionnary_Click(object sender, EventArgs e)
        {
            string dic = "Dictionary.txt";
            string t = System.Windows.Forms.Clipboard.GetText();
            string def = GetFromDictionary(dic, t, '\t');
            if (t == def) { MsgBox("Pas de correspondance pour " + t, "No definition for " + t); return; }
            if (IsValidString2(def)) System.Windows.Forms.Clipboard.SetText(def);
        }

        /// <summary>
        /// The title gets the ID suffix, the labels switch to French when needed, and creation
        /// defaults are set per customer. AlignButtons runs after the visibility changes, and
        /// INT_IMMO captures the row before any edit.
        /// </summary>
        private void FormModif_Load(object sender, System.EventArgs e)
        {
            Text += "   Id: " + m_ID.ToString();
            TelneRo.CConfig.ChangeAppearance(this);
            if (IsFrench())
            {
                buttonCancel.Text = "Abandonner";
                buttonSave.Text = "Enregistrer";
                buttonDelete.Text = "Supprimer";
                buttonPrintReceipt.Text = "Imprimer reçu";
                buttonPrintTicket.Text = "Imprimer";
                buttonDictionnary.Text = "Dictionnaire";
            }
            buttonDictionnary.Visible = GetBoolValue("DIVERS", "DICTIONNARY");
            if (m_Create)
            {
                // In creation mode
                if (CConfig.Custom == CConfig.OEM.INT_GARDEVAN_GALTAVEX)
                {
                    m_Lib.Open();
                    SetBarcode(GetNextBarcode(m_Lib).ToString());
                    // Writes the generated barcode into the barcode column by its 1-based index.
                    ListUserCtrl[Format.ColBarCode - 1].SetTextBox(m_StringCodeBarre);
                    m_Lib.Close();
                }
                if (CConfig.Custom == CConfig.OEM.PELOUSES_VERTES_115)
                {
                    // Index 9 is taken to be the status field for this customer.
                    ListUserCtrl[9].SetTextBox("En stock");
                }
                if (CConfig.CUSTOM(CConfig.OEM.NORRIVIO))
                {
                    // Selects item 0 of the first STATUT combo and shows the stored ticket counter
                    // + 1 in the TICKET real field: a stored 57 shows 58.
                    var uc = ListUserCtrl.FirstOrDefault(x => x.GetLabel().ToUpper() == "STATUT");
                    var objuc = uc as UC_FieldCombo;
                    if (objuc != null)
                        objuc.SetTextBox(0);
                    uc = ListUserCtrl.FirstOrDefault(x => x.GetLabel().ToUpper() == "TICKET");
                    var objuc2 = uc as UC_FieldReal;
                    if (objuc2 != null)
                    {
                        int Inc = Persistant2.GetInt(NORRIVIO_TICKET_FILE);
                        Inc++;
                        objuc2.SetTextBox(Inc.ToString());

                    }

                }
            }

            if (CConfig.Custom == CConfig.OEM.SOLVETEC_GALNEMEX)
            {
                // set today's date
                foreach (UC_Field uc in ListUserCtrl)
                {
                    // Date controls are found by their control Name, not their label.
                    if (uc.Name == "UserControlFieldDate")
                    {
                        UC_FieldDate ucd = (UC_FieldDate)uc;
                        ucd.SetDate(DateTime.Now);
                    }
                }
            }

            if (CConfig.CUSTOM(CConfig.OEM.CM_SOLUTIONS) && CConfig.Login)
            {
                Boolean bAdmin = false;
                // Without that exact rights value the user sees only the Commercial and Vendu
                // controls.
                if (m_Rights == 16383u) bAdmin = true;
                if (CConfig.Login && !bAdmin)
                {
                    for (int i = 0; i < ListUserCtrl.Count; i++)
                    {
                        switch (ListUserCtrl[i].GetLabel())
                        {
                            case "Commercial": ListUserCtrl[i].Visible = true; break;
                            case "Vendu": ListUserCtrl[i].Visible = true; break;
                            default: ListUserCtrl[i].Visible = false; break;
                        }
                    }
                }
            }

            // set UI top right buttons position
            AlignButtons();

            if (CConfig.Custom == CConfig.OEM.INT_IMMO)
            {
                m_Lib.Open();
                m_InitialValues = m_Lib.InsertLogbookRequest(CSODALib.LogType.Change, m_ID);
                m_Lib.Close();
            }
        }

        #region Public Fields

        public List<CSoDaField> GetData()
        {
            return ListObjSoDa;
        }

        #endregion

        /// <summary>
        /// Reacts only to Enter. Controls are matched by label, not by reference, so two controls
        /// sharing a label trigger the same recalculation.
        /// </summary>
        private void Field_Keypress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;

            if (CConfig.CUSTOM(CConfig.OEM.PELOUSES_VERTES_115))
            {
                // A bare placeholder, so the type checks fail and the handler returns when the
                // parent is neither a text nor a real control.
                UC_Field iuc = new UC_Field();
                if (((TextBox)sender).Parent is UC_FieldText) iuc = (UC_FieldText)((TextBox)sender).Parent;
                if (((TextBox)sender).Parent is UC_FieldReal) iuc = (UC_FieldReal)((TextBox)sender).Parent;
                if (!(iuc is UC_FieldText) && !(iuc is UC_FieldReal)) return;

                string ucLabel = iuc.GetLabel();
                // Enter in field 0 splits the reference; Enter in field 5 or 6 recomputes the area
                // in field 7.
                if (ucLabel == ListUserCtrl[0].GetLabel()) RefSpecialCutPelouses();
                if ((ucLabel == ListUserCtrl[5].GetLabel()) || (ucLabel == ListUserCtrl[6].GetLabel())) CalculateSquareMeterPelouses();
            }
            if (CConfig.CUSTOM(CConfig.OEM.JALVEZO))
            {
                UC_Field iuc = new UC_Field();
                if (((TextBox)sender).Parent is UC_FieldReal) iuc = (UC_FieldReal)((TextBox)sender).Parent;
                if (!(iuc is UC_FieldReal)) return;

                string ucLabel = iuc.GetLabel();
                if ((ucLabel == ListUserCtrl[5].GetLabel()) || (ucLabel == ListUserCtrl[6].GetLabel())) CalculateSquareMeterJalveZo();
            }
        }

        /// <summary>
        /// Creation only, and needs at least 11 characters: ABCDEFGH123 puts ABCDEFGH at index 3
        /// and 123 at index 2.
        /// </summary>
        private void RefSpecialCutPelouses()
        {
            if (!m_Create) return;
            string RefWithPrec = ListUserCtrl[0].GetValue(); // Full ref
            if (RefWithPrec.Length < 11) return;  // 10 + 1

            ListUserCtrl[2].SetTextBox(RefWithPrec.Substring(8, RefWithPrec.Length - 8));
            ListUserCtrl[3].SetTextBox(RefWithPrec.Substring(0, 8));
        }

        /// <summary>
        /// Length from index 5 times width from index 6, written to index 7: 2.5 and 4 give a
        /// product of 10.
        /// </summary>
        private void CalculateSquareMeterPelouses()
        {
            decimal len, wid;
            len = ConvToDecimal3(ListUserCtrl[5].GetValue());
            wid = ConvToDecimal3(ListUserCtrl[6].GetValue());
            ListUserCtrl[7].SetTextBox((len * wid).ToString());
        }

        /// <summary>
        /// Same area calculation for JALVEZO, called from Field_Keypress and CustomValidations.
        /// </summary>
        private void CalculateSquareMeterJalveZo()
        {
            decimal len, wid;
            len = ConvToDecimal3(ListUserCtrl[5].GetValue());
            wid = ConvToDecimal3(ListUserCtrl[6].GetValue());
            ListUserCtrl[7].SetTextBox((len * wid).ToString());
        }
    }
}
