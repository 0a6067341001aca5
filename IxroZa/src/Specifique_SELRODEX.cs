/*
 * Static helpers for a stock and purchase-order workflow that runs on a LibGSM database connection
 * and WinForms dialogs. The search methods match a user's text against t_produits and show the
 * matching products in a picker. The order methods do several jobs: they store order lines in
 * t_colis, fill an Excel order template, and book received quantities into boxes, lots, products
 * and the logbook. Several methods read a query result as one flat list of column values and walk
 * it with a state counter, so each SELECT's column order and count decide which field lands where.
 * Order counters and choice lists are kept in text files in the current directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// The class holds no fields, so each method gets its state from its arguments, the database,
    /// the grid or the files in the working directory.
    /// </summary>
    public static class Specifique_SELRODEX
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal; for
        /// example O'Neil becomes O''Neil. A null input returns null, and string concatenation
        /// turns that null into an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Finds products whose Ref2, Ref3 or Ref4 column contains the input. It then loads each
        /// match and lets the user pick one in F_CustomSelect. The chosen product comes from
        /// GetProductSelrodex. When nothing matches, the method closes the connection and returns
        /// null without showing the dialog.
        /// </summary>
        public static CProduct RefSearch(string saisie, LibGSM m_GSM)
        {
            CProduct res = null;
            m_GSM.Open(null);
            string safe = EscapeSql(saisie);
            // The escaped text is wrapped in % on both sides, so it matches anywhere in the value;
            // for example "12" matches both "A120" and "X-12".
            string sql = "SELECT Reference FROM t_produits WHERE Ref2 LIKE '%" + safe + "%' OR Ref3 LIKE '%" + safe + "%' OR Ref4 LIKE '%" + safe + "%'";
            List<object> list = m_GSM.ExecuteReader(sql);
            if (list.Count > 0)
            {
                List<string> list_references = new List<string>();
                // Several t_produits rows can share a Reference, so repeated values are collapsed
                // and each reference is listed once in the picker.
                foreach (object o in list)
                {
                    if (!list_references.Contains(o.ToString())) list_references.Add(o.ToString());
                }
                List<string> products = new List<string>();
                foreach (string s in list_references)
                {
                    // A reference that no longer resolves to a product is dropped silently, so the
                    // picker can show fewer lines than the query returned.
                    CProduct p = m_GSM.GetProductByReference(s);
                    if (p != null)
                    {
                        // Each picker line has the form "Reference | Ref[0] | Ref[1] | Ref[2] |
                        // Designation | Fournisseur". The picker receives these lines and returns
                        // a product through GetProductSelrodex.
                        string m = p.Reference + " | ";
                        m += p.Ref[0] + " | ";
                        m += p.Ref[1] + " | ";
                        m += p.Ref[2] + " | ";
                        m += p.Designation + " | ";
                        m += p.Fournisseur;
                        products.Add(m);
                    }
                }
                F_CustomSelect f = new F_CustomSelect();
                f.Set(m_GSM, products);
                f.ShowDialog();
                res = f.GetProductSelrodex();
                return res;
            }
            else
            {
                m_GSM.Close();
                return null;
            }
        }

        /// <summary>
        /// Follows the same flow as RefSearch, but matches the input anywhere in Designation
        /// instead of the three reference columns.
        /// </summary>
        public static CProduct DesignationSearch(string saisie, LibGSM m_GSM)
        {
            CProduct res = null;
            m_GSM.Open(null);
            string sql = "SELECT Reference FROM t_produits WHERE Designation LIKE '%" + EscapeSql(saisie) + "%'";
            List<object> list = m_GSM.ExecuteReader(sql);
            if (list.Count > 0)
            {
                List<string> list_references = new List<string>();
                foreach (object o in list)
                {
                    if (!list_references.Contains(o.ToString())) list_references.Add(o.ToString());
                }
                List<string> products = new List<string>();
                foreach (string s in list_references)
                {
                    CProduct p = m_GSM.GetProductByReference(s);
                    if (p != null)
                    {
                        string m = p.Reference + " | ";
                        m += p.Ref[0] + " | ";
                        m += p.Ref[1] + " | ";
                        m += p.Ref[2] + " | ";
                        m += p.Designation + " | ";
                        m += p.Fournisseur;
                        products.Add(m);
                    }
                }
                F_CustomSelect f = new F_CustomSelect();
                f.Set(m_GSM, products);
                f.ShowDialog();
                res = f.GetProductSelrodex();
                return res;
            }
            else
            {
                m_GSM.Close();
                return null;
            }
        }

        /// <summary>
        /// Builds the next order number in the form "H&lt;yy&gt;-&lt;month&gt;-&lt;nn&gt;" from the
        /// last value stored in NUM_COMMANDE.txt. The result is not saved; SetOrderNum must be
        /// called to make it the new last value. The stored value needs at least two dashes,
        /// because strs[2] is read unchecked.
        /// </summary>
        public static string GenerateNextOrderNum()
        {
            string res = "";
            string year = DateTime.Now.Year.ToString();
            string month = DateTime.Now.Month.ToString();
            // Keeps the last two digits of the four-digit year. The month is not padded, so month
            // 5 gives "5" and month 11 gives "11".
            year = year.Substring(2, 2);
            string lastnum = Persistant.Get(Environment.CurrentDirectory + "\\NUM_COMMANDE.txt");
            if (lastnum == null || lastnum == "")
            {
                // With no stored value, numbering starts at 01 for the current year and month.
                res = "H" + year + "-" + month + "-01";
                return res;
            }
            // Only the third dash-separated part is reused. It continues from the stored value
            // whatever year and month it carried; for example a stored "H24-3-07" becomes
            // "H<current yy>-<current month>-08".
            string[] strs = lastnum.Split('-');
            string dec = strs[2];
            int num = Tools.ConvToInt(dec);
            num++;
            dec = num.ToString();
            // Values below 10 are padded to two digits, for example 8 becomes "08". From 100
            // upward the part simply grows to three digits.
            if (dec.Length == 1) dec = "0" + dec;
            res = "H" + year + "-" + month + "-" + dec;
            return res;
        }

        /// <summary>
        /// Writes the value that GenerateNextOrderNum reads next time from the same file.
        /// </summary>
        public static void SetOrderNum(string value)
        {
            Persistant.Set(Environment.CurrentDirectory + "\\NUM_COMMANDE.txt", value);
        }

        /// <summary>
        /// Prints a purchase order to Excel. It looks up the supplier and chooses the language and
        /// payment text, then asks for four choices from list files and whether TVA applies. It
        /// then fills the FR or EN template, writes one line for each t_colis record of the order,
        /// fills in the totals, closes the workbook and opens it.
        /// </summary>
        public static void PrintOrder(LibGSM m_GSM, COrder Op, Form f)
        {
            string paiement_fr = "à 45 jours fin de mois de la date de facturation";
            string paiement_en = "45 days from the end of the month of the invoice date";
            string paiement = "";
            bool mode_FR = true;
            m_GSM.Open(null);
            CContactGSM supplier = m_GSM.GetSupplierByCompany(Op.fournisseur);
            m_GSM.Close();
            if (supplier != null)
            {
                // Fax is used as the language switch and Poste as custom payment text. An empty
                // Poste falls back to the default French or English terms. Any other Fax value
                // uses the French template and leaves the payment placeholder empty.
                switch (supplier.Fax)
                {
                    case "FR":
                        if (supplier.Poste != "")
                        {
                            paiement = supplier.Poste;
                            mode_FR = true;
                        }
                        else
                        {
                            paiement = paiement_fr;
                            mode_FR = true;
                        }
                        break;
                    case "EN":
                        if (supplier.Poste != "")
                        {
                            paiement = supplier.Poste;
                            mode_FR = false;
                        }
                        else
                        {
                            paiement = paiement_en;
                            mode_FR = false;
                        }
                        break;
                    default:
                        mode_FR = true;
                        break;
                }
            }
            else
            {
                // An unknown supplier stops the method before any dialog opens or the counter
                // changes.
                MessageBox.Show("Le fournisseur de la commande n'est pas connu dans la base de données");
                return;
            }
            // Each dialog offers the lines of a text file. An empty choice is not rejected, so the
            // placeholder is simply replaced with whatever GetString returns.
            FendatraSelectCombo f1 = new FendatraSelectCombo();
            f1.SetFromFile(Environment.CurrentDirectory + "\\ADRESSE_LIVRAISON.txt", "Adresse de livraison", "Sélection", false);
            f1.ShowDialog();
            string adresse = f1.GetString(false);
            FendatraSelectCombo f2 = new FendatraSelectCombo();
            f2.SetFromFile(Environment.CurrentDirectory + "\\INCOTERM.txt", "Incoterm", "Sélection", false);
            f2.ShowDialog();
            string incoterm = f2.GetString(false);
            FendatraSelectCombo f3 = new FendatraSelectCombo();
            f3.SetFromFile(Environment.CurrentDirectory + "\\CHEF_PROJET.txt", "Chef de projet", "Sélection", false);
            f3.ShowDialog();
            string chef_projet = f3.GetString(false);
            FendatraSelectCombo f4 = new FendatraSelectCombo();
            f4.SetFromFile(Environment.CurrentDirectory + "\\RESPONSABLE.txt", "Responsable", "Sélection", false);
            f4.ShowDialog();
            string responsable = f4.GetString(false);
            /* Récupération de l'index commande */
            ExpeRecepPrintClass.m_CounterFile = "BC.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num_doc = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num_doc == 0) num_doc = 1;

            /* Affichage des messages */
            bool tva = true;
            // The answer only controls the printed TVA rate (0% or 20%) and the printed TVA amount
            // further down.
            if (!Local.MyQuestion(f, "TVA ?", false)) tva = false;

            // The output goes under DOC in the working directory, named after the order code.
            string path = Directory.GetCurrentDirectory() + "\\DOC\\" + Op.code;
            CExcelDoc doc = new CExcelDoc();
            if (mode_FR) doc.StartExcelDocument2("BC-FR.xls", path, ".xls", false);
            else doc.StartExcelDocument2("BC-EN.xls", path, ".xls", false);
            doc.ShowDocument(true);
            doc.Replace("§DATE§", Op.creation.ToShortDateString(), true);
            doc.Replace("§RAISONSOCIALE§", supplier.Societe, true);
            doc.Replace("§ADRESSE§", supplier.Adresse, true);
            doc.Replace("§CODEPOSTAL§", supplier.Code, true);
            doc.Replace("§VILLE§", supplier.Ville, true);
            doc.Replace("§NOM§", supplier.Nom + " " + supplier.Prenom, true);
            doc.Replace("§MAIL§", supplier.Mail, true);
            // The leading apostrophe makes Excel keep the value as text, for example a phone
            // number keeps its leading zero.
            doc.Replace("§TELEPHONE§", "'" + supplier.Tel1, true);
            doc.Replace("§NUM_CMD§", Op.client, true);
            doc.Replace("§NUMDEVIS§", "'" + Op.custom[0], true);
            doc.Replace("§EMETTEUR§", "'" + Op.custom[1], true);
            doc.Replace("§ADRESSELIVRAISON§", adresse, true);
            doc.Replace("§PAIEMENT§", paiement, true);
            doc.Replace("§INCOTERM§", incoterm, true);
            doc.Replace("§CHEFPROJET§", chef_projet, true);
            doc.Replace("§RESPONSABLE§", responsable, true);
            if (!tva) doc.Replace("§TVA§", "0%", true);
            else doc.Replace("§TVA§", "20%", true);
            // x starts at 15 and moves on by one for each t_colis record. y picks the position of
            // each field on that line.
            int x = 15;
            int y = 2;
            double ht = 0;
            double tva_ht = 0;
            double ttc = 0;

            /* Boucle pour séparer matériels */
            string sql = "SELECT * FROM t_colis WHERE operation = " + Op.id;
            m_GSM.Open();
            List<object> list_colis = m_GSM.ExecuteReader(sql);
            if (list_colis != null)
            {
                if (list_colis.Count > 0)
                {
                    int state = 0;
                    string def, desi, qty1;
                    def = desi = qty1 = "";
                    decimal pu;
                    pu = 0;
                    foreach (object o in list_colis)
                    {
                        switch (state)
                        {
                            case 0:
                                state++;
                                break;
                            case 1:
                                state++;
                                break;
                            case 2:
                                // When the reference has no product, the raw reference is printed
                                // and the quantity and designation cells stay blank.
                                CProduct p = m_GSM.GetProductByReference(o.ToString());
                                def = p != null ? p.Ref[0] + " | " + p.Ref[1] : o.ToString();
                                qty1 = p != null ? p.Ref[2] : "";
                                desi = p != null ? p.Designation : "";
                                y = 4;
                                doc.Write(x, y, def);
                                y = 5;
                                doc.Write(x, y, qty1);
                                y = 6;
                                doc.Write(x, y, desi);
                                state++;
                                break;
                            case 3:
                                y = 8;
                                // The state-3 value is kept as pu so the next column can be
                                // multiplied by it.
                                pu = Tools.ConvToDecimal3(o);
                                doc.Write(x, y, o.ToString());
                                state++;
                                break;
                            case 4:
                                y = 9;
                                // Adds the line total to the running subtotal. For example, pu
                                // 12.5 with a next column of 4 adds 50 to ht.
                                ht += Tools.ConvToDouble(pu) * Tools.ConvToDouble(o);
                                doc.Write(x, y, o.ToString());
                                state++;
                                break;
                            case 5:
                                state++;
                                break;
                            case 6:
                                y = 2;
                                doc.Write(x, y, o.ToString());
                                state++;
                                break;
                            case 7:
                                y = 3;
                                doc.Write(x, y, o.ToString());
                                y = 7;
                                // Every line gets the order's delivery date.
                                doc.Write(x, y, Op.livraison.ToShortDateString());
                                x++;
                                state = 0;
                                break;
                        }
                    }
                }
            }
            m_GSM.Close();

            /* Utilisation du document */
            tva_ht = Tools.ConvToDouble(ht) * 0.2;
            ttc = ht + tva_ht;
            doc.Replace("§HT§", ht.ToString(), true);
            if (!tva) doc.Replace("§TVA_HT§", "0", true);
            else doc.Replace("§TVA_HT§", tva_ht.ToString(), true);

            /* fermeture du document Excel */
            doc.CloseExcelDocument(false);
            // The file is launched only after the workbook is closed, so the viewer opens the
            // saved result.
            Tools.Launcher(doc.m_FileName, true);
        }

        /// <summary>
        /// Books the received quantities from the order grid. The grid uses the ten-column layout
        /// that DataToForm builds with create set to false: 0 t_colis ID, 2 reference, 3 ordered
        /// quantity, 4 unit price, 5 project, 6 lot, 8 received so far, 9 quantity being entered
        /// now. For each row that is not yet complete, the method asks for a location and then
        /// updates the box, the lot, t_colis, the product and the logbook.
        /// </summary>
        public static void ExecuteOrder(LibGSM m_GSM, DataGridView DGV, int OrderId)
        {
            /* ouverture base de données */
            m_GSM.Open();
            int err = 0;
            COrder ord = m_GSM.GetOrder(OrderId);
            if (ord != null)
            {
                foreach (DataGridViewRow row in DGV.Rows)
                {
                    int id = Tools.ConvToInt(row.Cells[0].Value);
                    string reference = row.Cells[2].Value.ToString();
                    string projet = row.Cells[5].Value.ToString();
                    string lot = row.Cells[6].Value.ToString();
                    decimal qty = Tools.ConvToDecimal3(row.Cells[3].Value);
                    decimal pua = Tools.ConvToDecimal3(row.Cells[4].Value);
                    decimal reel = Tools.ConvToDecimal3(row.Cells[8].Value);
                    decimal inputQty = Tools.ConvToDecimal3(row.Cells[9].Value);
                    // Rows whose received quantity already equals the ordered quantity are skipped
                    // without a dialog.
                    if (qty == reel) continue;
                    CProduct prod = m_GSM.GetProductByReference(reference);
                    if (prod != null)
                    {
                        FendatraSelectCombo f = new FendatraSelectCombo();
                        f.SetFromFile(Environment.CurrentDirectory + "\\EMPLACEMENT.txt", "Choisissez l'emplacement pour la référence : " + reference, "Sélection", false);
                        f.ShowDialog();
                        string place = f.GetString(false);
                        // An empty location stops the whole loop. Rows booked before this one stay
                        // booked.
                        if (place == "")
                        {
                            MessageBox.Show("Vous devez renseigner un emplacement");
                            m_GSM.Close();
                            return;
                        }
                        CBox box = null;
                        // An existing box for the same location and reference is topped up.
                        // Otherwise a new box is created holding just the entered quantity.
                        box = m_GSM.GetBoxByLocation(place, reference);
                        if (box == null)
                        {
                            box = new CBox();
                            box.reference = reference;
                            box.quantite = inputQty;
                            box.emplacement = place;
                            box._date = DateTime.Now;
                            err = m_GSM.InsertBox(box);
                            if (err != 0) m_GSM.Error();
                        }
                        else
                        {
                            decimal new_qty = box.quantite + inputQty;
                            err = m_GSM.UpdateBoxQty(box.id, new_qty, null);
                            if (err != 0) m_GSM.Error();
                        }
                        CLot Lot = new CLot();
                        Lot.Dlc = DateTime.Now;
                        Lot.Reference = reference;
                        Lot.Qty = inputQty;
                        // The lot name is stored as "project | lot"; AttributionNoSerie later
                        // splits this back on '|'. After the insert, Nom is reset to the bare lot
                        // name, which is the value that reaches InsertLogbook3.
                        Lot.Nom = projet + " | " + lot;
                        err = m_GSM.InsertLot(Lot);
                        if (err != 0) m_GSM.Error();
                        Lot.Nom = lot;
                        // The increment is done in SQL. Reading the column back afterwards makes
                        // cell 8 show the stored total rather than a locally computed one. The
                        // invariant culture writes decimals with a '.', for example 2.5.
                        string sql = "UPDATE t_colis SET reel = reel + " + inputQty.ToString(CultureInfo.InvariantCulture) + " WHERE ID = " + id;
                        err = m_GSM.NonQuery(sql);
                        if (err != 0) m_GSM.Error();
                        string sql2 = "SELECT reel FROM t_colis WHERE ID = " + id;
                        object value = m_GSM.GetValue(sql2, true);
                        row.Cells[8].Value = value.ToString();
                        prod.Project = projet;
                        prod.Emplacement = place;
                        prod.Comment = ord.code;
                        prod.PUA = pua;
                        // The quantity and prices are changed on the in-memory product first, then
                        // written in a single UpdateProduct call.
                        prod.Quantite += inputQty;
                        if (err != 0) m_GSM.Error();
                        /* inscription dans le Logbook */
                        err = m_GSM.InsertLogbook3("Entree_" + ord.id, prod, inputQty, "", Lot, null, null, null);
                        /* mise a jour des prix */
                        prod.UpdateTotalPrices(inputQty);
                        err = m_GSM.UpdateProduct(prod);
                        // Turns the row green once its received quantity has reached the ordered
                        // quantity.
                        CheckRow(row);
                    }
                }
            }
            else MessageBox.Show("Impossible de récupérer la commande");
            m_GSM.Close();
        }

        /// <summary>
        /// Colours a row lime when the "Quantité" and "Reel" columns hold equal amounts. Otherwise
        /// it leaves the row's colour unchanged.
        /// </summary>
        public static void CheckRow(DataGridViewRow row)
        {
            decimal qty;
            qty = 0;
            qty = Tools.ConvToDecimal3(row.Cells["Quantité"].Value);
            decimal reel = 0;
            reel = Tools.ConvToDecimal3(row.Cells["Reel"].Value);
            if (qty == reel) row.DefaultCellStyle.BackColor = System.Drawing.Color.Lime;
        }

        /// <summary>
        /// Turns a flat list of eight values per t_colis record into grid rows. The values come in
        /// the order ID, ID, reference, quantity, price, received, project, lot. With create set to
        /// true it adds eight cells; otherwise it adds ten, with the received amount and a 0 input
        /// column that ExecuteOrder reads.
        /// </summary>
        public static void DataToForm(LibGSM m_GSM, List<object> List, DataGridView DGV, bool create = true)
        {
            string gsm_id = "";
            string id = "";
            string reference = "";
            string qty = "";
            string pu = "";
            string reel = "";
            string project = "";
            string lot = "";
            int state = 0;
            foreach (object o in List)
            {
                switch (state)
                {
                    case 0:
                        gsm_id = o.ToString();
                        state++;
                        break;
                    case 1:
                        id = o.ToString();
                        state++;
                        break;
                    case 2:
                        reference = o.ToString();
                        state++;
                        break;
                    case 3:
                        qty = o.ToString();
                        state++;
                        break;
                    case 4:
                        pu = o.ToString();
                        state++;
                        break;
                    case 5:
                        reel = o.ToString();
                        state++;
                        break;
                    case 6:
                        project = o.ToString();
                        state++;
                        break;
                    case 7:
                        lot = o.ToString();
                        CProduct p = m_GSM.GetProductByReference(reference);
                        // The product must exist, because its Designation and Ref[2] are read
                        // without a null check.
                        if (create) DGV.Rows.Add(gsm_id, p.Designation, reference, qty, pu, project, lot, p.Ref[2]);
                        else DGV.Rows.Add(gsm_id, p.Designation, reference, qty, pu, project, lot, p.Ref[2], reel, 0);
                        state = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a new order line to the grid after asking for a project and a lot. The projects
        /// come from the distinct Societe values in t_affaires; the lots come from LOT.txt. Either
        /// choice left empty cancels the add. The row follows the eight-cell layout that DataToForm
        /// uses with create set to true.
        /// </summary>
        public static void AddItemToOrder(LibGSM m_GSM, DataGridView DGV, CInfoItemOrder info)
        {
            FendatraSelectCombo f = new FendatraSelectCombo();
            m_GSM.Open();
            List<string> list = m_GSM.FillMyList("SELECT DISTINCT Societe FROM t_affaires", 0);
            m_GSM.Close();
            f.SetAutoComplete(true);
            f.Set(list, "Projet ?", "Sélection");
            f.ShowDialog();
            string project = f.GetString(false);
            if (project == "")
            {
                MessageBox.Show("Vous devez choisir un projet");
                return;
            }
            FendatraSelectCombo f2 = new FendatraSelectCombo();
            f2.SetAutoComplete(true);
            f2.SetFromFile(Environment.CurrentDirectory + "\\LOT.txt", "Lot ?", "Sélection", false);
            f2.ShowDialog();
            string lot = f2.GetString(false);
            if (lot == "")
            {
                MessageBox.Show("Vous devez choisir un lot");
                return;
            }
            m_GSM.Open();
            CProduct p = m_GSM.GetProductByReference(info.m_Reference);
            m_GSM.Close();
            // The first cell is 0 here, where rows loaded by DataToForm carry a t_colis ID. The
            // product must exist because Ref[2] is read from it.
            DGV.Rows.Add(0, info.m_Designation, info.m_Reference, info.m_Quantite, info.m_Prix, project, lot, p.Ref[2]);
        }

        /// <summary>
        /// Inserts one t_colis line and returns the NonQuery result, which the other methods treat
        /// as success when it is 0. Decimals are written in the invariant culture, so 2.5 is always
        /// "2.5" whatever the locale.
        /// </summary>
        public static int InsertColis(LibGSM m_GSM, int operation, string reference, decimal qte, decimal prix, string projet, string lot, decimal reel)
        {
            m_GSM.Open();
            string sql = "INSERT INTO t_colis (operation, reference, quantite, prix, reel, projet, lot)";
            sql += " VALUES ";
            sql += "(" + operation + ",'" + EscapeSql(reference) + "', " + qte.ToString(CultureInfo.InvariantCulture) + ", " + prix.ToString(CultureInfo.InvariantCulture) + ", " + reel.ToString(CultureInfo.InvariantCulture) + ", '" + EscapeSql(projet) + "', '" + EscapeSql(lot) + "')";
            int err = m_GSM.NonQuery(sql);
            m_GSM.Close();
            return err;
        }

        /// <summary>
        /// Recolours every row: lime green when cells 8 and 9 hold equal amounts, orange otherwise.
        /// </summary>
        public static void ColorOrderGlobal(DataGridView DGV)
        {
            foreach (DataGridViewRow row in DGV.Rows)
            {
                decimal qty = Tools.ConvToDecimal3(row.Cells[8].Value);
                decimal reel = Tools.ConvToDecimal3(row.Cells[9].Value);
                if (qty == reel) row.DefaultCellStyle.BackColor = System.Drawing.Color.LimeGreen;
                else row.DefaultCellStyle.BackColor = System.Drawing.Color.Orange;

            }
        }

        /// <summary>
        /// Counts the logbook rows whose column 17 contains "/INVENTAIRE". It sums their quantity
        /// (column 15) and their cost (column 19) and shows the three results. For example, two
        /// matching rows with quantities 3 and 2 and costs 30 and 15 show Lignes 2, Quantité 5 and
        /// Valorisation 45.
        /// </summary>
        public static void ValorisationLogbook(DataGridView DGV)
        {
            string county = "";
            county += "Lignes : ";
            int nb_lignes = 0;
            decimal qty;
            qty = 0;
            decimal total_cost;
            total_cost = 0;
            foreach (DataGridViewRow row in DGV.Rows)
            {
                decimal Qty = Tools.ConvToDecimal3(row.Cells[15].Value);
                string por = row.Cells[17].Value.ToString();
                decimal Cost = Tools.ConvToDecimal3(row.Cells[19].Value);
                if (por.Contains("/INVENTAIRE"))
                {
                    nb_lignes++;
                    qty += Qty;
                    total_cost += Cost;
                }
            }
            county += nb_lignes;
            county += "\r\n";
            county += "Quantité : " + qty;
            county += "\r\n";
            county += "Valorisation : " + total_cost;
            MessageBox.Show(county);

        }

        /// <summary>
        /// Splits one unit off a lot into a new product named "&lt;reference&gt;_&lt;serial&gt;".
        /// It moves one unit out of the original product at the chosen origin location, puts one
        /// into the new product at the chosen destination, and lowers the lot by one. Exactly one
        /// row must be selected. Every failure closes the connection and returns, and any steps
        /// already done stay done.
        /// </summary>
        public static void AttributionNoSerie(LibGSM m_GSM, DataGridView DGV)
        {
            m_GSM.Open();
            if (DGV.SelectedRows.Count <= 0)
            {
                MessageBox.Show("Veuillez sélectionner une ligne");
                m_GSM.Close();
                return;
            }
            if (DGV.SelectedRows.Count > 1)
            {
                MessageBox.Show("Veuillez sélectionner une ligne");
                m_GSM.Close();
                return;
            }
            string lotid = DGV.CurrentRow.Cells[0].Value.ToString();
            string reference = DGV.CurrentRow.Cells[1].Value.ToString();
            string des = DGV.CurrentRow.Cells[2].Value.ToString();
            // Column 2 is expected to hold "project | lot", as ExecuteOrder names lots. Without a
            // '|' in the text, text[1] does not exist.
            string[] text = des.Split('|');
            string project = text[0];
            string lot = text[1];
            project = project.Trim();
            lot = lot.Trim();
            CLot l = m_GSM.GetLotById(Tools.ConvToInt(lotid));
            if (l == null)
            {
                MessageBox.Show("Impossible de récupérer le lot correspondant");
                m_GSM.Close();
                return;
            }
            else
            {
                l.Nom = lot;
            }
            FendatraMessageForm f = new FendatraMessageForm();
            string noserie = f.GetString2("Numéro de série", "");
            if (noserie == "")
            {
                MessageBox.Show("Vos devez renseigner un numéro de série");
                m_GSM.Close();
                return;
            }
            else
            {
                // For example, reference "ABC" with serial "123" gives "ABC_123". If a product
                // with that reference already exists, the method stops.
                string ref_final = reference + "_" + noserie;
                CProduct nofound = m_GSM.GetProductByReference(ref_final);
                if (nofound != null)
                {
                    MessageBox.Show("Le numéro de série existe déjà");
                    m_GSM.Close();
                    return;
                }
                /* Sélection emplacement original */
                FendatraSelectCombo f4 = new FendatraSelectCombo();
                // The origin locations offered are only those where t_places lists the original
                // reference.
                f4.Set("SELECT DISTINCT(emplacement) FROM t_places WHERE reference = '" + EscapeSql(reference) + "'", "Choisissez l'emplacement d'origine pour la référence : " + reference, "Sélection");
                f4.ShowDialog();
                string placeori = f4.GetString(false);
                if (placeori == "")
                {
                    MessageBox.Show("Vous devez renseigner un emplacement d'origine");
                    m_GSM.Close();
                    return;
                }
                /* Sélection emplacement destination */
                FendatraSelectCombo f3 = new FendatraSelectCombo();
                f3.SetFromFile(Environment.CurrentDirectory + "\\EMPLACEMENT.txt",
                    "Choisissez l'emplacement pour la référence : " + ref_final, "Sélection", false);
                f3.ShowDialog();
                string placedest = f3.GetString(false);
                if (placedest == "")
                {
                    MessageBox.Show("Vous devez renseigner un emplacement de destination");
                    m_GSM.Close();
                    return;
                }
                /* récupération de la référence originale */
                CProduct p = m_GSM.GetProductByReference(reference);
                if (p != null)
                {
                    /* create product */
                    CProduct newp = new CProduct();
                    newp.Reference = ref_final;
                    newp.Famille = p.Famille;
                    newp.SousFamille = p.SousFamille;
                    newp.Ref[0] = p.Ref[0];
                    newp.Ref[1] = p.Ref[1];
                    newp.Ref[2] = p.Ref[2];
                    newp.Ref[3] = p.Ref[3];
                    newp.Designation = p.Designation;
                    newp.Fournisseur = p.Fournisseur;
                    newp.Quantite = 0;
                    newp.Mini = p.Mini;
                    newp.Maxi = p.Maxi;
                    newp.Emplacement = placedest;
                    newp.PUA = p.PUA;
                    newp.PTA = newp.PUA;
                    /* Création produit */
                    int res = m_GSM.InsertProduct(newp);
                    if (res != 0)
                    {
                        m_GSM.Error();
                        m_GSM.Close();
                        return;
                    }
                    /* récupération produit après création */
                    CProduct np = m_GSM.GetProductByReference(ref_final);
                    if (np != null)
                    {
                        /* ***SORTIE ORIGINAL*** */
                        p.Project = project;
                        // Both movements carry the same lot object: the original goes out by one
                        // from the origin, and the new product comes in by one at the destination.
                        res = m_GSM.PlaceExpeRecept(p, placeori, -1, true, null, l);
                        if (res != 0)
                        {
                            m_GSM.Error();
                            m_GSM.Close();
                            return;
                        }
                        /* ***ENTREE DESTINATION*** */
                        np.Project = project;
                        res = m_GSM.PlaceExpeRecept(np, placedest, 1, true, null, l);
                        if (res != 0)
                        {
                            m_GSM.Error();
                            m_GSM.Close();
                            return;
                        }
                        // The lot is lowered by one only after both movements have succeeded.
                        res = m_GSM.UpdateLotQty(l.Id, l.Qty - 1, 'X');
                        if (res != 0)
                        {
                            m_GSM.Error();
                            m_GSM.Close();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Impossible de récupérer le produit dans la base de données (2)");
                        m_GSM.Close();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Impossible de récupérer le produit dans la base de données (1)");
                    m_GSM.Close();
                    return;
                }
                m_GSM.Close();
            }
        }

        /// <summary>
        /// Imports product compositions from an Excel file. The file is converted to CSV, and each
        /// row gives a level, a description and a quantity. The reference is the part of the
        /// description before the first '_', looked up in Ref2, then Ref3, then Ref4. A level "1"
        /// row becomes the current parent, and each following row of another level is inserted into
        /// t_compos as a component of that parent.
        /// </summary>
        public static void ImportCompo(LibGSM m_GSM)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.ShowDialog();
            string path = f.FileName;
            if (path == "") return;
            int res = CExcelDoc.ConvertExcelToCSV(path, ';', null);
            if (res != 0) return;
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE, System.Text.Encoding.UTF8);
            string main_comp = "";
            m_GSM.Open();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // Header lines containing "Material" and blank lines are skipped.
                if (line.Contains("Material")) continue;
                if (line == "") continue;
                string[] strs = line.Split(';');
                string level = strs[0];
                string description = strs[1];
                string quantity = strs[2];
                string[] strs2 = description.Split('_');
                string reference = strs2[0];
                CProduct prod = null;
                prod = m_GSM.GetProductByRef2(reference);
                if (prod == null) prod = m_GSM.GetProductByRef3(reference);
                if (prod == null) prod = m_GSM.GetProductByRef4(reference);
                // An unknown reference is reported and skipped. If it is a level "1" row, the
                // components that follow are still attached to the previous parent.
                if (prod == null)
                {
                    MessageBox.Show("Référence " + reference + " introuvable dans la base de données");
                    continue;
                }
                string sql = "";
                if (level == "1")
                {
                    main_comp = prod.Reference;
                }
                else
                {
                    if (main_comp == "")
                    {
                        MessageBox.Show("Impossible de trouver la composition mère");
                        continue;
                    }
                    decimal nombre;
                    // The quantity is tried in the invariant culture first, then in the current
                    // culture. For example, "1.5" parses at once, while "1,5" fails the invariant
                    // parse and can still succeed under a culture that uses comma decimals.
                    if (!decimal.TryParse(quantity, NumberStyles.Float, CultureInfo.InvariantCulture, out nombre)
                        && !decimal.TryParse(quantity, NumberStyles.Float, CultureInfo.CurrentCulture, out nombre))
                    {
                        MessageBox.Show("Quantité " + quantity + " invalide pour la référence " + reference);
                        continue;
                    }
                    sql = "INSERT INTO t_compos (composant, composition, nombre) VALUES ('" + EscapeSql(prod.Reference) + "', '" + EscapeSql(main_comp) + "', " + nombre.ToString(CultureInfo.InvariantCulture) + ")";
                    m_GSM.NonQuery(sql);
                }
            }
            m_GSM.Close();
            sr.Close();
            MessageBox.Show("Importation terminée");
        }

        /// <summary>
        /// Inserts a lot dated now with the given name and quantity. It does not open or close the
        /// connection, so it relies on the state the caller left.
        /// </summary>
        public static void AddLot(LibGSM m_GSM, string reference, decimal qtyToInput, string lotName)
        {
            CLot l = new CLot();
            l.Reference = reference;
            l.Nom = lotName;
            l.Qty = qtyToInput;
            l.Dlc = DateTime.Now;
            m_GSM.InsertLot(l);
        }

        /// <summary>
        /// Asks the user to choose a lot of the reference. It returns -1 when the lots' quantities
        /// add up to 0, and 0 when there are no lot rows or no choice is made. Otherwise it returns
        /// the chosen lot's ID.
        /// </summary>
        public static int DisplayLotToOut(LibGSM m_GSM, string reference, decimal qtyToOut)
        {
            /* lot Id */
            int id = 0;
            /* ouverture base de données */
            m_GSM.Open();
            /* test somme lots */
            string sql = "SELECT SUM(Qty) FROM t_lots WHERE Reference = '" + EscapeSql(reference) + "'";
            if (Tools.ConvToDecimal3(m_GSM.GetValue(sql, true)) == 0)
            {
                m_GSM.Close();
                return -1;
            }
            /* récupération LOTS */
            string sql2 = "SELECT ID, Nom, Qty, Dlc FROM t_lots WHERE Reference = '" + EscapeSql(reference) + "'";
            List<object> lot_list = m_GSM.ExecuteReader(sql2);
            m_GSM.Close();
            List<string> def1 = new List<string>();
            if (lot_list == null) return 0;
            if (lot_list.Count == 0) return 0;
            int state = 0;
            string data = "";
            // The query returns four values per lot. Each line starts with the ID followed by " =>
            // ", which the parsing below relies on.
            foreach (object o in lot_list)
            {
                switch (state)
                {
                    case 0:
                        data = o + " => ";
                        state++;
                        break;
                    case 1:
                        data += "Projet | Lot : " + o + " ";
                        state++;
                        break;
                    case 2:
                        data += "Quantité : " + o + " ";
                        state++;
                        break;
                    case 3:
                        data += "Date réception : " + o;
                        def1.Add(data);
                        state = 0;
                        break;
                }
            }
            F_CustomSelect f = new F_CustomSelect();
            f.Set(m_GSM, def1);
            f.ShowDialog();
            string value = f.GetResult();
            if (value != "")
            {
                // Takes the ID back from the start of the chosen line; for example "42 => Projet |
                // Lot : ..." splits on '=' into "42 ", which trims to 42.
                string[] strs = value.Split('=');
                string idText = strs[0];
                idText = idText.Trim();
                id = Tools.ConvToInt(idText);
            }
            return id;
        }

        /// <summary>
        /// Lowers the in-memory lot by the quantity taken out and stores the new value. Nothing
        /// here stops the result from going below zero.
        /// </summary>
        public static void RemoveLotFromSingleOutput(LibGSM m_GSM, CLot lot, decimal qtyToOut)
        {
            lot.Qty -= qtyToOut;
            m_GSM.UpdateLotQty(lot.Id, lot.Qty, 'X');
        }

        /// <summary>
        /// Returns the lines of EMPLACEMENT.txt as strings, the same file that the location dialogs
        /// read.
        /// </summary>
        public static List<string> GetPlaceOfFile()
        {
            List<object> place_list_data = new List<object>();
            TelneRo.FendatraFile.FileToList(Environment.CurrentDirectory + "\\EMPLACEMENT.txt", place_list_data);
            List<string> place_list_string = new List<string>();
            foreach (object o in place_list_data) place_list_string.Add(o.ToString());
            return place_list_string;
        }

        public static void CreatePlaceInFile(string place)
        {
            // Prefixes a newline so the new location starts on its own line after the last
            // existing one.
            File.AppendAllText(Environment.CurrentDirectory + "\\EMPLACEMENT.txt", Environment.NewLine + place);
        }

        /// <summary>
        /// Imports old stock from a ';'-separated file with at least seven fields per line: gt, ht,
        /// id, qty, date, recipient and location. It books the quantity at that location and
        /// records a lot named "date | recipient". Problem lines are collected and shown together
        /// at the end.
        /// </summary>
        public static void ImportOldQuantite(LibGSM m_GSM)
        {
            List<string> erreurs = new List<string>();
            OpenFileDialog f = new OpenFileDialog();
            f.ShowDialog();
            string path = f.FileName;
            if (path == "")
            {
                MessageBox.Show("Vous devez choisir un fichier");
                return;
            }
            StreamReader s = new StreamReader(path);
            m_GSM.Open();
            while (!s.EndOfStream)
            {
                string line = s.ReadLine();
                string[] strs = line.Split(';');
                // Short lines are reported as incomplete, except blank ones, which are skipped
                // silently.
                if (strs.Length < 7)
                {
                    if (line.Trim() != "") erreurs.Add(line + " => ligne incomplète");
                    continue;
                }
                string gt = strs[0];
                string ht = strs[1];
                string id = strs[2];
                string qty = strs[3];
                string date = strs[4];
                string destinataire = strs[5];
                string emplacement = strs[6];
                object result = null;
                // The three codes are tried in order: gt, then ht, then id. Each one must equal
                // Ref2, Ref3 or Ref4 exactly, and the first code that finds a product wins.
                if (gt != "")
                {
                    string sgt = EscapeSql(gt);
                    string sql = "SELECT ID FROM t_produits WHERE Ref2 = '" + sgt + "' OR Ref3 = '" + sgt + "' OR Ref4 = '" + sgt + "'";
                    result = m_GSM.GetValue(sql, true);
                }
                if (result == null && ht != "")
                {
                    string sht = EscapeSql(ht);
                    string sql = "SELECT ID FROM t_produits WHERE Ref2 = '" + sht + "' OR Ref3 = '" + sht + "' OR Ref4 = '" + sht + "'";
                    result = m_GSM.GetValue(sql, true);
                }
                if (result == null && id != "")
                {
                    string sid = EscapeSql(id);
                    string sql = "SELECT ID FROM t_produits WHERE Ref2 = '" + sid + "' OR Ref3 = '" + sid + "' OR Ref4 = '" + sid + "'";
                    result = m_GSM.GetValue(sql, true);
                }
                if (result == null)
                {
                    erreurs.Add(gt + "," + ht + "," + id + " => impossible de trouver le produit dans la base de données");
                    continue;
                }
                CProduct p = m_GSM.GetProductById(Tools.ConvToInt(result));
                if (p == null)
                {
                    erreurs.Add("Impossible de récupérer le produit dans la base de données");
                    continue;
                }
                /* test emplacement et création si nécessaire */
                List<string> places = GetPlaceOfFile();
                if (!places.Contains(emplacement)) CreatePlaceInFile(emplacement);
                m_GSM.PlaceExpeRecept(p, emplacement, Tools.ConvToDecimal3(qty), true, null, null);
                /* Création du LOT pour traçabilité */
                AddLot(m_GSM, p.Reference, Tools.ConvToDecimal3(qty), date + " | " + destinataire);
            }
            m_GSM.Close();
            s.Close();
            if (erreurs.Count > 0) MessageBox.Show(string.Join("\r\n", erreurs));
        }
    }
    /// <summary>
    /// Holds one item to add to an order grid, as AddItemToOrder reads it.
    /// </summary>
    public class CInfoItemOrder
    {
        /* Variables */
        public string m_Reference = "";
        public string m_Designation = "";
        public decimal m_Quantite = 0;
        public decimal m_Prix = 0;
        public CInfoItemOrder(string reference, string designation, decimal qte, decimal prix)
        {
            m_Reference = reference;
            m_Designation = designation;
            m_Quantite = qte;
            m_Prix = prix;
        }
    }
}
