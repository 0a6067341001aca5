/*
 * Turns order text pasted from a PDF into header fields and a grid of ordered articles, then
 * prints pallet labels and two preparation sheets from them. buttonAnalyse_Click splits the paste
 * into lines, picks a layout from fixed line indexes and hands the lines to one Analyse method,
 * which fills m_Data and the grid and looks products up through m_GSM. PrintLabel copies the
 * selected row into the static m_Palet, DecodePCB completes it and pd_PrintPaletLabel draws it.
 * m_Client, chosen during analysis, steers every printing path, so analysis must run before
 * printing.
 */
using FenviRia;
using TelneRo;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class F_Casino : F_Mother
    {
        #region members
        /// <summary>
        /// Key for the order counter. buttonSave_Click reads it to build the suggested file name
        /// and adds 1 to it only after the CSV has been written, so cancelling the dialog leaves
        /// the counter unchanged.
        /// </summary>
        const string CHRONOFILE = "numerocommande.txt";
        /// <summary>
        /// Marker searched for by Order. Its Length is added to the index where it is found, so the
        /// kept text begins at the first character after the marker.
        /// </summary>
        const string DELIMITER_ORDER = "CONFERMA D’ORDINE N.";
        /// <summary>
        /// Used as the x position of the right-hand column on the pallet label, and also as the
        /// starting y position of the address block in PrintAdresses.
        /// </summary>
        const int COL2 = 90;

        /// <summary>
        /// Product base connection shared by every analysis and by DecodePCB. Each of them opens it
        /// at the start and closes it at the end, so it is not held open between button clicks.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Set only by buttonAnalyse_Click on the OEM path. Both printing paths switch on it; if it
        /// is still None, the label shows an unrecognised-client message and draws no barcode, and
        /// the preparation sheet prints no recipient block.
        /// </summary>
        ClientJalvirel m_Client = ClientJalvirel.None;

        /// <summary>
        /// Reused by EndOfPrint for every preview; InitPreview sets its zoom and window state once,
        /// in the constructor.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
        private PrintDocument printDocument1 = new PrintDocument();

        /// <summary>
        /// Client layouts that buttonAnalyse_Click can detect. None means that no marker matched,
        /// and it falls into the default branch of each printing switch.
        /// </summary>
        public enum ClientJalvirel
        {
            None,
            Carrefour,
            Market,
            Casino,
            Intermarche,
            Auchan,
            Nouveau_2018
        }
        /// <summary>
        /// Column positions for the preparation sheet. LoadParams must run before the M1 to M12
        /// fields or GetPosition are used, which is why both buttonPrepa_Click and
        /// PrintBonPrepaCasino call it.
        /// </summary>
        CPrintParams PP = new CPrintParams();

        /// <summary>
        /// Static drawing surface passed to FendatraImage.PrepareGraphics for each label page.
        /// Being static, it is shared by every open instance of this form.
        /// </summary>
        static Bitmap Image1 = new Bitmap(1600, 1600);
        static Bitmap Image2 = new Bitmap(300, 100);
        /// <summary>
        /// Static label record shared by all instances. PrintLabel or PrintLineTableau fills its
        /// reference, EAN, description and quantity, the header decoders fill weight and counts,
        /// and DecodePCB completes the PCB, DUN-14 and copy count.
        /// </summary>
        static CPaletLabel m_Palet = new CPaletLabel();
        static Font MyFont = new Font("Arial", 20);

        /// <summary>
        /// Four-slot address arrays filled only by Address during the non-OEM analysis. Slot 0 of
        /// each is also printed for some layouts on labels and preparation sheets, where it holds
        /// whatever an earlier non-OEM analysis stored, or null.
        /// </summary>
        string[] m_Address1 = new string[4];
        string[] m_Address2 = new string[4];

        /// <summary>
        /// Header fields of the current order. The object is created once and only assigned by the
        /// parsers, so any field that a new analysis does not reach keeps the value from the
        /// previous paste; the Clear button does not reset it.
        /// </summary>
        public CCasino m_Data = new CCasino();
        public class CCasino
        {
            public string Date;
            public string RefPrepa;
            public string Add1;
            public string Add2;
            public string Commentaire1;
            public string Commentaire2;
            public string NumPiece;
        }

        /// <summary>
        /// Scratch record for a single article line. Each decode method fills it and then copies
        /// Code, Ref, EAN, Desc and Qty into one grid row; PCB is stored here but never reaches the
        /// grid.
        /// </summary>
        COrder m_Order = new COrder();
        class COrder
        {
            public string Code;
            public string Ref;
            public string EAN;
            public string PCB;
            public string Desc;
            public string Qty;
        }
        /// <summary>
        /// Index of the line where the current page began. The analysis switches use n minus this
        /// value, so every page's header is matched at the same offsets. buttonAnalyse_Click resets
        /// it to 0 before each analysis.
        /// </summary>
        int m_StartOfPage = 0;
        /// <summary>
        /// Result of the last barcode draw, or 1 when PrintDocument.Print throws. PrintLabels
        /// resets it to 0 before printing; PrepaBarcode also writes it while the preparation sheet
        /// is being built.
        /// </summary>
        int m_PrintError = 0;
        /// <summary>
        /// Running totals for the preparation sheet: slot 0 parcels, slot 1 pallets, slot 2 ordered
        /// quantity. Slot 3 is only ever reset. PrintBonPrepaCasino zeroes all four before each
        /// sheet, so the two sheets total separately.
        /// </summary>
        int[] m_total = new int[4];
        #endregion

        /// <summary>
        /// Only configures the connection and the preview dialog; the connection itself is opened
        /// later, by each analysis and by DecodePCB.
        /// </summary>
        public F_Casino()
        {
            InitializeComponent();
            labelHelp.Text = "Copiez tout le texte du PDF (Ctrl A - CTRL C) puis collez le (Ctrl V) dans la fenêtre";
            m_GSM.SetDefaultConnection();
            InitPreview();
        }
        /// <summary>
        /// Shows the preview maximised at 100 % zoom. The small client size only applies to the
        /// restored window state.
        /// </summary>
        private void InitPreview()
        {
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
        }

        #region Analyse
        /// <summary>
        /// The column order fixed here is relied on by index elsewhere: 0 location, 1 reference, 2
        /// EAN, 3 description, 4 quantity. PrintLabel, PrintLineTableau and PrintBonPrepaCasino
        /// read cells by these numbers, so inserting a column would shift all of them.
        /// </summary>
        private void SysabexForm_Load(object sender, EventArgs e)
        {
            dataGridView1.Columns.Add("ID", "ID");
            dataGridView1.Columns.Add("Référence", "Référence");
            dataGridView1.Columns.Add("EAN", "EAN");
            dataGridView1.Columns.Add("Description", "Description");
            dataGridView1.Columns.Add("Quantite", "Quantite");
            // The simulation flag comes from a stored setting and decides in PrintLabels whether a
            // real PrintDocument is sent or the handler is called directly.
            checkBoxSimul.Checked = Persistant2.GetBool("LabelPrintSimulation");
            pictureBox1.Visible = false;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Suggests a name built from the counter and the piece number; for example counter 42 and
        /// piece 123 give Commande_00042_123. The grid is written as a semicolon-separated CSV,
        /// then the counter goes up by 1 and the form closes.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            int Num = Persistant2.GetInt(CHRONOFILE);
            saveFileDialog1.Filter = "Export (.csv)|*.csv";
            saveFileDialog1.FileName = "Commande_" + Num.ToString("00000") + "_" + textBoxNumPiece.Text;
            DialogResult dr = saveFileDialog1.ShowDialog();
            if (dr != DialogResult.OK)
                return;
            string FileName = saveFileDialog1.FileName;
            if (FileName == null)
                return;
            DGV.ExportCSV(FileName, dataGridView1, false, ';');
            Persistant.Add(CHRONOFILE, 1);
            Close();
        }

        /// <summary>
        /// Turns one product line into a grid row. It finds the first occurrence of PZ; if there is
        /// none it returns 1, which stops the calling loop with an error. Otherwise the first three
        /// space-separated words of the whole line and the first four words starting at PZ form the
        /// row. For A B C text PZ 10 x y, the values are A, B, C, PZ, 10, x, y. Lines with too few
        /// words add nothing but still return 0.
        /// </summary>
        private int SysabexProduct(string Line)
        {
            string[] field = Line.Split(new char[] { ' ' });
            int pos = Line.IndexOf("PZ");
            if (pos < 0)
                return 1;
            Line = Line.Substring(pos);
            string[] field2 = Line.Split(new char[] { ' ' });
            if ((field.Length > 2) && (field2.Length > 3))
                dataGridView1.Rows.Add(new object[] { field[0], field[1], field[2], field2[0], field2[1], field2[2], field2[3] });
            return 0;
        }
        /// <summary>
        /// Stores one address line. num 0 splits on colons: the text between the first and second
        /// colon, cut at Destinazione, goes to m_Address1 slot 0, and the text after the second
        /// colon goes to m_Address2 slot 0. For X:Name Destinazione:Depot that gives Name and
        /// Depot. Values 1 to 3 all overwrite slot 1 of both arrays, so only the last one stays;
        /// any other num returns 1.
        /// </summary>
        private int Address(int num, string str)
        {
            int i = num;
            switch (i)
            {
                case 0:
                    // A line with no colon leaves only A[0], so reading A[1] throws; a line with
                    // one colon throws at A[2], after slot 0 of m_Address1 has already been set.
                    string[] A = str.Split(new char[] { ':' });
                    string S1 = A[1];
                    // Pos1 is found in S1, so it is a valid index into S1.
                    int Pos1 = S1.IndexOf("Destinazione");
                    if (Pos1 < 0)
                        return 1;
                    m_Address1[0] = S1.Substring(0, Pos1);
                    m_Address2[0] = A[2];
                    break;
                case 1:
                case 2:
                case 3:
                    m_Address1[1] = str;
                    m_Address2[1] = str;
                    break;
                default: return 1;
            }
            return 0;
        }
        /// <summary>
        /// Copies everything after the marker into the preparation box and takes the second
        /// space-separated word as the piece number. Because the text right after the marker starts
        /// with a space, A[0] is empty; for a remainder of ' 1234 del' A[1] is 1234. Returns 1 when
        /// the marker is missing.
        /// </summary>
        private int Order(string str)
        {
            int Pos = str.IndexOf(DELIMITER_ORDER);
            if (Pos < 0)
                return 1;
            Pos += DELIMITER_ORDER.Length;
            str = str.Substring(Pos);
            textBoxRefPrepa.Text = str;
            string[] A = str.Split(new char[] { ' ' });
            textBoxNumPiece.Text = A[1];
            return 0;
        }
        /// <summary>
        /// Reads the non-OEM layout by line position: entry 0 is skipped, entries 1 to 4 are
        /// address lines, 5 is the order line, 6 to 9 are skipped and every later entry is a
        /// product. The first non-zero result stops the loop, and whatever the address arrays hold
        /// is then written to the two address boxes.
        /// </summary>
        private void AnalyseSysabex()
        {
            labelHelp.Text = "SYSABEX";
            // Removing LF first and splitting on CR gives one entry per line for CRLF text. Text
            // that uses LF alone becomes a single entry, so only case 0 runs and nothing is
            // parsed.
            string str = textBox1.Text.Replace("\n", "");
            string[] lines = str.Split(new char[] { '\r' });
            int Err = 0;
            int n = 0;
            foreach (string line in lines)
            {
                switch (n)
                {
                    case 0: break;
                    case 1: Err = Address(0, line); break;
                    case 2: Err = Address(1, line); break;
                    case 3: Err = Address(2, line); break;
                    case 4: Err = Address(3, line); break;
                    case 5: Err = Order(line); break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        break;
                    default:
                        Err = SysabexProduct(line);
                        break;
                }
                n++;
                // n has already been incremented, so the message shows the 1-based position of the
                // failing line.
                if (Err != 0)
                {
                    MessageBox.Show("Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            textBoxClient.Text =
                  m_Address1[0] + "\r\n"
                + m_Address1[1] + "\r\n"
                + m_Address1[2] + "\r\n"
                + m_Address1[3] + "\r\n"
                ;
            textBoxAddress.Text =
                  m_Address2[0] + "\r\n"
                + m_Address2[1] + "\r\n"
                + m_Address2[2] + "\r\n"
                + m_Address2[3] + "\r\n"
                ;
            return;
        }
        /// <summary>
        /// Parses one article line split on spaces and tabs; it needs at least five tokens. Tokens
        /// 0 and 1 joined give the code, token 2 is the reference looked up in the base, tokens 3
        /// up to the third-last form the description, and the second-last token is the quantity.
        /// For 12 34 R1 Big box 6 PC the quantity is 6 and the description is Big box. An unknown
        /// reference returns a message and adds no row.
        /// </summary>
        private string DecodeCasino(string Line)
        {
            string Retour = "";
            string[] field = Line.Split(new char[] { ' ', '\t' });
            if (field.Length < 5)
                return "Erreur";
            Retour = "Code: " + field[0] + field[1] + "\r\n";
            m_Order.Code = field[0] + field[1];
            Retour = "REF: " + field[2] + "\r\n";
            m_Order.Ref = field[2];
            CProduct prod = m_GSM.GetProductByRef2(field[2]);
            if (prod == null)
            {
                return "Référence " + field[2] + " inconnue";
            }
            Retour += "EAN: " + prod.Reference + "\r\n";
            m_Order.EAN = prod.Reference;
            m_Order.PCB = prod.Unit;
            // The last token is skipped, so a trailing unit after the quantity is ignored.
            int QtyIndex = field.Length - 2;
            Retour += " Designation: ";
            m_Order.Desc = "";
            for (int i = 3; i < QtyIndex; i++)
            {
                Retour += field[i] + " ";
                m_Order.Desc += field[i] + " ";
            }
            Retour += "\r\n";
            Retour += "QTY: " + field[QtyIndex];
            m_Order.Qty = field[QtyIndex];
            dataGridView1.Rows.Add(new object[] { m_Order.Code, m_Order.Ref, m_Order.EAN, m_Order.Desc, m_Order.Qty });
            return Retour;
        }
        /// <summary>
        /// Reads this layout by fixed offsets 20 to 33 from the start of the paste; every entry
        /// after offset 33 is treated as an article. If the base cannot be opened, it reports the
        /// error and returns before any field or grid row changes.
        /// </summary>
        private void AnalyseCasino(string[] Lines)
        {
            labelHelp.Text = "CASINO";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                switch (n)
                {
                    case 0: break;
                    case 1: break;
                    case 2: break;
                    case 3: break;
                    case 4: break;
                    case 5: break;
                    case 6: break;
                    case 7: break;
                    case 8: break;
                    case 9: break;
                    case 10:
                    case 11: break;
                    case 12: break;
                    case 13: break;
                    case 14: break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: break;
                    case 19: break;
                    case 20:
                        line2 = "No Cmde 1: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 21:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 22:
                        line2 = "Adresse 1: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 23:
                        line2 = "Commune 1: " + line;
                        m_Data.Add1 += line;
                        break;
                    case 24:
                        line2 = "No Cmde 2: " + line;
                        m_Data.NumPiece = line;
                        break;
                    case 25:
                        line2 = "No Cmde 3: " + line;
                        m_Data.NumPiece += " " + line;
                        break;
                    // A numeric entry here replaces the piece number with a leading space, so its
                    // second space-separated token is the number itself. n jumps by 7 and then by
                    // 1 more, so the next entry is read at offset 34, the first article offset,
                    // and the second address, keyword and date offsets are all skipped.
                    case 26:               // No Cmde !!
                        if (Tools.IsNum(line))
                        {
                            m_Data.NumPiece = " " + line;
                            n += 7;
                        }
                        else
                        {
                            line2 = "Adresse 2: " + line;
                            m_Data.Add2 = line + "\r\n";
                        }
                        break;
                    case 27:
                        line2 = "Commune 2: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 28:
                        line2 = "eMail: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 29:
                        line2 = "Tel1: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 30:
                        line2 = "Tel2: " + line;
                        m_Data.Add2 += line;
                        break;
                    case 31:
                        line2 = "Mot clé PELLETIA: " + line;
                        if (line != "E.S.P.A.S.")
                            MessageBox.Show("Erreur E.S.P.A.S  : " + line);
                        break;
                    case 32:
                        line2 = "Mot clé Boige: " + line;
                        if (line != "La Boige")
                            MessageBox.Show("Erreur Boige: " + line);
                        break;
                    case 33:
                        line2 = "Date: " + line;
                        m_Data.Date = line;
                        break;
                    default:
                        line2 = "Article " + (n - 9).ToString() + line + "\r\n";
                        line2 += DecodeCasino(line);
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("Casino: Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            // The base is closed before the parsed fields are copied to the text boxes; the boxes
            // are written even when the loop stopped early.
            m_GSM.Close();
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }
        /// <summary>
        /// Reads a short summary line after removing angle brackets: weight, parcel count, pallet
        /// count and carrier, in that order, into m_Palet. For &lt;120&gt; 5 1 TRANS it stores 120,
        /// 5, 1 and TRANS. Fewer than four tokens give Erreur and change nothing. Two spaces in a
        /// row produce an empty token, which shifts every later field.
        /// </summary>
        private string DecodeCarrefourHeader(string Line)
        {
            Line = Line.Replace("<", "");
            Line = Line.Replace(">", "");
            string[] field = Line.Split(new char[] { ' ', '\t' });
            if (field.Length < 4)
                return "Erreur";
            m_Palet.Poids = field[0];
            m_Palet.NbColis = field[1];
            m_Palet.NbPalettes = field[2];
            m_Palet.Transporteur = field[3];
            return "";
        }
        /// <summary>
        /// Parses one article line. Strings rejected by Tools.IsValidString2 return an empty
        /// result, and lines with fewer than three tokens are reported as empty. Token 2 is looked
        /// up in the base; an unknown reference shows a message and adds no row. Otherwise the
        /// code, reference, EAN and PCB come from the first three tokens and the product.
        /// </summary>
        private string DecodeCarrefourData(string Line)
        {
            if (!Tools.IsValidString2(Line))
                return "";
            string Retour = "";
            string[] field = Line.Split(new char[] { ' ', '\t' });
            if (field.Length > 2)
            {
                // field.Length > 2 ensures that field[2] exists, so a line with only two tokens
                // is reported as empty.
                CProduct prod = m_GSM.GetProductByRef2(field[2]);
                if (prod == null)
                {
                    string msg1 = "Référence " + field[2] + " inconnue";
                    MessageBox.Show(msg1);
                    return msg1;
                }
                Retour += "EAN: " + prod.Reference + "\r\n";
                m_Order.Code = field[0] + field[1];
                m_Order.Ref = field[2];
                m_Order.EAN = prod.Reference;
                m_Order.PCB = prod.Unit;
            }
            else
                return "Ligne vide " + Line;
            // The quantity is the second-last token and the description runs from token 3 up to
            // it. For 12 34 R1 Big Box 6 CT the quantity is 6. For 12 34 R1 Box 6 the second-last
            // token is Box, which is not decimal, so the last token, 6, is used and the
            // description stays empty.
            int QtyIndex = field.Length - 2;
            Retour += " Designation: ";
            m_Order.Desc = "";
            if (QtyIndex > 0)
            {
                for (int i = 3; i < QtyIndex; i++)
                {
                    Retour += field[i] + " ";
                    m_Order.Desc += field[i] + " ";
                }
                Retour += "\r\n";
                Retour += "QTY: " + field[QtyIndex];
                m_Order.Qty = field[QtyIndex];
            }
            if (!Tools.IsDecimal(m_Order.Qty))
                m_Order.Qty = field[QtyIndex + 1];
            dataGridView1.Rows.Add(new object[] { m_Order.Code, m_Order.Ref, m_Order.EAN, m_Order.Desc, m_Order.Qty });
            return Retour;
        }
        /// <summary>
        /// Same offset scheme as the other layouts, with the connection closed in finally so that
        /// an exception thrown by a parse step still releases it. Beyond offset 34, a line
        /// containing Page starts a new page, a line shorter than 20 characters is read as a
        /// summary line and a longer one as an article.
        /// </summary>
        private void AnalyseCarrefour(string[] Lines)
        {
            labelHelp.Text = "CARREFOUR";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            int PageNo = 1;
            try
            {
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                // Offsets are measured from m_StartOfPage, so that after a "Page" line the header
                // layout is matched again. m_StartOfPage is reset to 0 before each analysis.
                switch (n - m_StartOfPage)
                {
                    case 0: break;
                    case 1: break;
                    case 2: break;
                    case 3: break;
                    case 4: break;
                    case 5: break;
                    case 6: break;
                    case 7: break;
                    case 8: break;
                    case 9: break;
                    case 10:
                    case 11: break;
                    case 12: break;
                    case 13: break;
                    case 14: break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: break;
                    case 19: break;
                    case 20:
                        line2 = "No de pièce: " + line;
                        break;
                    case 21:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 22:
                        line2 = "Adresse 1a: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 23:
                        line2 = "Adresse 1b: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    // A numeric entry here is taken as the piece number. n jumps by 1 and then by
                    // 1 more, so the next entry is read at offset 26, which replaces NumPiece
                    // again, and offset 25 (the preparation reference) is skipped.
                    case 24:
                        if (!Tools.IsNum(line))
                        {
                            line2 = "Adresse 1c: " + line;
                            m_Data.Add1 += line + "\r\n";
                        }
                        else
                        {
                            line2 = "No de pièce: " + line;
                            m_Data.NumPiece = line;
                            n += 1;
                        }
                        break;
                    case 25:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 26:
                        line2 = "Ref Cmde: " + line;
                        m_Data.NumPiece = line;
                        break;
                    case 27:
                        line2 = "Adresse 2: " + line;
                        m_Data.Add2 = line + "\r\n";
                        break;
                    case 28:
                        line2 = "Commune 2: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 29:
                        line2 = "Mail: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 30:
                        line2 = "Tel1: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 31:
                        // A line starting with 'E' here is taken to be the first keyword line, and
                        // n jumps by 1 so the next line lands on case 33. An empty line here
                        // is read as Tel2.
                        if (line.Length > 0 && line[0] == 'E')
                            n += 1;
                        else
                        {
                            line2 = "Tel2: " + line;
                            m_Data.Add2 += line;
                        }
                        break;
                    case 32:
                        line2 = "Mot clé PELLETIA: " + line;
                        if (line != "E.S.P.A.S.")
                            MessageBox.Show("Erreur E.S.P.A.S  : " + line);
                        break;
                    case 33:
                        line2 = "Mot clé Boige: " + line;
                        if (line != "La Boige")
                            MessageBox.Show("Erreur Boige: " + line);
                        break;
                    case 34:
                        line2 = "Date: " + line;
                        m_Data.Date = line;
                        break;
                    default:
                        // Setting m_StartOfPage to the current index makes the next entry offset 1
                        // again, so the header block of the new page, offsets 0 to 34, is skipped
                        // or re-read instead of being taken as articles.
                        if (line.Contains("Page"))
                        {
                            line2 = "Nouvelle page";
                            m_StartOfPage = n;
                            PageNo++;
                        }
                        else
                        {
                            if (line.Length < 20)
                                DecodeCarrefourHeader(line);
                            else
                            {
                                line2 = "Article " + (n - 9).ToString() + line + "\r\n";
                                line2 += DecodeCarrefourData(line);
                            }
                        }
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("CARREFOUR Page " + PageNo.ToString() + " Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            }
            finally
            {
                m_GSM.Close();
            }
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }
        /// <summary>
        /// Offsets 20 to 35 with no jumps. The preparation reference written at offset 20 is
        /// replaced at offset 27, and the first address grows over offsets 21 to 26. Each later
        /// entry is either a page restart or an article decoded by DecodeCarrefourData.
        /// </summary>
        private void AnalyseMarket(string[] Lines)
        {
            labelHelp.Text = "C. MARKET";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            int PageNo = 1;
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                switch (n - m_StartOfPage)
                {
                    case 0: break;
                    case 1: break;
                    case 2: break;
                    case 3: break;
                    case 4: break;
                    case 5: break;
                    case 6: break;
                    case 7: break;
                    case 8: break;
                    case 9: break;
                    case 10:
                    case 11: break;
                    case 12: break;
                    case 13: break;
                    case 14: break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: break;
                    case 19: break;
                    case 20:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 21:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 22:
                        line2 = "Adresse 1a: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 23:
                        line2 = "Adresse 1b: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 24:
                        line2 = "Adresse 1c: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 25:
                        line2 = "Adresse 1d: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 26:
                        line2 = "Adresse 1e: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 27:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    // Appends rather than assigns. Starting from a null NumPiece, the C#
                    // concatenation gives a space followed by the entry, so the label's default
                    // branch, which splits on spaces, finds the number at index 1.
                    case 28:
                        line2 = "No Cmde 3: " + line;
                        m_Data.NumPiece += " " + line;
                        break;
                    case 29:
                        line2 = "Adresse 2: " + line;
                        m_Data.Add2 = line + "\r\n";
                        break;
                    case 30:
                        line2 = "Commune 2: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 31:
                        line2 = "Mail: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 32:
                        line2 = "Tel1: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 33:
                        line2 = "Tel2: " + line;
                        m_Data.Add2 += line;
                        break;
                    case 34:
                        line2 = "Mot clé Boige: " + line;
                        if (line != "La Boige")
                            MessageBox.Show("Erreur Boige: " + line);
                        break;
                    case 35:
                        line2 = "Date: " + line;
                        m_Data.Date = line;
                        break;
                    // Unlike the previous layout, there is no length test here, so every entry
                    // past offset 35 that does not contain Page goes to the article decoder, and
                    // short lines only fail its token checks.
                    default:
                        line2 = "Article " + (n - 9).ToString() + line + "\r\n";
                        if (line.Contains("Page"))
                        {
                            line2 = "Nouvelle page";
                            m_StartOfPage = n;
                            PageNo++;
                        }
                        else
                            line2 += DecodeCarrefourData(line);
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("CARREFOUR Page " + PageNo.ToString() + " Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            m_GSM.Close();
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }
        /// <summary>
        /// Offsets 20 to 37, with two optional jumps. Past offset 37 each entry is a page restart
        /// or an article, decoded by the same routine as the previous two layouts.
        /// </summary>
        private void AnalyseAuchan(string[] Lines)
        {
            labelHelp.Text = "AUCHAN";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            int PageNo = 1;
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                switch (n - m_StartOfPage)
                {
                    case 0: break;
                    case 1: break;
                    case 2: break;
                    case 3: break;
                    case 4: break;
                    case 5: break;
                    case 6: break;
                    case 7: break;
                    case 8: break;
                    case 9: break;
                    case 10:
                    case 11: break;
                    case 12: break;
                    case 13: break;
                    case 14: break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: break;
                    case 19: break;
                    case 20:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 21:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 22:
                        line2 = "Adresse 1a: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 23:
                        line2 = "Adresse 1b: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 24:
                        line2 = "Adresse 1c: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 25:
                        line2 = "Adresse 1d: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    // A numeric entry here is taken as the preparation reference. The jump makes
                    // the next entry offset 28, so offset 27 is skipped and the append to NumPiece
                    // follows directly.
                    case 26:
                        line2 = "Adresse 1e: " + line;
                        if (Tools.IsNum(line))
                        {
                            line2 = "No de pièce: " + line;
                            m_Data.RefPrepa = line;
                            n += 1;
                        }
                        else
                            m_Data.Add1 += line + "\r\n";
                        break;
                    case 27:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 28:
                        line2 = "No Cmde 3: " + line;
                        m_Data.NumPiece += " " + line;
                        break;
                    case 29:
                        line2 = "Adresse 2: " + line;
                        m_Data.Add2 = line + "\r\n";
                        break;
                    case 30:
                        line2 = "Commune 2: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 31:
                        line2 = "Mail: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 32:
                        line2 = "Tel1: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 33:
                        line2 = "Tel2: " + line;
                        m_Data.Add2 += line;
                        break;
                    // If the second keyword shows up where the first one is expected, n jumps by 1
                    // so that the next entry is read at offset 36, the date, instead of being
                    // checked against the second keyword.
                    case 34:
                        line2 = "Mot clé PELLETIA: " + line;
                        if (line != "E.S.P.A.S.")
                        {
                            if (line == "La Boige")
                                n += 1;
                            else
                                MessageBox.Show("Erreur E.S.P.A.S  : " + line);
                        }
                        break;
                    case 35:
                        line2 = "Mot clé Boige: " + line;
                        if (line != "La Boige")
                            MessageBox.Show("Erreur Boige: " + line);
                        break;
                    case 36:
                        line2 = "Date: " + line;
                        m_Data.Date = line;
                        break;
                    case 37: break;
                    default:
                        line2 = "Article " + (n - 9).ToString() + line + "\r\n";
                        if (line.Contains("Page"))
                        {
                            line2 = "Nouvelle page";
                            m_StartOfPage = n;
                            PageNo++;
                        }
                        else
                            line2 += DecodeCarrefourData(line);
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("CARREFOUR Page " + PageNo.ToString() + " Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            m_GSM.Close();
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }
        /// <summary>
        /// Offsets 1 and 2 store two comment lines that are printed on the preparation sheet.
        /// Offsets 20 to 38 hold the header, with optional jumps at 26 and 27; offset 38 is a
        /// summary line. Past that, each entry is a page restart or an article.
        /// </summary>
        private void AnalyseIntermarche(string[] Lines)
        {
            labelHelp.Text = "INTERMARCHE";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            int PageNo = 1;
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                switch (n - m_StartOfPage)
                {
                    case 0: break;
                    case 1: m_Data.Commentaire1 = line; break;
                    case 2: m_Data.Commentaire2 = line; break;
                    case 3: break;
                    case 4: break;
                    case 5: break;
                    case 6: break;
                    case 7: break;
                    case 8: break;
                    case 9: break;
                    case 10:
                    case 11: break;
                    case 12: break;
                    case 13: break;
                    case 14: break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: break;
                    case 19: break;
                    case 20:
                        line2 = "No de pièce: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 21:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 22:
                        line2 = "Adresse 1a: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 23:
                        line2 = "Adresse 1b: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 24:
                        line2 = "Adresse 1c: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 25:
                        line2 = "Adresse 1d: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    // A numeric entry here is the piece number. n jumps by 2 and then by 1 more,
                    // so the next entry is read at offset 29, the order reference; otherwise the
                    // entry is appended to the first comment line.
                    case 26:
                        line2 = "Commentaire Pocket";
                        if (Tools.IsNum(line))
                        {
                            m_Data.NumPiece = line;
                            n += 2;
                        }
                        else
                            m_Data.Commentaire1 += line;
                        break;
                    // A numeric entry here is the piece number, and the jump lands the next entry
                    // on offset 29; otherwise the entry is appended to the second comment line.
                    case 27:
                        line2 = "Commentaire ADV";
                        if (Tools.IsNum(line))
                        {
                            m_Data.NumPiece = line;
                            n += 1;
                        }
                        else
                            m_Data.Commentaire2 += line;
                        break;
                    case 28:
                        line2 = "No de pièce: " + line;
                        m_Data.NumPiece = line;
                        break;
                    case 29:
                        line2 = "No Cmde: " + line;
                        m_Data.RefPrepa = line;
                        break;
                    case 30:
                        line2 = "Adresse 2: " + line;
                        m_Data.Add2 = line + "\r\n";
                        break;
                    case 31:
                        line2 = "Commune 2: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 32:
                        line2 = "Mail: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 4096:
                        line2 = "Tel1: " + line;
                        m_Data.Add2 += line + "\r\n";
                        break;
                    case 33:
                        line2 = "Tel2: " + line;
                        m_Data.Add2 += line;
                        break;
                    case 34:
                        line2 = "Fax: " + line;
                        m_Data.Add2 += line;
                        break;
                    case 35:
                        line2 = "Mot clé PELLETIA: " + line;
                        if (line != "E.S.P.A.S.")
                            MessageBox.Show("Erreur E.S.P.A.S  : " + line);
                        break;
                    case 36:
                        line2 = "Mot clé Boige: " + line;
                        if (line != "La Boige")
                            MessageBox.Show("Erreur Boige: " + line);
                        break;
                    case 37:
                        line2 = "Date: " + line;
                        m_Data.Date = line;
                        break;
                    // The header decoder's result, an empty string or Erreur, replaces the trace
                    // text; the parsed weight and counts go to m_Palet.
                    case 38:
                        line2 = DecodeCarrefourHeader(line);
                        break;
                    default:
                        line2 = "Article " + (n - 9).ToString() + line + "\r\n";
                        if (line.Contains("Page"))
                        {
                            line2 = "Nouvelle page";
                            m_StartOfPage = n;
                            PageNo++;
                        }
                        else
                            line2 += DecodeCarrefourData(line);
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("Erreur page " + PageNo.ToString() + " ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            m_GSM.Close();
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }

        /// <summary>
        /// Same token rules as DecodeCarrefourData: token 2 is looked up, tokens 0 and 1 give the
        /// code, the second-last token is the quantity, and the last token is used when the
        /// second-last is not decimal. For 10 20 R7 Jar 12 PCE the quantity is 12 and the
        /// description is Jar.
        /// </summary>
        private string Decode2018(string Line)
        {
            string Retour = "";
            if (!Tools.IsValidString2(Line))
                return Retour;
            string[] field = Line.Split(new char[] { ' ', '\t' });
            // field[2] is only read when there are at least three fields.
            if (field.Length > 2)
            {
                string sRefnum = field[2];
                CProduct prod = m_GSM.GetProductByRef2(sRefnum);
                if (prod == null)
                {
                    string msg1 = "Référence " + sRefnum + " inconnue";
                    MessageBox.Show(msg1);
                    return msg1;
                }
                Retour += "EAN: " + prod.Reference + "\r\n";
                m_Order.Code = field[0] + field[1];
                m_Order.Ref = sRefnum;
                m_Order.EAN = prod.Reference;
                m_Order.PCB = prod.Unit;
            }
            else
                return "Ligne vide " + Line;
            int QtyIndex = field.Length - 2;
            Retour += " Designation: ";
            m_Order.Desc = "";
            if (QtyIndex > 0)
            {
                for (int i = 3; i < QtyIndex; i++)
                {
                    Retour += field[i] + " ";
                    m_Order.Desc += field[i] + " ";
                }
                Retour += "\r\n";
                Retour += "QTY: " + field[QtyIndex];
                m_Order.Qty = field[QtyIndex];
            }
            if (!Tools.IsDecimal(m_Order.Qty))
                m_Order.Qty = field[QtyIndex + 1];
            dataGridView1.Rows.Add(new object[] { m_Order.Code, m_Order.Ref, m_Order.EAN, m_Order.Desc, m_Order.Qty });
            return Retour;
        }
        /// <summary>
        /// This layout is marked by Préparateur in entry 0. The header takes offsets 4 to 39, and
        /// later entries are either a new page (another Préparateur line) or articles. The second
        /// address only receives the fourth token at offset 7.
        /// </summary>
        private void Analyse2018(string[] Lines)
        {
            labelHelp.Text = "2018";
            int Err = 0;
            int n = 0;
            Err = m_GSM.Open();
            if (Err != 0)
            {
                m_GSM.Error();
                return;
            }
            int PageNo = 1;
            foreach (string line in Lines)
            {
                string line2 = n.ToString() + " =  " + line;
                switch (n - m_StartOfPage)
                {
                    case 0:
                        // Préparateur : XXX
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        line2 = "Destinataire: " + line;
                        m_Data.Add1 = line + "\r\n";
                        break;
                    case 5:
                        line2 = "Adresse 1a: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    case 6:
                        line2 = "Adresse 1b: " + line;
                        m_Data.Add1 += line + "\r\n";
                        break;
                    // Splits on single spaces and needs at least four tokens. For CITY 5678 X
                    // DEPOT, CITY is appended to the first address, 5678 becomes the preparation
                    // reference and DEPOT becomes the whole second address; token 2 is not stored.
                    case 7:
                        string[] xd = line.Split(new char[] { ' ' });
                        line2 = "Adresse 1c: " + xd[0];
                        m_Data.Add1 += xd[0] + "\r\n";
                        line2 += "No de prépa: " + xd[1];
                        m_Data.RefPrepa = xd[1];
                        line2 += "Adresse 1d:" + xd[2];
                        m_Data.Add2 = xd[3];
                        break;
                    case 8:                         // Infos
                        break;
                    case 9:                         // Infos BL
                        break;
                    case 10:                        // Infos BL
                        string[] xe = line.Split(new char[] { ' ' });
                        line2 = "No de pièce: " + xe[0];
                        m_Data.NumPiece = xe[0];
                        break;
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                        break;
                    case 31:
                        line2 += "Date: " + line;
                        m_Data.Date = line;
                        break;
                    case 32: break;                 // Infos
                    case 33: break;                 // Commande du 05/09/2018
                    case 34: break;
                    case 35: break;
                    case 36:
                        if (!line.Contains("E.S.P.A.S."))
                            MessageBox.Show("Pas de E.S.P.A.S. à la ligne 36!");
                        break;
                    case 37: break;
                    // The whole summary line is kept as the weight; it is not split into its
                    // numbers.
                    case 38:
                        // TOTAL 100 1 1 165 0.6600 KG
                        m_Palet.Poids = line;
                        break;
                    case 39: break;
                    default:
                        if (line.Contains("Préparateur :"))
                        {
                            line2 = "Nouvelle page";
                            m_StartOfPage = n;
                            PageNo++;
                        }
                        else
                        {
                            // A 13-character line is stored as the EAN and is still passed to the
                            // decoder. A successful lookup there replaces the EAN with the
                            // product's reference.
                            if (line.Length == 13)
                                m_Order.EAN = line;
                            if (line.Contains("Premier n° colis PCB"))
                                line2 += line;
                            else
                                line2 += Decode2018(line);
                        }
                        break;
                }
                n++;
                if (Err != 0)
                {
                    MessageBox.Show("Prépa 2018 Page " + PageNo.ToString() + " Erreur ligne " + n.ToString() + "\r\n" + line);
                    break;
                }
            }
            m_GSM.Close();
            textBoxDate.Text = m_Data.Date;
            textBoxClient.Text = m_Data.Add1;
            textBoxAddress.Text = m_Data.Add2;
            textBoxNumPiece.Text = m_Data.NumPiece;
            textBoxRefPrepa.Text = m_Data.RefPrepa;
        }

        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            groupBox1.Visible = true;
            pictureBox1.Visible = false;

            // For this OEM the supplier is worked out from fixed line positions. For any other
            // build the Sysabex layout is always used.
            if (CConfig.Custom == CConfig.OEM.Jalvirel)
            {
                // Met le fichier dans la fiche au hasard pour les essais
                if (textBox1.Text.Length == 0 && System.IO.File.Exists("JALVIREL.txt"))
                    textBox1.Text = System.IO.File.ReadAllText("JALVIREL.txt");
                string str = textBox1.Text.Replace("\n", "");
                string[] lines = str.Split(new char[] { '\r' });
                // Index 25 is the highest entry read by the detection below, so fewer than 26
                // entries would throw.
                if (lines.Length < 26)
                {
                    MessageBox.Show("Pas assez de lignes!");
                    return;
                }
                // The tests run in this order and the first match wins. The index-25 test sits
                // after only the first index-21 marker, so it takes priority over every later
                // index-21 marker; the index-0 test is tried last.
                if (lines[21].Contains("CARREF"))
                    m_Client = ClientJalvirel.Carrefour;
                else
                if (lines[25].Contains("CM"))
                    m_Client = ClientJalvirel.Market;
                else
                if (lines[21].Contains("CASINO"))
                    m_Client = ClientJalvirel.Casino;
                else
                if (lines[21].Contains("ITM"))
                    m_Client = ClientJalvirel.Intermarche;
                else
                if (lines[21].Contains("SARAN REG PFE - 784"))
                    m_Client = ClientJalvirel.Carrefour;
                else
                if (lines[21].Contains("ZAC DES BRATEAUX"))
                    m_Client = ClientJalvirel.Auchan;
                else
                if (lines[21].Contains("PFE ACHAN"))
                    m_Client = ClientJalvirel.Auchan;
                else
                if (lines[21].Contains("SARAN BI"))
                    m_Client = ClientJalvirel.Carrefour;
                else
                if (lines[0].Contains("Préparateur"))
                    m_Client = ClientJalvirel.Nouveau_2018;
                else
                {
                    m_Client = ClientJalvirel.None;
                    MessageBox.Show("Fournisseur inconnu: " + lines[21]);
                }
                // A previous analysis leaves m_StartOfPage at its last page start, which would
                // shift every offset. Grid rows are not cleared here, so new articles are added
                // after the existing ones.
                m_StartOfPage = 0;
                switch (m_Client)
                {
                    case ClientJalvirel.Market: AnalyseMarket(lines); break;
                    case ClientJalvirel.Carrefour: AnalyseCarrefour(lines); break;
                    case ClientJalvirel.Casino: AnalyseCasino(lines); break;
                    case ClientJalvirel.Intermarche: AnalyseIntermarche(lines); break;
                    case ClientJalvirel.Auchan: AnalyseAuchan(lines); break;
                    case ClientJalvirel.Nouveau_2018: Analyse2018(lines); break;

                }
                // The count covers every row in the grid, including rows left from earlier pastes.
                labelCount.Text = dataGridView1.Rows.Count.ToString();
            }
            else
                AnalyseSysabex();
        }
        #endregion
        #region Impression

        /// <summary>
        /// Draws one pallet label. It runs as the PrintPage handler, or directly with ev null in
        /// simulation. The left block is fixed text; the right block depends on m_Client. Add1 is
        /// split on CR, so each piece after the first starts with LF; for A, B and C these are
        /// drawn at y 10, 20 and 30.
        /// </summary>
        private void pd_PrintPaletLabel(object sender, PrintPageEventArgs ev)
        {
            CLabel2.InitFont();
            Graphics g = FendatraImage.PrepareGraphics(ev, Image1, pictureBox1, CConfBC.m_Rotation != 0);
            CLabel2.DrawText20(g, "EXPEDITEUR", 10, 10);
            CLabel2.DrawText8(g, "LIEU-DIT EXEMPLE", 10, 30);
            CLabel2.DrawText8(g, "00000", 10, 38);
            CLabel2.DrawText8(g, "VILLE EXEMPLE", 10, 46);
            int y = 1;
            switch (m_Client)
            {
                case ClientJalvirel.Casino:
                    CLabel2.DrawText10(g, "DEPOT DESTINATAIRE", COL2, 20);
                    CLabel2.DrawText8(g, "ENTREPOT CENTRAL", COL2, 30);
                    CLabel2.DrawText8(g, "ZONE ARTISANALE EXEMPLE", COL2, 38);
                    CLabel2.DrawText8(g, "00000 COMMUNE EXEMPLE", COL2, 46);
                    CLabel2.DrawText8(g, "FRANCE", COL2, 54);
                    break;
                case ClientJalvirel.Carrefour:
                case ClientJalvirel.Market:
                    {
                        string[] L = m_Data.Add1.Split(new char[] { '\r' });
                        foreach (string line in L)
                            CLabel2.DrawText8(g, line, COL2, 10 * y++);
                        break;
                    }
                case ClientJalvirel.Auchan:
                    {
                        string[] L = m_Data.Add1.Split(new char[] { '\r' });
                        foreach (string line in L)
                        {
                            if (line.Contains("RDV"))
                                continue;
                            CLabel2.DrawText8(g, line, COL2, 10 * y++);
                        }
                        // For Auchan and Intermarche, slot 0 of the Sysabex address arrays is
                        // drawn over the first lines of Add1. These slots stay null unless the
                        // Sysabex analysis has filled them.
                        CLabel2.DrawText10(g, m_Address1[0], COL2, 10);
                        CLabel2.DrawText8(g, m_Address2[0], COL2, 30);
                    }
                    break;
                case ClientJalvirel.Intermarche:
                    {
                        string[] L = m_Data.Add1.Split(new char[] { '\r' });
                        foreach (string line in L)
                            CLabel2.DrawText8(g, line, COL2, 10 * y++);
                        CLabel2.DrawText10(g, m_Address1[0], COL2, 10);
                        CLabel2.DrawText8(g, m_Address2[0], COL2, 30);
                    }
                    break;
                case ClientJalvirel.Nouveau_2018:
                    {
                        string[] L = m_Data.Add1.Split(new char[] { '\r' });
                        foreach (string line in L)
                            CLabel2.DrawText8(g, line, COL2, 10 * y++);
                    }
                    break;
            }
            // Ligne séparation
            int Ypos = 70;
            CLabel2.DrawLine(g, 10, Ypos, 230, Ypos);
            // Ref Commande
            Ypos += 5;
            string cmd = "";
            // The order number shown depends on the layout. For the default branch a piece number
            // of ' 4567' splits into an empty token and 4567, and 4567 is printed; a piece number
            // with no space leaves cmd empty.
            switch (m_Client)
            {
                case ClientJalvirel.Intermarche:
                    cmd = m_Data.RefPrepa;
                    break;
                case ClientJalvirel.Carrefour:
                    cmd = m_Data.NumPiece;
                    break;
                default:
                    {
                        string[] X = (m_Data.NumPiece ?? "").Split(new char[] { ' ' });
                        if (X.Length > 1)
                            cmd = X[1];
                    }
                    break;
            }
            CLabel2.DrawText10(g, "COMMANDE CLIENT " + cmd, 10, Ypos);

            Ypos += 10;

            // Ligne séparation
            CLabel2.DrawLine(g, 10, Ypos, 230, Ypos);
            // Ref produit
            Ypos += 10;
            CLabel2.DrawText20(g, m_Palet.reference, 10, Ypos);
            // PCB
            CLabel2.DrawText20(g, "PCB=" + m_Palet.sPCB, COL2, Ypos);

            // Designation
            Ypos += 15;
            CLabel2.DrawText20(g, m_Palet.Description, 10, Ypos);
            Ypos += 20;
            // Code 128
            CLabel4 c4 = null;
            // Two layouts encode the DUN-14 and the others the EAN. A client of None only shows a
            // message, so the text above is drawn but no barcode.
            switch (m_Client)
            {
                case ClientJalvirel.Casino:
                    c4 = new CLabel4("", "", m_Palet.Dun14, "");
                    break;
                case ClientJalvirel.Carrefour:
                    c4 = new CLabel4("", "", m_Palet.EAN, "");
                    break;
                case ClientJalvirel.Market:
                    c4 = new CLabel4("", "", m_Palet.EAN, "");
                    break;
                case ClientJalvirel.Auchan:
                    c4 = new CLabel4("", "", m_Palet.EAN, "");
                    break;
                case ClientJalvirel.Intermarche:
                    c4 = new CLabel4("", "", m_Palet.Dun14, "");
                    break;
                case ClientJalvirel.Nouveau_2018:
                    c4 = new CLabel4("", "", m_Palet.EAN, "");
                    break;
                default:
                    MessageBox.Show("L'enseigne " + m_Client.ToString() + " n'est pas reconnue!");
                    break;
            }
            if ((m_Client == ClientJalvirel.Intermarche) || (m_Client == ClientJalvirel.Auchan))
            {
                CLabel2.DrawText10(g, m_Palet.RefSupplier, 20, Ypos);
                Ypos += 10;
            }
            Point pt = new Point(20, 0);
            if (c4 != null)
            {
                c4.line1 = "";
                c4.line2 = "";
                c4.line4 = "";
                m_PrintError = CLabel2.Draw128(g, c4, pt);
            }
            // Count was set by DecodePCB. It is decremented for each page and HasMorePages stays
            // true while it is above 0: with Count 3 it goes 2, 1, 0, giving three pages. In
            // simulation ev is null and Count is left unchanged.
            if (ev != null)
            {
                m_Palet.Count--;
                if (m_Palet.Count > 0)
                    ev.HasMorePages = true;
            }
        }
        /// <summary>
        /// Returns 0 on success, the value returned by Draw128, or 1 when Print throws. Each real
        /// print uses a new PrintDocument wired to the same handler, so m_Palet must be fully
        /// filled before it is called.
        /// </summary>
        public int PrintLabels()
        {
            m_PrintError = 0;
            CLabel2.m_Title = "Titre";
            if (checkBoxSimul.Checked)
                pd_PrintPaletLabel(this, null);
            else
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPaletLabel);
                try
                {
                    pd.Print();
                }
                catch
                {
                    m_PrintError = 1;
                }
            }
            return m_PrintError;
        }

        /// <summary>
        /// Hides the form fields, shows the picture box, and reads the selected row into m_Palet
        /// using the column indexes fixed in SysabexForm_Load. A null EAN means that no row is
        /// selected. DecodePCB must run before printing because it resets the copy count and fills
        /// the PCB and DUN-14.
        /// </summary>
        private void PrintLabel()
        {
            groupBox1.Visible = false;
            pictureBox1.Visible = true;

            m_Palet.EAN = (string)DGV.DGV_GetSelectedObject(dataGridView1, 2);
            m_Palet.Description = (string)DGV.DGV_GetSelectedObject(dataGridView1, 3);
            // The description is passed through Tools.CutString with a limit of 20 so that it fits
            // the large font on the label.
            m_Palet.Description = Tools.CutString(m_Palet.Description, 20);
            m_Palet.reference = (string)DGV.DGV_GetSelectedObject(dataGridView1, 1);
            string str = (string)DGV.DGV_GetSelectedObject(dataGridView1, 4);
            // The quantity is only converted when the cell holds a valid string. A cell that is
            // not numeric gives 0.
            if (Tools.IsValidString2(str))
                m_Palet.OrderQuantity = Tools.ConvToInt(str);
            // All the cells have already been read into m_Palet at this point, so this early
            // return leaves them modified.
            if (m_Palet.EAN == null)
            {
                MessageBox.Show("Selectionnez une ligne");
                return;
            }
            DecodePCB(m_Palet.reference);
            PrintLabels();
            if (m_PrintError != 0)
                MessageBox.Show("Erreur No: " + m_PrintError.ToString() + "\r\n" + CLabel2.ErrorMsg);
        }
        /// <summary>
        /// Every call first resets the PCB, the DUN-14 code and the copy count. If the product is
        /// not found, these defaults stay in place.
        /// </summary>
        private void DecodePCB(string reference)
        {
            m_Palet.sPCB = "0";
            m_Palet.Dun14 = "0000";
            m_Palet.Count = 1;
            // Opened here because DecodePCB also runs from the preparation sheet, outside any
            // analysis.
            m_GSM.Open();
            CProduct prod = m_GSM.GetProductByRef2(reference);
            if (prod == null)
            {
                MessageBox.Show("Produit introuvable:" + reference);
                m_GSM.Close();
                return;
            }
            // A custom record stored under champ0 for the product's reference selects the decoder;
            // the connection is closed before either decoder runs.
            CCustom cust = m_GSM.GetCustom("champ0", prod.Reference);
            m_GSM.Close();

            if (cust == null)
                m_Palet.DecodeLegacyPCB(prod, m_Client);
            else
                m_Palet.DecodeCustomPCB(prod, cust, m_Client);
        }
        #endregion
        #region Buttons
        /// <summary>
        /// Uses its own LibGSM rather than m_GSM, so the batch dialog's connection is independent
        /// of this form's. The button is hidden by the designer settings.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            LibGSM gsm = new LibGSM(); ;
            gsm.SetDefaultConnection();
            F_Batch f = new F_Batch();
            f.SetBase(gsm);
            f.ShowDialog();
        }

        /// <summary>
        /// Shares the path of the print button; whether paper is printed depends only on the
        /// simulation box.
        /// </summary>
        private void buttonTry_Click(object sender, EventArgs e)
        {
            PrintLabel();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            PrintLabel();
        }

        /// <summary>
        /// Only the visible fields and the grid are emptied; m_Data, m_Client, m_Palet and the
        /// address arrays keep their values until the next analysis.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBox1.Text = "";
            textBoxAddress.Text = "";
            textBoxClient.Text = "";
            textBoxDate.Text = "";
            textBoxNumPiece.Text = "";
            textBoxRefPrepa.Text = "";
            dataGridView1.Rows.Clear();
        }
        #endregion
        #region Bon de préparation
        /// <summary>
        /// Either path disposes LP at the end, so the same printer object cannot be previewed and
        /// then printed.
        /// </summary>
        private void EndOfPrint(CLinePrinter2 LP, bool Preview)
        {
            if (Preview)
            {
                printPreviewDialog1.Document = LP;
                printPreviewDialog1.ShowDialog();
            }
            else
                LP.Print();
            LP.Dispose();
        }
        /// <summary>
        /// Sender lines start at y 90 and are spaced 20 apart: 90, 110, 130 and 150. Recipient
        /// lines go at x 200. The 2018 layout and None have no branch, so only the sender is
        /// printed for them.
        /// </summary>
        private void PrintAdresses(CLinePrinter2 LP)
        {
            int y = COL2;
            LP.AddTextXY(10, y + 0, "EXPEDITEUR", true);
            LP.AddTextXY(10, y + 20, "LIEU-DIT EXEMPLE", true);
            LP.AddTextXY(10, y + 40, "00000", true);
            LP.AddTextXY(10, y + 60, "VILLE EXEMPLE", true);
            int x = 200;
            if (m_Client == ClientJalvirel.Casino)
            {
                LP.AddTextXY(x, y + 0, "DEPOT DESTINATAIRE", false);
                LP.AddTextXY(x, y + 20, "ENTREPOT CENTRAL", false);
                LP.AddTextXY(x, y + 40, "ZONE ARTISANALE EXEMPLE", false);
                LP.AddTextXY(x, y + 60, "00000 COMMUNE EXEMPLE", false);
                LP.AddTextXY(x, y + 80, "FRANCE", false);
            }
            if (m_Client == ClientJalvirel.Carrefour)
            {
                string[] L = m_Data.Add1.Split(new char[] { '\r' });
                int n = 0;
                foreach (string line in L)
                    LP.AddTextXY(x, y + 20 * n++, line, false);
            }
            if (m_Client == ClientJalvirel.Auchan)
            {
                string[] L = m_Data.Add1.Split(new char[] { '\r' });
                int n = 0;
                foreach (string line in L)
                    LP.AddTextXY(x, y + 20 * n++, line, false);
            }
            if (m_Client == ClientJalvirel.Market)
            {
                string[] L = m_Data.Add1.Split(new char[] { '\r' });
                int n = 0;
                foreach (string line in L)
                    LP.AddTextXY(x, y + 20 * n++, line, false);
            }
            if (m_Client == ClientJalvirel.Intermarche)
            {
                string[] L = m_Data.Add1.Split(new char[] { '\r' });
                int n = 0;
                foreach (string line in L)
                    LP.AddTextXY(x, y + 20 * n++, line, false);
                // These two lines are placed at x 50, below the last Add1 line, because n keeps
                // counting from the loop.
                LP.AddTextXY(50, y + 20 * n++, m_Address1[0], false);
                LP.AddTextXY(50, y + 20 * n++, m_Address2[0], false);
            }
        }
        /// <summary>
        /// Prints two header rows and an underline at y 300 in size 8. The second row completes the
        /// two-word captions under the same M columns.
        /// </summary>
        private void PrintEnteteTableau(CLinePrinter2 LP)
        {
            LP.SetSize(8);
            LP.GotoXY(0, 300);
            LP.AddTextX(PP.M1, "Emplacement", true);
            LP.AddTextX(PP.M2, "Référence", true);
            LP.AddTextX(PP.M3, "PCB", true);
            LP.AddTextX(PP.M4, "Désignation", true);
            LP.AddTextX(PP.M5, "Qté", true);
            LP.AddTextX(PP.M6, "Qté", true);
            LP.AddTextX(PP.M7, "Nbre", true);                // Colis
            LP.AddTextX(PP.M8, "C.par", true);               // Par Couche
            LP.AddTextX(PP.M9, "Nombre", true);               // Couches
            LP.AddTextX(PP.M10, "C.par", true);               // par Pal
            LP.AddTextX(PP.M11, "Nombre", true);              // Pal
            LP.AddTextX(PP.M12, "Gencod", true);
            LP.AddLine("", false);
            LP.AddTextX(PP.M5, "Cdée", true);
            LP.AddTextX(PP.M6, "Prépa", true);
            LP.AddTextX(PP.M7, "Colis", true);
            LP.AddTextX(PP.M8, "couche", true);
            LP.AddTextX(PP.M9, "couches", true);
            LP.AddTextX(PP.M10, "palette", true);
            LP.AddTextX(PP.M11, "palettes", true);
            LP.AddLine("", false);
            LP.RepeatLineX(PP.M1, "_", PP.SEPARATOR, true);
            LP.AddLine("", false);
        }
        /// <summary>
        /// Prints one grid row. DecodePCB runs for every row, opening and closing the base each
        /// time, and its parcel counts drive the pallet columns. A null description cell would
        /// reach Tools.CutString.
        /// </summary>
        private void PrintLineTableau(CLinePrinter2 LP, DataGridViewRow row)
        {
            string refnum = (string)row.Cells[1].Value;
            m_Palet.reference = refnum;
            m_Palet.EAN = (string)row.Cells[2].Value;
            m_Palet.Description = (string)row.Cells[3].Value;
            m_Palet.Description = Tools.CutString(m_Palet.Description, 20);
            string qtyStr = (string)row.Cells[4].Value;
            if (Tools.IsValidString2(qtyStr))
                m_Palet.OrderQuantity = Tools.ConvToInt(qtyStr);
            DecodePCB(m_Palet.reference);
            LP.AddTextX(PP.GetPosition(0), (string)row.Cells[0].Value, false);    // Emplacement
            LP.AddTextX(PP.GetPosition(1), refnum, false);                        // Reference
            LP.AddTextX(PP.GetPosition(2), m_Palet.sPCB, false);                  // PCB
            LP.AddTextX(PP.GetPosition(3), m_Palet.Description, false);           // Description
            LP.AddTextX(PP.GetPosition(4), m_Palet.OrderQuantity.ToString(), false);   // Qt commandée
            LP.AddTextX(PP.GetPosition(5), "", false);                            // Qt préparée
            LP.AddTextX(PP.GetPosition(6), m_Palet.NbColis, false);
            LP.AddTextX(PP.GetPosition(7), m_Palet.ColisParCouche, false);
            LP.AddTextX(PP.GetPosition(8), m_Palet.Couches, false);
            // Parcels per pallet is layer count times parcels per layer. For 25 parcels, 4 per
            // layer and 3 layers, qct is 12 and column 9 shows 12; a total below qct shows the
            // total instead.
            int qc = Tools.ConvToInt(m_Palet.ColisParCouche);   // Colis par couche
            int qco = Tools.ConvToInt(m_Palet.Couches);         // Couches par palette
            int qct = qc * qco;                                 // Colis par palette
            int tc = Tools.ConvToInt(m_Palet.NbColis);          // Total colis
            if (tc < qct)                                       // palette inférieure
                LP.AddTextX(PP.GetPosition(9), tc.ToString(), false);   // Nombre Colis sur palette
            else
                LP.AddTextX(PP.GetPosition(9), qct.ToString(), false);

            // Forces a divisor of 1 when layer data is missing, so the pallet count then equals
            // the parcel count.
            if (qct == 0)
                qct = 1;
            // Rounds up: 25 / 12 gives 2, and 2 times 12 is 24, which is less than 25, so 3
            // pallets are printed.
            int NPal = tc / qct;                                  // Nombre de palettes
            if (NPal * qct < tc)                                  // palette supérieure
                NPal++;
            LP.AddTextX(PP.GetPosition(10), NPal.ToString(), false);    // Nombre de palettes

            string refean = (string)row.Cells[2].Value;
            int Ypos = LP.GetY();
            // The global barcode height is halved only while this bitmap is drawn and is then
            // restored, so the label printer settings are unaffected.
            int temp = CConfBC.m_Hauteur;
            CConfBC.m_Hauteur = temp / 2;
            Bitmap bm = PrepaBarcode(refean);
            CConfBC.m_Hauteur = temp;
            int x = PP.GetPosition(11);
            LP.AddImageXY(x, Ypos, bm);                 // Gencod

            // Four empty lines leave vertical room for the barcode image placed at the current y.
            LP.AddLine();
            LP.AddLine();
            LP.AddLine();
            LP.AddLine();

            // m_total[0] adds up parcels, and PrintTotalTableau prints it in the parcel column.
            m_total[0] += Tools.ConvToInt(m_Palet.NbColis);
            // Adds the pallet count parsed from the summary line, not the NPal computed above;
            // this total is not printed.
            m_total[1] += Tools.ConvToInt(m_Palet.NbPalettes);
            m_total[2] += Tools.ConvToInt(m_Palet.OrderQuantity);
        }
        /// <summary>
        /// Prints the parcel total in column 6 and the ordered quantity in column 4 on one line;
        /// the pallet total in slot 1 is not printed.
        /// </summary>
        private void PrintTotalTableau(CLinePrinter2 LP)
        {
            LP.AddTextX(PP.GetPosition(3), "Total", false);
            LP.AddTextX(PP.GetPosition(6), m_total[0].ToString(), false);
            LP.AddTextX(PP.GetPosition(4), m_total[2].ToString(), false);
            LP.AddLine();
        }
        /// <summary>
        /// Draws a Code 128 of the value into a new 300 by 100 white bitmap, in millimetres at
        /// scale 0.4, with the origin shifted by minus CConfBC.X3 and Y3. The caller owns the
        /// returned bitmap.
        /// </summary>
        private Bitmap PrepaBarcode(string BCValue)
        {
            Bitmap bmp = new Bitmap(300, 100);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = 0.4f;
            CLabel4 c4 = new CLabel4("", "", BCValue, "");
            if (c4 != null)
                m_PrintError = CLabel2.Draw128(g, c4, new PointF(-CConfBC.X3, -CConfBC.Y3));
            g.Dispose();
            return bmp;
        }
        /// <summary>
        /// Builds one landscape sheet: a barcode of the preparation reference, the title, the order
        /// line, today's date, addresses, comments and delivery date, then one row per matching
        /// grid line. True keeps rows whose location starts with 0 or 1, and false those starting
        /// with 2 or 3; 12A goes on the first sheet, 3B on the second and 5C on neither.
        /// </summary>
        private void PrintBonPrepaCasino(bool Ballons, bool preview)
        {
            PP.LoadParams();
            int PosCol = PP.M1 + 200;
            CLinePrinter2 LP = new CLinePrinter2("Bon de préparation");
            CLabel2.InitFont();
            LP.SetLandscape(true);
            // Code Barre
            Bitmap bm = PrepaBarcode(m_Data.RefPrepa);
            LP.AddImageXY(600, 50, bm);

            LP.SetSize(12);
            string Titre = "Bon de préparation No " + m_Data.RefPrepa;
            LP.AddTextXY(10, 10, Titre, true);
            if (m_Client == ClientJalvirel.Carrefour)
                LP.AddTextXY(10, 30, "COMMANDE CLIENT " + m_Data.NumPiece, true);
            else
                if (m_Client == ClientJalvirel.Intermarche)
                LP.AddTextXY(10, 30, "COMMANDE CLIENT " + m_Data.RefPrepa, true);
            else
            {
                // Same rule as the label: the second space-separated token is printed. This branch
                // has no null guard for NumPiece.
                string[] X = m_Data.NumPiece.Split(new char[] { ' ' });
                if (X.Length > 1)
                    LP.AddTextXY(10, 30, "COMMANDE CLIENT: " + X[1], true);
            }
            // The printed date is the day of printing; the delivery date parsed from the order is
            // printed separately below.
            string s = DateTime.Now.ToLongDateString();
            LP.AddTextXY(10, 50, "Date : " + s, false);

            PrintAdresses(LP);

            LP.AddTextXY(10, 240, m_Data.Commentaire1, false);
            LP.AddTextXY(10, 260, m_Data.Commentaire2, false);
            LP.AddTextXY(10, 280, "Date livraison: " + m_Data.Date, false);

            PrintEnteteTableau(LP);

            m_total[0] = 0;
            m_total[1] = 0;
            m_total[2] = 0;
            m_total[3] = 0;

            LP.SetLinePerPage(CConfig.Y_Bordereau_Page);
            if (Ballons)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string emplacement = (string)dataGridView1.Rows[i].Cells[0].Value;
                    if ((emplacement[0] == '0') || (emplacement[0] == '1'))
                        PrintLineTableau(LP, dataGridView1.Rows[i]);
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string emplacement = (string)dataGridView1.Rows[i].Cells[0].Value;
                    if ((emplacement[0] == '2') || (emplacement[0] == '3'))
                        PrintLineTableau(LP, dataGridView1.Rows[i]);
                }
            }

            LP.AddLine("", false);
            LP.RepeatLineX(PP.M1, "_", PP.SEPARATOR, true);
            LP.AddLine("", false);
            PrintTotalTableau(LP);
            EndOfPrint(LP, preview);
        }
        /// <summary>
        /// Answering no to the question gives a preview. Two sheets always follow in turn, the 0/1
        /// locations first and then the 2/3 locations, each with its own totals.
        /// </summary>
        private void buttonPrepa_Click(object sender, EventArgs e)
        {
            PP.LoadParams();
            bool preview = !Tools.MyQuestion(this, "Impression réelle ?");
            PrintBonPrepaCasino(true, preview);
            PrintBonPrepaCasino(false, preview);
        }

        #endregion
    }
}
