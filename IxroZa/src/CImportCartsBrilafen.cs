/*
 * Imports an Excel sheet as an outgoing cart. The sheet is converted to a tab-separated temp file.
 * A header row holding "Code" and "Qté nette" is found, and the quantities of rows sharing a code
 * are summed. Reading ends after six blank code cells in a row. The cart is named from two values
 * the user types in, and each summed code is inserted as a negative movement through m_GSM.
 * Unknown products are written to ERROR_FILE, which is opened when any insert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    class CImportCartsBrilafen : CImportCarts
    {

        public int ImportBrilafenExcel(string FileName)
        {
            int nb_error = 0;
            int goods_issue = 0;
            string temp = FendatraFile.GetTempName("TEMP");
            Dictionary<string, string> material = new Dictionary<string, string>();
            CExcelDoc excel = new CExcelDoc();
            excel.ConvertFromXlsToCsv3(FileName, temp, "\t", true);

            StreamReader SR = new StreamReader(temp);
            string line = "";

            FendatraMessageForm mess = new FendatraMessageForm();
            Tuple<string, string> tupl = mess.GetStringTupple("Identifiant de la commande :", "", "Client :", "");
            // The cart name joins the two answers with an underscore, so "A12" and "C7" give
            // "A12_C7".
            string command = tupl.Item1 + "_" + tupl.Item2;
            int foundInAt6Colomuns = 0;
            int idIndex = -1;
            int qtyIndex = -1;

            while (!SR.EndOfStream)
            {
                // Six empty code cells in a row push the counter to 6, which ends the loop before
                // the next line is read.
                if (foundInAt6Colomuns > 5)
                {
                    break;
                }

                line = SR.ReadLine();

                // split the ROW 
                string[] tokens = line.Split('\t');
                // Until the header row has been found, every line is skipped, and the header line
                // itself is consumed here too.
                if (idIndex < 0 && qtyIndex < 0)
                {
                    if (line.Contains("Code") && line.Contains("Qté nette"))
                    {
                        idIndex = Array.FindIndex(tokens, x => x.Contains("Code"));
                        qtyIndex = Array.FindIndex(tokens, x => x.Contains("Qté nette"));
                    }
                    continue;
                }

                if (tokens[idIndex] == "")
                {
                    foundInAt6Colomuns++;
                    continue;
                }
                foundInAt6Colomuns = 0;
                string id = tokens[idIndex];
                string qty = tokens[qtyIndex];
                // A repeated code adds to the running total, so rows of "2" and "3" for one code
                // leave "5".
                if (material.ContainsKey(id))
                {
                    decimal totalQty = Tools.ConvToDecimal3(material[id]) + Tools.ConvToDecimal3(qty);
                    material[id] = totalQty.ToString();
                }
                else
                {
                    material.Add(id, qty);
                }
            }
            SR.Close();

            // The connection is opened before CreateCart and closed on every return path below.
            m_GSM.Open();
            int cart_id = CreateCart(command);
            if (cart_id == 0)
            {
                m_GSM.Close();
                return 1;
            }

            StreamWriter SW = new StreamWriter(ERROR_FILE);
            foreach (KeyValuePair<string, string> kvp in material)
            {
                // Passing 1 makes unknown products count as failures; only the count of nonzero
                // results is kept.
                nb_error = InsertCartBrilafen(kvp.Key, kvp.Value, cart_id, SW, 1);
                if (nb_error != 0)
                    goods_issue++;
            }
            SW.Close();
            m_GSM.Close();

            if (goods_issue != 0)
                Tools.Launcher(ERROR_FILE);

            return goods_issue;
        }

        /// <summary>
        /// Returns errorUnknown when the reference is not found, and otherwise whatever
        /// m_GSM.InsertEntreeSortie returns.
        /// </summary>
        protected int InsertCartBrilafen(string Ref, string Qty, int ID, StreamWriter SW, int errorUnknown = 0)
        {
            CBac PBac = new CBac();

            //(EXCLAMATION : dans ce cas il faut positionner le champ quantité en valeur NEGATIVE)
            decimal quant = -Tools.ConvToDecimal2(Qty);
            // A sheet value of "4" is stored as -4.
            PBac.quantite = quant;

            CProduct prod = m_GSM.GetProductByRef2(Ref);
            if (prod == null)
            {
                SW.WriteLine("Produit inconnu: " + Ref);
                return errorUnknown;
            }
            PBac.reference = prod.Reference;

            CMouvement PMouv = new CMouvement();
            PMouv.id_cart = ID;
            PMouv.bac = PBac;
            return m_GSM.InsertEntreeSortie(PMouv);

        }
    }
}
