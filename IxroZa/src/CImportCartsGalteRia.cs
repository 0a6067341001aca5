/*
 * Turns a semicolon-separated order export into carts. The header row is scanned for five named
 * columns, and each name maps to the positions where it appears. Lines are then grouped into
 * orders: a "Commande" cell in a Text9 column starts one, and the next start or the end of the
 * file closes it. Each finished order goes to CreateNewCart, which writes its outcome to
 * ERROR_FILE. IdentifyIndexes must run before anything else, because IsNewOrder, AllColumnsOK and
 * the line parsing all read columnsIndexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
  class CImportCartsGalteRia : CImportCarts
    {
        /// <summary>
        /// Header captions matched exactly, including case, against the first line of the file.
        /// </summary>
        private const string NEW_ORDER = "Text9";
        private const string DATE = "Texte13";
        private const string CLIENT_CODE = "Text59";
        private const string REFERENCE = "Text84";
        private const string QUANTITY = "QuantityColumn_HidableField_MovableField";

        /// <summary>
        /// Maps each caption to the column positions where it appears, left to right, so [0] is the
        /// leftmost occurrence. It is rebuilt by every IdentifyIndexes call.
        /// </summary>
        private Dictionary<string, List<int>> columnsIndexes;

        public void ImportArmor(string fileName)
        {
            // Counts orders started; it only matters whether it is still zero.
            int nbArticle = 0;
            int nbKO = 0;

            StreamReader SR = new StreamReader(fileName);
            // A missing header becomes "", which matches no caption, so the unrecognized-format
            // message is shown.
            IdentifyIndexes(SR.ReadLine() ?? "");

            if (columnsIndexes == null || columnsIndexes.Count == 0)
            {
                MessageBox.Show("Le format de fichier n'est pas reconnu.");
                SR.Close();
                return;
            }

            if (!AllColumnsOK())
            {
                SR.Close();
                return;
            }

            // Opening by path overwrites any previous log.
            StreamWriter SW = new StreamWriter(ERROR_FILE);

            while (!SR.EndOfStream)
            {
                string line = "";
                string[] tokens = null;
                
                // Before the first order, lines are skipped until a "Commande" line. Later orders
                // skip this read, because the inner loop has already consumed the line that began
                // them.
                if (nbArticle == 0)
                {
                    line = SR.ReadLine();
                    tokens = line.Split(';');

                    if (!IsNewOrder(tokens))
                        continue;
                }

                nbArticle++;
                string clientCode = "";
                string orderNumber = "";
                string orderDate = "";

                Dictionary<string, decimal> ArticlesQty = new Dictionary<string, decimal>();

                while (true)
                {
                    // The end of the file closes the current order, even one with no header or
                    // articles collected.
                    if (SR.EndOfStream)
                    {
                        nbKO += CreateNewCart(clientCode, orderNumber, orderDate, ArticlesQty, SW);
                        break;
                    }

                    line = SR.ReadLine();
                    tokens = line.Split(';');

                    if (IsNewOrder(tokens))
                    {
                        // N° Panier ==> Client_Commande, il faut enlevé les 0 qui sont avant la commande
                        nbKO += CreateNewCart(clientCode, orderNumber, orderDate, ArticlesQty, SW);
                        break;
                    }

                    // Until the "Numéro" line is seen, every line is skipped. That line sets
                    // orderNumber to the literal "Numéro" and is skipped as well.
                    if (!Tools.IsValidString(orderNumber))
                    {
                        orderNumber = tokens[columnsIndexes[REFERENCE][0]];
                        if (orderNumber != "Numéro")
                            orderNumber = "";

                        else continue;

                        if (!Tools.IsValidString(orderNumber))
                            continue;
                    }

                    // The line after the "Numéro" line carries the real number, date and client.
                    // For example, client "00123" becomes "123". Once set, the number routes later
                    // lines to the article branch.
                    if (orderNumber == "Numéro")
                    {
                        if (!Tools.IsValidString(tokens[columnsIndexes[REFERENCE][0]]))
                            continue;

                        orderNumber = tokens[columnsIndexes[REFERENCE][0]];
                        orderDate = tokens[columnsIndexes[DATE][0]];
                        clientCode = tokens[columnsIndexes[CLIENT_CODE][0]];
                        clientCode = clientCode.TrimStart('0');
                    }
                    else
                    {
                        string quantity;
                        string reference = tokens[columnsIndexes[REFERENCE][0]];

                        if (!Tools.IsValidString(reference.Trim()))
                            continue;
                        // References containing "ARM0" are left out of the cart.
                        if (reference.Contains("ARM0"))
                            continue;

                        quantity = tokens[columnsIndexes[QUANTITY][0]];
                        // If the first quantity column is empty and a second column with the same
                        // caption exists, that second column is used.
                        if (!Tools.IsValidString(quantity) && columnsIndexes[QUANTITY].Count > 1)
                            quantity = tokens[columnsIndexes[QUANTITY][1]];

                        decimal quantityConverted = Tools.ConvToDecimal(quantity);

                        // Repeated references are summed; lines for X with 2 and 3 give X = 5.
                        if (ArticlesQty.ContainsKey(reference))
                            ArticlesQty[reference] += quantityConverted;
                        else ArticlesQty.Add(reference, quantityConverted);
                    }
                }
            }

            SR.Close();
            SW.Close();
            // The writer is closed first so the log is complete when handed to Tools.Launcher.
            Tools.Launcher(ERROR_FILE, true);
        }

        /// <summary>
        /// Returns the number of failures for one order, 0 meaning full success. It opens m_GSM and
        /// closes it again on every return path.
        /// </summary>
        private int CreateNewCart(string clientCode, string orderNumber, string orderDate, Dictionary<string, decimal> articlesQty, StreamWriter SW)
        {
            int ret = 0;
            CPanier gsm_cart = new CPanier();

            gsm_cart.jour = Tools.ConvToDate(orderDate);
            m_GSM.Open();

            // The name uses the company name when the client code is found, otherwise the code.
            // With no match, client "123" and order "4567" give "123_4567".
            string cartName = clientCode;
            CContactGSM ctc = m_GSM.GetClientBySigle(clientCode);
            if (ctc != null)
                cartName = ctc.Societe;

            gsm_cart.name = cartName + "_" + orderNumber;

            SW.WriteLine("Panier " + gsm_cart.name);
            CPanier gsm_cart_check = m_GSM.GetPanier(gsm_cart.name);
            if (gsm_cart_check != null)
            {
                // A true answer deletes the existing cart and its moves before re-inserting it. A
                // false answer skips the order and counts it as one failure.
                bool deleteIt = Local.MyQuestion(new Form(), "Ce panier existe déjà dans votre liste. Souhaitez vous l'écraser ?");
                if (deleteIt)
                {
                    ret += m_GSM.DeleteCartAndMoves(gsm_cart_check.id);
                    if (ret != 0)
                    {
                        m_GSM.Close();
                        SW.WriteLine("Erreur GSM");
                        SW.WriteLine();
                        return 1;
                    }
                    SW.WriteLine("Panier réimporté");
                }
                else
                {
                    m_GSM.Close();
                    SW.WriteLine("Import ignoré");
                    SW.WriteLine();
                    return 1;
                }
            }

            ret = m_GSM.InsertPanier(gsm_cart);
            if (ret != 0)
            {
                MessageBox.Show("Erreur à la création du panier " + gsm_cart.name);
                m_GSM.Close();
                SW.WriteLine("Erreur GSM");
                return 1;
            }

            // This is taken as the id of the cart just inserted, since it is read right after
            // InsertPanier succeeds.
            int cart_id = m_GSM.GetLastPanierID();
            foreach (KeyValuePair<string, decimal> kvp in articlesQty)
            {
                // Lookup uses the file reference as the second reference, but the line is inserted
                // under the product's main Reference. Each unknown reference adds one failure.
                CProduct product = m_GSM.GetProductByRef2(kvp.Key);
                if (product == null)
                {
                    SW.WriteLine("Reference inconnue " + kvp.Key);
                    ret++;
                }
                else ret += InsertCart(product.Reference, kvp.Value.ToString(), cart_id, SW);
            }

            m_GSM.Close();

            // "OK" is logged only when no step failed. The blank line separates carts in the log.
            if (ret == 0) SW.WriteLine("OK");
            SW.WriteLine();

            return ret;
        }

        /// <summary>
        /// Returns true only if all five captions were found; otherwise one message lists every
        /// missing column.
        /// </summary>
        private bool AllColumnsOK()
        {
            bool error = true;
            string error_mess = "";
            if (!columnsIndexes.ContainsKey(REFERENCE)) error_mess += "Colonne Référence : Text84 non trouvée\r\n";
            if (!columnsIndexes.ContainsKey(NEW_ORDER)) error_mess += "Colonne Nouvelle commande : Text9 non trouvée\r\n";
            if (!columnsIndexes.ContainsKey(DATE)) error_mess += "Colonne Date : Texte13 non trouvée\r\n";
            if (!columnsIndexes.ContainsKey(CLIENT_CODE)) error_mess += "Colonne Code Client : Text59 non trouvée\r\n";
            if (!columnsIndexes.ContainsKey(QUANTITY)) error_mess += "Colonne Quantité : QuantityColumn_HidableField_MovableField non trouvée\r\n";

            if (Tools.IsValidString(error_mess))
            {
                MessageBox.Show(error_mess);
                error = false;
            }

            return error;
        }

        /// <summary>
        /// True if any Text9 position holds exactly "Commande".
        /// </summary>
        private bool IsNewOrder(string[] tokens)
        {
            bool ret = false;

            foreach (int column in columnsIndexes[NEW_ORDER])
            {
                if (tokens[column] == "Commande")
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only the five known captions are recorded. A caption repeated in the header collects
        /// several positions.
        /// </summary>
        private void IdentifyIndexes(string line)
        {
            columnsIndexes = new Dictionary<string, List<int>>();

            string[] colLine = line.Split(';');

            if (colLine.Length == 0)
                return;

            for (int i = 0; i < colLine.Length; i++)
            {
                switch (colLine[i])
                {
                    case NEW_ORDER:
                        SecuredDictionaryAdd(NEW_ORDER, i);
                        break;

                    case DATE:
                        SecuredDictionaryAdd(DATE, i);
                        break;

                    case CLIENT_CODE:
                        SecuredDictionaryAdd(CLIENT_CODE, i);
                        break;

                    case REFERENCE:
                        SecuredDictionaryAdd(REFERENCE, i);
                        break;

                    case QUANTITY:
                        SecuredDictionaryAdd(QUANTITY, i);
                        break;
                }
            }

        }

        /// <summary>
        /// Appends to the caption's existing list, or creates a one-element list the first time, so
        /// positions keep header order.
        /// </summary>
        private void SecuredDictionaryAdd(string key, int value)
        {
            if (columnsIndexes.ContainsKey(key))
            {
                columnsIndexes[key].Add(value);
            }
            else columnsIndexes.Add(key, new List<int>() { value });
        }
    }
    }
