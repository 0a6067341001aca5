/*
 * Reads a customer order, either from the text of a PDF or from a spreadsheet, and turns it into
 * one cart. Each article reference is kept once, with its quantities summed. Both import methods
 * follow the same path: parse into a reference-to-quantity dictionary, open m_GSM, create the
 * cart, insert each entry while logging to ERROR_FILE, then close the writer and m_GSM in a
 * finally block. The first failing insert stops the rest. They return 0 on success, 1 when no cart
 * is created, or otherwise the failing insert's code.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace IxroZa
{
    class CImportCartsSolmevia : CImportCarts
    {
        /// <summary>
        /// Each Replace turns every non-overlapping pair of spaces into one, so a run of n spaces
        /// becomes n/2 rounded up; after seven passes a run of up to 128 spaces ends as one space.
        /// Example: 5 spaces become 3, then 2, then 1.
        /// </summary>
        private string RemoveDoubleSpace(string str)
        {
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            str = str.Replace("  ", " ");
            return str;
        }

        public int ImportSolmeviaPDF(string FileName)
        {
            int i = 0;
            int PatchCount = 0;
            string Client = "";
            string Num = "";
            string TempCSV = TelneRo.FendatraFile.GetTempName("TEMP");

            TelneRo.FendatraPdf P = new TelneRo.FendatraPdf();

            string PDF = P.GetFromPdf(FileName);
            string[] Lines = PDF.Split('\n');
            TelneRo.FendatraFile.StringToFile(PDF, "solmevia.txt");

            Dictionary<string, string> Articles = new Dictionary<string, string>();

            //On récupère les articles et les quantités à donner 
            //Et on couche tout dans un tableau
            foreach (string sLine in Lines)
            {
                if (sLine.Contains("Marques et références"))
                    break;

                i++;
                if (i > 39) break; //pas plus de 39 articles dans une commande

                string str = RemoveDoubleSpace(sLine);
                string[] LTab = str.Split(' ');

                if (i < 13) //On cherche les entetes
                {
                    if (i == 11)
                        Client = str;

                    if (i == 12)
                        Num = str;

                    continue;
                }

                //On cherche les codes articles
                if (LTab.Length < 5)
                    break;

                // A row with fewer than five space-separated tokens has already ended the scan.
                // The reference is the second token and the quantity the fifth from the end: 'A
                // REF x y 3 u v w z' (nine tokens) gives Ref 'REF' and Cpt '3'.
                string Ref = LTab[1];
                string Cpt = LTab[LTab.Length - 5];

                //On fait la somme des qte
                if (Articles.ContainsKey(Ref))
                {
                    int Val = TelneRo.Tools.ConvToInt(Articles[Ref]) + TelneRo.Tools.ConvToInt(Cpt);
                    Articles[Ref] = TelneRo.Tools.ConvToString(Val);
                }
                else
                    Articles.Add(Ref, Cpt);
            }

            //On créee notre panier
            m_GSM.Open();
            // The order number gets a '1' prefix: Num '4521' and Client 'C' give '14521 - C'. An
            // id of 0 means no cart, so m_GSM is closed and 1 returned.
            int IDCart = CreateCart("1" + Num + " - " + Client);
            if (IDCart == 0)
            {
                m_GSM.Close();
                return 1;
            }

            StreamWriter SW = new StreamWriter(ERROR_FILE);
            try
            {
            //On insert
            foreach (KeyValuePair<string, string> kv in Articles)
            {
                PatchCount = InsertCart(kv.Key, kv.Value, IDCart, SW, 1);
                if (PatchCount != 0)
                    break;
            }
            }
            finally
            {
            SW.Close();
            m_GSM.Close();
            }

            if (PatchCount != 0)
                TelneRo.Tools.Launcher(ERROR_FILE);

            return PatchCount;
        }
        public int ImportSolmeviaExcel(string FileName)
        {
            int i = 0;
            int PatchCount = 0;
            string Client = "";
            string Num = "";
            string TempCSV = TelneRo.FendatraFile.GetTempName("TEMP");

            Dictionary<string, string> Articles = new Dictionary<string, string>();
            TelneRo.CExcelDoc E = new TelneRo.CExcelDoc();
            E.ConvertFromXlsToCsv3(FileName, TempCSV, "\t", true);

            //on recheche les variables statiques
            StreamReader SR = new StreamReader(TempCSV);
            try
            {
            string sLine = "";
            while (SR.EndOfStream == false)
            {
                sLine = SR.ReadLine();
                i++;
                // At most six lines are read here; the sixth is read and dropped, so when the
                // labels are not found the column search starts at line seven.
                if (i > 5)
                    break; //pas plus de 5 lignes en tête

                string[] Lines = sLine.Split('\t');

                for(int j = 0; j < Lines.Length; j++)
                {
                    // A cell containing CLIENT or COMMANDE, in any case, takes the next cell as
                    // its value; j++ skips that value cell, and the j + 1 check keeps it inside
                    // the row. Cells 'N° commande', '8841' set Num to '8841'.
                    if (j + 1 < Lines.Length && Lines[j].ToUpper().Contains("CLIENT"))
                    {
                        j++;
                        Client = Lines[j];
                    }

                    if (j + 1 < Lines.Length && Lines[j].ToUpper().Contains("COMMANDE"))
                    {
                        j++;
                        Num = Lines[j];
                    }
                }

                if (Client != "" && Num != "")
                    break;
            }

            //On recherche maintenant les articles et les quantités
            int iPass=0;
            int idRef=-1;
            int idQte=-1;
            while (SR.EndOfStream == false)
            {
                // An empty reference cell counts one pass and a filled one resets the count, so
                // six empty rows in a row end the scan here.
                if (iPass > 5)
                    break;

                sLine = SR.ReadLine();
                string[] Lines = sLine.Split('\t');

                //On recherche les colonnes
                if (idRef < 0 && idQte < 0)
                {
                    // Both indexes stay -1 until a row contains both fragments, as in 'Reference'
                    // and 'Quantité'; that row only sets the indexes and is not read as data.
                    if(sLine.Contains("eference")&&sLine.Contains("uantit"))
                    {
                        idRef = Array.FindIndex(Lines, x => x.Contains("eference"));
                        idQte = Array.FindIndex(Lines, x => x.Contains("uantit"));
                    }
                    continue;
                }

                //Remplissage des articles
                if (Lines[idRef] == "")
                    iPass++;
                else
                {
                    iPass = 0;
                    string sRef = Lines[idRef];
                    string sQte = Lines[idQte];

                    if(Articles.ContainsKey(sRef))
                    {
                        Decimal Val = TelneRo.Tools.ConvToDecimal3(Articles[sRef]) + TelneRo.Tools.ConvToDecimal3(sQte);
                        Articles[sRef] = Val.ToString();
                    }
                    else
                    {
                        Articles.Add(sRef, sQte);
                    }
                }
            }
            }
            finally
            {
            SR.Close();
            }

            //On créee notre panier
            m_GSM.Open();
            // No '1' prefix here: Num '8841' and Client 'C' give '8841 - C'.
            int IDCart = CreateCart("" + Num + " - " + Client);
            if (IDCart == 0)
            {
                m_GSM.Close();
                return 1;
            }

            StreamWriter SW = new StreamWriter(ERROR_FILE);
            try
            {
            //On insert
            foreach (KeyValuePair<string, string> kv in Articles)
            {
                PatchCount = InsertCart(kv.Key, kv.Value, IDCart, SW, 0);
                if (PatchCount != 0)
                    break;
            }
            }
            finally
            {
            SW.Close();
            m_GSM.Close();
            }

            if (PatchCount != 0)
                TelneRo.Tools.Launcher(ERROR_FILE);

            return PatchCount;
        }
    }
}
