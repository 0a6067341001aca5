/*
 * Shows a small dialog where the user picks an export format and whether to open the file
 * afterwards, and also holds static helpers that copy the t_data and t_logbook tables from a
 * source database into a freshly recreated destination database. The user's choice is kept in
 * m_Choice and m_OpenFile for the caller to read after Close. The selected radio button is saved
 * as a number from 1 to 7, which the Load handler reads back to restore it. The copy starts in
 * ExportToMySQL, which calls ExportData; that lists the source IDs and, for each one, reads the
 * full row and inserts it through the Dest* builders. Two static LibSQL objects, m_GSM for the
 * source and m_DEST for the destination, are shared by every static method and by all form
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
using ZentaLin;

namespace SODA
{
    public class F_SodaExport : Form
    {
        // ─────────────────────────────────────────────
        #region Constructor
        public F_SodaExport()
        {
            // Must run before anything below, because it creates the radio buttons, check box and
            // buttons that the following lines touch.
            InitializeComponent();
            Text = "Export";
            // set default state
            radioButtonXls.Checked = true;
            // XLS is the default only until the Load handler runs, which can switch to the saved
            // choice. The tooltip texts below label each radio button in French or English,
            // depending on Local.IsFrench.
            ToolTip ToolTip1 = FendatraDesign.MyToolTip();
            if (Local.IsFrench())
            {
                ToolTip1.SetToolTip(radioButtonXlsx, "Excel");
                ToolTip1.SetToolTip(radioButtonXls, "Excel 2007");
                ToolTip1.SetToolTip(radioButtonCsvSemi, "Echange de fichiers séparateur point-virgule");
                ToolTip1.SetToolTip(radioButtonCsvCol, "Echange de fichiers séparateur virgule");
                ToolTip1.SetToolTip(radioButtonCsvTab, "Echange de fichiers séparateur tabulation");
                ToolTip1.SetToolTip(radioButtonWEB, "Export WEB");
            }
            else
            {
                ToolTip1.SetToolTip(radioButtonXlsx, "Excel format");
                ToolTip1.SetToolTip(radioButtonXls, "Excel 2007 format");
                ToolTip1.SetToolTip(radioButtonCsvSemi, "Data exchange with semi-colum separator");
                ToolTip1.SetToolTip(radioButtonCsvCol, "Data exchange with colum separator");
                ToolTip1.SetToolTip(radioButtonCsvTab, "Data exchange with Tab separator");
                ToolTip1.SetToolTip(radioButtonWEB, "WEB Export");
            }
        }
        #endregion

        // ─────────────────────────────────────────────
        #region Variables
        public enum Format { none, xlsx, xls, csv, EAN, web_reference, web_designation, web3, photo, famille, inventory, mySQL, csvSemi, csvCol, csvTab };
        /// <summary>
        /// Set only by the OK and Cancel handlers. Format.none after the form closes means the user
        /// cancelled or no radio button was checked. The WEB button maps to web_reference, and enum
        /// values such as EAN, csv or photo are never set in this class.
        /// </summary>
        public Format m_Choice = Format.none; // the button on which click
        /// <summary>
        /// Copied from checkBoxOpen only when OK is pressed; Cancel leaves it at false or at its
        /// last value.
        /// </summary>
        public bool m_OpenFile = false; // open file after export
        /// <summary>
        /// Static, so one source connection object is shared by all static export helpers and every
        /// form instance. RecupData and RecupLogbook open and close it themselves, while the Src*
        /// readers expect it to be open already.
        /// </summary>
        private static ZentaLin.LibSQL m_GSM = new ZentaLin.LibSQL();
        /// <summary>
        /// Destination connection, also static. ExportToMySQL opens it from the DIVERS/CONNECTION2
        /// setting and closes it after ExportData; the create and insert helpers use it without
        /// opening it.
        /// </summary>
        private static ZentaLin.LibSQL m_DEST = new ZentaLin.LibSQL();

        private System.Windows.Forms.CheckBox checkBoxOpen;
        private System.Windows.Forms.RadioButton radioButtonCsvSemi;
        private System.Windows.Forms.RadioButton radioButtonXls;
        private TelneRo.FendatraRButton buttonCancel;
        private TelneRo.FendatraRButton buttonOK;
        private System.Windows.Forms.RadioButton radioButtonXlsx;
        private System.Windows.Forms.RadioButton radioButtonExportMySQL;
        private System.Windows.Forms.RadioButton radioButtonCsvCol;
        private System.Windows.Forms.RadioButton radioButtonCsvTab;
        private System.Windows.Forms.RadioButton radioButtonWEB;
        private System.ComponentModel.IContainer components = null;
        #endregion

        // ─────────────────────────────────────────────
        #region Functions
        public void SetColor(Color Col1, Color Col2)
        {
            // Col1 paints the form background and Col2 is passed to FendatraDesign.FlatButton for
            // the two action buttons only; the radio buttons and check box are not touched here.
            BackColor = Col1;
            FendatraDesign.FlatButton(buttonCancel, Col2);
            FendatraDesign.FlatButton(buttonOK, Col2);
        }
        private void but_Click(object sender, EventArgs e)
        {
            m_Choice = Format.none;
            Close();
        }
        public void InitText(string btCancel, string Openfile = "Open")
        {
            // Lets the caller replace the Cancel and open-file captions, for example with
            // translated text; the OK caption stays as the designer set it.
            buttonCancel.Text = btCancel;
            checkBoxOpen.Text = Openfile;
        }
        #endregion

        // ─────────────────────────────────────────────
        #region Button
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // choice stays 0 if no radio button is checked. In that case m_Choice keeps its
            // previous value and 0 is saved; the Load switch ignores 0, so XLS is selected again
            // next time.
            int choice = 0;
            // All radio buttons sit directly on the form, so at most one is checked and at most
            // one of these ifs fires. The numbers 1 to 7 must match the cases in
            // F_SodaExport_Load, or the restored selection will differ from the saved one.
            if (radioButtonXlsx.Checked) { choice = 1; m_Choice = Format.xlsx; }
            if (radioButtonXls.Checked) { choice = 2; m_Choice = Format.xls; }
            if (radioButtonCsvSemi.Checked) { choice = 3; m_Choice = Format.csvSemi; }
            if (radioButtonCsvCol.Checked) { choice = 4; m_Choice = Format.csvCol; }
            if (radioButtonCsvTab.Checked) { choice = 5; m_Choice = Format.csvTab; }
            if (radioButtonExportMySQL.Checked) { choice = 6; m_Choice = Format.mySQL; }
            if (radioButtonWEB.Checked) { choice = 7; m_Choice = Format.web_reference; }
            m_OpenFile = checkBoxOpen.Checked;
            // Saves the number under the Soda_FTP.txt key through Persistant2, so the next opening
            // preselects the same format. Cancel never reaches this line, so cancelling keeps the
            // previously saved choice.
            Persistant2.Set("Soda_FTP.txt", choice.ToString());
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Resets the choice so a caller that checks m_Choice after Close sees Format.none,
            // whatever radio button was selected.
            m_Choice = Format.none;
            Close();
        }
        #endregion

        // ─────────────────────────────────────────────
        #region Functions
        /// <summary>
        /// Creation de la requete de creation d'une table
        /// </summary>
        public static string CreateTableBegin(bool SQL)
        {
            // With SQL true the ID column uses the int NOT NULL AUTO_INCREMENT form; with false it
            // returns the bare AUTOINCREMENT form. The callers shown here always pass true.
            if (SQL)
            {
                return "  `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY";
            }
            return "  `ID` AUTOINCREMENT PRIMARY KEY";
        }

        /// <summary>
        /// Creation de la requete de creation d'une table
        /// </summary>
        public static string CreateTableBegin2(bool SQL)
        {
            // Starts the logbook table with its own LID key plus LogDate and LogType columns,
            // which DestCreateLogbookB later fills as the first three values of each insert.
            if (SQL)
            {
                return "  `LID` int NOT NULL AUTO_INCREMENT PRIMARY KEY, LogDate DATETIME, LogType VARCHAR(32)";
            }
            else
            {
                return "  `LID` int NOT NULL AUTO_INCREMENT PRIMARY KEY, LogDate DATETIME, LogType VARCHAR(32)";
            }
        }

        /// <summary>
        /// Creation de la requete de creation d'une table
        /// </summary>
        public static string RequestCreateDataTableB(bool SQL)
        {
            // Appends one VARCHAR(128) column per name from SODA.Format.GetNames() after the ID
            // column. The class name is written in full because, inside this form, Format means
            // the nested enum.
            string req = "CREATE TABLE `t_data` (";
            req += CreateTableBegin(SQL);
            foreach (String Entry in SODA.Format.GetNames())
            {
                if (Entry != null)
                {
                    // Spaces become underscores so a name forms one identifier. Example: the names
                    // ID and Part Number give CREATE TABLE `t_data` (  `ID` int NOT NULL
                    // AUTO_INCREMENT PRIMARY KEY, Part_Number VARCHAR(128)). Null entries are
                    // skipped, and an entry named ID is dropped so the key is not declared twice.
                    string Nom = Entry.Replace(" ", "_");
                    Nom = Nom.Replace("\t", ",");
                    if (Nom != "ID")
                    {
                        req += ", " + Nom + " VARCHAR(128)";
                    }
                }
            }
            req += ")";
            return req;
        }

        /// <summary>
        /// Creation de la requete de creation du Logbook
        /// </summary>
        public static string RequestCreateLogbookTableB(bool SQL)
        {
            string req = "CREATE TABLE `t_logbook` (";
            req += CreateTableBegin2(SQL);
            foreach (String Entry in SODA.Format.GetNames())
            {
                if (Entry != null)
                {
                    string Nom = Entry.Replace(" ", "_");
                    Nom = Nom.Replace("\t", ",");
                    // An entry named exactly ID becomes a plain INT column, since the key of this
                    // table is LID. The next test then fails for it, so it is not also added as
                    // VARCHAR. Example: the names ID and Part Number add ", ID INT, Part_Number
                    // VARCHAR(128)".
                    if (Entry == "ID")
                    {
                        req += ", " + Nom + " INT";
                    }
                    if (Nom != "ID")
                    {
                        req += ", " + Nom + " VARCHAR(128)";
                    }
                }
            }
            req += ")";
            return req;
        }

        /// <summary>
        /// Creation de la table vide dans la base 
        /// </summary>
        /// <returns></returns>
        public static int CreateTableDataB()
        {
            string req = RequestCreateDataTableB(true);
            // A result of 0 is treated as success. A positive value shows the failing statement
            // with m_DEST.ErrorMsg, and the value is returned so callers can test it.
            int Result = m_DEST.NonQueryB(req);
            if (Result > 0)
            {
                MessageBox.Show(req + "\n" + m_DEST.ErrorMsg);
            }
            return Result;
        }

        /// <summary>
        /// Creation de la table vide dans la base 
        /// </summary>
        /// <returns></returns>
        public static int CreateTableLogbookB()
        {
            string req = RequestCreateLogbookTableB(true);
            // Same handling as CreateTableDataB but for t_logbook; callers compare this result
            // with 0 before copying any rows.
            int Result = m_DEST.NonQueryB(req);
            if (Result > 0)
            {
                MessageBox.Show(req + "\n" + m_DEST.ErrorMsg);
            }
            return Result;
        }

        /// <summary>
        /// Export des données de la base GSM V1.7
        /// </summary>
        public static void ExportToMySQL()
        {
            // DIVERS/CONNECTION2 holds the destination connection string; without a usable value
            // the export stops before touching any database.
            string connexionString = CConfig.GetValue("DIVERS", "CONNECTION2");
            if (!Tools.IsValidString(connexionString))
            {
                MessageBox.Show("Parameter DIVERS CONNECTION2 missing");
                return;
            }
            m_DEST.SetConnexionStringB(connexionString);
            // The test treats 0 as a successful open. On failure m_DEST.Error() reports the
            // problem and nothing is dropped.
            int Result = m_DEST.OpenB();
            if (Result != 0)
            {
                m_DEST.Error();
                return;
            }
            // Existing destination tables are dropped and recreated, so each run replaces the
            // previous copy instead of adding to it.
            m_DEST.DropTableB("t_data");
            Result = CreateTableDataB();
            m_DEST.DropTableB("t_logbook");
            Result = CreateTableLogbookB();
            if (Result != 0)
            {
                m_DEST.Error();
                m_DEST.CloseB();
                return;
            }
            // The wait cursor covers the whole row-by-row copy. m_DEST is closed after ExportData
            // returns and before the cursor is restored.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            ExportData();
            m_DEST.CloseB();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Export des données de la base GSM V1.7
        /// </summary>
        public static void ExportData()
        {
            int Result = 0;
            m_DEST.DropTableB("t_data");
            Result = CreateTableDataB();
            m_DEST.DropTableB("t_logbook");
            Result = CreateTableLogbookB();
            if (Result != 0)
            {
                m_DEST.Error();
                return;
            }
            // intIdInc and LogBookIdInc count from 1 and are passed as each row's position; the
            // source IDs themselves are passed as BeforeID.
            int intId = 0;
            int intIdInc = 0;
            int LogBookId = 0;
            int LogBookIdInc = 0;
            List<object> data;
            List<object> logbook;
            // recup en liste des ID data
            data = RecupData();
            // Each entry is unboxed to int, so the source ID column must come back as boxed ints.
            // A null list from the reader is treated as empty and copies nothing.
            foreach (int entry in data ?? new List<object>())
            {
                intId = (int)entry;
                intIdInc++;
                ExportDataToMySQL(intId, intIdInc);
            }
            // Logbook rows are copied only after every t_data row has been handled.
            logbook = RecupLogbook();
            foreach (int entry in logbook ?? new List<object>())
            {
                LogBookId = (int)entry;
                LogBookIdInc++;
                ExportLogbookToMySQL(LogBookId, LogBookIdInc);
            }
        }

        /// <summary>
        /// Recupere la liste des articles de la base GSM 
        /// </summary>
        public static List<object> RecupData()
        {
            // Reads the connection string from DIVERS/Connection, passing an OLE DB string for
            // GSM.mdb as the third argument. It then opens, reads the ID list and closes, so m_GSM
            // is closed on return.
            m_GSM.SetConnexionString(CConfig.GetValue("DIVERS", "Connection", ZentaLin.LibSQL.GetConnectionOledb4("GSM.mdb")));
            m_GSM.Open();
            string req = "SELECT ID FROM t_data";
            List<object> eData = m_GSM.ExecuteReader(req);
            m_GSM.Close();
            return (eData);
        }

        /// <summary>
        /// Recupere la liste des articles du logbook de la base GSM 
        /// </summary>
        public static List<object> RecupLogbook()
        {
            // Same pattern as RecupData, but for the LID column of t_logbook; callers iterate the
            // result as int IDs.
            m_GSM.SetConnexionString(CConfig.GetValue("DIVERS", "Connection", ZentaLin.LibSQL.GetConnectionOledb4("GSM.mdb")));
            m_GSM.Open();
            string req = "SELECT LID FROM t_logbook";
            List<object> eData = m_GSM.ExecuteReader(req);
            m_GSM.Close();
            return (eData);
        }

        /// <summary>
        /// Recupere la liste des articles de la base GSM 
        /// </summary>
        public List<object> SrcRecupData()
        {
            // Lecture des données
            string req = "SELECT ID FROM t_data";
            // Unlike RecupData, this neither opens nor closes m_GSM, so the caller must already
            // have it open.
            List<object> eData = m_GSM.ExecuteReader(req);
            return (eData);
        }

        /// <summary>
        /// Recupere la liste des articles de la base GSM 
        /// </summary>
        public static List<object> SrcRecupDataList()
        {
            // Lecture des données
            string req = "SELECT ID FROM t_data";
            // Static form of the same query, used by ExportDataToMySQL while its connection is
            // open.
            List<object> eData = m_GSM.ExecuteReader(req);
            return (eData);
        }

        /// <summary>
        /// Recupere la liste des articles du logbook de la base GSM 
        /// </summary>
        public static List<object> SrcRecupLogbookList()
        {
            // Lecture des données
            string req = "SELECT LID FROM t_logbook";
            // Needs m_GSM open; ExportLogbookToMySQL opens it before calling.
            List<object> eData = m_GSM.ExecuteReader(req);
            return (eData);
        }

        /// <summary>
        /// Recupere les informations de l'article (ou null si absent)
        /// </summary>
        public static List<object> SrcGetData(int id)
        {
            // Reads the full row for one ID. Both a null reader result and an empty list become
            // null, so callers need only one null test.
            string req = "SELECT * FROM t_data WHERE id = " + id.ToString();
            List<object> eData = m_GSM.ExecuteReader(req);
            if (eData == null)
            {
                return (null);
            }
            if (eData.Count == 0)
            {
                return (null);
            }
            return (eData);
        }

        /// <summary>
        /// Recupere les informations de l'article (ou null si absent)
        /// </summary>
        public static List<object> SrcGetLogbook(int id)
        {
            // Same as SrcGetData but keyed on LID in t_logbook.
            string req = "SELECT * FROM t_logbook WHERE LID = " + id.ToString();
            List<object> eData = m_GSM.ExecuteReader(req);
            if (eData == null)
            {
                return (null);
            }
            if (eData.Count == 0)
            {
                return (null);
            }
            return (eData);
        }

        /// <summary>
        /// Cree un nouveau data dans la base
        /// </summary>
        public static int DestCreateDataB(List<object> myList, List<string> myList2)
        {
            // Names from myList2 and values from myList are paired by position, so both lists must
            // be in the same order.
            string callback = "";
            // nom des champs
            foreach (string entry in myList2)
            {
                callback += entry.ToString() + ",";
            }
            string callback2 = "";
            // valeur des champs
            foreach (object entry in myList)
            {
                // Each value is quoted, with backslashes doubled and single quotes doubled, so O'k
                // becomes 'O''k'.
                callback2 += "'" + entry.ToString().Replace("\\", "\\\\").Replace("'", "''") + "',";
            }
            string req = "INSERT INTO t_data (" + callback + ") VALUES (" + callback2 + ")";
            // Both lists end with a trailing comma, and replacing ",)" with ")" removes it.
            // Example: the names A,B and values x,O'k give INSERT INTO t_data (A,B) VALUES
            // ('x','O''k').
            string req2 = req.Replace(",)", ")");
            // Returns the NonQueryB code; ExportDataToMySQL treats any nonzero value as a failure.
            return (m_DEST.NonQueryB(req2));
        }

        /// <summary>
        /// Cree un nouveau logbook dans la base
        /// </summary>
        public static int DestCreateLogbookB(List<object> myList, List<string> myList2)
        {
            string callback = "";
            // nom des champs
            foreach (string entry in myList2)
            {
                callback += entry.ToString() + ",";
            }
            string callback2 = "";
            // valeur des champs
            int intInc = 0;
            foreach (object entry in myList)
            {
                // The value at index 1 must be a DateTime, because it is cast and formatted by
                // Tools.DateSharpToSQL3. Every other value is quoted and escaped as in
                // DestCreateDataB.
                if (intInc == 1)
                {
                    callback2 += "'" + Tools.DateSharpToSQL3((DateTime)entry) + "',";
                }
                else
                {
                    callback2 += "'" + entry.ToString().Replace("\\", "\\\\").Replace("'", "''") + "',";
                }
                intInc++;
            }
            // The column list always starts with LID, LogDate and LogType, so myList must begin
            // with those three values, followed by one value per name in myList2. Example: the
            // values 7, a date, Info, x with the name A give VALUES ('7','<date text>','Info','x')
            // for columns LID, LogDate, LogType, A.
            string req = "INSERT INTO t_logbook (LID, LogDate, LogType," + callback + ") VALUES (" + callback2 + ")";
            string req2 = req.Replace(",)", ")");
            return (m_DEST.NonQueryB(req2));
        }

        /// <summary>
        /// Export des articles de la base GSM V1.7
        /// </summary>
        public static void ExportDataToMySQL(int BeforeID, int AfterID)
        {
            // The connection is opened again for every row, and closed again before this method returns.
            m_GSM.Open();
            // This list is only tested for null before the single-row read.
            List<object> eData = SrcRecupDataList();
            if (eData != null)
            {
                // BeforeID is the source ID. A missing row shows a message, closes m_GSM and skips
                // this ID.
                List<object> eData2 = SrcGetData(BeforeID);
                if (eData2 == null)
                {
                    MessageBox.Show("Aucune donnée dans la base !");
                    m_GSM.Close();
                    return;
                }
                if (eData2.Count == 0)
                {
                    MessageBox.Show("Aucune donnée dans la base !");
                }
                // The row's values are paired by position with SODA.Format.GetNames() when the
                // insert is built.
                int rest = DestCreateDataB(eData2, SODA.Format.GetNames());
                // A failed insert is reported together with the source ID, and the loop in
                // ExportData goes on with the next row.
                if (rest != 0)
                {
                    m_DEST.Error();
                    MessageBox.Show("Data : " + BeforeID.ToString());
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Export des logbook de la base GSM V1.7
        /// </summary>
        public static void ExportLogbookToMySQL(int BeforeID, int AfterID)
        {
            // Mirrors ExportDataToMySQL for t_logbook: m_GSM is opened for this one row and closed
            // on both return paths.
            m_GSM.Open();
            List<object> eData = SrcRecupLogbookList();
            if (eData != null)
            {
                List<object> eData2 = SrcGetLogbook(BeforeID);
                if (eData2 == null)
                {
                    MessageBox.Show("Aucune donnée dans la base !");
                    m_GSM.Close();
                    return;
                }
                if (eData2.Count == 0)
                {
                    MessageBox.Show("Aucune donnée dans la base !");
                }
                // DestCreateLogbookB expects the second value of the row to be the LogDate
                // DateTime.
                int rest = DestCreateLogbookB(eData2, SODA.Format.GetNames());
                if (rest != 0)
                {
                    m_DEST.Error();
                    MessageBox.Show("Data : " + BeforeID.ToString());
                }
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Runs after the constructor, so a saved number from 1 to 7 overrides the XLS default; any
        /// other value leaves XLS selected.
        /// </summary>
        private void F_SodaExport_Load(object sender, EventArgs e)
        {
            // Recup choix export
            int rank = Persistant2.GetInt("Soda_FTP.txt");
            switch (rank)
            {
                // xlsx = 1,xls = 2
                case 1:
                    radioButtonXlsx.Checked = true;
                    break;
                case 2:
                    radioButtonXls.Checked = true;
                    break;
                case 3:
                    radioButtonCsvSemi.Checked = true;
                    break;
                case 4:
                    radioButtonCsvCol.Checked = true;
                    break;
                case 5:
                    radioButtonCsvTab.Checked = true;
                    break;
                case 6:
                    radioButtonExportMySQL.Checked = true;
                    break;
                case 7:
                    radioButtonWEB.Checked = true;
                    break;
            }
        }
        #endregion

        // ─────────────────────────────────────────────
        #region Designer
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places every radio button directly on the form, which makes them one exclusive group. It
        /// also hides the title-bar control box, so the dialog is normally left through OK or
        /// Cancel, and wires the Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.radioButtonCsvSemi = new System.Windows.Forms.RadioButton();
            this.radioButtonXls = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.buttonOK = new TelneRo.FendatraRButton();
            this.radioButtonXlsx = new System.Windows.Forms.RadioButton();
            this.radioButtonExportMySQL = new System.Windows.Forms.RadioButton();
            this.radioButtonCsvCol = new System.Windows.Forms.RadioButton();
            this.radioButtonCsvTab = new System.Windows.Forms.RadioButton();
            this.radioButtonWEB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.AutoSize = true;
            this.checkBoxOpen.Location = new System.Drawing.Point(199, 21);
            this.checkBoxOpen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(76, 20);
            this.checkBoxOpen.TabIndex = 22;
            this.checkBoxOpen.Text = "Open file";
            this.checkBoxOpen.UseVisualStyleBackColor = true;
            // 
            // radioButtonCsvSemi
            // 
            this.radioButtonCsvSemi.AutoSize = true;
            this.radioButtonCsvSemi.Location = new System.Drawing.Point(16, 65);
            this.radioButtonCsvSemi.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonCsvSemi.Name = "radioButtonCsvSemi";
            this.radioButtonCsvSemi.Size = new System.Drawing.Size(54, 20);
            this.radioButtonCsvSemi.TabIndex = 15;
            this.radioButtonCsvSemi.Text = "CSV ;";
            this.radioButtonCsvSemi.UseVisualStyleBackColor = true;
            // 
            // radioButtonXls
            // 
            this.radioButtonXls.AutoSize = true;
            this.radioButtonXls.Location = new System.Drawing.Point(17, 37);
            this.radioButtonXls.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonXls.Name = "checkBox1";
            this.radioButtonXls.Size = new System.Drawing.Size(44, 20);
            this.radioButtonXls.TabIndex = 14;
            this.radioButtonXls.Text = "XLS";
            this.radioButtonXls.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(199, 80);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(115, 50);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(198, 148);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(115, 50);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // radioButtonXlsx
            // 
            this.radioButtonXlsx.AutoSize = true;
            this.radioButtonXlsx.Location = new System.Drawing.Point(17, 9);
            this.radioButtonXlsx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonXlsx.Name = "radioButtonXlsx";
            this.radioButtonXlsx.Size = new System.Drawing.Size(51, 20);
            this.radioButtonXlsx.TabIndex = 23;
            this.radioButtonXlsx.Text = "XLSX";
            this.radioButtonXlsx.UseVisualStyleBackColor = true;
            // 
            // radioButtonExportMySQL
            // 
            this.radioButtonExportMySQL.AutoSize = true;
            this.radioButtonExportMySQL.Location = new System.Drawing.Point(15, 150);
            this.radioButtonExportMySQL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonExportMySQL.Name = "radioButtonExportMySQL";
            this.radioButtonExportMySQL.Size = new System.Drawing.Size(92, 20);
            this.radioButtonExportMySQL.TabIndex = 24;
            this.radioButtonExportMySQL.Text = "Base MySQL";
            this.radioButtonExportMySQL.UseVisualStyleBackColor = true;
            // 
            // radioButtonCsvCol
            // 
            this.radioButtonCsvCol.AutoSize = true;
            this.radioButtonCsvCol.Location = new System.Drawing.Point(15, 95);
            this.radioButtonCsvCol.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonCsvCol.Name = "radioButtonCsvCol";
            this.radioButtonCsvCol.Size = new System.Drawing.Size(54, 20);
            this.radioButtonCsvCol.TabIndex = 25;
            this.radioButtonCsvCol.Text = "CSV ,";
            this.radioButtonCsvCol.UseVisualStyleBackColor = true;
            // 
            // radioButtonCsvTab
            // 
            this.radioButtonCsvTab.AutoSize = true;
            this.radioButtonCsvTab.Location = new System.Drawing.Point(15, 122);
            this.radioButtonCsvTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonCsvTab.Name = "radioButtonCsvTab";
            this.radioButtonCsvTab.Size = new System.Drawing.Size(72, 20);
            this.radioButtonCsvTab.TabIndex = 26;
            this.radioButtonCsvTab.Text = "CSV Tab";
            this.radioButtonCsvTab.UseVisualStyleBackColor = true;
            // 
            // radioButtonWEB
            // 
            this.radioButtonWEB.AutoSize = true;
            this.radioButtonWEB.Location = new System.Drawing.Point(15, 178);
            this.radioButtonWEB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonWEB.Name = "radioButtonWEB";
            this.radioButtonWEB.Size = new System.Drawing.Size(49, 20);
            this.radioButtonWEB.TabIndex = 27;
            this.radioButtonWEB.Text = "WEB";
            this.radioButtonWEB.UseVisualStyleBackColor = true;
            // 
            // F_SodaExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 226);
            this.ControlBox = false;
            this.Controls.Add(this.radioButtonWEB);
            this.Controls.Add(this.radioButtonCsvTab);
            this.Controls.Add(this.radioButtonCsvCol);
            this.Controls.Add(this.radioButtonExportMySQL);
            this.Controls.Add(this.radioButtonXlsx);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.radioButtonCsvSemi);
            this.Controls.Add(this.radioButtonXls);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "F_SodaExport";
            this.Text = "SodaExportForm";
            this.Load += new System.EventHandler(this.F_SodaExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
