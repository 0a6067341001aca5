/*
 * Fills an Excel reception sheet from a template, with one line per selected grid row. Excel asks
 * for the operator name, loads barcode settings from RECEP.ini and creates the document. It then
 * replaces header placeholders from the first selected row and writes the rows downward from the
 * start cell in the RECEP print parameters. Each line holds the reference, its barcode,
 * designation, quantity, lot id, a lot-id barcode and the storage location looked up in t_produits
 * through m_GSM.
 */
using System;
using System.Windows.Forms;
using BeldaTro;
using TelneRo;
using FenviRia;
using System.Drawing;

namespace IxroZa
{
    class ReceptionPrintClass
    {
        protected const string FILE_IMAGE = ".\\reception.gif";
        protected const string FILE_HEADER = ".\\reception.txt";
        private const int SIZ_LIG = 85;
        LibGSM m_GSM = new LibGSM();
        CPrintParams m_PP = new CPrintParams();
        private int m_PrintError = 0;

        /// <summary>
        /// Replaces the default LibGSM, so the location lookups use the caller's connection.
        /// </summary>
        public void Set(LibGSM gsm)
        {
            m_GSM = gsm;
        }

        private void Repl(CExcelDoc Ex, string Key, string val)
        {
            if (Ex.Find(Key)) Ex.Replace(Key, val);
        }
        private void ReplaceInFilePrepa(CExcelDoc Ex, DataGridViewRow row, string Preparateur)
        {
            // Header values come from fixed cells of the row: column 3 for the approver, 4 for the
            // order and 15 for the supplier. Each of these cells must hold a string or null for
            // the casts to succeed.
            Ex.Replace2("§DATE§", DateTime.Now.ToShortDateString());
            Ex.Replace2("§APPROBATEUR§", (string)row.Cells[3].Value);
            Ex.Replace2("§APPEL§", "appel");
            Ex.Replace2("§COMMANDE§", (string)row.Cells[4].Value);
            Ex.Replace2("§FOURNISSEUR§", (string)row.Cells[15].Value);
            Ex.Replace2("§ADRESSE§", "adresse");
            Ex.Replace2("§TEL1§", "tel");
        }
        /// <summary>
        /// Returns null after two error messages if the template cannot be opened. Otherwise it
        /// sets the print area to A1:J60 and makes the document visible before any data is written.
        /// </summary>
        private CExcelDoc CreateDocument(string Model, string FileName)
        {
            CExcelDoc MyExcel = new CExcelDoc();
            int err = MyExcel.StartExcelDocument(Model, FileName);
            if (err != 0)
            {   TelneRo.Local.MsgBox("Erreur à la création d'une reception " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
                TelneRo.Local.MsgBox("Code: " + err);
                return null;
            }
            MyExcel.SetPrintArea("A1:J60");
            MyExcel.ShowDocument();
            return MyExcel;
        }

        private Bitmap PrepaBarcode(string BCValue)
        {
            Bitmap bmp = new Bitmap(70,20);
            Graphics gBC = Graphics.FromImage(bmp);
            gBC.Clear(Color.White);
            gBC.PageUnit = GraphicsUnit.Millimeter;
            gBC.PageScale = 0.4f; /* de 35x10 à 70x20 */
            // Only the barcode value comes from the caller. Drawing is shifted by the negated
            // X3/Y3 offsets from RECEP.ini, and Draw128's return codes add up in m_PrintError.
            CLabel4 lab = new CLabel4("11", "22", BCValue, "44", null);
            if (lab!=null)
                m_PrintError += CLabel2.Draw128(gBC, lab, new PointF(-CConfBC.X3,-CConfBC.Y3));
            gBC.Dispose();
            return bmp;
        }
        private void PrintLineRecep(CExcelDoc MyExcel, DataGridViewRow row, int Col, int R)
        {
            // Writes seven cells from column Col of sheet row R, moving Col right after each.
            // Cells 12, 13, 19 and 20 of the grid row must hold strings; quantity and lot id are
            // parsed to decimals.
            string refe = (string)row.Cells[13].Value; /* reference */
            string dsgn = (string)row.Cells[12].Value; /* designation */
            string qtks = (string)row.Cells[19].Value; /* Qty */
            decimal qt = Tools.ConvToDecimal2(qtks);
            string idlot = (string)row.Cells[20].Value; /* Lot_id */
            decimal id = Tools.ConvToDecimal2(idlot);

            MyExcel.Write2(R, Col++, Tools.CutString(refe, m_PP.TXT1));
            Bitmap bc = PrepaBarcode(refe);
            int err = MyExcel.InsertImage(bc, Col++, R);
            bc.Dispose();
            if (err != 0) MessageBox.Show("Insertion code-barres impossible");

            MyExcel.Write2(R, Col++, Tools.CutString(dsgn, m_PP.TXT2));
            MyExcel.WriteDecimal(R, Col++, qt);
            MyExcel.WriteDecimal(R, Col++, id);
            // The lot id is padded to four digits for its barcode, so 37 becomes "0037".
            bc = PrepaBarcode(id.ToString("0000"));
            err = MyExcel.InsertImage(bc, Col++, R);
            bc.Dispose();
            if (err != 0) MessageBox.Show("Insertion code-barres impossible");
            // Needs m_GSM open, which Excel does around the row loop.
            string emplace = (string)m_GSM.GetValue("SELECT emplacement FROM t_produits WHERE reference = '" + (refe == null ? null : refe.Replace("'", "''")) + "'", true);
            MyExcel.Write2(R, Col++, emplace);
        }
        public int Excel(string ModelFile, string FileName, string DocName, DataGridViewSelectedRowCollection Rows)
        {
            FendatraMessageForm form = new FendatraMessageForm();
            Color c1 = CConfig.DesignColorWindow;
            Color c2 = CConfig.DesignColorButton;
            form.SetColors(c1, c2);
            string Preparateur = form.GetString("Opérateur", CConfig.LoginUser);
            int err = CConfBC.Open("RECEP.ini");
            if (err != 0) MessageBox.Show("Pas de fichier RECEP.ini");
            CLabel2.InitFont();
            CLabel2.EnableBarcodeText(false); /* sinon calcul de bordure fait avec ID instable */
            // A missing RECEP.ini only brings a warning. The run stops, returning 1, only if the
            // document cannot be created.
            CExcelDoc MyExcel = CreateDocument(ModelFile, FileName);
            if (MyExcel == null)
            {
                return 1;
            }
            // Rows must hold at least one row, since the header is filled from Rows[0].
            ReplaceInFilePrepa(MyExcel, Rows[0], Preparateur);

            m_PP.LoadParams("RECEP");
            m_GSM.Open();
            int X_DATA = m_PP.X_DATA;
            int Y_DATA = m_PP.Y_DATA;
            // Each selected row takes the next sheet row: with Y_DATA 10 and three rows, lines go
            // to rows 10, 11 and 12, each starting at column X_DATA.
            foreach (DataGridViewRow r in Rows)
            {
                PrintLineRecep(MyExcel, r, X_DATA, Y_DATA++);
            }
            m_GSM.Close();
            TelneRo.FendatraProcess.BringToFront("Excel");
            return 0;
        }
    }
}
