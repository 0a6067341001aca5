/*
 * Converts the spreadsheet to a tab-separated temporary file and reads the family and order
 * reference from fixed header cells. It then sums quantities per product over the item rows. A
 * cart named from the current year and the reference is created, and each product is inserted
 * through InsertCart until the first failure.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TelneRo;
namespace IxroZa
{
    class CImportCartsFenveDex : CImportCarts
    {
        public int ImportFenveDex(string FileName)
        {
            int ret = 0;

            string commandRef = "";
            string prodFamille = "";
            string cartFileName = FendatraFile.GetTempName("TEMP");
            Dictionary<string, string> references = new Dictionary<string, string>();

            CExcelDoc excel = new CExcelDoc();
            excel.ConvertFromXlsToCsv3(FileName, cartFileName, "\t", true);

            StreamReader ODSContent = new StreamReader(cartFileName);

            string aLine = "";
            int i = 0;
            while (!ODSContent.EndOfStream)
            {
                aLine = ODSContent.ReadLine();
                i++;
                // The fortieth row is read and then dropped by the break, so item parsing begins
                // at the forty-first row.
                if (i > 39)
                    break;
                string[] cells = aLine.Split('\t');
                switch (i)
                {
                    case 20:
                        prodFamille = cells[15];
                        break;
                    case 33:
                        commandRef = cells[11];
                        break;
                }
            }

            while (!ODSContent.EndOfStream)
            {
                aLine = ODSContent.ReadLine();
                string[] cells = aLine.Split('\t');
                i++;
                // Items end at a row with an empty first cell that contains a quoted euro amount,
                // or at a row containing "Livraison".
                if (aLine.Contains("\"€") && cells[0] == "")
                    break;

                if (aLine.Contains("Livraison"))
                    break;

                if (aLine.Contains("€") && cells[0] != "")
                {
                    string prodRef = cells[0];
                    string prodQty = cells[10];

                    // Repeated references are summed as integers, so "3" then "2" gives "5".
                    if (references.ContainsKey(prodRef))
                    {
                        int nbr = Tools.ConvToInt(references[prodRef]) + Tools.ConvToInt(prodQty);
                        references[prodRef] = Tools.ConvToString(nbr);
                    } else
                    {
                        references.Add(prodRef, prodQty);
                    }
                }
            }
            ODSContent.Close();

            // The cart name is "1", the two-digit current year, the part of the reference after
            // "00", " - " and the family.
            commandRef = Tools.CutStringAfter(commandRef, "00");
            string year = DateTime.Now.ToString("yy");

            // Ouvrir la base de donnée
            m_GSM.Open();

            // Creation du panier vide 
            int cartID = CreateCart("1" + year + commandRef + " - " + prodFamille);
            if (cartID == 0)
            {
                m_GSM.Close();
                return 1;
            }

            StreamWriter SW = new StreamWriter(ERROR_FILE);
            try
            {
            foreach (var item in references)
            {
                // pour chaque ref, inserer un bac de type mouvement dans le bon panier
                ret = InsertCart(item.Key, item.Value, cartID, SW);
                // Stops at the first failing reference. Entries already inserted stay in the cart,
                // and the error file is opened.
                if (ret != 0)
                    break;
            }
            }
            finally
            {
            SW.Close();

            // Fermer la base
            m_GSM.Close();
            }

            if (ret != 0) Tools.Launcher(ERROR_FILE, true);

            return ret;
        }
    }
}
