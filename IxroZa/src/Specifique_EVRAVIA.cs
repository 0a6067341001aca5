/*
 * Stock, composition and label routines for a warehouse where each stock place is a
 * site_magasin_emplacement string whose status sits in t_emplacements. Every method is static and
 * works through the LibGSM instance passed in, and Open and Close calls bracket the SQL it runs.
 * Some methods leave the connection open for their caller. Compositions read parent/child rows of
 * t_compos, take components out of places the user picks and add the built product to a
 * destination place. Spreadsheet imports are converted by CExcelDoc and then read from
 * CExcelDoc.m_CSV_FILE line by line. ExecuteCompo hands the built product to the label printer
 * through the shared m_Prod and Image1 fields.
 */
using BarcodeLib;
using FenviRia;
using TelneRo;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Globalization;
using WooCommerceNET.WooCommerce.v3;
using System.IO;
namespace IxroZa
{
    /// <summary>
    /// Holds no state apart from Image1, m_Prod, m_Model and m_ModelCF. pd_PrintList depends on
    /// m_Prod and Image1 having been set, which ExecuteCompo does before it calls PrintLabel.
    /// </summary>
    public static class Specifique_EVRAVIA
    {
        /// <summary>
        /// Status texts as stored in t_emplacements.statut. Every status switch in this class
        /// compares against these constants, so a status stored with other casing or spelling
        /// matches no case and is ignored.
        /// </summary>
        public const string m_StatutNonDispo = "NON DISPO";
        public const string m_StatutDispo = "DISPO";
        public const string m_StatutReserve = "RESERVE";
        /// <summary>
        /// Canvas passed to FendatraImage.PrepareGraphics when a label page is drawn. ExecuteCompo
        /// allocates a 1000 x 600 bitmap before PrintLabel, and pd_PrintList refuses to draw while
        /// this is null.
        /// </summary>
        public static Bitmap Image1;

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// l'axe becomes l''axe. Null gives the empty string, so a missing value compares as '' in
        /// the WHERE clauses that use it.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Checks a quantity read from an import file and rewrites it with a dot decimal separator
        /// for direct use in an INSERT. NumberStyles.Float allows surrounding spaces, a sign, a
        /// decimal point and an exponent, but no thousands separator. So " 1e2 " gives "100" and
        /// "2.5" gives "2.5", while "2,5" or null give null, and the caller then reports the
        /// quantity as invalid.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return null;
        }

        /// <summary>
        /// Builds m_QteToCreate units of composition m_RefCompo for project m_Affaire. Children
        /// that are themselves compositions are handled first, then plain children, and for each
        /// one the user picks source places in F_SelectPlace. Stock is taken out only when every
        /// child exists; then a destination is chosen and the built quantity is added there, priced
        /// at the average cost of what was consumed. A shortage or a cancelled pick returns before
        /// any stock changes. A cancelled destination puts back what was already taken.
        /// </summary>
        public static void ExecuteCompo(LibGSM m_GSM, string m_RefCompo, decimal m_QteToCreate, string m_Affaire)
        {
            string reference = m_RefCompo;
            decimal qty = m_QteToCreate;
            int result = 0;

            // Gathers the place/quantity picks from all the component dialogs so the movements are
            // applied together after the last dialog. Nothing is deducted while dialogs are still
            // being shown.
            List<CSelectPlace> selecteds = new List<CSelectPlace>();

            m_GSM.Open();
            // Direct children of the composition. ExecuteReader is used as a flat list of values,
            // one per row for this single-column select.
            string query = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(reference) + "'";
            List<object> lst = m_GSM.ExecuteReader(query);
            List<string> lstCompoComponent = new List<string>();

            // A child that has children of its own in t_compos counts as a sub-composition and
            // goes into lstCompoComponent. The second loop handles every other child.
            foreach (object obj in lst)
            {
                string query2 = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(obj) + "'";
                List<object> lst2 = m_GSM.ExecuteReader(query2);
                if (lst2.Count > 0) lstCompoComponent.Add(obj.ToString());
            }

            // Sub-compositions come first. Each one is taken from stock as a finished item, so
            // F_SelectPlace shows its own places for the whole quantity needed.
            foreach (string str in lstCompoComponent)
            {
                CProduct p = m_GSM.GetProductByReference(str);
                if (p == null)
                {
                    MessageBox.Show("Le composant '" + str + "' n'existe pas dans la base de données");
                    result = 1;
                }
                else
                {
                    // nombre is how many of this child one unit of the parent uses, so the amount
                    // to pick is qty times nombre. For example, building 3 with nombre 2 needs 6.
                    string query2 = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(reference) + "' AND composant = '" + EscapeSql(str) + "'";
                    object nombre = m_GSM.GetValue(query2);
                    F_SelectPlace f = new F_SelectPlace();
                    decimal finalQty = qty * Tools.ConvToDecimal3(nombre);
                    // The check is made against the product's total Quantite, not against any
                    // single place. A shortfall ends the whole composition before anything has
                    // been deducted.
                    if (p.Quantite < finalQty)
                    {
                        MessageBox.Show("Pas assez de quantité pour fabriquer le produit : " + p.Ref[0]);
                        m_GSM.Close();
                        return;
                    }
                    f.Set(m_GSM, p, finalQty);
                    f.KeepDataBaseOpen();
                    f.ShowDialog();

                    // A null result means the dialog was cancelled. The connection is closed and
                    // the method returns with stock untouched, because deductions happen only
                    // later.
                    List<CSelectPlace> lstSelected = f.GetResult();
                    if (lstSelected == null)
                    {
                        MessageBox.Show("Compo annulée");
                        m_GSM.Close();
                        return;
                    }
                    foreach (CSelectPlace selPlace in lstSelected) selecteds.Add(selPlace);
                }

            }

            // Second pass over the same direct children, this time for plain components. It uses
            // the same need, stock check and pick dialog as the first pass.
            foreach (object obj in lst)
            {
                if (lstCompoComponent.Contains<object>(obj)) continue;
                CProduct p = m_GSM.GetProductByReference(obj.ToString());
                if (p == null)
                {
                    MessageBox.Show("Le composant '" + obj + "' n'existe pas dans la base de données");
                    result = 1;
                }
                else
                {
                    string query2 = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(reference) + "' AND composant = '" + EscapeSql(obj) + "'";
                    object nombre = m_GSM.GetValue(query2);
                    F_SelectPlace f = new F_SelectPlace();
                    decimal finalQty = qty * Tools.ConvToDecimal3(nombre);
                    if (p.Quantite < finalQty)
                    {
                        MessageBox.Show("Pas assez de quantité pour fabriquer le produit : " + p.Ref[0]);
                        m_GSM.Close();
                        return;
                    }
                    f.Set(m_GSM, p, finalQty);
                    f.ShowDialog();

                    List<CSelectPlace> lstSelected = f.GetResult();
                    if (lstSelected == null)
                    {
                        MessageBox.Show("Compo annulée");
                        m_GSM.Close();
                        return;
                    }
                    foreach (CSelectPlace selPlace in lstSelected) selecteds.Add(selPlace);
                }

            }


            // result is 1 when at least one child reference has no product. In that case nothing
            // is deducted or created, but the method still goes on to the label step below.
            if (result == 0)
            {
                decimal prix;
                prix = 0;
                foreach (CSelectPlace selPlace in selecteds)
                {
                    CProduct p = m_GSM.GetProductByReference(selPlace.reference);
                    // Each pick is applied twice, through Operation with the affaire and through
                    // UpdatePlacements on its own place, both with the negated picked quantity.
                    m_GSM.Operation(p, -selPlace.qty, m_Affaire);
                    m_GSM.UpdatePlacements(p.Reference, selPlace.emplacement, -selPlace.qty);
                    // Adds up the cost of what was consumed at each component's PUA. For example,
                    // 6 units at 2.5 plus 3 units at 4 give prix 27.
                    prix += p.PUA * selPlace.qty;
                }
                string place = "";
                // The destination prompt repeats until a non-empty text is entered. The only way
                // out of this loop is to type something.
                while (place == "")
                {
                    FendatraMessageForm f2 = new FendatraMessageForm();
                    place = f2.GetString2("Emplacement de destination", "");
                }

                string formattedPlace = null;
                while (formattedPlace == null)
                {
                    // PlaceChangedEvravia lets the user pick among matching custom places and
                    // returns the full site_magasin_emplacement in Item1. keepOpen is true so the
                    // connection stays usable for the updates that follow. A null result is a
                    // cancel.
                    var res = PlaceChangedEvravia(place, m_GSM, true, false);
                    if (res != null)
                        formattedPlace = res.Item1;
                    else
                    {
                        foreach (CSelectPlace selPlace in selecteds)
                        {
                            CProduct p = m_GSM.GetProductByReference(selPlace.reference);
                            // Cancel path: each pick is put back through the same two calls with
                            // the positive quantity. This undoes the deductions above before the
                            // method returns.
                            m_GSM.Operation(p, selPlace.qty, m_Affaire);
                            m_GSM.UpdatePlacements(p.Reference, selPlace.emplacement, selPlace.qty);
                        }
                        MessageBox.Show("Compo annulée");
                        m_GSM.Close();
                        return;
                    }
                }

                CProduct productMajed = m_GSM.GetProductByReference(reference);
                // The composed product's total grows by the built amount, and its project is set
                // to the affaire passed in.
                productMajed.Quantite += qty;
                productMajed.Project = m_Affaire;
                // The built product's unit price becomes the average cost of its components: prix
                // 27 with qty 3 gives 9. The qty != 0 guard avoids a division by zero and leaves
                // the whole cost as the price.
                productMajed.PUA = qty != 0 ? prix / qty : prix;
                productMajed.UpdateTotalPrices(1);
                m_GSM.UpdateProduct(productMajed);

                m_GSM.InsertLogbook3("Entree", productMajed, qty, "");

                // Keeps only the text before the first slash, so a place that carries a status
                // suffix is reduced to the bare place name used in t_places.
                string[] fSplit = formattedPlace.Split('/');
                formattedPlace = fSplit[0];


                // Adds the built quantity to the product's row at the destination, creating that
                // row when the product is not stored there yet.
                CBox box = m_GSM.GetBoxByLocation(formattedPlace, reference);
                if (box == null)
                {
                    box = new CBox();
                    box.reference = reference;
                    box.quantite = qty;
                    box.emplacement = formattedPlace;
                    m_GSM.InsertBox(box);
                }
                else
                {
                    string query2 = "UPDATE t_places SET quantite = quantite + " + qty.ToString(CultureInfo.InvariantCulture) + " WHERE reference = '" + EscapeSql(reference) + "' AND emplacement = '" + EscapeSql(formattedPlace) + "'";
                    m_GSM.NonQuery(query2);
                }

                MessageBox.Show("Vous avez créer " + qty.ToString() + " de la composition " + reference + " pour l'emplacement " + formattedPlace);
            }

            // m_Prod is reloaded here so pd_PrintList prints the product as it is now stored. This
            // step runs whether or not the composition was recorded.
            m_Prod = m_GSM.GetProductByReference(reference);
            // Impression des etiquettes
            m_GSM.Close();


            UC_BarCode2 uc = new UC_BarCode2();
            uc.SetPages(new List<string>() { "Produits" });
            uc.InitParams(null);
            uc.ClearList();

            List<string> lstPrinter = new List<string>();
            FendatraSelectForm f4 = new FendatraSelectForm();
            // Lists every installed printer in a radio-button form. The chosen name goes into
            // CConfBC.m_Printer, which PrintLabel uses.
            foreach (String printer in PrinterSettings.InstalledPrinters) lstPrinter.Add(printer);
            f4.SetRadio();
            f4.Set(lstPrinter);
            f4.ShowDialog();
            string value = f4.GetString();
            // When the form returns this exact sentinel text, the method ends without storing a
            // printer or printing.
            if (value == "Error 2 Select Form") return;
            CConfBC.m_Printer = value;
            // A fresh canvas is allocated before each print, so pd_PrintList has an image to draw
            // on.
            Image1 = new Bitmap(1000, 600);
            if (m_Prod != null)
            {
                PrintLabel();
            }


        }

        /// <summary>
        /// Printing goes through System.Drawing.Printing: Print raises PrintPage, handled by
        /// pd_PrintList, on the printer named in CConfBC.m_Printer. Exceptions from the print call,
        /// such as those from an invalid printer name, are shown in a message box instead of
        /// propagating.
        /// </summary>
        public static void PrintLabel()
        {
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = CConfBC.m_Printer;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintList);
            try
            {
                pd.Print();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Draws one label for m_Prod. The label carries Ref[0], Designation, Reference, today's
        /// short date, Ref[4] followed by a CTRL part taken from Ref[3], and Ref[2]. HasMorePages
        /// is never set, so each PrintLabel call prints a single page.
        /// </summary>
        public static void pd_PrintList(object sender, PrintPageEventArgs ev)
        {
            if (Image1 == null)
            {
                MessageBox.Show("Label error: image missing");
                return;
            }

            Graphics gp = FendatraImage.PrepareGraphics(ev, Image1, new PictureBox(), CConfBC.m_Rotation != 0);
            int nX = 0;
            Point offsetxy = new Point(0, 5);

            CLabel4 lbl = new CLabel4(m_Prod.Ref[0], m_Prod.Designation, m_Prod.Reference, DateTime.Now.ToShortDateString(), m_Prod.Ref[4] + "  CTRL : " + m_Prod.Ref[3], m_Prod.Ref[2]);
            int x = LabelManager.DrawLabel(gp, lbl, offsetxy);
            offsetxy.X += CConfBC.m_X_STEP;
            nX++;
            if (nX % CConfBC.m_NX == 0)
            {
                offsetxy.Y += CConfBC.m_Y_STEP;
                offsetxy.X = CConfBC.m_OffsetX;
                offsetxy.X = 0;
            }
        }

        /// <summary>
        /// For each composition row in the grid, shows a message listing its plain components and
        /// how many whole units of the composition each one's stock allows. Sub-compositions among
        /// the children are left out of the message. A numbered spreadsheet built from template
        /// m_Model gets three header cells and is then opened with Tools.Launcher.
        /// </summary>
        public static void ExportCompo(LibGSM m_GSM, DataGridView DGV)
        {
            int result = 0;
            Cursor.Current = Cursors.WaitCursor;
            m_GSM.Open();

            // Persistant keeps one counter per file name. It is incremented before it is read, and
            // a zero read back becomes 1. Counter 7 therefore gives DOC\EXPORT_COMPO_00007 under
            // the working directory.
            ExpeRecepPrintClass.m_CounterFile = m_ModelCF + ".txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (nb == 0) nb = 1;
            string finalFile = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelCF + "_" + nb.ToString("00000");


            CExcelDoc excelDoc = new CExcelDoc();
            result = excelDoc.StartExcelDocument2(m_Model, finalFile, ".xls", false);
            excelDoc.ShowDocument(true);

            int x = 1;
            int y = 1;

            // Header cells move along y for each field and then x moves on, the same x/y pattern
            // used by the other spreadsheet exports in this class.
            excelDoc.Write2(x, y, "Composition");
            y++;
            excelDoc.Write2(x, y, "Designation");
            y++;
            excelDoc.Write2(x, y, "Fabricable");
            x++;
            y = 1;


            int count = DGV.Rows.Count;

            // Stops one short of Rows.Count, leaving out the final grid row, as the other grid
            // loops in this class do.
            for (int i = 0; i < count - 1; i++)
            {
                string reference = DGV.Rows[i].Cells[0].Value.ToString();
                string designation = DGV.Rows[i].Cells[1].Value.ToString();
                string message = "";

                message += "Composition : " + reference + " (" + designation + ")\r\n";

                string query = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(reference) + "'";
                List<object> lst = m_GSM.ExecuteReader(query);

                if (lst.Count > 0)
                {
                    foreach (object obj in lst)
                    {
                        string query2 = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(obj) + "'";
                        List<object> lst2 = m_GSM.ExecuteReader(query2);
                        if (lst2.Count == 0)
                        {
                            string query3 = "SELECT Quantite FROM t_produits WHERE Reference = '" + EscapeSql(obj) + "'";
                            object qty = m_GSM.GetValue(query3);
                            // on récupère le nombre nécéssaire pour créer la compo
                            string query4 = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(reference) + "' AND composant = '" + EscapeSql(obj) + "'";
                            object nombre = m_GSM.GetValue(query4);
                            // Whole units buildable from this component alone: stock divided by
                            // the need per unit, rounded down. For example, 25 in stock with
                            // nombre 4 gives 6.
                            decimal div = Math.Floor(Tools.ConvToDecimal3(qty) / Tools.ConvToDecimal3(nombre));
                            message += "Composant : " + obj + " : " + div.ToString() + "\r\n";
                        }
                    }
                }
                // One message box per grid row, shown even when the composition has no children.
                MessageBox.Show(message);
            }
            excelDoc.CloseExcelDocument(false);
            m_GSM.Close();
            Tools.Launcher(excelDoc.m_FileName);
        }

        /// <summary>
        /// Lets the user fix one grid line flagged in error. Column 8 holds the error text; when it
        /// is empty or not a string, the line counts as fine and is refused. After F_ModifBatch
        /// closes, the corrected cells are copied back and the row's highlight is reset to white.
        /// </summary>
        public static void OpenModifEvravia(LibGSM m_GSM, DataGridView dataGridView1)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("Vous devez sélectionner au moins une ligne");
                return;
            }
            else if (dataGridView1.SelectedRows.Count > 1)
            {
                MessageBox.Show("Vous devez sélectionner une seule ligne");
                return;
            }

            if (string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells[8].Value as string))
            {
                MessageBox.Show("La ligne n'est pas en erreur");
                return;
            }

            F_ModifBatch f = new F_ModifBatch();
            f.Set(m_GSM);
            f.SetDGVRow(dataGridView1.CurrentRow);
            f.ShowDialog();

            DataGridViewRow modifiedRow = f.GetCorrectedRow();
            if (modifiedRow != null)
            {
                // Only cells 1, 2, 3, 7 and 8 are copied back. The other columns keep their
                // values.
                dataGridView1.CurrentRow.Cells[1].Value = modifiedRow.Cells[1].Value;
                dataGridView1.CurrentRow.Cells[2].Value = modifiedRow.Cells[2].Value;
                dataGridView1.CurrentRow.Cells[3].Value = modifiedRow.Cells[3].Value;
                dataGridView1.CurrentRow.Cells[7].Value = modifiedRow.Cells[7].Value;
                dataGridView1.CurrentRow.Cells[8].Value = modifiedRow.Cells[8].Value;
                dataGridView1.CurrentRow.DefaultCellStyle.BackColor = Color.White;
            }
            // For a move, the next grid row is the other half of the pair. It receives the
            // corrected quantity without its minus sign, so -5 on this row gives 5 on the next.
            if (f.isMove())
            {
                int index = dataGridView1.CurrentRow.Index;
                index++;
                string quantity = modifiedRow.Cells[3].Value.ToString();
                if (quantity.Contains("-"))
                    quantity = quantity.Replace("-", "");
                dataGridView1.Rows[index].Cells[3].Value = quantity;
            }
        }

        /// <summary>
        /// Returns true as soon as any row before the last has a non-empty string in column 8, the
        /// error column OpenModifEvravia also reads. A grid with only its final row returns false.
        /// </summary>
        public static bool CheckErrorEVRAVIA(DataGridView dataGridView1)
        {
            bool result = false;
            int count = dataGridView1.Rows.Count;
            for (int i = 0; i < count - 1; i++)
            {
                if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[8].Value as string))
                    return true;
            }
            return result;
        }

        /// <summary>
        /// Counts error-free Deplacement rows per reference. Moves come as an out line and an in
        /// line, so an odd count means a half is missing and the method returns true. Three move
        /// rows for one reference give 3 % 2 = 1 and true; two rows give false.
        /// </summary>
        public static bool CheckMoveEVRAVIA(DataGridView dataGridView1)
        {
            bool result = false;
            int count = dataGridView1.Rows.Count;

            Dictionary<string, int> dicRowCheck = new Dictionary<string, int>();

            for (int i = 0; i < count - 1; i++)
            {
                // Column 0 holds the line type and column 1 the reference.
                if (dataGridView1.Rows[i].Cells[0].Value.ToString() == "Deplacement")
                {
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[8].Value as string))
                    {
                        string reference = dataGridView1.Rows[i].Cells[1].Value.ToString();
                        if (dicRowCheck.ContainsKey(reference))
                            dicRowCheck[reference] += 1;
                        else
                            dicRowCheck.Add(reference, 1);

                    }
                }
            }
            if (dicRowCheck.Count > 0)
            {
                foreach (KeyValuePair<string, int> item in dicRowCheck)
                {
                    if (item.Value % 2 != 0) return true;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the combo with one entry per product, in the form Reference (Ref2 / Designation),
        /// e.g. 1005 (ABC-12 / Vis M4). The three selected columns come back as one flat list, so
        /// counter cycles 0, 1, 2 and an entry is added on every third value. This method does not
        /// open or close m_GSM_PF itself.
        /// </summary>
        public static void FillComboEvravia(ComboBox comboBoxCompoRef, LibGSM m_GSM_PF)
        {
            comboBoxCompoRef.Items.Clear();
            string query = "SELECT Reference, Ref2, Designation FROM t_produits";
            List<object> lst = m_GSM_PF.ExecuteReader(query);
            int counter = 0;
            List<string> lstComboCompo = new List<string>();
            string concat = "";
            foreach (object obj in lst)
            {
                switch (counter)
                {
                    case 0:
                        concat = obj.ToString();
                        counter++;
                        break;

                    case 1:
                        concat = concat + " (" + obj;
                        counter++;
                        break;

                    case 2:
                        concat = concat + " / " + obj + ")";
                        lstComboCompo.Add(concat);
                        counter = 0;
                        break;
                }
            }

            foreach (string str in lstComboCompo)
                comboBoxCompoRef.Items.Add(str);

        }

        /// <summary>
        /// Lists the places that hold the reference as place/STATUS (quantity), e.g.
        /// S1_M1_A01/DISPO (12), and adds them to the combo with autocompletion. A place with fewer
        /// than three underscore parts is listed without a status. A three-part place with no
        /// t_emplacements row is left out. The combo is cleared only when boxes exist, so for a
        /// reference with no places the previous items stay.
        /// </summary>
        public static void FillComboBoxPlaceEvravia(string reference, LibGSM m_GSM, ComboBox comboBoxPlace)
        {
            m_GSM.Open();
            List<CBox> boxes = m_GSM.GetBoxesByReference(reference);
            List<string> lstComboPlace = new List<string>();
            if (boxes.Count > 0)
            {
                comboBoxPlace.Items.Clear();

                foreach (CBox box in boxes)
                {
                    string concat = box.emplacement;
                    string[] convertString = concat.Split('_');
                    if (convertString.Length > 2)
                    {
                        string site = convertString[0];
                        string magasin = convertString[1];
                        string emplacement = convertString[2];
                        // Looks up the status by the three key parts of the place.
                        string query = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacement) + "'";
                        object obj = m_GSM.GetValue(query);
                        if (obj == null) continue;

                        // An unknown status value adds no suffix, but the place is still listed.
                        switch (obj.ToString())
                        {

                            case m_StatutNonDispo:
                                concat += "/NON DISPO";
                                break;

                            case m_StatutDispo:
                                concat += "/DISPO";
                                break;

                            case m_StatutReserve:
                                concat += "/RESERVE";
                                break;
                        }
                    }
                    concat = concat + " (" + box.quantite.ToString() + ")";
                    lstComboPlace.Add(concat);
                }
                foreach (string str in lstComboPlace)
                    comboBoxPlace.Items.Add(str);

                FendatraCombo.FillAutoCompletion(comboBoxPlace, lstComboPlace);
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Colors the place cell (column 7) of each row by the place's status: NON DISPO red, DISPO
        /// green, RESERVE orange. Empty places and places without a status row keep their color.
        /// ExportPlace reads these exact colors back to write its status column.
        /// </summary>
        public static void ColorPlaceEvravia(LibGSM m_GSM, DataGridView DGV1)
        {
            m_GSM.Open();
            foreach (DataGridViewRow row in DGV1.Rows)
            {

                string placeToConvert = row.Cells[7].Value.ToString();
                if (placeToConvert == "") continue;
                // Places are site_magasin_emplacement, and the three parts match the three key
                // columns of t_emplacements.
                string[] convertString = placeToConvert.Split('_');
                string site = convertString[0];
                string magasin = convertString[1];
                string emplacement = convertString[2];

                string query = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacement) + "'";
                object obj = m_GSM.GetValue(query);
                if (obj == null) continue;

                switch (obj.ToString())
                {
                    case m_StatutNonDispo:
                        row.Cells[7].Style.BackColor = Color.Red;
                        break;

                    case m_StatutDispo:
                        row.Cells[7].Style.BackColor = Color.Green;
                        break;

                    case m_StatutReserve:
                        row.Cells[7].Style.BackColor = Color.Orange;
                        break;

                }
            }
            m_GSM.Close();

            // Ends with no row selected in the grid.
            DGV1.ClearSelection();
        }

        /// <summary>
        /// Finds a product's purchase price for one order in a semicolon-separated file, matching
        /// on the product's supplier reference Ref[1]. Field 0 is the supplier reference, field 2
        /// the price and field 4 the order number. The first line that matches both is used, and
        /// its price text is returned unchanged. With no supplier reference or no matching line,
        /// askForPriceEvravia decides the price.
        /// </summary>
        public static string CheckPriceEvravia(string reference, string file, string numeorCommande, LibGSM m_GSM, Form f)
        {
            CProduct p = m_GSM.GetProductByReference(reference);
            string refFourni = p.Ref[1];
            string retour = "";
            if (refFourni == "")
            {
                MessageBox.Show("Aucune référence fournisseur renseignée pour ce produit");
                retour = askForPriceEvravia(p, f);
                return retour;
            }
            StreamReader sr = new StreamReader(file);

            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();

                string[] split = line.Split(';');
                string refRead = "";
                string priceRead = "";
                string numeroReadCommande = "";
                // Lines with fewer than five fields keep empty values, so they can match only when
                // the requested order number is itself empty.
                if (split.Length >= 5)
                {
                    refRead = split[0];
                    priceRead = split[2];
                    numeroReadCommande = split[4];
                }
                // The order number is filtered first, so the supplier reference is compared only
                // on lines of the requested order.
                if (numeroReadCommande != numeorCommande) continue;

                if (refFourni == refRead)
                {

                    sr.Close();
                    return priceRead;
                }
            }
            MessageBox.Show("Pas de prix dans le fichier");
            retour = askForPriceEvravia(p, f);
            sr.Close();
            return retour;
        }

        /// <summary>
        /// Returns the product's current PUA as text when the user accepts the default. Otherwise
        /// it returns the typed text as given, with an empty answer giving "0". The answer is not
        /// checked to be a number.
        /// </summary>
        public static string askForPriceEvravia(CProduct prod, Form f)
        {
            bool result = Local.MyQuestion(f, "Voulez-vous prendre le prix par défaut ?", false);

            if (result)
                return prod.PUA.ToString();
            else
            {
                FendatraMessageForm f2 = new FendatraMessageForm();
                string priceToDefined = f2.GetString2("Prix ?", "");
                if (priceToDefined == "")
                    return "0";
                return priceToDefined;
            }
        }

        /// <summary>
        /// Keeps, in input order, only the t_places IDs whose place has status RESERVE. Places with
        /// another status or with no status row are dropped. Each ID is inserted into the query as
        /// it is.
        /// </summary>
        public static List<object> SpecificLoadEVRAVIA(List<object> lstIdPlace, LibGSM m_GSM)
        {
            // Ne charge que les emplacements réservés
            List<object> lstIdPlaceFinal = new List<object>();
            foreach (object idPlace in lstIdPlace)
            {
                string query = "SELECT emplacement FROM t_places WHERE ID = " + idPlace;
                object obj = m_GSM.GetValue(query);

                // The place must split into at least three parts; site, magasin and emplacement
                // key the status lookup.
                string[] convertString = obj.ToString().Split('_');
                string site = convertString[0];
                string magasin = convertString[1];
                string emplacement = convertString[2];
                string query2 = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacement) + "'";
                object statut = m_GSM.GetValue(query2);
                if (statut == null) continue;

                switch (statut.ToString())
                {

                    case m_StatutNonDispo:
                        break;

                    case m_StatutDispo:
                        break;

                    case m_StatutReserve:
                        lstIdPlaceFinal.Add(idPlace);
                        break;
                }
            }

            return lstIdPlaceFinal;
        }

        /// <summary>
        /// Writes a semicolon-separated label list to the file chosen in saveFileDialog1 and
        /// returns the number of lines written. Mode 0 writes one line per product; mode 1 writes
        /// one line per custom place with its status, reference and place. Any other mode writes an
        /// empty file and returns 0.
        /// </summary>
        public static int GenerateListLabelEVRAVIA(LibGSM m_GSM, SaveFileDialog saveFileDialog1, int m_ModeEVRAVIA)
        {
            int result = 0;
            Cursor.Current = Cursors.WaitCursor;
            // The writer truncates the chosen file (append is false) and encodes it as UTF-8.
            StreamWriter file = new StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8);
            m_GSM.Open();
            switch (m_ModeEVRAVIA)
            {
                case 0:
                    {


                        string query = "SELECT ID FROM t_produits";
                        List<object> lstID = m_GSM.ExecuteReader(query);

                        foreach (object oID in lstID)
                        {
                            CProduct p = m_GSM.GetProductById(Tools.ConvToInt(oID));
                            // Six fields per product: Ref[0];Designation;Reference;date;Ref[4]
                            // CTRL : Ref[5];Ref[2].
                            file.WriteLine(p.Ref[0] + ";" + p.Designation + ";" + p.Reference + ";" + DateTime.Now.ToShortDateString() + ";" + p.Ref[4] + " CTRL : " + p.Ref[5] + ";" + p.Ref[2]);
                            result++;
                        }
                        break;
                    }
                case 1:
                    {
                        string query = "SELECT place FROM t_custom_places";
                        List<object> lst = m_GSM.ExecuteReader(query);
                        foreach (object obj in lst)
                        {
                            string st = obj.ToString();
                            string[] convertString = st.Split('_');
                            string query2 = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(convertString[0]) + "' AND magasin = '" + EscapeSql(convertString[1]) + "' AND emplacement = '" + EscapeSql(convertString[2]) + "'";
                            object statut = m_GSM.GetValue(query2);

                            string query3 = "SELECT reference FROM t_custom_places WHERE place = '" + EscapeSql(obj) + "'";
                            object reference = m_GSM.GetValue(query3);
                            // The first and fourth fields are a single space. A place with no
                            // status row writes an empty status field, because concatenating a
                            // null object adds no text.
                            file.WriteLine(" ;" + statut + ";" + reference + "; ;" + obj + ";");
                            result++;
                        }
                        break;
                    }
            }
            m_GSM.Close();
            file.Close();
            Cursor.Current = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Builds sQty units of the composition selected in the grid, without a stock check and
        /// without a destination place. Components are picked through F_SelectPlace, then deducted,
        /// and the composition's Quantite is raised and logged under the chosen affaire. Unlike
        /// ExecuteCompo, a sub-composition is not taken from stock as a whole; its own components
        /// are picked instead.
        /// </summary>
        public static void SpecialCompoEVRAVIA(DataGridView DGV1, LibGSM m_GSM_CP, string sQty)
        {
            int result = 0;

            if (DGV1.SelectedRows.Count > 1)
            {
                MessageBox.Show("Vous devez sélectionnez qu'une seul ligne");
                return;
            }

            if (DGV1.SelectedRows.Count == 0)
            {
                MessageBox.Show("Vous devez sélectionnez au moins une ligne");
                return;
            }

            string reference = "";
            decimal qty;
            qty = 0;
            List<CSelectPlace> selecteds = new List<CSelectPlace>();

            // Exactly one row is selected by now, so the loop just reads its reference from column
            // 0. A zero quantity stops the method before any database work.
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                reference = row.Cells[0].Value.ToString();
                qty = Tools.ConvToDecimal3(sQty);
                if (qty == decimal.Zero)
                {
                    MessageBox.Show("Vous devez indiquez une quantité");
                    return;
                }
            }
            m_GSM_CP.Open();

            // Compos de compos
            string query = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(reference) + "'";
            List<object> lst = m_GSM_CP.ExecuteReader(query);
            List<string> lstCompoComponent = new List<string>();

            foreach (object obj in lst)
            {
                string query2 = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(obj) + "'";
                List<object> lst2 = m_GSM_CP.ExecuteReader(query2);
                if (lst2.Count > 0) lstCompoComponent.Add(obj.ToString());
            }
            if (lstCompoComponent.Count > 0)
            {


                foreach (string str in lstCompoComponent)
                {
                    string query2 = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(str) + "'";
                    List<object> lst2 = m_GSM_CP.ExecuteReader(query2);
                    // nombreParent is how many of this sub-composition one unit of the selected
                    // composition needs.
                    string queryParent = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(reference) + "' AND composant = '" + EscapeSql(str) + "'";
                    object nombreParent = m_GSM_CP.GetValue(queryParent);
                    foreach (object obj in lst2)
                    {

                        CProduct p = m_GSM_CP.GetProductByReference(obj.ToString());
                        if (p == null)
                        {
                            MessageBox.Show("Le composant '" + obj + "' n'existe pas dans la base de données");
                            result = 1;
                        }
                        else
                        {
                            string query3 = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(str) + "' AND composant = '" + EscapeSql(obj) + "'";
                            object nombre = m_GSM_CP.GetValue(query3);
                            F_SelectPlace f = new F_SelectPlace();
                            // The need for a grandchild is multiplied through both levels:
                            // building 2 with 3 sub-compositions each needing 4 of this part gives
                            // 2 * 3 * 4 = 24.
                            decimal finalQty = qty * Tools.ConvToDecimal3(nombreParent) * Tools.ConvToDecimal3(nombre);
                            f.Set(m_GSM_CP, p, finalQty);
                            f.KeepDataBaseOpen();
                            f.ShowDialog();

                            List<CSelectPlace> lstSelected = f.GetResult();
                            if (lstSelected == null)
                            {
                                MessageBox.Show("Compo annulée");
                                m_GSM_CP.Close();
                                return;
                            }
                            foreach (CSelectPlace selPlace in lstSelected) selecteds.Add(selPlace);
                        }
                    }
                }
            }

            foreach (object obj in lst)
            {
                if (lstCompoComponent.Contains<object>(obj)) continue;

                CProduct p = m_GSM_CP.GetProductByReference(obj.ToString());
                if (p == null)
                {
                    MessageBox.Show("Le composant '" + obj + "' n'existe pas dans la base de données");
                    result = 1;
                }
                else
                {
                    string query2 = "SELECT nombre FROM t_compos WHERE composition = '" + EscapeSql(reference) + "' AND composant = '" + EscapeSql(obj) + "'";
                    object nombre = m_GSM_CP.GetValue(query2);
                    F_SelectPlace f = new F_SelectPlace();
                    decimal finalQty = qty * Tools.ConvToDecimal3(nombre);
                    f.Set(m_GSM_CP, p, finalQty);
                    f.KeepDataBaseOpen();
                    f.ShowDialog();

                    List<CSelectPlace> lstSelected = f.GetResult();
                    if (lstSelected == null)
                    {
                        MessageBox.Show("Compo annulée");
                        m_GSM_CP.Close();
                        return;
                    }
                    foreach (CSelectPlace selPlace in lstSelected) selecteds.Add(selPlace);
                }
            }

            // Deductions happen only when every component was found. The affaire picked here is
            // used both for the stock operations and as the composition's Project.
            if (result == 0)
            {
                FendatraSelectCombo f = new FendatraSelectCombo();
                // The affaire is chosen from the distinct Societe values of t_affaires.
                f.Set("SELECT DISTINCT Societe FROM t_affaires", "Affaire ?", "Sélection");
                f.ShowDialog();
                string affaire = f.GetString(false);

                foreach (CSelectPlace selPlace in selecteds)
                {
                    CProduct p = m_GSM_CP.GetProductByReference(selPlace.reference);
                    m_GSM_CP.Operation(p, -selPlace.qty, affaire);
                    m_GSM_CP.UpdatePlacements(p.Reference, selPlace.emplacement, -selPlace.qty);
                }


                CProduct p2 = m_GSM_CP.GetProductByReference(reference);
                p2.Quantite += qty;
                p2.Project = affaire;
                m_GSM_CP.UpdateProduct(p2);

                m_GSM_CP.InsertLogbook3("Entree", p2, qty, "");

                MessageBox.Show("Vous avez créer " + qty.ToString() + " de la composition " + reference);
            }
            m_GSM_CP.Close();
        }

        /// <summary>
        /// Fills the three label boxes from the typed text, according to UC_BarCode.m_ModeEVRAVIA.
        /// Mode 0 searches products and fills designation, family with Ref[0], and reference. Mode
        /// 1 searches places: the full place goes into the Reference box, its status into the
        /// designation box and the place's stored reference into the family box. Both branches
        /// close the connection that the search routines leave open.
        /// </summary>
        public static void LabelChoiceEVRAVIA(CProduct prod, string reference, LibGSM m_GSM, ComboBox comboBoxDesignation, ComboBox comboBoxFamily, ComboBox Reference)
        {
            switch (UC_BarCode.m_ModeEVRAVIA)
            {
                case 0:
                    prod = RefChangedEvravia(reference, m_GSM);
                    if (prod != null)
                    {
                        comboBoxDesignation.Text = prod.Designation;
                        comboBoxFamily.Text = prod.Ref[0];
                        Reference.Text = prod.Reference;
                    }
                    else
                        MessageBox.Show("La référence n'existe pas !");
                    m_GSM.Close();
                    break;

                case 1:
                    var res = PlaceChangedEvravia(reference, m_GSM, false, true);
                    if (res == null)
                        MessageBox.Show("L'emplacement n'existe pas");
                    else
                    {
                        comboBoxFamily.Text = res.Item3;
                        Reference.Text = res.Item1;
                        comboBoxDesignation.Text = res.Item2;
                    }
                    m_GSM.Close();
                    break;
            }
        }

        /// <summary>
        /// Searches products whose Ref2 or Reference contains the text and lets the user pick one
        /// from lines like Ref2 | Designation | Fournisseur | Ref fournisseur : Ref3 | Ref
        /// fabricant : Ref4. With at least one match, the connection is left open for the caller.
        /// With none, it is closed and null is returned.
        /// </summary>
        public static CProduct RefChangedEvravia(string ref2, LibGSM m_GSM)
        {
            CProduct prod = null;
            m_GSM.Open();

            string query = "SELECT Ref2, Designation, Fournisseur, Ref3, Ref4 FROM t_produits WHERE Ref2 LIKE '%" + EscapeSql(ref2) + "%' OR Reference LIKE '%" + EscapeSql(ref2) + "%'";
            List<object> lst = m_GSM.ExecuteReader(query);
            if (lst.Count > 0)
            {

                int counter = 0;

                List<object> lst9 = new List<object>();
                string concat = "";
                // The five selected columns come back as one flat list, so counter runs from 0 to
                // 4 and every fifth value completes a line.
                foreach (object obj in lst)
                {
                    switch (counter)
                    {
                        case 0:
                            concat = obj.ToString();
                            counter++;
                            break;

                        case 1:
                            concat = concat + " | " + obj;
                            counter++;
                            break;

                        case 2:
                            concat = concat + " | " + obj;
                            counter++;
                            break;

                        case 3:
                            concat = concat + " | Ref fournisseur : " + obj;
                            counter++;
                            break;

                        case 4:
                            concat = concat + " | Ref fabricant : " + obj;
                            lst9.Add(concat);
                            counter = 0;
                            break;
                    }
                }
                List<object> lst5 = new List<object>();
                foreach (object obj in lst9)
                    lst5.Add(obj);

                F_CustomSelect f = new F_CustomSelect();
                f.Set(m_GSM, lst5);
                f.ShowDialog();
                prod = f.GetProductEvravia();
                return prod;
            }
            else
            {
                m_GSM.Close();
                return null;
            }
        }

        /// <summary>
        /// Resolves typed text to a stored place. It lists the custom places that contain the text
        /// as emplacement / status / reference, lets the user choose one, and rebuilds the full
        /// site_magasin_emplacement from t_emplacements by emplacement and status. It returns null
        /// when nothing is picked, otherwise (full place, status, reference). needReference decides
        /// whether the reference is shown, so without it Item3 comes back empty.
        /// </summary>
        public static Tuple<string, string, string> PlaceChangedEvravia(string place, LibGSM m_GSM, bool keepOpen = false, bool needReference = false)
        {
            m_GSM.Open();
            place = place.Trim();

            // Recherche de l'emplacement en cours
            string query = "SELECT place, reference FROM t_custom_places WHERE place LIKE '%_" + EscapeSql(place) + "%'";
            // In LIKE, the underscore matches exactly one character, so the pattern matches any
            // place with at least one character before the typed text; A01 matches S1_M1_A01.
            List<object> lst = m_GSM.ExecuteReader(query);
            List<string> lstReturn = new List<string>();
            if (lst.Count > 0)
            {
                int counter = 0;
                string value = "";

                // Each row gives two values in the flat list: the place, turned into emplacement /
                // status, then its reference. S1_M1_A01 with status DISPO and reference E00007
                // gives A01 / DISPO / E00007, or A01 / DISPO /  without needReference.
                foreach (object obj in lst)
                {
                    switch (counter)
                    {
                        case 0:
                            counter++;
                            value = obj.ToString();
                            string[] convertEmplacement = value.Split('_');
                            string query2 = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(convertEmplacement[0]) + "' AND magasin = '" + EscapeSql(convertEmplacement[1]) + "' AND emplacement = '" + EscapeSql(convertEmplacement[2]) + "'";
                            object statutPlace = m_GSM.GetValue(query2);
                            value = convertEmplacement[2] + " / " + statutPlace;
                            break;

                        case 1:
                            if (needReference)
                                value = value + " / " + obj;
                            else
                                value += " /  ";
                            lstReturn.Add(value);
                            value = "";
                            counter = 0;
                            break;
                    }

                }
            }

            F_CustomSelect f = new F_CustomSelect();
            f.Set(m_GSM, lstReturn);
            f.ShowDialog();
            string result = f.GetResult();
            // An empty choice from the form is a cancel and gives null.
            if (result == "")
                return null;

            // The chosen line is split back on slashes into emplacement, status and reference,
            // relying on the three parts built above.
            string[] splitResult = result.Split('/');

            string emplacement = splitResult[0];
            emplacement = emplacement.Trim();
            string statut = splitResult[1];
            statut = statut.Trim();
            string reference = splitResult[2];
            reference = reference.Trim();

            // Recherche de l'emplacement à envoyer
            string validPlace = "";
            // The same emplacement name can exist under several site/magasin pairs, and the status
            // narrows the match. When several rows still match, the last one read wins, because
            // case 0 restarts validPlace. Site S1, magasin M1 and A01 give S1_M1_A01, and with no
            // match the bare emplacement is returned.
            string query2s = "SELECT site, magasin FROM t_emplacements WHERE emplacement = '" + EscapeSql(emplacement) + "' AND statut = '" + EscapeSql(statut) + "'";
            List<object> lst2 = m_GSM.ExecuteReader(query2s);
            if (lst2 != null && lst2.Count > 0)
            {
                int counter = 0;
                foreach (object obj in lst2)
                {
                    switch (counter)
                    {

                        case 0:
                            validPlace = obj + "_";
                            counter++;
                            break;

                        case 1:
                            validPlace = validPlace + obj + "_";
                            counter = 0;
                            break;
                    }
                }
                validPlace += emplacement;
            }
            else
                validPlace = emplacement;

            // With keepOpen, the caller takes over the still-open connection and closes it.
            if (!keepOpen)
                m_GSM.Close();
            return Tuple.Create(validPlace, statut, reference);
        }

        /// <summary>
        /// Shows the stock menu and opens the chosen tool. The index is the option's position in
        /// the list, from 0 Transfert to 10 Inventaire entrée. The CONSULTATION login is refused
        /// for choices 0 and 2 to 8, while choices 1, 9 and 10 have no rights check. An index
        /// outside the switch does nothing.
        /// </summary>
        public static void ChoiceAction(LibGSM m_GSM, Color c1, Color c2)
        {
            FendatraSelectForm f = new FendatraSelectForm();
            f.SetRadio();
            f.Set(new List<string>() { "Transfert", "Etat de stock", "MAJ Stock", "Réception BR", "Log MAJ Stock", "Sommes affaire", "Transfert emplacement", "Vider emplacement", "Gestion des emplacements", "Gestion des flags", "Inventaire entrée" });
            f.ShowDialog();
            int result = f.GetResult();

            switch (result)
            {
                case 0:

                    if (CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_TransfertEVRAVIA f2 = new F_TransfertEVRAVIA();
                    f2.Set(m_GSM);
                    f2.SetComboTransfert();
                    f2.SetColors(c1, c2);
                    f2.ShowDialog();

                    break;

                case 1:
                    F_PlacesTable f3 = new F_PlacesTable();
                    f3.ShowDialog();

                    break;

                case 2:

                    // CheckUserRights returns false when the login contains the fragment. This
                    // branch therefore refuses logins containing PROD_ as well as the CONSULTATION
                    // login.
                    if (!CheckUserRights(CConfig.LoginUser, "PROD_") || CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_MAJ_StockEVRAVIA f7 = new F_MAJ_StockEVRAVIA();
                    f7.Set(m_GSM);
                    f7.ShowDialog();
                    break;

                case 3:

                    if (!CheckUserRights(CConfig.LoginUser, "PROD_") || CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_CustomEVRAVIA f5 = new F_CustomEVRAVIA();
                    f5.Set(m_GSM);
                    f5.SetFormTitle("Réception BR");
                    f5.SetBr();
                    f5.ShowDialog();

                    break;

                case 4:
                    // Refused when the login contains GS_ or PROD_, or is CONSULTATION.
                    if (!CheckUserRights(CConfig.LoginUser, "GS_") || !CheckUserRights(CConfig.LoginUser, "PROD_") || CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_CustomEVRAVIA f6 = new F_CustomEVRAVIA();
                    f6.Set(m_GSM);
                    f6.SetFormTitle("Log MAJ Stock");
                    f6.SetMAJStock();
                    f6.ShowDialog();
                    break;

                case 5:
                    if (!CheckUserRights(CConfig.LoginUser, "GS_") || !CheckUserRights(CConfig.LoginUser, "PROD_") || CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_CustomEVRAVIA f8 = new F_CustomEVRAVIA();
                    f8.Set(m_GSM);
                    f8.SetFormTitle("Somme par affaire");
                    f8.SetSumAffaire();
                    f8.ShowDialog();
                    break;

                case 6:

                    if (CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    TransfertPlace(m_GSM);
                    break;

                case 7:
                    if (CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    EmptyPlace(m_GSM);
                    break;
                case 8:
                    if (CConfig.LoginUser == "CONSULTATION")
                    {
                        MessageBox.Show("Vous n'avez pas les droits");
                        break;
                    }
                    F_PlaceEvravia f9 = new F_PlaceEvravia();
                    f9.SetColors(c1, c2);
                    f9.Set(m_GSM);
                    // Opened with Show rather than ShowDialog, so ChoiceAction returns while the
                    // place manager stays open on m_GSM.
                    f9.Show();
                    break;
                case 9:
                    F_CustomEVRAVIA f10 = new F_CustomEVRAVIA();
                    f10.Set(m_GSM);
                    f10.SetFlag();
                    f10.ShowDialog();
                    break;
                case 10:
                    InputInventory(m_GSM);
                    break;

            }
        }

        /// <summary>
        /// Replaces compositions from a spreadsheet whose rows hold parent Ref2, child Ref2 and, in
        /// the fourth column, the quantity. Lines are first grouped per parent. Then, after
        /// confirmation, each parent's existing t_compos rows are deleted and one row is inserted
        /// per child found by Ref2 with a valid quantity. Parents or children missing from the
        /// products are reported one message at a time.
        /// </summary>
        public static void ImportCompoEvravia(LibGSM m_GSM, UserControl UC)
        {
            bool author = false;
            // The login must contain GS_ or SU_ to run the import.
            if (CConfig.LoginUser.Contains("GS_") || CConfig.LoginUser.Contains("SU_")) author = true;
            if (!author)
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }

            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            int ret = 0;


            string fileText = file1.FileName;

            // When Tools.IsValidString rejects the chosen name, the method returns before opening
            // the connection.
            if (!Tools.IsValidString(fileText)) return;
            m_GSM.Open();

            // The converted text is read from CExcelDoc.m_CSV_FILE; a non-zero result closes the
            // connection and stops the import.
            ret = CExcelDoc.ConvertExcelToCSV(fileText, ';');
            if (ret != 0)
            {
                MessageBox.Show("Problème avec la conversion du fichier");
                m_GSM.Close();
                return;
            }


            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE);

            Dictionary<string, string> dictCompo = new Dictionary<string, string>();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // Header lines are recognised by these texts anywhere in the line and skipped.
                if (line.Contains("P/N Parent")) continue;
                if (line.Contains("parents")) continue;

                string[] convertLine = line.Split(';');
                string prodRef2 = convertLine[0];
                string compoRef2 = convertLine[1];
                string quantity = convertLine[3];

                if (compoRef2 == "") continue;
                if (quantity == "") continue;

                // Children of one parent are packed into one string: rows P1;C1;x;2 and P1;C2;x;5
                // give P1 -> C1(2);C2(5). The string is unpacked again by splitting on ; and then
                // on (.
                if (dictCompo.ContainsKey(prodRef2)) dictCompo[prodRef2] += ";" + compoRef2 + "(" + quantity + ")";
                else dictCompo.Add(prodRef2, compoRef2 + "(" + quantity + ")");
            }
            sr.Close();


            foreach (KeyValuePair<string, string> item in dictCompo)
            {
                CProduct prod = null;
                prod = m_GSM.GetProductByRef2(item.Key);

                if (prod != null)
                {
                    string query = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(prod.Reference) + "'";
                    List<object> lst = m_GSM.ExecuteReader(query);

                    if (lst.Count > 0)
                    {
                        // Declining keeps the existing composition and moves on to the next
                        // parent. Accepting deletes all its rows first, so the import replaces
                        // rather than merges.
                        bool update = Local.MyQuestion(UC, "La composition '" + item.Key + "' existe déjà, voulez-vous la mettre à jour ?", false);
                        if (!update) continue;

                        string query2 = "DELETE FROM t_compos WHERE composition = '" + EscapeSql(prod.Reference) + "'";
                        m_GSM.NonQuery(query2);
                    }

                    CProduct prodCompo = null;
                    prodCompo = m_GSM.GetProductByRef2(item.Key);

                    if (prodCompo == null) MessageBox.Show("La composition '" + item.Key + "' n'existe pas dans les produits de GSM");
                    else
                    {
                        string[] compos = item.Value.Split(';');

                        foreach (string compo in compos)
                        {
                            string[] splitCompo = compo.Split('(');

                            string compoName = splitCompo[0];
                            string compoQte = splitCompo[1];
                            compoQte = compoQte.Replace(")", "");

                            CProduct prodReference = null;
                            prodReference = m_GSM.GetProductByRef2(compoName);

                            // The quantity is checked before use. A non-numeric value skips only
                            // that child, and a valid number is written unquoted in the INSERT.
                            string compoNombre = ToSqlNumber(compoQte);
                            if (prodReference == null) MessageBox.Show("Le composant '" + compo + "' n'existe pas dans les produits de GSM");
                            else if (compoNombre == null) MessageBox.Show("La quantité '" + compoQte + "' du composant '" + compoName + "' n'est pas valide");
                            else
                            {
                                string query3 = "INSERT INTO t_compos (composant, composition, nombre)";
                                query3 += " VALUES ";
                                query3 = query3 + " ('" + EscapeSql(prodReference.Reference) + "','" + EscapeSql(prodCompo.Reference) + "', " + compoNombre + ")";
                                ret = m_GSM.NonQuery(query3);
                                if (ret != 0) m_GSM.Error();
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Impossible de trouvez le produit dans la base");
                }
            }

            MessageBox.Show("Importation terminée");
            m_GSM.Close();

        }

        /// <summary>
        /// Variant of ImportCompoEvravia that matches parents and children on Ref3 and also reads a
        /// designation from column 2. A child missing from the products is recorded once per
        /// composition in t_manquants_prepa_affaire, and a child found later clears that record.
        /// Every missing parent or child reference is collected and written to a numbered
        /// REF_MANQUANTES spreadsheet at the end.
        /// </summary>
        public static void ImportCompoEvraviaCompoTab(LibGSM m_GSM, UserControl UC)
        {
            bool author = false;
            if (CConfig.LoginUser.Contains("GS_") || CConfig.LoginUser.Contains("SU_")) author = true;
            if (!author)
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }

            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            int ret = 0;


            string fileText = file1.FileName;

            if (!Tools.IsValidString(fileText)) return;
            m_GSM.Open();

            ret = CExcelDoc.ConvertExcelToCSV(fileText, ';');
            if (ret != 0) MessageBox.Show("Problème avec la conversion du fichier");


            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE);

            Dictionary<string, string> dictCompo = new Dictionary<string, string>();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                if (line.Contains("P/N Parent")) continue;
                if (line.Contains("parents")) continue;
                // Any line containing Parent is skipped, which also covers the P/N Parent header.
                if (line.Contains("Parent")) continue;

                string[] convertLine = line.Split(';');
                string prodRef2 = convertLine[0];
                string compoRef2 = convertLine[1];
                string quantity = convertLine[3];
                string des = convertLine[2];

                if (compoRef2 == "") continue;
                if (quantity == "") continue;

                // Each child is packed as child§qty£designation§, and children are joined with ;,
                // as in C1§3£Vis M4§;C2§1£Ecrou§. Splitting one item on § gives C1, 3£Vis M4 and
                // an empty tail. Splitting the middle part on £ gives the quantity and the
                // designation.
                if (dictCompo.ContainsKey(prodRef2)) dictCompo[prodRef2] += ";" + compoRef2 + "§" + quantity + "£" + des + "§";
                else dictCompo.Add(prodRef2, compoRef2 + "§" + quantity + "£" + des+ "§");
            }
            sr.Close();


            List<string> lstErrorString = new List<string>();

            foreach (KeyValuePair<string, string> item in dictCompo)
            {
                CProduct prod = null;
                prod = m_GSM.GetProductByRef3(item.Key);

                if (prod != null)
                {
                    string query = "SELECT composant FROM t_compos WHERE composition = '" + EscapeSql(prod.Reference) + "'";
                    List<object> lst = m_GSM.ExecuteReader(query);

                    if (lst.Count > 0)
                    {
                        bool update = Local.MyQuestion(UC, "La composition '" + item.Key + "' existe déjà, voulez-vous la mettre à jour ?", false);
                        if (!update) continue;

                        string query2 = "DELETE FROM t_compos WHERE composition = '" + EscapeSql(prod.Reference) + "'";
                        m_GSM.NonQuery(query2);
                    }

                    CProduct prodCompo = null;
                    prodCompo = m_GSM.GetProductByRef3(item.Key);

                    if (prodCompo == null) MessageBox.Show("La composition '" + item.Key + "' n'existe pas dans les produits de GSM");
                    else
                    {
                        string[] compos = item.Value.Split(';');

                        foreach (string compo in compos)
                        {
                            string[] splitCompo = compo.Split('§');

                            string compoName = splitCompo[0];
                            string compoQte = "";
                            string compoDes = "";

                            string[] dd = splitCompo[1].Split('£');
                            compoQte = dd[0];
                            compoDes = dd[1];
                            compoDes = compoDes.Replace("§", "");

                            CProduct prodReference = null;
                            prodReference = m_GSM.GetProductByRef3(compoName);

                            if (prodReference == null)
                            {
                                lstErrorString.Add(compoName);
                                string query4 = "SELECT ID FROM t_manquants_prepa_affaire WHERE composition = '" + EscapeSql(prodCompo.Reference) + "' AND ref3 = '" + EscapeSql(compoName) + "'";
                                List<object> lst9 = m_GSM.ExecuteReader(query4);
                                // The missing-part row is inserted only when none exists yet for
                                // this composition and Ref3, so repeated imports do not duplicate
                                // it. The quantity is stored as quoted text.
                                if (lst9 == null || lst9.Count == 0)
                                {
                                    string query5 = "INSERT INTO t_manquants_prepa_affaire (composition, ref3, designation, qte) VALUES ('" + EscapeSql(prodCompo.Reference) + "', '" + EscapeSql(compoName) + "', '" + EscapeSql(compoDes) + "', '" + EscapeSql(compoQte) + "')";
                                    m_GSM.NonQuery(query5);
                                }
                                MessageBox.Show("Le composant '" + compoName + "' n'existe pas dans les produits de GSM");
                            }
                            else
                            {
                                // A found child with an invalid quantity is reported and skipped,
                                // and any missing-part record for it stays in place.
                                string compoNombre = ToSqlNumber(compoQte);
                                if (compoNombre == null)
                                {
                                    MessageBox.Show("La quantité '" + compoQte + "' du composant '" + compoName + "' n'est pas valide");
                                    continue;
                                }
                                string query3 = "INSERT INTO t_compos (composant, composition, nombre)";
                                query3 += " VALUES ";
                                query3 = query3 + " ('" + EscapeSql(prodReference.Reference) + "','" + EscapeSql(prodCompo.Reference) + "', " + compoNombre + ")";
                                ret = m_GSM.NonQuery(query3);
                                if (ret != 0) m_GSM.Error();

                                // Suppresion dans les manquants s'il y est
                                string query2 = "SELECT ID FROM t_manquants_prepa_affaire WHERE composition = '" + EscapeSql(prodCompo.Reference) + "' AND ref3 = '" + EscapeSql(compoName) + "'";
                                // Once the child has been found and inserted, any earlier
                                // missing-part records for the same composition and Ref3 are
                                // deleted one by one.
                                List<object> lst2 = m_GSM.ExecuteReader(query2);
                                if(lst2 != null && lst2.Count > 0)
                                {
                                    foreach(object obj in lst2)
                                    {
                                        string query5 = "DELETE FROM t_manquants_prepa_affaire WHERE ID = " + obj.ToString();
                                        m_GSM.NonQuery(query5);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Missing parents also go into the report list.
                    lstErrorString.Add(item.Key);
                    MessageBox.Show("Impossible de trouvez le produit dans la base");
                }
            }

            
            MessageBox.Show("Importation terminée");
            m_GSM.Close();

            if(lstErrorString.Count != 0)
            {
                // Numbered like the other exports: REF_MANQUANTES_00001 onward under DOC, with one
                // reference per row in the first column.
                ExpeRecepPrintClass.m_CounterFile = "REF_MANQUANTES.txt";
                Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
                int tmpCount = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
                if (tmpCount == 0) tmpCount = 1;
                string finalFile = Directory.GetCurrentDirectory() + "\\DOC\\REF_MANQUANTES_" + tmpCount.ToString("00000");

                CExcelDoc excelDoc = new CExcelDoc();
                ret = excelDoc.StartExcelDocument2("REF_MANQUANTES.xls", finalFile, ".xls", false);
                excelDoc.ShowDocument(true);

                int x = 1;
                int y = 1;
                foreach (string str in lstErrorString)
                {
                    excelDoc.Write2(x, y, str);
                    x++;
                }


                excelDoc.CloseExcelDocument(false);
                Tools.Launcher(excelDoc.m_FileName);
            }

        }

        /// <summary>
        /// Imports purchase receptions from the CSV files of the folder set as EVERWIN PATH. Lines
        /// typed ACHA or ACHAT add stock to the reception place SYM_REC_000, creating the product
        /// when none has the same Ref3 and Fournisseur, and each one adds a t_br row. Each
        /// processed file is renamed with _DONE so later runs skip it. Errors per line are written
        /// to ERROR_IMPORT.txt in the working directory, which is then opened.
        /// </summary>
        public static void ImportEverWinEvravia(LibGSM m_GSM)
        {
            // The folder comes from the EVERWIN section's PATH key. An empty value stops the
            // import with a message that shows the expected setting.
            string ewEvraviaPath = CConfig.GetValue("EVERWIN", "PATH");
            if (ewEvraviaPath == null || ewEvraviaPath == "")
            {
                string defaultString = "Le chemin vers le dossier EverWin n'est pas paramétré";
                defaultString += "\r\nEVERWIN   PATH   ...";
                MessageBox.Show(defaultString);
                return;
            }

            int result = 0;

            string resultString = "";
            List<string> lstError = new List<string>();

            List<string> lstFiles = FendatraFile.DirToList(ewEvraviaPath, "*.csv", true);
            m_GSM.Open();
            foreach (string fileStr in lstFiles)
            {
                // After processing, a file becomes name.csv_DONE.csv, so any name containing _DONE
                // is treated as already imported.
                if (fileStr.Contains("_DONE")) continue;
                result = CExcelDoc.ConvertExcelToCSV(ewEvraviaPath + "\\" + fileStr, ';');

                StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE);
                while (!sr.EndOfStream)
                {
                    try
                    {
                        string line = sr.ReadLine();
                        string[] convert = line.Split(';');

                        if (line == "")
                        {
                            continue;
                        }
                        // Column layout: 0 type, 1 BR number, 3 operation date, 6 supplier
                        // reference, 7 supplier, 8 designation, 9 price, 10 quantity, 11 control,
                        // 12 family, 13 inactive flag, 14 affaire. A shorter line throws inside
                        // the try and is reported by the catch below without stopping the file.
                        string type = convert[0];
                        string numBr = convert[1];
                        string evraviaRef = convert[2];
                        string dateOperation = convert[3];
                        string refFourni = convert[6];
                        string fournisseurNom = convert[7];
                        string designation = convert[8];
                        string prix = convert[9];
                        string qte = convert[10];
                        decimal tmpQte = Tools.ConvToDecimal3(qte);
                        string ctrlBr = convert[11];
                        string famille = convert[12];
                        string inactif = convert[13];
                        string affaire = convert[14];

                        string inactifFinal = "";
                        // Only "1" gives OUI; "0" and any other value give NON.
                        switch(inactif)
                        {
                            case "1":
                                inactifFinal = "OUI";
                                break;

                            case "0":
                                inactifFinal = "NON";
                                break;

                            default:
                                inactifFinal = "NON";
                                break;
                        }

                        // The type test ignores case. Lines of any other type are read but change
                        // nothing.
                        if (type.ToUpper() == "ACHA" || type.ToUpper() == "ACHAT")
                        {
                            string query = "SELECT ID FROM t_produits WHERE Ref3 = '" + EscapeSql(refFourni) + "' AND Fournisseur = '" + EscapeSql(fournisseurNom) + "'";
                            object obj = m_GSM.GetValue(query);
                            CProduct prod = null;
                            if (obj != null)
                            {
                                prod = m_GSM.GetProductById(Tools.ConvToInt(obj));
                                // The file's price replaces the purchase price, and the received
                                // quantity is added to the product total before the place is
                                // updated.
                                prod.PUA = Tools.ConvToDecimal3(prix);
                                prod.Quantite += tmpQte;

                                string query2 = "SELECT ID FROM t_places WHERE reference = '" + EscapeSql(prod.Reference) + "' AND emplacement = 'SYM_REC_000'";
                                object obj2 = m_GSM.GetValue(query2);

                                // When the product already has a row at SYM_REC_000, the quantity
                                // grows there; otherwise the else branch creates the row. Both
                                // paths log an Entree dated with the file's operation date and
                                // then update the product.
                                if (obj2 != null)
                                {
                                    string query3 = "UPDATE t_places SET quantite = quantite + " + tmpQte.ToString(CultureInfo.InvariantCulture) + " WHERE ID = " + obj2;
                                    result = m_GSM.NonQuery(query3);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur lors de la mise à jour de l'emplacement (SYM_REC_000)";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }
                                    prod.Comment = "N° BR : " + numBr + " / Réception EVERWIN";
                                    result = m_GSM.InsertLogbook3("Entree", prod, tmpQte, "", null, null, dateOperation, null);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur à la mise à jour du journal";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }
                                    prod.UpdateTotalPrices(tmpQte);
                                    result = m_GSM.UpdateProduct(prod);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur à la mise à jour du produit";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }

                                }
                                else
                                {
                                    CBox box = new CBox();
                                    box.emplacement = "SYM_REC_000";
                                    box.reference = prod.Reference;
                                    box.quantite = tmpQte;
                                    box._date = DateTime.Now;
                                    result = m_GSM.InsertBox(box);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur à la création de l'emplacement (SYM_REC_000)";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }
                                    prod.Comment = "N° BR : " + numBr + " / Réception EVERWIN";
                                    prod.Emplacement = box.emplacement;
                                    result = m_GSM.InsertLogbook3("Entree", prod, tmpQte, "", null, null, dateOperation, null);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur à la mise à jour du journal";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }
                                    prod.UpdateTotalPrices(tmpQte, prod.PUA, prod.PUV);
                                    result = m_GSM.UpdateProduct(prod);
                                    if (result != 0)
                                    {
                                        resultString = "Erreur à la mise à jour du produit (2)";
                                        resultString += "\r\n";
                                        resultString += line;
                                        lstError.Add(resultString);
                                    }
                                }
                            }
                            else
                            {
                                // A new product gets the last numeric reference plus one, so last
                                // 1042 gives 1043, and the supplier reference is copied into both
                                // Ref[0] and Ref[1]. It is logged as Creation and then as Entree
                                // at SYM_REC_000 before it is inserted and boxed.
                                int refSym = m_GSM.GetLastReference();
                                refSym++;
                                prod = new CProduct();
                                prod.Reference = refSym.ToString();
                                prod.Ref[0] = refFourni;
                                prod.Ref[1] = refFourni;
                                prod.PUA = Tools.ConvToDecimal3(prix);
                                prod.Quantite = tmpQte;
                                prod.Designation = designation;
                                prod.Fournisseur = fournisseurNom;
                                prod.Famille = famille;
                                prod.Ref[2] = ctrlBr;
                                prod.Ref[3] = inactifFinal;
                                prod.Comment = "N° BR : " + numBr + " / Réception EVERWIN";
                                result = m_GSM.InsertLogbook3("Creation", prod, tmpQte, "", null, null, dateOperation, null);
                                prod.Emplacement = "SYM_REC_000";
                                result = m_GSM.InsertLogbook3("Entree", prod, tmpQte, "", null, null, dateOperation, null);
                                if (result != 0)
                                {
                                    resultString = "Erreur à la mise à jour du journal (2)";
                                    resultString += "\r\n";
                                    resultString += line;
                                    lstError.Add(resultString);
                                }
                                prod.UpdateTotalPrices(tmpQte, prod.PUA, prod.PUV);
                                m_GSM.InsertProduct(prod);
                                CBox box = new CBox();
                                box.emplacement = "SYM_REC_000";
                                box.reference = prod.Reference;
                                box.quantite = tmpQte;
                                box._date = DateTime.Now;
                                result = m_GSM.InsertBox(box);
                                if(result != 0)
                                {
                                    resultString = "Erreur à la création de l'emplacement (SYM_REC_000) (2)";
                                    resultString += "\r\n";
                                    resultString += line;
                                    lstError.Add(resultString);
                                }
                            }
                            // Creation du BR généré
                            if(CConfig.GetValue("EVRAVIA", "NEW_BR", "") == "")
                            {
                                // This branch runs when the EVRAVIA NEW_BR setting is empty and
                                // writes the BR row with an empty affaire. nbLabel starts at 1 and
                                // isPrint at 0.
                                string query2 = "INSERT INTO t_br (noBr, affaire, transfert, reference, refSym, refSup, supplier, quantite, controle, nbLabel, isPrint)";
                                query2 += " VALUES ";
                                query2 = query2 + "('" + EscapeSql(numBr) + "', '', 0, '" + EscapeSql(prod.Reference) + "', '" + EscapeSql(prod.Ref[0]) + "', '" + EscapeSql(prod.Ref[1]) + "', '" + EscapeSql(prod.Fournisseur) + "', " + tmpQte.ToString(CultureInfo.InvariantCulture) + " ,'" + EscapeSql(prod.Ref[3]) + "', 1, 0)";
                                result = m_GSM.NonQuery(query2);
                                if (result != 0) m_GSM.Error();
                            }
                            else
                            {
                                // With NEW_BR set to any value, the BR row carries the affaire
                                // from column 14; the other values are the same as in the branch
                                // above.
                                string query2 = "INSERT INTO t_br (noBr, affaire, transfert, reference, refSym, refSup, supplier, quantite, controle, nbLabel, isPrint)";
                                query2 += " VALUES ";
                                query2 = query2 + "('" + EscapeSql(numBr) + "', '" + EscapeSql(affaire) + "', 0, '" + EscapeSql(prod.Reference) + "', '" + EscapeSql(prod.Ref[0]) + "', '" + EscapeSql(prod.Ref[1]) + "', '" + EscapeSql(prod.Fournisseur) + "', " + tmpQte.ToString(CultureInfo.InvariantCulture) + " , '" + EscapeSql(prod.Ref[3]) + "', 1, 0)";
                                result = m_GSM.NonQuery(query2);
                                if (result != 0) m_GSM.Error();
                            }

                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                    sr.Close();

                // The rename happens after the whole file has been read, whether or not some lines
                // failed, so failed lines are not picked up again by a later run.
                string fileStr2 = fileStr + "_DONE.csv";
                System.IO.File.Move(ewEvraviaPath + "\\" + fileStr, ewEvraviaPath + "\\" + fileStr2);

                if (lstError.Count > 0)
                {
                    StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory() + "\\ERROR_IMPORT.txt");
                    foreach (string error in lstError)
                    {
                        sw.WriteLine(error);
                    }
                    sw.Close();
                    Tools.Launcher(Directory.GetCurrentDirectory() + "\\ERROR_IMPORT.txt");
                }
            }

            m_GSM.Close();
        }

        /// <summary>
        /// Writes one spreadsheet row per entry of m_DictMissing: the missing quantity, then
        /// Ref[0], Ref[1], Fournisseur, Ref[2] and Famille of the product with that reference. A
        /// reference with no product leaves its row empty, but the row counter still moves on. The
        /// file uses the numbered DOC naming of the other exports.
        /// </summary>
        public static void ExportMissing(LibGSM m_GSM, Dictionary<string, decimal> m_DictMissing)
        {
            ExpeRecepPrintClass.m_CounterFile = "EXPORT_MISSING.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int tmpCount = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (tmpCount == 0) tmpCount = 1;
            string finalFile = Directory.GetCurrentDirectory() + "\\DOC\\EXPORT_MISSING_" + tmpCount.ToString("00000");

            CExcelDoc excelDoc = new CExcelDoc();
            int result = excelDoc.StartExcelDocument2("EXPORT_MISSING.xls", finalFile, ".xls", false);
            excelDoc.ShowDocument(true);

            int x = 1;
            int y = 1;

            m_GSM.Open();

            excelDoc.Write2(x, y, "Quantité manquantes");
            y++;
            excelDoc.Write2(x, y, "Ref EVRAVIA");
            y++;
            excelDoc.Write2(x, y, "Ref Fournisseur");
            y++;
            excelDoc.Write2(x, y, "Fournisseur");
            y++;
            excelDoc.Write2(x, y, "Ref Fabricant");
            y++;
            excelDoc.Write2(x, y, "Fabricant");
            x++;
            y = 1;

            foreach (KeyValuePair<string, decimal> item in m_DictMissing)
            {
                CProduct prod = m_GSM.GetProductByReference(item.Key);
                if (prod != null)
                {
                    excelDoc.WriteDecimal(x, y, item.Value);
                    y++;
                    excelDoc.Write2(x, y, prod.Ref[0]);
                    y++;
                    excelDoc.Write2(x, y, prod.Ref[1]);
                    y++;
                    excelDoc.Write2(x, y, prod.Fournisseur);
                    y++;
                    excelDoc.Write2(x, y, prod.Ref[2]);
                    y++;
                    excelDoc.Write2(x, y, prod.Famille);
                    y++;
                }
                y = 1;
                x++;
            }
            excelDoc.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(excelDoc.m_FileName);
        }

        /// <summary>
        /// Returns the stock for every product sharing prod.Ref[0] as its Ref2. "Tous" gives the
        /// summed Quantite of those products; a status gives the quantity in places of that status;
        /// "NON DISPO / RESERVE" adds both. With totals 10 and 4 and boxes of 6 DISPO and 8
        /// RESERVE, Tous gives 14, DISPO gives 6 and NON DISPO / RESERVE gives 8. A missing Ref[0],
        /// no matching product or no place rows give 0.
        /// </summary>
        public static decimal GetStockQtyForSimulation(LibGSM m_GSM, CProduct prod, string select)
        {
            // Ref[0] of the given product is the Ref2 key shared by every product counted.
            string symSup = prod.Ref[0];
            if (!Tools.IsValidString(symSup)) return 0;

            string query = "SELECT ID FROM t_produits WHERE Ref2 = '" + EscapeSql(symSup) + "'";
            List<object> lst = m_GSM.ExecuteReader(query);

            List<CBox> lstBox = new List<CBox>();
            decimal qty = 0;

            if (lst.Count > 0)
            {
                foreach (object obj in lst)
                {
                    List<CBox> tmp = new List<CBox>();
                    CProduct myProd = m_GSM.GetProductById(Tools.ConvToInt(obj));

                    if (myProd != null)
                    {
                        qty += myProd.Quantite;
                        tmp = m_GSM.GetBoxesByReference(myProd.Reference);

                        if (tmp.Count > 0)
                        {
                            foreach (CBox box in tmp) lstBox.Add(box);
                        }
                    }
                }

                // Without place rows, even Tous returns 0, whatever the product totals are.
                if (lstBox.Count > 0)
                {
                    switch (select)
                    {
                        case "Tous":
                            return qty;

                        case m_StatutDispo:
                            return GetQtyByStatut(m_GSM, lstBox, m_StatutDispo);

                        case m_StatutNonDispo:
                            return GetQtyByStatut(m_GSM, lstBox, m_StatutNonDispo);

                        case m_StatutReserve:
                            return GetQtyByStatut(m_GSM, lstBox, m_StatutReserve);

                        case "NON DISPO / RESERVE":
                            // The combined choice adds the NON DISPO and RESERVE sums.
                            decimal res = GetQtyByStatut(m_GSM, lstBox, m_StatutNonDispo);
                            res += GetQtyByStatut(m_GSM, lstBox, m_StatutReserve);
                            return res;

                        default:
                            return 0;
                    }
                }
                else
                    return 0;
            }
            else
                return 0;

        }

        /// <summary>
        /// Sums box quantities by the status of each box's place and returns the total for select.
        /// Places without a status row, or with another status, count nowhere, and an unknown
        /// select gives 0. Each box place has to split into three underscore parts.
        /// </summary>
        public static decimal GetQtyByStatut(LibGSM m_GSM, List<CBox> boxes, string select)
        {
            decimal dispoQty = 0;
            decimal nonDispoQty = 0;
            decimal reserveQty = 0;

            foreach (CBox box in boxes)
            {
                string convertPlace = box.emplacement;
                string[] aSplitConvert = convertPlace.Split('_');
                string site = aSplitConvert[0];
                string magasin = aSplitConvert[1];
                string emplacenemt = aSplitConvert[2];
                string query = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacenemt) + "'";
                object obj = m_GSM.GetValue(query);
                if (obj == null) continue;

                switch (obj.ToString())
                {
                    case m_StatutNonDispo:
                        nonDispoQty += box.quantite;
                        break;

                    case m_StatutDispo:
                        dispoQty += box.quantite;
                        break;

                    case m_StatutReserve:
                        reserveQty += box.quantite;
                        break;

                }
            }

            switch (select)
            {
                case m_StatutDispo:
                    return dispoQty;

                case m_StatutNonDispo:
                    return nonDispoQty;

                case m_StatutReserve:
                    return reserveQty;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Imports product master data from a spreadsheet laid out as ShowFileFormatEVRAVIA
        /// describes. Rows that already carry an ID in column 12 are only counted; the others are
        /// matched by Ref2, Ref3 and Fournisseur. A matched product only has its empty fields
        /// filled, and an unmatched one is created with the next numeric reference. Counts of
        /// processed and failed lines are shown at the end, and failures go to ERROR_IMPORT.txt.
        /// </summary>
        public static void ImportSpecifiqueEVRAVIA(LibGSM m_GSM)
        {
            ShowFileFormatEVRAVIA();

            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            string fileText = file1.FileName;
            if (fileText == "") return;

            List<string> lstError = new List<string>();
            string resultString = "";
            int ret = 0;

            ret = CExcelDoc.ConvertExcelToCSV(fileText, ';');
            if (ret != 0) return;
            string file = CExcelDoc.m_CSV_FILE;
            StreamReader sr = new StreamReader(file, Encoding.UTF8);
            m_GSM.Open();

            int result = 0;

            int iRight = 0;
            int iError = 0;

            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();

                // Header detection is by text: any line containing Inactif, Fabricant or
                // Fournisseur is skipped, wherever the word appears.
                if (line.Contains("Inactif") || line.Contains("Fabricant") || line.Contains("Fournisseur")) continue;

                string[] convert = line.Split(';');
                // Column indices: 0 Ref2, 4 designation, 5 family, 6 order reference, 7 supplier,
                // 8 Ref3, 9 revision, 10 control, 12 ID.
                string famille = convert[5];
                string refSym = convert[0];
                string refSup = convert[8];
                string refCommand = convert[6];
                string ctrl = convert[10];
                string revision = convert[9];
                string designation = convert[4];
                string fournisseur = convert[7];
                string ID = convert[12];
                if(ID != "")
                {
                    iRight++;
                    continue;
                }

                if (refSym == "") continue;

                if(fournisseur.Contains("'"))
                    fournisseur = fournisseur.Replace("'", "''");

                string query = "SELECT ID FROM t_produits WHERE Ref2 = '" + EscapeSql(refSym) + "' AND Ref3 = '"+ EscapeSql(refSup) + "' AND Fournisseur = '" + fournisseur + "'";
                object objExist = m_GSM.GetValue(query);

                switch (ctrl)
                {
                    case "1":
                        ctrl = "OUI";
                        break;

                    case "0":
                        ctrl = "NON";
                        break;

                    default:
                        ctrl = "NON";
                        break;
                }

                // hasBeenChanged only decides whether a logbook entry is written. UpdateProduct
                // runs for every matched product, even when nothing was filled.
                bool hasBeenChanged = false;
                if (objExist != null)
                {
                    CProduct prod = m_GSM.GetProductById(Tools.ConvToInt(objExist));
                    // Only empty fields are filled, so values already in the database win over the
                    // file.
                    if (prod.Famille == "")
                    {
                        hasBeenChanged = true;
                        prod.Famille = famille;
                    }

                    if(prod.Ref[0] == "")
                    {
                        hasBeenChanged = true;
                        prod.Ref[0] = refSym;
                    }

                    if (prod.Ref[1] == "")
                    {
                        hasBeenChanged = true;
                        prod.Ref[1] = refSup;
                    }

                    if (prod.Ref[2] == "")
                    {
                        hasBeenChanged = true;
                        prod.Ref[2] = refCommand;
                    }

                    if (prod.Ref[3] == "")
                    {
                        hasBeenChanged = true;
                        prod.Ref[3] = ctrl;
                    }

                    if (prod.Ref[4] == "")
                    {
                        hasBeenChanged = true;
                        prod.Ref[4] = revision;
                    }

                    if (prod.Designation == "")
                    {
                        hasBeenChanged = true;
                        prod.Designation = designation;
                    }

                    if (prod.Fournisseur == "")
                    {
                        hasBeenChanged = true;
                        prod.Fournisseur = fournisseur;
                    }

                    result = m_GSM.UpdateProduct(prod);
                    if (result != 0)
                    {
                        resultString = "Erreur à la mise à jour du produit";
                        resultString += "\r\n";
                        resultString += line;
                        lstError.Add(resultString);
                        prod.Comment = "Erreur import";
                        m_GSM.InsertLogbook3("MAJ Import Product Number", prod, 0, "");
                        iError++;
                    }
                    else
                    {
                        iRight++;
                        if (hasBeenChanged)
                            m_GSM.InsertLogbook3("MAJ Import Product Number", prod, 0, "");
                    }
                
                }
                else
                {
                    // A GetLastReference result of 0 means there are no references yet, so the
                    // first product gets 1000. Otherwise the new reference is the last one plus
                    // one, so 1042 gives 1043.
                    int tmpRef = m_GSM.GetLastReference();
                    if (tmpRef == 0) tmpRef = 1000;
                    else
                        tmpRef++;


                    CProduct prod = new CProduct();
                    prod.Famille = famille;
                    prod.Reference = tmpRef.ToString();
                    prod.Ref[0] = refSym;
                    prod.Ref[1] = refSup;
                    prod.Ref[2] = refCommand;
                    prod.Ref[3] = ctrl;
                    prod.Ref[4] = revision;
                    prod.Designation = designation;
                    prod.Fournisseur = fournisseur;

                    result = m_GSM.InsertProduct(prod);
                    if (result != 0)
                    {
                        resultString = "Erreur à l'insertion du produit";
                        resultString += "\r\n";
                        resultString += line;
                        lstError.Add(resultString);
                        prod.Comment = "Erreur import";
                        m_GSM.InsertLogbook3("Import Product Number", prod, 0, "");
                        iError++;
                    }
                    else
                    {
                        iRight++;
                        m_GSM.InsertLogbook3("Import Product Number", prod, 0, "");
                    }
                }

            }

            m_GSM.Close();
            sr.Close();

            // iRight counts the rows skipped for having an ID as well as successful updates and
            // inserts.
            MessageBox.Show("Import terminé avec " + iRight.ToString() + " lignes traités et " + iError.ToString() + " erreurs");

            if (lstError.Count > 0)
            {
                StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory() + "\\ERROR_IMPORT.txt");
                foreach (string error in lstError)
                {
                    sw.WriteLine(error);
                }
                sw.Close();
                Tools.Launcher(Directory.GetCurrentDirectory() + "\\ERROR_IMPORT.txt");
            }
        }

        /// <summary>
        /// Shows the expected column letters of the product import, each with its target field,
        /// before the file is chosen.
        /// </summary>
        public static void ShowFileFormatEVRAVIA()
        {
            string message = "A ==> Ref2 ==> Référence EVRAVIA \r\n";
            message += "B ==> ??? ==> Type \r\n";
            message += "C ==> ??? ==> STD \r\n";
            message += "D ==> ??? ==> ID Unique \r\n";
            message += "E ==> Désignation ==> Désignation \r\n";
            message += "F ==> Famille ==> Fabricant \r\n";
            message += "G ==> Ref4 ==> Référence Fabricant \r\n";
            message += "H ==> Fournisseur ==> Fournisseur \r\n";
            message += "I ==> Ref3 ==> Référence Fournisseur \r\n";
            message += "J ==> Ref6 ==> Révision \r\n";
            message += "K ==> Ref5 ==> Contrôle \r\n";
            message += "L ==> Ref7 ==> Remarque \r\n";
            message += "M ==> ??? ==> Inactif \r\n";
            message += "\r\n\r\n";
            message += "Format de fichier attendu : .xlsx, .xls";
            MessageBox.Show(message);
        }

        /// <summary>
        /// Adds stock from a plain semicolon file with one place;reference;quantity line each, such
        /// as S1_M1_A01;1005;3. The file is read as it is, without spreadsheet conversion. The
        /// place must exist in t_emplacements. The quantity goes into the product's row at that
        /// place, or into a new row, and into the product total with an Entrée inventaire log
        /// entry. Lines with an unknown reference are skipped without a message.
        /// </summary>
        public static void InputInventory(LibGSM m_GSM)
        {
            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            string fileText = file1.FileName;
            if (fileText == "") return;

            StreamReader sr = new StreamReader(fileText);

            m_GSM.Open();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] convertString = line.Split(';');

                string emplacement = convertString[0];
                string refSym = convertString[1];
                string quantity = convertString[2];

                string[] splitEmplacement = emplacement.Split('_');
                string site = splitEmplacement[0];
                string magasin = splitEmplacement[1];
                string emplaceTmp = splitEmplacement[2];

                string query = "SELECT ID FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplaceTmp) + "'";
                object obj = m_GSM.GetValue(query);
                if (obj == null)
                {
                    MessageBox.Show("L'emplacement " + emplacement + " n'existe pas");
                }
                else
                {
                    CProduct prod = m_GSM.GetProductByReference(refSym);
                    if (prod != null)
                    {
                        string queryPlace = "SELECT ID FROM t_places WHERE emplacement = '" + EscapeSql(emplacement) + "' AND reference = '" + EscapeSql(prod.Reference) + "'";
                        object objPlace = m_GSM.GetValue(queryPlace);
                        if (objPlace != null)
                        {
                            CBox box = m_GSM.GetBoxByID(Tools.ConvToInt(objPlace));
                            if (box != null)
                            {
                                // The inventory quantity is added to what the row already holds,
                                // not set: a row at 5 with a file quantity of 3 ends at 8.
                                box.quantite += Tools.ConvToDecimal3(quantity);
                                m_GSM.UpdateBoxQty(box.id, box.quantite);
                            }
                        }
                        else
                        {
                            CBox box = new CBox();
                            box.quantite = Tools.ConvToDecimal3(quantity);
                            box.reference = refSym;
                            box.emplacement = emplacement;
                            m_GSM.InsertBox(box);

                        }

                        prod.Emplacement = emplacement;
                        prod.Quantite += Tools.ConvToDecimal3(quantity);
                        m_GSM.InsertLogbook3("Entrée inventaire", prod, Tools.ConvToDecimal3(quantity), "");
                        prod.UpdateTotalPrices(Tools.ConvToDecimal3(quantity));
                        m_GSM.UpdateProduct(prod);
                    }

                }
            }
            sr.Close();
            m_GSM.Close();

            MessageBox.Show("Import terminé");

        }

        /// <summary>
        /// Sets stock from an inventory spreadsheet with Ref2 in column 0, quantity in 3, a
        /// four-part place in 4 and price in 5. For a known product whose place exists in
        /// t_custom_places, the price and place are stored and PlaceExpeRecept is applied with the
        /// quantity. Unknown references and places are listed in RECAP_INVENTAIRE.txt, which is
        /// then opened.
        /// </summary>
        public static void Inventory(LibGSM m_GSM)
        {
            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            string fileText = file1.FileName;
            if (fileText == "") return;

            List<string> lstNoRef = new List<string>();
            List<string> lstNoPlace = new List<string>();

            int result = CExcelDoc.ConvertExcelToCSV(fileText, ';');
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE);
            m_GSM.Open();
            while (!sr.EndOfStream)
            {

                string line = sr.ReadLine();
                // Lines containing either of these texts are skipped as non-data lines.
                if (line.Contains("Ref Evravia")) continue;
                if (line.Contains("[Content_Types]")) continue;
                string[] convert = line.Split(';');
                string refSym = convert[0];
                if (refSym == "") continue;
                string quantity = convert[3];
                string offiSite = convert[4];
                string price = convert[5];

                CProduct prod = m_GSM.GetProductByRef2(refSym);
                if (prod != null)
                {
                    // Only the first three parts form the stored place, so S1_M1_A01_X gives
                    // S1_M1_A01. The fourth part reappears only in the missing-place report.
                    string[] splitOffi = offiSite.Split('_');
                    string val1 = splitOffi[0];
                    string val2 = splitOffi[1];
                    string val3 = splitOffi[2];
                    string val4 = splitOffi[3];
                    string finalOfficial = val1 + "_" + val2 + "_" + val3;

                    string query = "SELECT ID FROM t_custom_places WHERE place = '" + EscapeSql(finalOfficial) + "'";
                    object obj = m_GSM.GetValue(query);
                    if (obj != null)
                    {
                        prod.PUA = Tools.ConvToDecimal3(price);
                        prod.Emplacement = finalOfficial;
                        m_GSM.UpdateProduct(prod);

                        m_GSM.PlaceExpeRecept(prod, finalOfficial, Tools.ConvToDecimal3(quantity), true);
                    }
                    else
                        lstNoPlace.Add(finalOfficial + "_" + val4);

                }
                else
                    lstNoRef.Add(refSym);
            }
            sr.Close();

            m_GSM.Close();

            // The recap is overwritten on each run. It lists unknown references, then a separator
            // line, then unknown places.
            string path = Directory.GetCurrentDirectory() + "\\RECAP_INVENTAIRE.txt";
            StreamWriter sw = new StreamWriter(path);
            sw.WriteLine("Traitement terminé");
            if (lstNoRef.Count > 0)
            {
                sw.WriteLine("Référence inexistantes :");
                foreach (string str in lstNoRef) sw.WriteLine(str);
            }
            sw.WriteLine("============");
            if (lstNoPlace.Count > 0)
            {
                sw.WriteLine("Emplacement inexistant :");
                foreach (string str in lstNoPlace) sw.WriteLine(str);
            }
            sw.Close();
            Tools.Launcher(path);
        }

        /// <summary>
        /// Shows every custom place where the reference has a positive quantity, as place/STATUS |
        /// Qte : quantity. A place of three or more parts with no status row is skipped even if it
        /// holds stock. Shorter place names are listed without a status.
        /// </summary>
        public static void GetPlaceWithQtyFromReference(LibGSM m_GSM, string reference)
        {
            if (reference == null || reference == "")
            {
                MessageBox.Show("Veuillez sélectionner une référence");
                return;
            }

            m_GSM.Open();
            List<string> lstPlaceQty = new List<string>();
            string query = "SELECT DISTINCT place FROM t_custom_places";
            List<object> lst = m_GSM.ExecuteReader(query);
            if (!Tools.IsValidList(lst)) return;

            foreach (object obj in lst)
            {
                string value = obj.ToString();
                string query2 = "SELECT ID FROM t_places WHERE emplacement = '" + EscapeSql(obj) + "' AND reference = '" + EscapeSql(reference) + "' AND quantite > 0";
                object obj2 = m_GSM.GetValue(query2);


                string[] convertString = obj.ToString().Split('_');
                if (convertString.Length > 2)
                {
                    string site = convertString[0];
                    string magasin = convertString[1];
                    string emplacement = convertString[2];
                    string query3 = "SELECT statut FROM t_emplacements WHERE site = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacement) + "'";
                    object statut = m_GSM.GetValue(query3);
                    if (statut == null) continue;

                    switch (statut.ToString())
                    {

                        case m_StatutNonDispo:
                            value += "/NON DISPO";
                            break;

                        case m_StatutDispo:
                            value += "/DISPO";
                            break;

                        case m_StatutReserve:
                            value += "/RESERVE";
                            break;
                    }
                }


                if (obj2 != null)
                {
                    string query5 = "SELECT quantite FROM t_places WHERE emplacement = '" + EscapeSql(obj) + "' AND reference = '" + EscapeSql(reference) + "'";
                    object qty = m_GSM.GetValue(query5);
                    string str = value + " | Qte : " + qty;
                    lstPlaceQty.Add(str);
                }
            }
            m_GSM.Close();

            if (lstPlaceQty.Count > 0)
            {
                string result = "";
                foreach (string str in lstPlaceQty) result = result + str + "\r\n";
                MessageBox.Show(result);
            }
            else
                MessageBox.Show("Aucun emplacement pour cette référence");
        }

        /// <summary>
        /// Opens the transfer form in place-to-place mode; the form does the work on m_GSM.
        /// </summary>
        public static void TransfertPlace(LibGSM m_GSM)
        {
            F_TransfertEVRAVIA f = new F_TransfertEVRAVIA();
            f.Set(m_GSM);
            f.SetTransertPlace();
            f.ShowDialog();
        }

        /// <summary>
        /// Opens the stock update form in empty-place mode, titled Vidage emplacement.
        /// </summary>
        public static void EmptyPlace(LibGSM m_GSM)
        {
            F_MAJ_StockEVRAVIA f = new F_MAJ_StockEVRAVIA();
            f.Set(m_GSM);
            f.SetEmptyPlace("Vidage emplacement");
            f.ShowDialog();
        }
        /// <summary>
        /// Returns false when the login contains the fragment and true otherwise. Callers negate
        /// it, so the negation is true exactly when the fragment is present.
        /// </summary>
        public static bool CheckUserRights(string userName, string contains)
        {
            if (userName.Contains(contains))
                return false;

            return true;
        }

        /// <summary>
        /// Same printer choice as at the end of ExecuteCompo. It stores the selected name in
        /// CConfBC.m_Printer and returns true, or returns false on the form's sentinel text without
        /// changing the printer.
        /// </summary>
        public static bool ChoicePrinter()
        {
            List<string> lstPrinter = new List<string>();
            FendatraSelectForm f4 = new FendatraSelectForm();
            foreach (String printer in PrinterSettings.InstalledPrinters) lstPrinter.Add(printer);
            f4.SetRadio();
            f4.Set(lstPrinter);
            f4.ShowDialog();
            string value = f4.GetString();
            if (value == "Error 2 Select Form") return false;
            CConfBC.m_Printer = value;
            return true;
        }

        /// <summary>
        /// Proposes the next place code: E followed by five digits. It reads the reference of the
        /// t_custom_places row with the highest ID, strips E, adds one and pads with zeros, and
        /// with no rows it returns E00001. When E00042 converts to 42, the result is E00043.
        /// </summary>
        public static string NextNumber(LibGSM m_GSM)
        {
            string tag = "E";
            string str = "";
            int id = m_GSM.GetMaxID("t_custom_places");
            if(id == 0)
            {
                str = tag + "00001";
                return str;
            }

            // The row with the highest ID is taken as holding the latest code, so codes are
            // expected to grow along with IDs.
            string query = "SELECT reference FROM t_custom_places WHERE ID = " + id;
            object obj = m_GSM.GetValue(query);

            string tmp = obj.ToString().Replace("E", "");
            decimal val = Tools.ConvToDecimal3(tmp);
            val++;
            string tmpStr = val.ToString();
            int length = tmpStr.Length;
            // Pads by the length of the incremented number: 43 gives E00043, 999 gives E00999 and
            // 12345 gives E12345. A six-digit number shows a message and returns XXXXXX.
            switch (length)
            {
                case 1:
                    str = tag + "0000" + tmpStr;
                    break;

                case 2:
                    str = tag + "000" + tmpStr;
                    break;

                case 3:
                    str = tag + "00" + tmpStr;
                    break;

                case 4:
                    str = tag + "0" + tmpStr;
                    break;

                case 5:
                    str = tag + tmpStr;
                    break;


                case 6:
                    MessageBox.Show("La longueur maximale des code emplacements à été atteinte");
                    return "XXXXXX";

            }

            return str;
        }

        /// <summary>
        /// True only for a place containing SYM_REC_, other than SYM_REC_000, whose summed stock in
        /// t_places converts to zero or comes back null. SYM_REC_000 and every place without
        /// SYM_REC_ give false. For example, SYM_REC_004 with rows at 0 and 0 gives true.
        /// </summary>
        public static bool IsPlaceEmpty(LibGSM m_GSM, string emplacement)
        {
            bool result = false;

            if (emplacement == "SYM_REC_000")
                return false;

            if (!emplacement.Contains("SYM_REC_"))
                return false;

            string query = "SELECT SUM(quantite) FROM t_places WHERE emplacement = '"+ EscapeSql(emplacement) + "'";
            object obj = m_GSM.GetValue(query);
            if (obj != null)
            {
                if (emplacement.Contains("SYM_REC_") && emplacement != "SYM_REC_000")
                    if (Tools.ConvToInt(obj) == 0)
                        return true;
            }
            else
                return true;

            return result;
        }

        /// <summary>
        /// Removes a place from t_emplacements, keyed by its three underscore parts, and from
        /// t_custom_places, keyed by the full string. A failed delete is reported through Error,
        /// and the second delete still runs. Rows in t_places are not touched here.
        /// </summary>
        public static void DeleteEmptyPlace(LibGSM m_GSM, string place)
        {
            string[] ConvertString = place.Split('_');
            string site = ConvertString[0];
            string magasin = ConvertString[1];
            string emplacenemt = ConvertString[2];

            string query = "DELETE FROM t_emplacements WHERE site  = '" + EscapeSql(site) + "' AND magasin = '" + EscapeSql(magasin) + "' AND emplacement = '" + EscapeSql(emplacenemt) + "'";
            int result = m_GSM.NonQuery(query);
            if (result != 0) m_GSM.Error();

            string query2 = "DELETE FROM t_custom_places WHERE place = '" + EscapeSql(place) + "'";
            result = m_GSM.NonQuery(query2);
            if (result != 0) m_GSM.Error();
        }

        /// <summary>
        /// Reverses the selected logbook movements, for SU_ logins only and with a required
        /// comment. An entry is undone by applying its quantity negatively at the same place. An
        /// exit is undone by deleting its matching t_sommes line, matched on reference, Ref2,
        /// quantity, price and affaire, and putting the quantity back. Other movement types are
        /// ignored.
        /// </summary>
        public static void MovementInverseFromLogbook(LibGSM m_GSM, DataGridView DGV)
        {
            if(!CConfig.LoginUser.Contains("SU_"))
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }

            FendatraMessageForm f = new FendatraMessageForm();
            string commentary = f.GetString2("Commentaire ?", "");
            if(commentary == "")
            {
                MessageBox.Show("Vous devez indiquer un commentaire");
                return;
            }

            m_GSM.Open();
            foreach (DataGridViewRow row in DGV.SelectedRows)
            {
                // Column 0 of each selected row holds the logbook ID.
                int id = Tools.ConvToInt(row.Cells[0].Value);
                CLogbook log = m_GSM.GetLogbookById(id);
                if (log != null)
                {
                    string type = log.Type;
                    decimal moveQty = Tools.ConvToDecimal3(log.Mouvement);
                    string emplacement = log.Emplacement;
                    string[] empSplit = null;
                    // A logged place may carry a /status suffix; only the part before the slash
                    // names the place.
                    if (emplacement.Contains("/"))
                    {
                        empSplit = emplacement.Split('/');
                        emplacement = empSplit[0];
                    }


                    switch (type)
                    {
                        case "Entree":
                        case "Entrée":
                            CProduct prodEntry = m_GSM.GetProductById(log.ID_prod);
                            if (prodEntry != null)
                            {
                                prodEntry.Comment = commentary;
                                m_GSM.PlaceExpeRecept(prodEntry, emplacement, -moveQty, true);
                            }
                            break;

                        case "Sortie":

                            string reference = log.Reference;
                            string ref2 = log.Ref2;
                            string qty = moveQty.ToString();
                            // Exits are logged with a negative movement, so stripping the sign
                            // gives the quantity to put back: -4 becomes 4.
                            if (qty.Contains("-")) qty = qty.Replace("-", "");
                            moveQty = Tools.ConvToDecimal3(qty);
                            string price = log.PUA.ToString(CultureInfo.InvariantCulture);
                            string affaire = log.Project;
                            // Quantity and price use invariant formatting, so their decimal point
                            // matches the SQL literal.
                            string query = "DELETE FROM t_sommes WHERE reference = '" + EscapeSql(reference) + "' AND ref2 = '" + EscapeSql(ref2) + "' AND quantite = " + moveQty.ToString(CultureInfo.InvariantCulture) + " AND prix = " + price.ToString() + " AND affaire = '" + EscapeSql(affaire) + "'";
                            int result = m_GSM.NonQuery(query);
                            if (result != 0) m_GSM.Error();
                            CProduct prod = m_GSM.GetProductById(log.ID_prod);
                            if (prod != null)
                            {
                                prod.Comment = commentary;
                                m_GSM.PlaceExpeRecept(prod, emplacement, moveQty, true);
                            }
                            break;
                    }
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Undoes one move, for SU_ logins only and with a required comment. Exactly two selected
        /// move lines of the same reference are needed. The negative line gives the original source
        /// and quantity, and the positive line the destination. MoveProduct2 is then called with
        /// the destination box as source, so a move of 5 from A to B sends 5 from B back to A.
        /// Nothing moves if either box row is missing.
        /// </summary>
        public static void DeplacementInverseFromLogbook(LibGSM m_GSM, DataGridView DGV)
        {
            if (!CConfig.LoginUser.Contains("SU_"))
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }
                decimal moveQty = 0;
            string fromEmplacement = "";
            string toEmplacement = "";

            FendatraMessageForm f = new FendatraMessageForm();
            string commentary = f.GetString2("Commentaire ?", "");
            if (commentary == "")
            {
                MessageBox.Show("Vous devez indiquer un commentaire");
                return;
            }

            List<CLogbook> lstLog = new List<CLogbook>();

            m_GSM.Open();

            foreach (DataGridViewRow row in DGV.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);
                CLogbook log = m_GSM.GetLogbookById(id);
                // Only move lines are kept. Other selected lines are ignored rather than refused,
                // as long as exactly two move lines remain.
                if (log.Type == "DEPL" || log.Type == "Deplacement") lstLog.Add(log);
            }

            if(lstLog.Count != 2)
            {
                MessageBox.Show("Vous devez sélectionner les deux lignes correspondant au déplacement (mouvement positif et négatif)");
                return;
            }

            moveQty = 0;
            fromEmplacement = "";
            toEmplacement = "";
            CProduct prod = null;
            string reference = "";
            bool correct = true;
            foreach (CLogbook log in lstLog)
            {
                if (reference == "") reference = log.Reference;
                else
                {
                    if(reference != log.Reference)
                    {
                        correct = false;
                    }
                }
            }
            if(!correct)
            {
                MessageBox.Show("Les lignes sélectionnées ne correspondent pas au même référence");
                return;
            }

            prod = m_GSM.GetProductByReference(reference);
            if (prod != null)
            {
                prod.Comment = commentary;
                foreach (CLogbook log in lstLog)
                {
                    // The negative line is the source: its place is kept, and its quantity without
                    // the sign, so -5 gives 5.
                    if (log.Mouvement < 0)
                    {
                        string qty = log.Mouvement.ToString().Replace("-", "");
                        moveQty = Tools.ConvToDecimal3(qty);
                        fromEmplacement = log.Emplacement;
                    }
                    else
                        toEmplacement = log.Emplacement;
                }

                
                CBox fromEmplacementBox = m_GSM.GetBoxByLocation(fromEmplacement, prod.Reference);
                CBox toEmplacementBox = m_GSM.GetBoxByLocation(toEmplacement, prod.Reference);
                if (fromEmplacementBox != null && toEmplacementBox != null)
                    m_GSM.MoveProduct2(toEmplacementBox, fromEmplacementBox, moveQty, true, null, commentary);
            }
            else
                MessageBox.Show("Problème durant la récpération du produit");

            m_GSM.Close();
        }

        /// <summary>
        /// Reads the stored quantity of the reference at that place within its own Open and Close.
        /// It returns false with a message when that quantity is below qty; an equal quantity is
        /// enough.
        /// </summary>
        public static bool CheckQty(LibGSM m_GSM, string reference, string emplacement, decimal qty)
        {
            m_GSM.Open();
            string query = "SELECT quantite FROM t_places WHERE reference = '" + EscapeSql(reference) + "' AND emplacement = '" + EscapeSql(emplacement) + "'";
            decimal qtyCheck = Tools.ConvToDecimal3(m_GSM.GetValue(query));
            m_GSM.Close();
            if (qtyCheck < qty)
            {
                MessageBox.Show("Pas assez de produit en stock");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a picking sheet and, when every line is valid, moves the listed stock to one
        /// destination place. Reading starts after the header line containing Référence GSM, and
        /// each row gives the reference (column 0), quantity (5) and source place (6). A row fails
        /// if the place is not a custom place, the reference is not stored there, or the stored
        /// quantity is lower. Any failure lists all the errors in a numbered spreadsheet and moves
        /// nothing.
        /// </summary>
        public static void ImportPicking(LibGSM m_GSM, UserControl uc)
        {
            OpenFileDialog file1 = new OpenFileDialog();
            file1.ShowDialog();
            string fileText = file1.FileName;
            if (fileText == "") return;

            int result = CExcelDoc.ConvertExcelToCSV(fileText, ';');
            if (result != 0) return;

            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE, Encoding.UTF8);

            bool startRead = false;
            List<string> lstError = new List<string>();
            Dictionary<string, string> moveDict = new Dictionary<string, string>();
            m_GSM.Open();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();

                if (line.Contains("Référence GSM"))
                {
                    startRead = true;
                    continue;
                }
                else
                {
                    if (startRead)
                    {
                        string[] convertString = line.Split(';');
                        string reference = convertString[0];
                        decimal qty = Tools.ConvToDecimal3(convertString[5]);
                        string placeEmplacement = convertString[6];

                        // Fully blank rows are skipped rather than reported.
                        if (reference == "" && qty == 0 && placeEmplacement == "")
                            continue;

                        string queryIsPlace = "SELECT ID FROM t_custom_places WHERE place = '" + EscapeSql(placeEmplacement) + "'";
                        object isExist = m_GSM.GetValue(queryIsPlace);
                        if (isExist == null)
                        {
                            lstError.Add("L'emplacement '" + placeEmplacement + "' n'existe pas dans la base de données");
                            continue;
                        }

                        string query = "SELECT ID FROM t_places WHERE reference = '" + EscapeSql(reference) + "' AND emplacement = '" + EscapeSql(placeEmplacement) + "'";
                        object obj = m_GSM.GetValue(query);

                        if(obj == null)
                        {
                            lstError.Add("La référence GSM '" + reference + "' n'est pas présente à l'emplacement '" + placeEmplacement + "'");
                            continue;
                        }

                        // Sufficiency is checked in SQL: quantite must be at least the requested
                        // amount, written with a dot decimal.
                        string query2 = "SELECT ID FROM t_places WHERE reference = '" + EscapeSql(reference) + "' AND emplacement = '" + EscapeSql(placeEmplacement) + "' AND quantite >= "+qty.ToString(CultureInfo.InvariantCulture);
                        object isEnought = m_GSM.GetValue(query2);

                        if(isEnought == null)
                        {
                            lstError.Add("L'emplacement '" + placeEmplacement + "' ne contient pas assez de quantité pour la référence '" + reference + "'");
                            continue;
                        }

                        // Only the first valid line for a reference is kept, packed as place(qty)
                        // such as A01(3); later lines for it are ignored.
                        if (!moveDict.ContainsKey(reference)) moveDict.Add(reference, placeEmplacement + "(" + qty.ToString() + ")");
                        continue;
                    }
                }
            }
            sr.Close();

            if(lstError.Count > 0)
            {
                MessageBox.Show("Des erreurs ont été remarquées dans le fichier importé");
                // The error list goes to a numbered ERREUR_IMPORT_PICKING file under DOC, one
                // error per row.
                ExpeRecepPrintClass.m_CounterFile = "ERREUR_IMPORT_PICKING.txt";
                Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
                int tmpCount = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
                if (tmpCount == 0) tmpCount = 1;
                string finalFile = Directory.GetCurrentDirectory() + "\\DOC\\ERREUR_IMPORT_PICKING_" + tmpCount.ToString("00000");

                CExcelDoc excelDoc = new CExcelDoc();
                result = excelDoc.StartExcelDocument2("ERREUR_IMPORT_PICKING.xls", finalFile, ".xls", false);
                excelDoc.ShowDocument(true);

                int x = 1;
                int y = 1;
                foreach (string excelStr in lstError)
                {
                    excelDoc.Write2(x, y, excelStr);
                    x++;
                }


                excelDoc.CloseExcelDocument(false);
                Tools.Launcher(excelDoc.m_FileName);
            }
            else
                ExecuteImportPicking(m_GSM, moveDict);

            m_GSM.Close();


        }

        /// <summary>
        /// Asks for the destination, which is resolved through PlaceChangedEvravia with the
        /// connection kept open. Each packed place(qty) entry is then moved from its source row to
        /// the destination. A cancelled destination stops before any move.
        /// </summary>
        private static void ExecuteImportPicking(LibGSM m_GSM, Dictionary<string, string> moveDict)
        {
            FendatraMessageForm f = new FendatraMessageForm();
            string place = f.GetString2("Emplacement", "");
            string validPlace = "";

            var res = PlaceChangedEvravia(place, m_GSM, true);

            validPlace = res != null ? res.Item1 : null;

            if (validPlace == null)
            {
                MessageBox.Show("Import annulé");
                return;
            }

            if (moveDict.Count > 0)
            {
                foreach (KeyValuePair<string, string> pair in moveDict)
                {
                    string reference = pair.Key;
                    string emplacement = pair.Value;
                    string qty = "";
                    // Unpacks the place(qty) text built by ImportPicking: A01(3) gives place A01
                    // and quantity 3.
                    string[] convertString = emplacement.Split('(');
                    emplacement = convertString[0];
                    qty = convertString[1];
                    qty = qty.Replace(")", "");

                    CBox fromBox = m_GSM.GetBoxByLocation(emplacement, reference);
                    CBox toBox = m_GSM.GetBoxByLocation(validPlace, reference);
                    // A missing destination row is created with quantity 0 and read back by the
                    // highest t_places ID, so MoveProduct2 gets a box that has its database ID.
                    if (toBox == null)
                    {
                        toBox = new CBox();
                        toBox._date = DateTime.Now;
                        toBox.reference = reference;
                        toBox.emplacement = validPlace;
                        toBox.quantite = 0;
                        m_GSM.InsertBox(toBox);
                        int id = m_GSM.GetMaxID("t_places");
                        toBox = m_GSM.GetBoxByID(id);
                    }

                    m_GSM.MoveProduct2(fromBox, toBox, Tools.ConvToDecimal3(qty), true, "", "");
                }
                MessageBox.Show("import terminé");
            }
            else
                MessageBox.Show("Aucun mouvement à réaliser");
        }

        /// <summary>
        /// Writes the place grid to a numbered EXPORT_EMPLACEMENT spreadsheet, one row per grid
        /// row, taking cells 1 to 9. The color that ColorPlaceEvravia set on cell 7 is turned back
        /// into a status text.
        /// </summary>
        public static void ExportPlace(DataGridView DGV)
        {
            ExpeRecepPrintClass.m_CounterFile = "EXPORT_EMPLACEMENT.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int tmpCount = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (tmpCount == 0) tmpCount = 1;
            string finalFile = Directory.GetCurrentDirectory() + "\\DOC\\EXPORT_EMPLACEMENT_" + tmpCount.ToString("00000");

            CExcelDoc excelDoc = new CExcelDoc();
            int result = excelDoc.StartExcelDocument2("EXPORT_EMPLACEMENT.xls", finalFile, ".xls", false);

            int x = 1;
            int y = 1;

            excelDoc.Write2(x, y, "Référence GSM");
            y++;
            excelDoc.Write2(x, y, "Désignation");
            y++;
            excelDoc.Write2(x, y, "Ref Evravia");
            y++;
            excelDoc.Write2(x, y, "Ref Fabricant");
            y++;
            excelDoc.Write2(x, y, "Ref Fournisseur");
            y++;
            excelDoc.Write2(x, y, "Fournisseur");
            y++;
            excelDoc.Write2(x, y, "Emplacement");
            y++;
            excelDoc.Write2(x, y, "Statut");
            y++;
            excelDoc.Write2(x, y, "Quantite");
            y++;
            excelDoc.Write2(x, y, "PUA");
            x++;
            y = 1;
            foreach (DataGridViewRow row in DGV.Rows)
            {
                excelDoc.Write2(x, y++, row.Cells[1].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[2].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[3].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[4].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[5].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[6].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[7].Value.ToString());
                // The status column comes from the cell's color, with RESERVEE written for orange.
                Color c = row.Cells[7].Style.BackColor;
                if (c == Color.Red)
                    excelDoc.Write2(x, y++, m_StatutNonDispo);
                if (c == Color.Green)
                    excelDoc.Write2(x, y++, m_StatutDispo);
                if (c == Color.Orange)
                    excelDoc.Write2(x, y++, "RESERVEE");
                excelDoc.Write2(x, y++, row.Cells[8].Value.ToString());
                excelDoc.Write2(x, y++, row.Cells[9].Value.ToString());
                y = 1;
                x++;
            }
            excelDoc.CloseExcelDocument(false);

            Tools.Launcher(excelDoc.m_FileName);
        }

        /// <summary>
        /// Template file and name stem that ExportCompo uses for its numbered output files.
        /// </summary>
        public static string m_Model = "EXPORT_COMPO.xls";
        public static string m_ModelCF = "EXPORT_COMPO";
        /// <summary>
        /// Product whose label pd_PrintList draws. ExecuteCompo sets it just before printing, and
        /// it keeps that value for later calls.
        /// </summary>
        public static CProduct m_Prod = null;

    }
}
