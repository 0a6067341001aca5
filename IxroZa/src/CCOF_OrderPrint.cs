/*
 * Produces purchase-order output: barcode labels from a grid, pack-size rounding of quantities,
 * and order files written under a DOC folder in the current directory. Print is the entry point
 * and branches on CConfig.Custom. One custom branch writes a CSV per supplier, converts each CSV
 * to .xls, can mail it by MAPI, and then sets the order status. For orders whose supplier is
 * "TOUS" or "AUTO", the supplier list comes from the order's parcels with positive quantity, and
 * PrintExcelOrder runs once per supplier. GetPathNameModel derives the path, file name and
 * template from configuration and reads m_OrderID, which PrintExcelOrder sets first.
 * ProductGridTools relabels grid column headers from localized texts and ini overrides.
 */
using TelneRo;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Every member is static, so the public static fields act as settings and context shared
    /// across calls.
    /// </summary>
    class COrderPrint
    {
        /// <summary>
        /// PrintExcelOrder passes this unchanged to OrderPrintClass.Excel as its PDF flag.
        /// </summary>
        public static bool m_PDF = false;
        /// <summary>
        /// PrintExcelOrder passes this unchanged to OrderPrintClass.Excel as its mail flag.
        /// </summary>
        public static bool m_Mail = false;
        /// <summary>
        /// Holds the grid most recently passed to Print.
        /// </summary>
        public static DataGridView m_DGV = null;
        /// <summary>
        /// PrintExcelOrder sets this from Op.id before it calls GetPathNameModel, which reads it
        /// when ORDERS/PRINT is 1.
        /// </summary>
        public static int m_OrderID = 0;

        /// <summary>
        /// Appended to template and output names; PrintBelnoliaCar swaps it for "-supplier.csv", so
        /// its paths must contain it.
        /// </summary>
        const string EXTENSION = ".xls";
        //--------------------------------------------------------------

        public static void PrintLabels(DataGridView DGV)
        {
            // For each row, prints the text of cell 2 as a barcode label as many times as cell 5
            // gives; a count of zero or less prints nothing. Cells 2 and 5 must hold non-null
            // values, or ToString throws.
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                UC_BarCode2 barcode = new UC_BarCode2();
                string value1 = dr.Cells[2].Value.ToString();
                string value2 = dr.Cells[5].Value.ToString();

                int nombre = Tools.ConvToInt(value2);
                for (int i = 0; i < nombre; i++)
                    barcode.PrintLabel(value1);
            }
        }

        //--------------------------------------------------------------

        public static decimal OptimizePacking(string designation, decimal cmde )
        {
            // Rounds the ordered quantity up to a whole number of packs, with the pack size read
            // from the first bracketed text in the designation. Example: "Vis [25]" with cmde 60
            // splits into "Vis ", "25", "", so packing is 25, index is 2, 2*25=50 is not 60, and
            // the result is 75; with cmde 50 the result stays 50.
            if (!designation.Contains("["))
                return cmde;
            string[] values = designation.Split(new char[] { '[', ']' });
            if (values.Length < 2)
                return cmde;
            // values[1] is the text between the first '[' and the next bracket of either kind.
            decimal packing = Tools.ConvToDecimal(values[1]);
            // A pack size of zero would divide by zero on the next steps, so the quantity is
            // returned unchanged.
            if (packing == 0)
                return cmde;
            decimal qte = 0;
            // The cast truncates, so index counts the whole packs that fit into cmde.
            int index = (int) (cmde / packing);
            // An exact multiple is kept as is; anything else goes up to the next full pack.
            if (index * packing == cmde)
                qte = cmde;
            else
                qte = (index + 1) * packing;

            return qte;
        }
        //--------------------------------------------------------------
        /// <param name="sNum">Num de commande</param>
        /// <param name="Name">Nom de fourniisseur</param>
        static Tuple<string, string, string> GetPathNameModel(string sNum, string Name, string Prefix, string supplier = "")
        {
            // The template name is built from the prefix before the switch rewrites Prefix, so it
            // keeps the caller's prefix (or "BC").
            if (!Tools.IsValidString(Prefix))
                Prefix = "BC";
            string model = Prefix + EXTENSION;

            // sNum must parse as an int; Convert.ToInt32 throws otherwise.
            int num = Convert.ToInt32(sNum);
            // The ORDERS/PRINT setting picks the naming scheme, and it defaults to 0.
            int nomOrder = CConfig.GetIntValue("ORDERS", "PRINT", 0);
            DateTime dateTime = System.DateTime.Now;

            switch (nomOrder)
            {
                // Replaces the prefix entirely with year, two-digit month and the order id padded
                // to three digits, e.g. id 7 gives "..._007" at the end.
                case 1:
                    Prefix = dateTime.Year.ToString("0000");
                    Prefix += "_" + dateTime.Month.ToString("00");
                    Prefix += "_" + m_OrderID.ToString("000");
                    break;
                default:
                    // Appends the number padded to five digits, e.g. "BC" and 42 give "BC00042".
                    Prefix += num.ToString("00000");
                    break;
            }

            // CConfig.Commande can override the name: CDE uses Name alone, ELLANIA_24 and
            // Obdero_16 append "_Name", SELTANOR_26 ignores the prefix, and DALSANIX_30 uses
            // supplier, month-year and sNum.
            string FileName = Prefix;
            if (CConfig.Commande == CConfig.CO.CDE)
                FileName = Name;
            if (CConfig.Commande == CConfig.CO.ELLANIA_24)
                FileName = FileName + "_" + Name;

            if (CConfig.Commande == CConfig.CO.Obdero_16)
                FileName = FileName + "_" + Name;
            // Slashes in Name are replaced by dashes so they are not read as folder separators in
            // the path.
            if (CConfig.Commande == CConfig.CO.SELTANOR_26)
                FileName = "BC_" + Name.Replace("/", "-");
            if (CConfig.Commande == CConfig.CO.DALSANIX_30)
                FileName = supplier + "_" + dateTime.ToString("MM-yyyy") + "_" + sNum;

            string pathname = Environment.CurrentDirectory + "\\DOC";
            if (!Directory.Exists(pathname))
                Directory.CreateDirectory(pathname);
            string pathnamefile = pathname + "\\" + FileName + EXTENSION;
            // In ELLANIA_24 mode the user chooses where to save; cancelling returns null, which
            // PrintExcelOrder treats as abandon.
            if (CConfig.Commande == CConfig.CO.ELLANIA_24)
            {
                var fd = new SaveFileDialog();
                fd.InitialDirectory = pathname;
                fd.Filter = "Excel (*.xls)|*.xls";
                fd.FileName = FileName;
                DialogResult dr = fd.ShowDialog();
                if (dr != DialogResult.OK)
                    return null;
                pathnamefile = fd.FileName;
            }
            // Item1 is the full .xls path, Item2 the file name without extension, Item3 the
            // template name.
            return Tuple.Create(pathnamefile, FileName, model);
        }

        /// <summary>
        /// Collects the distinct suppliers of the products in an order's parcels, in first-seen
        /// order. GSM must already be open; both callers open it before the call and close it
        /// after.
        /// </summary>
        public static System.Collections.Generic.List<string> FillListOfSuppliers(LibGSM GSM, COrder Op, bool Ref2)
        {
            System.Collections.Generic.List<string> Lstf = new System.Collections.Generic.List<string>();		// Liste fournisseurs

            // Each returned value is cast to int below, so the id column must come back as an int.
            System.Collections.Generic.List<object> lst = GSM.ExecuteReader("SELECT id FROM t_colis WHERE operation=" + Op.id.ToString() + " AND quantite > 0");

            foreach (object o in lst)
            {
                // Parcels that cannot be loaded are skipped.
                CColis col = GSM.GetColis((int)o);
                if (col == null)
                    continue;
                string reference = col.reference;

                CProduct prod = null;
                // Ref2 selects lookup by the secondary reference (PrintBelnoliaCar passes true,
                // Print passes false).
                if (Ref2)
                    prod = GSM.GetProductByRef2(col.reference);
                else
                    prod = GSM.GetProductByReference(col.reference);

                // check si prod null
                if (prod == null)
                {
                    // An unknown product is reported and skipped, so its parcel adds no supplier.
                    MessageBox.Show("Produit inconnu: " + col.reference);
                    continue;
                }

                string Supplier = prod.Fournisseur;
                // Contains keeps each supplier once in the list.
                if (Lstf.Contains(Supplier) == false)
                    Lstf.Add(Supplier);
            }
            return Lstf;
        }

        //--------------------------------------------------------------
        public static void PrintBelnoliaCar(DataGridView DGV1, COrder Op, LibGSM GSM, string sNum, string sName, Form Mother)
        {
            // Writes one CSV file per supplier, converts each to .xls, optionally mails it, and
            // then marks the order LANCEE.
            OrderPrintClass opc = new OrderPrintClass();
            opc.Set(Op);
            // Item1 is the .xls path that each supplier's CSV name is derived from.
            Tuple<string, string, string> paths = GetPathNameModel(sNum, sName, opc.GetFileName());

            // The connection stays open for the supplier list, supplier lookups and order update,
            // and it is closed at the end.
            GSM.Open();
            System.Collections.Generic.List<string> Lstf = FillListOfSuppliers(GSM, Op, true);
            bool res = CConfig.OrdersMail == CConfig.ORDERSMAIL.MAPI;
            res = true;
            if (res)
            {
                int rows = DGV1.Rows.Count;
                foreach (string supp in Lstf)
                {
                    string fn = "";
                    // Example: DOC\BC00042.xls with supplier ISAM gives DOC\BC00042-ISAM.csv, or
                    // BC00042-ISAM-ROMA.csv when the comment is AUTO_ROME.
                    if (Op.comment == "AUTO_ROME")
                        fn = paths.Item1.Replace(EXTENSION, "-" + supp + "-ROMA.csv");
                    else
                        fn = paths.Item1.Replace(EXTENSION, "-" + supp + ".csv");
                    // Overwrites any existing file; the finally block closes it even if a row
                    // throws.
                    StreamWriter sw = new StreamWriter(fn, false, Encoding.UTF8);
                    try
                    {

                    // RICAM files begin with an extra " ; " line before the data rows.
                    if (supp == "RICAM")
                        sw.WriteLine(" ; ");
                    // The whole grid is scanned for each supplier and rows from other suppliers
                    // are skipped. In AUTO_PRASCO_ROME mode every row goes into every supplier's
                    // file.
                    for (int i = 0; i < rows; i++)
                    {
                        string reference = DGV1.Rows[i].Cells[2].Value.ToString();
                        string designation = DGV1.Rows[i].Cells[4].Value.ToString();
                        // P must be non-null, since its Fournisseur and Ref[2] are read below.
                        CProduct P = opc.GetProductBelnolia(reference, designation);

                        string qte = DGV1.Rows[i].Cells[3].Value.ToString();
                        string line = "";
                        if (Op.comment == "AUTO_PRASCO_ROME")
                        {
                            // Columns: reference, the product's Ref[2], quantity, then the text of
                            // grid cell 1.
                            line = reference + ';' + P.Ref[2] + ';' + qte + ';' + DGV1.Rows[i].Cells[1].Value.ToString();
                            sw.WriteLine(line);
                        }
                        else
                        {
                            if (P.Fournisseur == supp)
                            {
                                // Each supplier gets its own column layout, and the quantity
                                // always comes from cell 3.
                                switch (supp)
                                {
                                    case "POLIPLAST":
                                    case "RICAM":
                                    case "EUROBUMP":
                                    case "MELCHIONI":
                                    case "MURAMA":
                                        line = reference + ';' + qte;
                                        break;
                                    case "ISAM":
                                        // ISAM lines put a leading apostrophe before the
                                        // reference.
                                        line = "'" + reference + ';' + qte;
                                        break;
                                    case "EUROSTAMP":
                                        line = reference + ';' + qte + ';' + P.Ref[2];
                                        break;
                                    case "DRA":
                                        // References starting with '0' are wrapped in tabs;
                                        // reference must be non-empty here, or indexing throws.
                                        if (reference[0] == '0')
                                            reference = "\t" + reference + "\t";
                                        line = reference + ';' + qte;
                                        break;
                                    case "PRASCO":
                                        line = reference + ';' + P.Ref[2] + ';' + qte + ';' + DGV1.Rows[i].Cells[1].Value.ToString();
                                        break;
                                    default:
                                        // Other suppliers get the whole grid row as a
                                        // ';'-separated line.
                                        line = DGV.MakeLineCSVLegacy(DGV1.Rows[i], ';');
                                        break;
                                }
                                sw.WriteLine(line);
                            }
                        }
                    }
                    }
                    finally
                    {
                        sw.Close();
                    }
                    // The .xls is written beside the CSV under the same base name; the CSV path is
                    // what gets mailed.
                    CExcelDoc.ConvertFromCsvToXls(fn, fn.Replace(".csv", EXTENSION), ";");
                    if (CConfig.OrdersMail == CConfig.ORDERSMAIL.MAPI)
                    {
                        // A supplier with no record or an empty mail address gets a message and is
                        // not mailed; the loop goes on to the next supplier.
                        CContactGSM Fournisseur = GSM.GetSupplierByCompany(supp);
                        if (Fournisseur == null)
                        {
                            MessageBox.Show("Pas de fiche fournisseur "+ supp);
                            continue;
                        }
                        if (Fournisseur == null || Fournisseur.Mail == "")
                            MessageBox.Show("Pas de mail pour fournisseur " + supp);
                        else
                        {
                            COrderMail.MapiMail(Fournisseur.Mail, fn);
                        }
                    }
                }
                Tools.Launcher("DOC", true);
                // The order is reloaded by number rather than taken from Op before its status is
                // set and saved.
                COrder order = GSM.GetOrder(Tools.ConvToInt(sNum));
                if (order != null)
                {
                    order.statut = COrder.LANCEE;
                    GSM.UpdateOrder(order);
                }
            }
            GSM.Close();
        }
        
        /// <summary>
        /// Shows a choice dialog; results 0 to 5 map to the six template names BC_1 to BC_6. Any
        /// other result leaves an empty string, which is passed on as the prefix.
        /// </summary>
        private static string ModeleTelviDex()
        {
            string model = "";
            var form = new TelneRo.FendatraSelectForm();
            form.SetAllTexts(new string[] { "Modèle de bon de commande", "BC_1", "BC_2", "BC_3", "BC_4", "BC_5", "BC_6" });
            form.ShowDialog();
            int res = form.GetResult();
            if (res == 0)
            {
                model = "BC_1";
            }

            if (res == 1)
            {
                model = "BC_2";
            }

            if (res == 2)
            {
                model = "BC_3";
            }

            if (res == 3)
            {
                model = "BC_4";
            }

            if (res == 4)
            {
                model = "BC_5";
            }

            if (res == 5)
            {
                model = "BC_6";
            }

            return model;
        }
        //--------------------------------------------------------------
        public static int PrintExcelOrder(COrder Op, Form Mother, string sNum, string sName, string supplier)
        {
            // Prints one supplier's order through OrderPrintClass.Excel. It returns 1 if the save
            // dialog is cancelled, and otherwise Excel's result.
            OrderPrintClass opc = new OrderPrintClass();
            opc.Set(Op);
            // This must be set before GetPathNameModel runs, because the date-based naming scheme
            // reads it.
            m_OrderID = Op.id;
            opc.m_CurrentSupplier = supplier;

            string Prefix = "BC";
            // For ZENNENO_88 the user picks the template; otherwise the order's own file name
            // supplies it.
            if (CConfig.Custom == CConfig.OEM.ZENNENO_88)
                Prefix = ModeleTelviDex();
            else
                Prefix = opc.GetFileName();
            Tuple<string, string, string> paths = GetPathNameModel(sNum, sName, Prefix, supplier);
            if( paths == null )
                return 1;   // Abandon

            int r = opc.Excel(paths.Item3, paths.Item1, paths.Item2, m_PDF, m_Mail);            // Excel
            return r;
        }
        //-------------------------------------------------------------
        private static System.Collections.Generic.List<string> SelectFromList(System.Collections.Generic.List<string> Lstf)
        {
            // Lets the user pick one supplier or all of them; it returns null on cancel.
            var form = new TelneRo.FendatraSelectForm();
            // Inserts "TOUS" into the caller's list itself, so the list is changed until the
            // "TOUS" branch removes the entry again.
            Lstf.Insert(0, "TOUS");
            form.Set(Lstf);
            form.SetColors(System.Drawing.Color.White);
            DialogResult dr = form.ShowDialog();

            // Supprimer Annuler
            if (dr != DialogResult.OK)
                return null;

            // Si TOUS
            string value = form.GetString();
            // Example: with ["A","B"], picking "TOUS" returns the same list as ["A","B"], and
            // picking "B" returns a new list ["B"].
            if (value == "TOUS")
            {
                Lstf.RemoveAt(0);
                return Lstf;
            }

            // Une valeur
            return new System.Collections.Generic.List<string> { value };
        }
        //--------------------------------------------------------------
        public static int Print(DataGridView DGV, COrder Op, LibGSM GSM, string sNum, string sName, Form Mother)
        {
            // The two custom OEM branches always return 0; otherwise the result is that of
            // PrintExcelOrder.
            m_DGV = DGV;
            int r = 0;
            switch (CConfig.Custom)
            {
                case CConfig.OEM.BELNOLIA_CAR_43:
                    PrintBelnoliaCar(DGV, Op, GSM, sNum, sName, Mother);
                    return r;
                case CConfig.OEM.SELRODEX_131:
                    Specifique_SELRODEX.PrintOrder(GSM, Op, Mother);
                    return r;
            }

            // For "TOUS" or "AUTO" orders one file is produced per supplier, with both name and
            // supplier set to that supplier.
            if( Op.fournisseur == "TOUS" || Op.fournisseur == "AUTO")
            {
                GSM.Open();
                System.Collections.Generic.List<string> Lstf = null;
                switch (CConfig.Commande)
                {
                    case CConfig.CO.Obdero_16:
                    case CConfig.CO.ELLANIA_24:
                    case CConfig.CO.TALVOTOR_27:
                        Lstf = FillListOfSuppliers(GSM, Op, false);
                    break;
                    default:
                    Lstf = FillListOfSuppliers(GSM, Op, false);
                    break;
                }
                GSM.Close();

                if (CConfig.Commande == CConfig.CO.ELLANIA_24)
                    Lstf = SelectFromList(Lstf);
                // Null only comes from a cancelled selection in ELLANIA_24 mode.
                if (Lstf == null)
                    return r;
                foreach (string Supplier in Lstf)
                    r = PrintExcelOrder(Op, Mother, sNum, Supplier, Supplier);
            }
            else
                r = PrintExcelOrder(Op, Mother, sNum, sName, Op.fournisseur);
            return r;
        }
        //---------------------------------------------------------------
    }
    //---------------------------------------------------------------
    // Pour filtrer les colonnes
    //---------------------------------------------------------------
    static class ProductGridTools
    {
        /// <summary>
        /// For a non-French locale, known column names get localized header texts. Then, when
        /// FromIni is set, the ini value COL_&lt;name&gt; in Section overrides each header, since
        /// this step runs last. The current header is the default. A header that ends up as "NUL"
        /// or "NULL" hides its column, e.g. COL_PUA=NULL hides PUA.
        /// </summary>
        public static void CustomizeDGV(DataGridView DGV, string Section, bool FromIni = true)
        {
            if (Local.GetLocal() != Local.LOC.FR)
            {
                foreach (DataGridViewColumn DR in DGV.Columns)
                {
                    switch (DR.Name)
                    {
                        case "Affaire":
                            DR.HeaderText = Local.Text(317);
                            break;
                        case "Famille":
                            DR.HeaderText = Local.Text(11);
                            break;
                        case "Dates":
                            DR.HeaderText = Local.Text(129);
                            break;
                        case "Type":
                            DR.HeaderText = Local.Text(178);
                            break;
                        case "Mouvement":
                            DR.HeaderText = Local.Text(134);
                            break;
                        case "Quantite":
                            DR.HeaderText = Local.Text(13);
                            break;
                        case "Commentaire":
                            DR.HeaderText = Local.Text(130);
                            break;
                        case "SousFamille":
                            DR.HeaderText = Local.Text(37);
                            break;
                        case "Propriete":
                            DR.HeaderText = Local.Text(376);
                            break;
                        case "Reference":
                            DR.HeaderText = Local.Text(25);
                            break;
                        case "Mini":
                            DR.HeaderText = Local.Text(19);
                            break;
                        case "PUA":
                            DR.HeaderText = Local.Text(15);
                            break;
                        case "PTA":
                            DR.HeaderText = Local.Text(16);
                            break;
                        case "PUV":
                            DR.HeaderText = Local.Text(17);
                            break;
                        case "PTV":
                            DR.HeaderText = Local.Text(18);
                            break;
                        case "Designation":
                            DR.HeaderText = Local.Text(22);
                            break;
                        case "Fournisseur":
                            DR.HeaderText = Local.Text(12);
                            break;
                        case "Utilisateur":
                            DR.HeaderText = Local.Text(114);
                            break;
                        case "Maxi":
                            DR.HeaderText = Local.Text(503);
                            break;
                        case "Emplacement":
                            DR.HeaderText = Local.Text(14);
                            break;
                        case "Unite":
                            DR.HeaderText = Local.Text(24);
                            break;
                    }
                }
            }
            if (FromIni)
            foreach (DataGridViewColumn DR in DGV.Columns)
            {
                DR.HeaderText = CConfig.GetValue(Section, "COL_" + DR.Name, DR.HeaderText);
                if (DR.HeaderText == "NUL" || DR.HeaderText == "NULL")
                    DR.Visible = false;
            }
        }

    }
}
