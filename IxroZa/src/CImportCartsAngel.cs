/*
 * Turns an order PDF into a picking cart after checking stock for each product family. The first
 * twenty lines of the text decide which of three layouts it is, and a matching parser returns the
 * cart name followed by "family|quantity" entries. CheckIfCartPossible runs AddProductsFromFamilly
 * for each entry, which calls CheckProductAvailability and then GetAutoPickingAngel. Those static
 * helpers report through the shared m_ErrorMessage and m_MovePalletMessage fields, so each message
 * must be read right after its call. Pallet moves happen during the check, before the user is
 * asked. If the check passes, one outgoing movement is written for each picked pallet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    class CImportCartsAngel : CImportCarts
    {
        /// <summary>
        /// Rebuilt by every CheckIfCartPossible run, with one entry per pallet chosen. ImportAngel
        /// turns each entry into an outgoing movement.
        /// </summary>
        List<PickedProduct> m_PickedProducts;
        /// <summary>
        /// Set by ImportAngel when the first marker line is found and the line after it lacks
        /// "Batch". It selects AngelMPPPDFArticles. Nothing in this class clears it.
        /// </summary>
        private bool m_MMPImport = false;
        /// <summary>
        /// Set instead of m_MMPImport when the line after the marker contains "Batch".
        /// AngelPDFArticles then uses GetCommandNumberFoodLifePF and reads the product from the
        /// second word.
        /// </summary>
        private bool m_PFImport = false;

        /// <summary>
        /// Counts families whose availability check or picking failed. m_Moves counts families
        /// whose picking produced a pallet-move message. Both are reset at the start of
        /// CheckIfCartPossible.
        /// </summary>
        private int m_Errors = 0;
        private int m_Moves = 0;
        /// <summary>
        /// Set by either parser when the quantities it extracted do not add up to the total printed
        /// in the document.
        /// </summary>
        private bool m_Divergence = false;

        /// <summary>
        /// These are static, so every instance shares them. GetAutoPickingAngel clears both, and
        /// CheckProductAvailability clears m_ErrorMessage. A caller must read them before the next
        /// call to either method.
        /// </summary>
        public static string m_ErrorMessage = "";
        public static string m_MovePalletMessage = "";

        private int InsertCartAngel(string sLine, int ID, StreamWriter SW)
        {
            // Parses a "reference|quantity" line. A line without '|' is skipped and returns 0. An
            // unknown reference writes a note to SW and returns 1. Otherwise the result of
            // InsertEntreeSortie is returned, and its error text is logged when that result is
            // non-zero.
            int ret = 0;

            CBac Bac = new CBac();
            string[] Tab = sLine.Split('|');
            if (Tab.Length < 2) return 0;
            string reference = Tab[0];
            decimal Qte = Tools.ConvToDecimal2(Tab[1]);

            Bac.quantite = Qte;
            Bac.reference = reference;

            CProduct Prod = m_GSM.GetProductByReference(reference);
            if (Prod == null)
            {
                SW.WriteLine("Référence inconnue: " + reference);
                return 1;
            }

            CMouvement M = new CMouvement();
            M.id_cart = ID;
            M.bac = Bac;

            // Inserer le mouvement
            ret = m_GSM.InsertEntreeSortie(M);
            if (ret != 0)
            {
                SW.WriteLine(m_GSM.ErrorMsg);
            }
            return ret;
        }

        /// <summary>
        /// Creer un panier à partir d'un PDF de type Angel
        /// </summary>
        /// <param name="FileName"></param>
        public int ImportAngel(string FileName)
        {
            // Returns 1 for an unrecognised format, an empty article list or a failed cart
            // creation. It returns 0 when the user declines at the availability prompt; in that
            // case no cart exists, but pallet moves made during the check remain.
            string command = "";
            int ret = 0;
            FendatraPdf sp = new FendatraPdf();
            string data = sp.GetFromPdf(FileName);

            string[] lines = data.Split('\n');
            // Writes the raw extracted text to angelPDF.txt, a path relative to the current
            // directory.
            FendatraFile.StringToFile(data, "angelPDF.txt");

            bool correctFormat = false;

            int i = 0;
            while (i < 20 && i < lines.Length)
            {
                if (lines[i].Contains("FOOD LIFE"))
                {
                    correctFormat = true;
                    m_MMPImport = true;
                    i++;
                    if (lines[i].Contains("Batch"))
                    {
                        m_MMPImport = false;
                        m_PFImport = true;
                    }
                    break;
                }
                else if (lines[i++].Contains("Article"))
                {
                    correctFormat = true;
                    break;
                }
            }

            // Vérifier le format du fichier
            if (!correctFormat)
            {
                MessageBox.Show("Format PDF non reconnu");
                return 1;
            }

            List<string> Articles = null;

            if (m_MMPImport)
                Articles = AngelMPPPDFArticles(lines);
            else
                Articles = AngelPDFArticles(lines);

            if (Articles.Count < 2)
            {
                MessageBox.Show("Aucun article trouvé dans ce document");
                return 1;
            }

            // Both parsers put the cart name first, so it is taken out here and only
            // "family|quantity" entries remain for the check.
            command = Articles[0];
            Articles.RemoveAt(0);   // Enlever le numero de commande de la liste

            // Vérifier si la commande est réalisable
            bool b = CheckIfCartPossible(Articles);
            // When the user declines, the method stops before the database is opened for the cart.
            if (!b) return 0;

            // Ouvrir la base de donnée
            m_GSM.Open();

            // Créer le panier vide
            int ID = CreateCart(command);
            // CreateCart returns 0 on failure; the database is closed before leaving.
            if (ID == 0)
            {
                m_GSM.Close();
                return 1;
            }

            // Pour chaque article, réallimenter la bonne palette afin de préparer la bonne quantité
            foreach (PickedProduct PP in m_PickedProducts)
            {
                CMouvement M = new CMouvement();
                // The quantity is negated so the movement removes stock. It is dated today with no
                // time part and tied to the picked pallet's location, which may be the new place
                // set by MovePalletBeforePicking.
                M.Set(PP.reference, -PP.quantity, DateTime.Now.Date, ID, PP.location);
                m_GSM.InsertEntreeSortie(M);

                // Rajouter le mouvement dans la liste
                if (CConfig.CartPicking)
                    m_GSM.InsertPicking(M);
            }
            m_GSM.Close();
            // ret is never changed after its initial value, so this returns 0 once the cart has
            // been created.
            return ret;
        }

        /// <summary>
        /// checker les disponibilitées des produits de la commande
        /// </summary>
        /// <param name="Items"></param>
        /// <returns></returns>
        private bool CheckIfCartPossible(List<string> Articles)
        {
            // Returns true with no prompt when no family failed. Otherwise it returns the user's
            // answer to the prompt about ignoring what is missing. Both report files are opened in
            // the default viewer when they have content.
            m_Errors = 0;
            m_Moves = 0;
            bool ret = true;
            string file = "AngelCartAvailability.txt";
            string file2 = "AngelMovePallets.txt";

            m_PickedProducts = new List<PickedProduct>();

            // Ouvrir le fichier d'erreurs
            FendatraFile.CreateFileIfNotExists(file, "");
            // StreamWriter with a path replaces any existing file, so both reports hold only this
            // run.
            StreamWriter SW = new StreamWriter(file);
            StreamWriter SW2 = new StreamWriter(file2);


            // Ouvrir la base de donnée
            m_GSM.Open();

            // Pour chaque article
            foreach (string family in Articles)
            {
                // Each entry must contain '|' or the index throws; both parsers always build
                // entries as "name|quantity".
                string prodFamily = family.Split('|')[0];
                string qtyS = family.Split('|')[1];
                decimal qty = Tools.ConvToDecimal(qtyS);

                AddProductsFromFamilly(prodFamily, qty, SW, SW2);
            }


            // Fermer la base
            m_GSM.Close();

            SW.Close();
            SW2.Close();
            // The moves file is opened only when some family produced a move message, even though
            // it is always written.
            if (m_Moves > 0)
                Tools.Launcher(file2, true);

            if (m_Errors > 0)
            {
                Tools.Launcher(file, true);
                ret = Local.MyQuestion(new Form(), "Il y a " + m_Errors.ToString() + " problèmes pour réaliser ce panier.\r\nVoulez vous le générer en ignorant ce qui manque ?", false);
            }
            return ret;
        }

        /// <summary>
        /// CheckProductAvailability returning 1 means no stock at all: the family is logged and
        /// skipped. A return of 2 means stock is short: it is logged and counted, but picking still
        /// takes what exists. A family can therefore be counted twice when picking then also finds
        /// nothing. When pickings are returned, m_ErrorMessage is not read, so a shortage found
        /// during picking is reported only through the availability check.
        /// </summary>
        private void AddProductsFromFamilly(string familly, decimal qty, StreamWriter sw1, StreamWriter sw2)
        {
            int ret = CheckProductAvailability(m_GSM, familly, qty);
            if (ret != 0)
            {
                sw1.WriteLine(m_ErrorMessage + "\r\n");
                m_Errors++;
                if (ret == 1) return;
            }

            Dictionary<CBox, decimal> pickings = GetAutoPickingAngel(m_GSM, familly, qty);
            if (pickings == null || pickings.Count == 0)
            {
                sw1.WriteLine(m_ErrorMessage + "\r\n");
                m_Errors++;
                return;
            }

            // GetAutoPickingAngel clears the move message at its start, so any text here came from
            // this family's picking.
            if (m_MovePalletMessage != "")
            {
                sw2.WriteLine(m_MovePalletMessage + "\r\n");
                m_Moves++;
            }

            foreach (var item in pickings)
            {
                PickedProduct pp = new PickedProduct();
                pp.reference = item.Key.reference;
                pp.quantity = item.Value;
                // The location is read after picking. A pallet moved by MovePalletBeforePicking
                // has already had its emplacement replaced with the new place.
                pp.location = item.Key.emplacement;
                m_PickedProducts.Add(pp);
            }
        }

        /// <summary>
        /// Lire la reférence du PDF
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private string GetCommandNumberAngel(string[] lines)
        {
            int i = 0;

            string commandNumber = "";
            string commandLabel = "";
            string commandLabel2 = "";

            while (i < 4)
            {
                if (lines[i++].Contains("Client"))
                {

                    commandLabel = lines[i];
                    string[] tab = commandLabel.Split(' ');
                    commandLabel = Tools.CutStringBefore(commandLabel, tab[tab.Length - 1]);
                    commandLabel = commandLabel.Trim();
                    break;
                }
            }

            while (i < 14)
            {
                // i is incremented before testing, so this loop continues from the line after the
                // label up to index 14.
                i++;
                if (lines[i].Contains("Client #"))
                {
                    string customerCode = Tools.CutStringAfter(lines[i], "#");
                    customerCode = customerCode.Trim();
                    if (Tools.IsValidString(customerCode))
                        commandNumber = lines[i + 1];
                    else
                        commandNumber = lines[i + 2];
                }

                if (lines[i].Contains("Reference"))
                {
                    commandLabel2 = Tools.CutStringAfter(lines[i], "Reference");
                    commandLabel2 = commandLabel2.Trim();

                    if (!Tools.IsValidString(commandLabel2))
                        commandLabel2 = lines[i + 1];

                    if (commandLabel2 == "Camion")
                        commandLabel2 = "";
                }
            }

            string ret = commandLabel;
            if (Tools.IsValidString(commandLabel2))
                ret += "-" + commandLabel2;

            ret += "_" + commandNumber;
            return ret;
        }

        /// <summary>
        /// Lire la reférence du PDF
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private string GetCommandNumberFoodLifePF(string[] lines)
        {
            // Scans the first fourteen lines. The first line with "Customer" gives the label
            // between "Customer:" and "Transaction". The line after an "Activation" line is the
            // order number, and text after "Reference:" is the second label. The result always has
            // both separators, so an empty reference gives "Shop-_99".
            int i = 0;

            string commandNumber = "";
            string commandLabel = "";
            string commandLabel2 = "";
            bool found = false;

            while (i < 14)
            {
                string aLine = lines[i];
                if (aLine.Contains("Customer") && !found)
                {
                    commandLabel = Tools.CutStringBetween(aLine, "Customer:", "Transaction");
                    commandLabel = commandLabel.Trim();
                    found = true;
                }

                if (aLine.Contains("Activation"))
                {
                    // Advancing here consumes the number line. That line is still tested for
                    // "Reference" below, but not for "Customer".
                    i++;
                    aLine = lines[i];
                    commandNumber = aLine.Trim();
                }

                if (aLine.Contains("Reference"))
                {
                    commandLabel2 = Tools.CutStringAfter(aLine, "Reference:");
                    commandLabel2 = commandLabel2.Trim();
                }
                i++;
            }
            return commandLabel + "-" + commandLabel2 + "_" + commandNumber;
        }

        /// <summary>
        /// Lire les articles d'un PDF
        /// </summary>
        /// <param name="Lines"></param>
        /// <returns></returns>
        private List<string> AngelPDFArticles(string[] lines)
        {
            // Returns the cart name, then one "product|quantity" entry per article line. Header
            // lines containing "Article" are skipped. Parsing stops at the "Total Quantité" line,
            // or at the end of the text when that line is missing.
            List<string> ret = new List<string>();
            int i = 0;

            // récuperer le numero de commande pour géner le bon nom
            string command = "";
            if (m_PFImport)
                command = GetCommandNumberFoodLifePF(lines);
            else
                command = GetCommandNumberAngel(lines);


            ret.Add(command);

            decimal totalQties = 0;

            bool benedicta = false;
            while (i < lines.Length)
            {
                string line = lines[i++];

                if (line.Contains("Article"))
                {
                    // A header that also mentions "Poids" has an extra column, so the total is
                    // then read from the second-to-last word.
                    if (line.Contains("Poids"))
                        benedicta = true;
                    continue;
                }

                string[] Tab = line.Split(' ');
                if (line.Contains("Total Quantité"))
                {
                    string totalS = Tab[Tab.Length - 1];
                    if (benedicta)
                        totalS = Tab[Tab.Length - 2];

                    // Commas are stripped as thousands separators before the extracted sum is
                    // compared with the printed total; a mismatch is shown but parsing still ends.
                    totalS = totalS.Replace(",", "").Replace(" ", "").Trim();
                    if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(","))
                    {
                        totalS = totalS.Replace(".", ",");
                    }
                    decimal total = Tools.ConvToDecimal(totalS);
                    if (total != totalQties)
                    {
                        string msg = "Divergence entre l'extraction et la quantité total indiquée dans le bon de commande";
                        msg += "\r\nExtraction = " + totalQties.ToString();
                        msg += "\r\nCommande = " + total.ToString();
                        MessageBox.Show(msg);
                        m_Divergence = true;
                    }
                    break;
                }

                // Lines with fewer than five words cannot be article rows and are skipped.
                if (Tab.Length < 5)
                    continue;

                string cell = Tab[Tab.Length - 1];
                cell = cell.Replace(",", "");

                bool articleOver1Line = false;
                if (i >= lines.Length)
                    break;

                // The next line is needed because an article whose row ends with its unit may have
                // its quantity wrapped onto the following line. For example, a row ending "CTN"
                // followed by "12 …" takes 12.
                string[] Tab2 = lines[i].Split(' ');
                if ((cell == "CTN" || cell == "PCE") && Tab2.Length > 1)
                {
                    articleOver1Line = true;
                }

                int index = -1;
                // When both units appear, PCE wins because it is checked second. The quantity is
                // normally the word right after the last unit.
                if (Tab.Contains("CTN"))    index = Array.LastIndexOf(Tab, "CTN");
                if (Tab.Contains("PCE"))    index = Array.LastIndexOf(Tab, "PCE");

                if (index < 0) continue;

                string qtyS = "";
                if (articleOver1Line)
                    qtyS = Tab2[0];
                else if (index + 1 < Tab.Length)
                    qtyS = Tab[index + 1];
                else
                    continue;


                // "1,234.5" becomes "1234.5", and becomes "1234,5" where the current culture uses
                // a comma as the decimal separator.
                qtyS = qtyS.Replace(",", "");
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(","))
                {
                    qtyS = qtyS.Replace(".", ",");
                }
                qtyS = qtyS.Replace(" ", "");

                string prodName = Tab[0];
                if (m_PFImport)
                    prodName = Tab[1];  // PF a une colonne en + avec le poid !

                totalQties += Tools.ConvToDecimal(qtyS);
                ret.Add(prodName + "|" + qtyS);
            }

            return ret;
        }

        /// <summary>
        /// Lire les articles d'un PDF MMP
        /// </summary>
        /// <param name="Lines"></param>
        /// <returns></returns>
        private List<string> AngelMPPPDFArticles(string[] lines)
        {
            // The order number is the text after '#' on a "Goods #" line within the first three
            // lines. The scan for "Client" then continues from there up to index 10. The label is
            // the line after "Client" without its last word, and the cart name is "label_number".
            // Articles follow until the first line containing "Total", whose second word is
            // compared with the extracted sum.
            List<string> ret = new List<string>();
            int i = 0;

            string commandNumber = "";

            while (i < 3)
            {
                if (lines[i].Contains("Goods #"))
                {
                    string line = lines[i];
                    commandNumber = Tools.CutStringAfter(line, "#");
                    commandNumber = commandNumber.Trim();
                    break;
                }
                i++;
            }


            // getting the label of the order
            string commandLabel = "";
            while (i < 10)
            {
                if (lines[i++].Contains("Client"))
                {

                    commandLabel = lines[i];
                    string[] tab = commandLabel.Split(' ');
                    commandLabel = Tools.CutStringBefore(commandLabel, tab[tab.Length - 1]);
                    commandLabel = commandLabel.Trim();
                    break;
                }
            }

            // Creation du nom du panier
            string command = commandLabel + "_" + commandNumber;
            ret.Add(command);

            // sum of the total 
            decimal totalQties = 0;

            while (i < lines.Length)
            {
                string line = lines[i++];
                string[] Tab = line.Split(' ');
                if (line.Contains("Total"))
                {
                    string totalS = Tab[1];
                    totalS = totalS.Replace(",", "");
                    if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(","))
                    {
                        totalS = totalS.Replace(".", ",");
                    }
                    totalS = totalS.Replace(" ", "").Trim();
                    decimal total = Tools.ConvToDecimal(totalS);
                    if (total != totalQties)
                    {
                        string msg = "Divergence entre l'extraction et la quantité total indiquée dans le bon de commande";
                        msg += "\r\nExtraction = " + totalQties.ToString();
                        msg += "\r\nCommande = " + total.ToString();
                        MessageBox.Show(msg);
                        m_Divergence = true;
                    }
                    break;
                }

                // Rows with fewer than four words are skipped.
                if (Tab.Length < 4)    // la ligne n'as pas de multipack
                    continue;

                string cell = Tab[Tab.Length - 1];
                cell = cell.Replace(",", "");

                bool articleOnLow1Line = false;

                string[] Tab2 = i < lines.Length ? lines[i].Split(' ') : new string[0];
                if ((cell == "CTN" || cell == "PCE") && (Tab2.Length > 1))
                {
                    articleOnLow1Line = true;
                }

                // get the index of the multipackq
                int index = -1;
                // Units are matched as whole words, and a later match overrides an earlier one.
                // The priority is therefore L, M, CTN, SAC5K, PC250, PCE, T, KG, and a standalone
                // "L" or "M" anywhere in the row takes precedence. Only a trailing CTN or PCE
                // triggers reading the quantity from the next line.
                if (Tab.Contains("KG")) index = Array.LastIndexOf(Tab, "KG");
                if (Tab.Contains("T")) index = Array.LastIndexOf(Tab, "T");
                if (Tab.Contains("PCE")) index = Array.LastIndexOf(Tab, "PCE");
                if (Tab.Contains("PC250")) index = Array.LastIndexOf(Tab, "PC250");
                if (Tab.Contains("SAC5K")) index = Array.LastIndexOf(Tab, "SAC5K");
                if (Tab.Contains("CTN")) index = Array.LastIndexOf(Tab, "CTN");
                if (Tab.Contains("M")) index = Array.LastIndexOf(Tab, "M");
                if (Tab.Contains("L")) index = Array.LastIndexOf(Tab, "L");

                if (index < 0) continue;

                // quantity of the boxes
                string qtyS = "";
                if (articleOnLow1Line)
                    qtyS = Tab2[0];
                else if (index + 1 < Tab.Length)
                    qtyS = Tab[index + 1];
                else
                    continue;


                qtyS = qtyS.Replace(",", "");
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(","))
                {
                    qtyS = qtyS.Replace(".", ",");
                }
                qtyS = qtyS.Replace(" ", "");

                string prodName = Tab[0];

                totalQties += Tools.ConvToDecimal(qtyS);
                ret.Add(prodName + "|" + qtyS);
            }

            return ret;
        }

        /// <summary>
        /// compute recommendations
        /// </summary>
        /// <param name="GSM"></param>
        /// <param name="prodName"></param>
        /// <param name="neededQty"></param>
        /// <returns></returns>
        public static Dictionary<CBox, decimal> GetAutoPickingAngel(LibGSM GSM, string prodFamilly, decimal neededQty)
        {
            // Splits the family's pallets into full ones and opened ones, then fills neededQty in
            // three passes. The first pass takes full pallets while the remaining need is at least
            // a full pallet's count. The second takes opened pallets. The third takes full pallets
            // that are moved first. The result may be partial, with a shortage written to
            // m_ErrorMessage. It returns null only when the family has no pallets.
            m_ErrorMessage = "";
            m_MovePalletMessage = "";
            bool boolBlockProducts = CConfig.ProdBlockingExists();

            List<CBox> BoxesInProdLocations = GSM.GetBoxesContainingFamilly(prodFamilly);
            if (BoxesInProdLocations == null || BoxesInProdLocations.Count == 0)
            {
                m_ErrorMessage = prodFamilly + " : Aucune palette trouvée";
                return null;
            }

            List<CBox> BoxesInPreparationLocations = GSM.GetBoxPickingsContainingFamilly(prodFamilly);
            bool preparationLocationsIsOK = (BoxesInPreparationLocations != null && BoxesInPreparationLocations.Count > 0);

            string sql = "SELECT web FROM t_fournisseurs WHERE SOCIETE ='" + SqlValue(prodFamilly) + "'";
            // This value from the web column acts as the quantity of an unopened pallet. When it
            // is zero or unreadable, every free pallet counts as full. The address column gives
            // the place where opened pallets are moved.
            decimal countOnMainLocation = Tools.ConvToDecimal(GSM.GetValue(sql, true));

            sql = "SELECT adresse FROM t_fournisseurs WHERE SOCIETE = '" + SqlValue(prodFamilly) + "'";
            string newLocationForDestocking = Tools.ConvToString(GSM.GetValue(sql, true));

            Dictionary<CBox, decimal> emptyLocationsContainingProduct = new Dictionary<CBox, decimal>();
            Dictionary<CBox, decimal> locationsWithLastFewBoxes = new Dictionary<CBox, decimal>();

            foreach (CBox place in BoxesInProdLocations)
            {
                // find the quantity already in preparation
                CBox inPreparationLocation = null;
                if (preparationLocationsIsOK)
                {
                    // Preparation entries are matched to pallets by location only, taking the
                    // first entry at the same emplacement.
                    inPreparationLocation = BoxesInPreparationLocations.Find(box => box.emplacement == place.emplacement);
                }

                // this product is not already taken for pickings
                if (inPreparationLocation == null)
                {
                    // A free pallet whose quantity differs from the full count, for example 10
                    // when the count is 24, is an opened pallet offering all of its quantity.
                    if (countOnMainLocation > 0 && place.quantite != countOnMainLocation)
                    {
                        locationsWithLastFewBoxes.Add(place, place.quantite);
                    }
                    else
                        emptyLocationsContainingProduct.Add(place, place.quantite);

                    continue;
                }

                // already all taken
                if (Tools.Equals(inPreparationLocation.quantite, place.quantite))
                {
                    continue;
                }

                // some qty are still remaining
                if (inPreparationLocation.quantite < place.quantite)
                {
                    locationsWithLastFewBoxes.Add(place, place.quantite - inPreparationLocation.quantite);
                }
                else if (countOnMainLocation > 0 && place.quantite < countOnMainLocation)
                {
                    locationsWithLastFewBoxes.Add(place, place.quantite);
                }
            }

            decimal qtyLeft = neededQty;
            Dictionary<CBox, decimal> myNewPickings = new Dictionary<CBox, decimal>();

            // Takes at most what is still needed and lowers qtyLeft. For example, with 30 needed,
            // a box of 24 gives 24; the next box gives 6, and qtyLeft reaches 0.
            void AddPicking(KeyValuePair<CBox, decimal> boxQty)
            {
                decimal used = boxQty.Value;
                if (used > qtyLeft)
                    used = qtyLeft;

                myNewPickings.Add(boxQty.Key, used);
                qtyLeft -= used;
            }


            // sort by picking order (locations containing picking in priority)
            if (emptyLocationsContainingProduct.Count > 0)
            {
                foreach (var boxQty in emptyLocationsContainingProduct)
                {
                    if (qtyLeft <= 0)
                        break;
                    // With a full count of 24 and 50 needed, two full pallets are taken and 2 are
                    // left. That 2 is then sought from opened pallets rather than a third full
                    // pallet.
                    if (qtyLeft < countOnMainLocation)
                        break;

                    AddPicking(boxQty);
                }
            }

            // then sort by quantity
            if (locationsWithLastFewBoxes.Count > 0)
            {
                // Opened pallets are used in the order they were classified.
                foreach (var boxQty in locationsWithLastFewBoxes)
                {
                    if (qtyLeft <= 0)
                        break;
                    AddPicking(boxQty);
                }
            }


            if (qtyLeft > 0)
            {
                // retry using empty locations as well
                // we need to rebalance the boxes

                foreach (var boxQty in emptyLocationsContainingProduct)
                {
                    if (qtyLeft <= 0)
                        break;

                    // Full pallets already taken in the first pass are skipped. Each remaining one
                    // is moved before picking; the picking is recorded even when the move is
                    // refused.
                    if (myNewPickings.ContainsKey(boxQty.Key))
                        continue;

                    MovePalletBeforePicking(GSM, boxQty.Key, qtyLeft, newLocationForDestocking);
                    AddPicking(boxQty);
                }
            }

            if (qtyLeft > 0)
                m_ErrorMessage = prodFamilly + " : Impossible de trouver une quantité suffisante. Il manque " + qtyLeft.ToString() + " produits";

            return myNewPickings;
        }

        /// <summary>
        /// move a pallet that has not enough quantity
        /// </summary>
        /// <param name="GSM"></param>
        /// <param name="box"></param>
        /// <param name="qtyNeeded"></param>
        /// <param name="newPlace"></param>
        public static void MovePalletBeforePicking(LibGSM GSM, CBox box, decimal qtyNeeded, String newPlace)
        {
            // Does nothing when the CARTS/AUTO_MOVE_PALLETS setting is off. Otherwise it always
            // appends an opening line to m_MovePalletMessage, plus either a reason for not moving
            // or the move performed. It only moves the pallet when the target place is filled in,
            // passes CMapping.IsValidPlaceAngel17 and the product exists.
            bool autoMovePallets = CConfig.GetBoolValue("CARTS", "AUTO_MOVE_PALLETS", 1);
            if (!autoMovePallets) return;

            m_MovePalletMessage += "Ouverture palette " + box.reference + ", emplacement " + box.emplacement + " (besoin " + qtyNeeded.ToString() + ")";

            // check if there is an available location to move the product
            if (!Tools.IsValidString(newPlace))
            {
                m_MovePalletMessage += "\r\nPas d'emplacement Palette entamée renseigné.";
                return;
            }

            // check if it is a right location
            if (!CMapping.IsValidPlaceAngel17(newPlace))
            {
                m_MovePalletMessage += "\r\nEmplacement Palette entamée " + newPlace + " INVALIDE : " + CMapping.PlaceErrorAngel17;
                return;
            }


            CProduct p = GSM.GetProductByReference(box.reference);
            if (p == null)
            {
                m_MovePalletMessage += "\r\nImpossible de récupérer le produit concerné.";
                return;
            }

            // effectuer le deplacement
            String oldLocation = box.emplacement;
            String comment = "Prepa panier";
            // move the whole boxe
            GSM.MoveProduct2(box, newPlace, box.quantite, true, null, comment);
            box.emplacement = newPlace; // tag as done !! not to move it twice

            m_MovePalletMessage += "\r\nDeplacer palette " + box.reference + " de " + oldLocation + " vers " + newPlace + " lors de la préparation de commande";
        }

        /// <summary>
        /// check the availability of the product and check if enough is available
        /// </summary>
        /// <param name="GSM"></param>
        /// <param name="familly"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public static int CheckProductAvailability(LibGSM GSM, string familly, decimal qty)
        {
            // Returns 0 when enough stock is free, 1 when the family has no stock, and 2 when it
            // is short. Blocked products are left out of stock when blocking is configured.
            // Reserved quantities are stored as negatives in t_pickings, hence the negation. Stock
            // 100 with reservations totalling -30 leaves 70, so a request for 80 returns 2.
            int ret = 0;
            m_ErrorMessage = "";
            bool boolBlockProducts = CConfig.ProdBlockingExists();

            // get all products
            string sql = "SELECT SUM(quantite) FROM t_produits WHERE famille='" + SqlValue(familly) + "'";
            if (boolBlockProducts)
            {
                sql += " AND (" + CConfig.ProdBlockingStatusColumn + "<>'" + CConfig.ProdBlockingStatus + "' OR " + CConfig.ProdBlockingStatusColumn + " IS NULL)";
            }
            decimal availableQty = Tools.ConvToDecimal3(GSM.GetValue(sql, true));
            if (availableQty <= 0)
            {
                m_ErrorMessage = familly + " : Aucune palette trouvée";
                return 1;
            }

            // subtract already taken products
            sql = "SELECT SUM(quantite) FROM t_pickings WHERE reference LIKE '" + SqlValue(familly).Replace("!", "!!").Replace("%", "!%").Replace("_", "!_") + "!_%' ESCAPE '!'";
            decimal alreadyTakenQty = Tools.ConvToDecimal3(GSM.GetValue(sql, true)) * -1;

            if (qty > (availableQty - alreadyTakenQty))
            {
                m_ErrorMessage  = "Seulement " + (availableQty - alreadyTakenQty) + " "+ familly +" disponibles pour " + qty + " demandés.\r\n";
                m_ErrorMessage += availableQty.ToString() + " en stock et " + alreadyTakenQty.ToString() + " reservés";
                ret = 2;
            }
            return ret;
        }

        /// <summary>
        /// A place can take a new pallet of this family when nothing is stored there, or only
        /// pallets of the same family (connection open).
        /// </summary>
        public static bool DestinationAcceptsNewPallet(LibGSM GSM, string Famille, string Place)
        {
            foreach (CBox box in GSM.GetBoxesByLocationOnly(Place) ?? new List<CBox>())
            {
                if (box.quantite <= 0) continue;
                CProduct p = GSM.GetProductByReference(box.reference);
                if (p == null || p.Famille != Famille) return false;
            }
            return true;
        }

        private static string SqlValue(string value)
        {
            // Doubles each single quote, the standard way to write a quote inside a SQL string
            // literal; null is returned as is.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// One pallet chosen by picking: its reference, the quantity to take and its location after
        /// any move.
        /// </summary>
        private class PickedProduct
        {
            public string reference;
            public decimal quantity;
            public string location;
        }
    }
}
