/*
 * Lets the operator cut a piece off one t_data record by entering how much length and width to
 * remove, then updates, splits or deletes that record. Set must be called before the form loads,
 * because the Load handler uses the stored library and ID to read the record's current dimensions
 * into m_LenLong and m_LenLarg. The two text boxes keep m_CuttedLong and m_CuttedLarg current and
 * show what remains. The Couper button picks one cut routine from the active OEM setting: a plain
 * update or delete, or a split into several rows with logbook entries and, for YARDS_126, a
 * printed label. The print choice is saved to couper.txt whenever the check box changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;
using ZentaLin;
using FenviRia;

namespace SODA
{
    public class F_Custom66 : Form
    {
        private FendatraRButton buttonCut;
        private FendatraRButton buttonCancel;
        private TextBox textBoxLong;
        private Label labelBeforeLong;
        private Label labelRemovedl;
        private Label labelAfterLong;
        public CheckBox checkBoxPrint;
        private Label labelRemotedL;
        private TextBox textBoxLarg;
        private Label labelAfterLarg;
        private Label labelBeforeLarg;
        private Label labelClient;
        private TextBox textBoxClient;

        /// <summary>
        /// Primary key of the record being cut; it is set by Set and used in every query.
        /// </summary>
        private int m_ID = 0;
        /// <summary>
        /// Original length and width read in Load; they stay 0 when no row is found.
        /// </summary>
        private decimal m_LenLong = 0;
        private decimal m_LenLarg = 0;
        /// <summary>
        /// Amounts typed in the two text boxes, refreshed on each TextChanged; the remaining size
        /// is always the original minus these.
        /// </summary>
        private decimal m_CuttedLong = 0;
        private decimal m_CuttedLarg = 0;
        
        private CSODALib m_SODA = null;

        private System.ComponentModel.IContainer components = null;

        public F_Custom66()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the form is shown, since Load uses m_SODA and queries by m_ID.
        /// </summary>
        public void Set(CSODALib Lib, int ID)
        {
            m_SODA = Lib;
            m_ID = ID;            
        }

        /// <summary>
        /// Unchecking the box fires checkBoxPrint_CheckedChanged, so cancelling also stores false
        /// in couper.txt for the next opening.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            checkBoxPrint.Checked = false;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void SetColors(System.Drawing.Color Col1, System.Drawing.Color Col2)
        {
            BackColor = Col1;
            buttonCut.BackColor = Col2;
            buttonCancel.BackColor = Col2;
        }

        /// <summary>
        /// Runs once when the form opens. Setting Checked from the stored value fires the change
        /// handler only when it differs from the designer default of true.
        /// </summary>
        private void F_Custom66_Load(object sender, EventArgs e)
        {
            checkBoxPrint.Checked = Persistant2.GetBool(@"couper.txt");            

            m_SODA.Open(null);
            object [] Values = m_SODA.GetFromLabelInt("t_data", m_ID, "ID");
            m_SODA.Close();

            // An empty result leaves both dimensions at 0; otherwise the row must hold at least
            // eight values for indexes 6 and 7.
            if (Values.Length > 0)
            {
                // Columns 6 and 7 of the row are read as length and width; for PELOUSE_TELRONIA
                // they are read the other way round.
                string TmpLenLong = Values[6].ToString();
                string TmpLenLarg = Values[7].ToString();

                if (CConfig.CUSTOM(CConfig.OEM.PELOUSE_TELRONIA))
                {
                    TmpLenLong= Values[7].ToString();
                    TmpLenLarg = Values[6].ToString();
                }

                // Both the label text and ConvToDecimal3 receive the value with a comma as decimal
                // separator; for example, 2.50 becomes 2,50.
                TmpLenLong = TmpLenLong.Replace('.', ',');
                TmpLenLarg = TmpLenLarg.Replace('.', ',');

                m_LenLong= Tools.ConvToDecimal3(TmpLenLong);
                m_LenLarg = Tools.ConvToDecimal3(TmpLenLarg);

                labelBeforeLong.Text += "   Longueur: " + TmpLenLong + " m";
                labelBeforeLarg.Text += "   Largeur: " + TmpLenLarg + " m";

                // For TELSAVEX the cut width defaults to the full width, so the remaining width
                // starts at 0 unless it is edited.
                if(CConfig.CUSTOM(CConfig.OEM.TELSAVEX))               
                    textBoxLarg.Text = TmpLenLarg;
            }

            // The client fields start hidden in the designer and are shown only here;
            // SpecialCutYards reads textBoxClient.
            if (CConfig.CUSTOM(CConfig.OEM.YARDS_126))
            {
                labelClient.Visible = true;
                textBoxClient.Visible = true;
            }
        }

        /// <summary>
        /// Example: with a length of 12 and 2.5 typed, m_CuttedLong becomes 2.5 and the label shows
        /// a remainder of 9.5 m. A negative remainder is displayed as is; the cut routines decide
        /// what a remainder of 0 or less means.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            m_CuttedLong = Tools.ConvToDecimal3(textBoxLong.Text);

            labelAfterLong.Text = "Après: " + (m_LenLong - m_CuttedLong).ToString() + " m";
        }

        /// <summary>
        /// Works like the length handler, but for width. The TELSAVEX default set in Load passes
        /// through here, so the width remainder starts at 0.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            m_CuttedLarg = Tools.ConvToDecimal3(textBoxLarg.Text);

            labelAfterLarg.Text = "Après: " + (m_LenLarg - m_CuttedLarg).ToString() + " m";
        }

        /// <summary>
        /// Only the first matching OEM branch runs, and each branch closes the form when its work
        /// is done without setting DialogResult.
        /// </summary>
        private void buttonCut_Click(object sender, EventArgs e)
        {
            // PELOUSE_TELRONIA and TELSAVEX share the same cut routine.
            if (CConfig.CUSTOM(CConfig.OEM.PELOUSE_TELRONIA))
            {
                SpecialCutPelouses();
                Close();
            }

            else if (CConfig.CUSTOM(CConfig.OEM.TELSAVEX))
            {
                SpecialCutPelouses();
                Close();
            }

            // YARDS

            else if (CConfig.CUSTOM(CConfig.OEM.YARDS_126))
            {
                SpecialCutYards();
                Close();
            }

            // GENERIQUE

            else
            {
                decimal LenLong = m_LenLong - m_CuttedLong;
                decimal LenLarg = m_LenLarg - m_CuttedLarg;
                string Sql = "";

                // If either remainder is 0 or less, the whole record is removed. Example: 10 × 4
                // with a width cut of 4 gives LenLarg 0, so the row is deleted instead of updated.
                if (LenLong <= 0 || LenLarg <= 0)
                {
                    Sql = "DELETE FROM t_data WHERE ID=" + m_ID.ToString();
                }
                else
                {
                    Sql = "UPDATE t_data SET Longueur = " + Tools.DecimalToSQL(LenLong);
                    Sql += ", Largeur=" + Tools.DecimalToSQL(LenLarg);
                    Sql += " WHERE ID=" + m_ID.ToString();
                }

                // Open and NonQuery results are summed. A removal is logged as an output before the
                // DELETE, while the record can still be read; a change is logged once both return 0.
                int Err = m_SODA.Open();
                if (Err == 0 && (LenLong <= 0 || LenLarg <= 0))
                    m_SODA.InsertLogBook(CSODALib.LogType.Output, m_ID);
                Err += m_SODA.NonQuery(Sql);
                if (Err == 0 && LenLong > 0 && LenLarg > 0)
                    m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
                m_SODA.Close();

                // Error receives the summed result, so a non-zero value from either Open or
                // NonQuery reaches it.
                m_SODA.Error(Err);

                Close();
            }
        }       

        private void checkBoxPrint_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool(@"couper.txt", checkBoxPrint.Checked);
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal; for example,
        /// l'herbe becomes l''herbe. Null becomes an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits one record into pieces whose areas add up to the original. Example: 10 × 4 with 3
        /// length and 1 width removed keeps the original row at 7 × 4, inserts a 3 × 3 remainder
        /// (only when both remainders are positive) and a 3 × 1 cut piece: 28 + 9 + 3 = 40. When
        /// the whole length is removed, the original row keeps its full length and the remaining
        /// width.
        /// </summary>
        private void SpecialCutPelouses()
        {
            decimal LenLong = m_LenLong - m_CuttedLong;
            decimal LenLarg = m_LenLarg - m_CuttedLarg;
            decimal CuttedLong = m_CuttedLong;
            // CuttedLarg holds the width left over, not the width removed; it sizes the extra
            // remainder row inserted in the EditLine case.
            decimal CuttedLarg = m_LenLarg - m_CuttedLarg;
            bool EditLine = false;
            bool DeleteLine = false;           
            int NewID = 0;
            int Err = 0;
            string Sql = "";
            

            // The four branches cover every sign combination of the two remainders, so exactly one
            // of them sets the flags; the row is deleted only when both remainders are used up.
            if(LenLong <=0 && LenLarg > 0)
            {
                LenLong = m_LenLong;
                EditLine = false;
            }
            else if(LenLong > 0 && LenLarg <= 0)
            {
                LenLarg = m_LenLarg;
                EditLine = false;
            }
            else if(LenLong > 0 && LenLarg > 0)
            {
                EditLine = true;
                LenLarg = m_LenLarg;
            }
            else if(LenLong <= 0 && LenLarg <= 0)
            {
                EditLine = false;
                DeleteLine = true;
            }

            // The connection stays open across all steps, and each path closes it before
            // returning.
            m_SODA.Open();
            if (DeleteLine)
            {
                // The output entry is written before Delete, while the record can still be read.
                m_SODA.InsertLogBook(CSODALib.LogType.Output, m_ID);
                m_SODA.Delete("t_data", (uint)m_ID);               
                m_SODA.Close();
            }
            else
            {
                // Both decimals are converted with ToString and quoted, and m2 is recomputed as
                // the new length times the new width.
                Sql = "UPDATE t_data SET longueur = '" + LenLong.ToString() + "', largeur = '" + LenLarg.ToString() + "', m2 = '"
                    + (LenLong * LenLarg).ToString() + "' WHERE id = " + m_ID.ToString();
                // A failed update stops here, so no new rows are inserted.
                Err = m_SODA.NonQuery(Sql);
                if (Err != 0)
                {
                    m_SODA.Error(Err);
                    m_SODA.Close();
                    return;
                }
                Err = m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
                m_SODA.Error(Err);

                // Reads the updated row back as column and value pairs; its values are reused as
                // the template for each inserted piece.
                Dictionary<string, string> LineToChange = m_SODA.GetSodaKeyValue("id", m_ID.ToString());
                string Ref = SqlEscape(LineToChange["REFERENCE"]);

                string RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "' WHERE id = " + NewID.ToString();

                if (EditLine)
                {
                    LineToChange["LONGUEUR"] = CuttedLong.ToString();
                    LineToChange["LARGEUR"] = CuttedLarg.ToString();
                    LineToChange["m2"] = (CuttedLarg * CuttedLong).ToString();
                    // GetMaxID is taken as the ID of the row just inserted, and the reference
                    // becomes the original one plus that ID; for example, A12 and 57 give A12_57.
                    // Err is reassigned at each step, so Error reports the logbook result.
                    Err = m_SODA.InsertData(LineToChange);
                    NewID = m_SODA.GetMaxID("t_data");
                    RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "' WHERE id = " + NewID.ToString();
                    Err = m_SODA.NonQuery(RefSql);
                    Err = m_SODA.InsertLogBook(CSODALib.LogType.New, NewID);
                    m_SODA.Error(Err);
                }

                // On every path that does not delete, the cut piece itself is inserted as a new
                // row, sized by the amounts removed.
                LineToChange["LONGUEUR"] = m_CuttedLong.ToString();
                LineToChange["LARGEUR"] = m_CuttedLarg.ToString();
                LineToChange["m2"] = (m_CuttedLarg * m_CuttedLong).ToString();
                Err = m_SODA.InsertData(LineToChange);
                NewID = m_SODA.GetMaxID("t_data");
                RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "' WHERE id = " + NewID.ToString();
                Err = m_SODA.NonQuery(RefSql);
                Err = m_SODA.InsertLogBook(CSODALib.LogType.New, NewID);
                m_SODA.Error(Err);
                m_SODA.Close();
            }
        }

        /// <summary>
        /// Performs the same split as SpecialCutPelouses, without m2. The cut piece leaves stock at
        /// once: it is stamped with the client, optionally printed, logged as output and deleted,
        /// so only the remainders stay in t_data.
        /// </summary>
        private void SpecialCutYards()
        {
            decimal LenLong = m_LenLong - m_CuttedLong;
            decimal LenLarg = m_LenLarg - m_CuttedLarg;
            decimal CuttedLong = m_CuttedLong;
            decimal CuttedLarg = m_LenLarg - m_CuttedLarg;
            bool EditLine = false;
            bool DeleteLine = false;
            int NewID = 0;
            int Err = 0;
            string Sql = "";
            // The escaped copy is used in SQL; the raw text is what goes on the label.
            string Client = SqlEscape(textBoxClient.Text);
            Dictionary<string, string> LineToPrint = new Dictionary<string, string>();

            if (LenLong <= 0 && LenLarg > 0)
            {
                LenLong = m_LenLong;
                EditLine = false;
            }
            else if (LenLong > 0 && LenLarg <= 0)
            {
                LenLarg = m_LenLarg;
                EditLine = false;
            }
            else if (LenLong > 0 && LenLarg > 0)
            {
                EditLine = true;
                LenLarg = m_LenLarg;
            }
            else if (LenLong <= 0 && LenLarg <= 0)
            {
                EditLine = false;
                DeleteLine = true;
            }

            m_SODA.Open();
            if (DeleteLine)
            {
                // The label is printed from the row as read before the delete, with CLIENT
                // replaced by the typed text. Err is still 0 here, so only the check box decides.
                LineToPrint = m_SODA.GetSodaKeyValue("id", m_ID.ToString());
                LineToPrint["CLIENT"] = textBoxClient.Text;
                if(Err == 0 && checkBoxPrint.Checked)
                    PrintLabel(LineToPrint);
                Sql = "UPDATE t_data SET CLIENT ='" + Client + "' WHERE id = " + m_ID.ToString();
                Err = m_SODA.NonQuery(Sql);
                m_SODA.InsertLogBook(CSODALib.LogType.Output, m_ID);
                m_SODA.Delete("t_data", (uint)m_ID);
                m_SODA.Close();
            }
            else
            {
                // The update result is overwritten by the logbook result before Error is called,
                // and the steps below run in either case.
                Sql = "UPDATE t_data SET longueur = '" + LenLong.ToString() + "', largeur = '" + LenLarg.ToString() + "' WHERE id = " + m_ID.ToString();
                Err = m_SODA.NonQuery(Sql);
                Err = m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
                m_SODA.Error(Err);

                Dictionary<string, string> LineToChange = m_SODA.GetSodaKeyValue("id", m_ID.ToString());
                string Ref = SqlEscape(LineToChange["REFERENCE"]);

                string RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "' WHERE id = " + NewID.ToString();

                if (EditLine)
                {
                    LineToChange["LONGUEUR"] = CuttedLong.ToString();
                    LineToChange["LARGEUR"] = CuttedLarg.ToString();
                    Err = m_SODA.InsertData(LineToChange);
                    NewID = m_SODA.GetMaxID("t_data");
                    RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "' WHERE id = " + NewID.ToString();
                    Err = m_SODA.NonQuery(RefSql);
                    Err = m_SODA.InsertLogBook(CSODALib.LogType.New, NewID);
                    m_SODA.Error(Err);
                }
                
                LineToChange["LONGUEUR"] = m_CuttedLong.ToString();
                LineToChange["LARGEUR"] = m_CuttedLarg.ToString();
                Err = m_SODA.InsertData(LineToChange);
                NewID = m_SODA.GetMaxID("t_data");
                // The client is written only on the cut piece, which gets its new reference before
                // it is read back for the label.
                RefSql = "UPDATE t_data SET reference = '" + Ref + '_' + NewID.ToString() + "', client = '" + Client + "' WHERE id = " + NewID.ToString();
                Err = m_SODA.NonQuery(RefSql);
                LineToPrint = m_SODA.GetSodaKeyValue("id", NewID.ToString());
                // Prints only when the reference update succeeded and printing is enabled. The
                // piece is then logged as output and deleted, so its ID appears only in the
                // logbook and on the label.
                if(Err == 0 && checkBoxPrint.Checked)
                    PrintLabel(LineToPrint);
                Err = m_SODA.InsertLogBook(CSODALib.LogType.Output, NewID);
                m_SODA.Delete("t_data", (uint)NewID);
                m_SODA.Error(Err);
                m_SODA.Close();
            }
        }

        /// <summary>
        /// Prints one label for the given row. The shared m_Labels list is cleared first, so only
        /// this label is sent. When GSM.ini names a printer, it is set as the default around the
        /// print call, and DefaultPrinterRestore is called afterwards.
        /// </summary>
        private void PrintLabel(Dictionary<string, string> lineToPrint)
        {
            int Err = CConfBC.Open(@".\GSM.ini");
            List<string> ValuesForLabel = GetValuesForLabel(lineToPrint);
            CLabel4 LabelToPrint = new CLabel4();

            LabelToPrint.Set2(ValuesForLabel);
            CSodaLabel.m_Labels.Clear();
            CSodaLabel.m_Labels.Add(LabelToPrint);

            if (CConfBC.m_Printer != null)
            {
                CLinePrinter2.DefaultPrinterSet(CConfBC.m_Printer);
                CSodaLabel.PrintLabels();
                CLinePrinter2.DefaultPrinterRestore();
            }
            else
                CSodaLabel.PrintLabels();
        }

        /// <summary>
        /// Builds the six label lines in order. Each line is the row's value for the column
        /// configured as Line1 to Line6 in the ETIQUETTE section. A configured column that is
        /// missing from the dictionary throws KeyNotFoundException.
        /// </summary>
        private List<string> GetValuesForLabel(Dictionary<string, string> lineToPrint)
        {
            string ColNameLine1 = GetColumnNameForLabelLine(1);
            string ColNameLine2 = GetColumnNameForLabelLine(2);
            string ColNameLine3 = GetColumnNameForLabelLine(3);
            string ColNameLine4 = GetColumnNameForLabelLine(4);
            string ColNameLine5 = GetColumnNameForLabelLine(5);
            string ColNameLine6 = GetColumnNameForLabelLine(6);
            List<string> lineValues = new List<string>();

            lineValues.Add(lineToPrint[ColNameLine1]);
            lineValues.Add(lineToPrint[ColNameLine2]);
            lineValues.Add(lineToPrint[ColNameLine3]);
            lineValues.Add(lineToPrint[ColNameLine4]);
            lineValues.Add(lineToPrint[ColNameLine5]);
            lineValues.Add(lineToPrint[ColNameLine6]);

            return lineValues;
        }

        private int GetLabelColumn(string Key)
        {
            return CConfig.GetIntValue("ETIQUETTE", Key, 1);
        }

        /// <summary>
        /// Maps a label line number to a t_data column name. The column number is read from the
        /// configuration under a key such as Line3, then turned into a name by Format.NameCol.
        /// </summary>
        private string GetColumnNameForLabelLine(int NumLine)
        {
            int column = GetLabelColumn("Line" + NumLine.ToString());
            return Format.NameCol(column, "t_data");
        }

        /// <summary>
        /// Releases the designer container, if one exists, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        

        /// <summary>
        /// Designer layout. The print box is created checked before its handler is attached, so no
        /// state is saved here, and the client label and box start hidden until Load shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCut = new TelneRo.FendatraRButton();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.textBoxLong = new System.Windows.Forms.TextBox();
            this.labelBeforeLong = new System.Windows.Forms.Label();
            this.labelRemovedl = new System.Windows.Forms.Label();
            this.labelAfterLong = new System.Windows.Forms.Label();
            this.checkBoxPrint = new System.Windows.Forms.CheckBox();
            this.labelRemotedL = new System.Windows.Forms.Label();
            this.textBoxLarg = new System.Windows.Forms.TextBox();
            this.labelAfterLarg = new System.Windows.Forms.Label();
            this.labelBeforeLarg = new System.Windows.Forms.Label();
            this.labelClient = new System.Windows.Forms.Label();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // buttonCut
            //
            this.buttonCut.Location = new System.Drawing.Point(906, 73);
            this.buttonCut.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Size = new System.Drawing.Size(251, 69);
            this.buttonCut.TabIndex = 0;
            this.buttonCut.Text = "Couper";
            this.buttonCut.UseVisualStyleBackColor = true;
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(906, 153);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(251, 69);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // textBoxLong
            //
            this.textBoxLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxLong.Location = new System.Drawing.Point(447, 73);
            this.textBoxLong.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxLong.Name = "textBoxLong";
            this.textBoxLong.Size = new System.Drawing.Size(253, 30);
            this.textBoxLong.TabIndex = 2;
            this.textBoxLong.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            //
            // labelBeforeLong
            //
            this.labelBeforeLong.AutoSize = true;
            this.labelBeforeLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelBeforeLong.Location = new System.Drawing.Point(13, 73);
            this.labelBeforeLong.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBeforeLong.Name = "labelBeforeLong";
            this.labelBeforeLong.Size = new System.Drawing.Size(63, 25);
            this.labelBeforeLong.TabIndex = 3;
            this.labelBeforeLong.Text = "Avant";
            //
            // labelRemovedl
            //
            this.labelRemovedl.AutoSize = true;
            this.labelRemovedl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelRemovedl.Location = new System.Drawing.Point(254, 112);
            this.labelRemovedl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRemovedl.Name = "labelRemovedl";
            this.labelRemovedl.Size = new System.Drawing.Size(153, 25);
            this.labelRemovedl.TabIndex = 4;
            this.labelRemovedl.Text = "Largeur enlevée";
            //
            // labelAfterLong
            //
            this.labelAfterLong.AutoSize = true;
            this.labelAfterLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelAfterLong.Location = new System.Drawing.Point(742, 73);
            this.labelAfterLong.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAfterLong.Name = "labelAfterLong";
            this.labelAfterLong.Size = new System.Drawing.Size(64, 25);
            this.labelAfterLong.TabIndex = 5;
            this.labelAfterLong.Text = "Après";
            //
            // checkBoxPrint
            //
            this.checkBoxPrint.AutoSize = true;
            this.checkBoxPrint.Checked = true;
            this.checkBoxPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBoxPrint.Location = new System.Drawing.Point(906, 30);
            this.checkBoxPrint.Name = "checkPrint";
            this.checkBoxPrint.Size = new System.Drawing.Size(109, 29);
            this.checkBoxPrint.TabIndex = 6;
            this.checkBoxPrint.Text = "Imprimer";
            this.checkBoxPrint.UseVisualStyleBackColor = true;
            this.checkBoxPrint.CheckedChanged += new System.EventHandler(this.checkBoxPrint_CheckedChanged);
            //
            // labelRemotedL
            //
            this.labelRemotedL.AutoSize = true;
            this.labelRemotedL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelRemotedL.Location = new System.Drawing.Point(254, 73);
            this.labelRemotedL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRemotedL.Name = "labelRemotedL";
            this.labelRemotedL.Size = new System.Drawing.Size(169, 25);
            this.labelRemotedL.TabIndex = 8;
            this.labelRemotedL.Text = "Longueur enlevée";
            //
            // textBoxLarg
            //
            this.textBoxLarg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxLarg.Location = new System.Drawing.Point(447, 112);
            this.textBoxLarg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxLarg.Name = "textBoxLarg";
            this.textBoxLarg.Size = new System.Drawing.Size(253, 30);
            this.textBoxLarg.TabIndex = 7;
            this.textBoxLarg.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            //
            // labelAfterLarg
            //
            this.labelAfterLarg.AutoSize = true;
            this.labelAfterLarg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelAfterLarg.Location = new System.Drawing.Point(742, 112);
            this.labelAfterLarg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAfterLarg.Name = "labelAfterLarg";
            this.labelAfterLarg.Size = new System.Drawing.Size(64, 25);
            this.labelAfterLarg.TabIndex = 9;
            this.labelAfterLarg.Text = "Après";
            //
            // labelBeforeLarg
            //
            this.labelBeforeLarg.AutoSize = true;
            this.labelBeforeLarg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelBeforeLarg.Location = new System.Drawing.Point(13, 112);
            this.labelBeforeLarg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBeforeLarg.Name = "labelBeforeLarg";
            this.labelBeforeLarg.Size = new System.Drawing.Size(63, 25);
            this.labelBeforeLarg.TabIndex = 10;
            this.labelBeforeLarg.Text = "Avant";
            //
            // labelClient
            //
            this.labelClient.AutoSize = true;
            this.labelClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelClient.Location = new System.Drawing.Point(254, 172);
            this.labelClient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(62, 25);
            this.labelClient.TabIndex = 11;
            this.labelClient.Text = "Client";
            this.labelClient.Visible = false;
            //
            // textBoxClient
            //
            this.textBoxClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxClient.Location = new System.Drawing.Point(447, 169);
            this.textBoxClient.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(253, 30);
            this.textBoxClient.TabIndex = 12;
            this.textBoxClient.Visible = false;
            //
            // F_Custom66
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 238);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxClient);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.labelBeforeLarg);
            this.Controls.Add(this.labelAfterLarg);
            this.Controls.Add(this.labelRemotedL);
            this.Controls.Add(this.textBoxLarg);
            this.Controls.Add(this.checkBoxPrint);
            this.Controls.Add(this.labelAfterLong);
            this.Controls.Add(this.labelRemovedl);
            this.Controls.Add(this.labelBeforeLong);
            this.Controls.Add(this.textBoxLong);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCut);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "F_Custom66";
            this.Text = "F_Custom66";
            this.Load += new System.EventHandler(this.F_Custom66_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
