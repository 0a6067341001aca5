/*
 * Builds a cart from an order PDF in one of three layouts. The first text line identifies two of
 * the layouts, and a marker within the first six lines identifies the third. The matching parser
 * returns the order reference followed by "product|quantity" entries. The cart is named after the
 * layout label and that reference. Each entry is then inserted through InsertCartOblafen, and the
 * error file is opened when any insertion failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    class CImportCartsOblafen : CImportCarts
    {
        // ----------------------------------- OBLAFEN ----------------------------
        private int InsertCartOblafen(string sLine, int ID, StreamWriter SW)
        {
            // Returns 0 for an entry without '|', 1 for an unknown reference, and otherwise the
            // result of InsertEntreeSortie. Errors are written to SW.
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
        /// Creer un panier à partir d'un PDF de type Oblafen
        /// </summary>
        /// <param name="FileName"></param>
        public int ImportOblafen(string FileName)
        {
            bool correctFormat = false;
            bool plgFormat = false;
            bool socoFormat = false;
            string format = "";

            int ret = 0;
            FendatraPdf sp = new FendatraPdf();
            string data = sp.GetFromPdf(FileName);
            string[] Lines = data.Split('\n');
            FendatraFile.StringToFile(data, "oblafen.txt");

            // Both first-line markers can match. The later parser call then overwrites the earlier
            // result, and the third layout is only looked for when neither matched.
            if (Lines[0].Contains("PLG")) plgFormat = true;
            if (Lines[0].Contains("SOCOLDIS")) socoFormat = true;

            // Verifier le format du fichier
            if (!plgFormat && !socoFormat)
            {
                int y = 0;
                while (y < 6 && y < Lines.Length)
                {
                    if (Lines[y++].Contains("ORAPI"))
                    {
                        correctFormat = true;
                        break;
                    }
                }
            }

            if (!correctFormat && !plgFormat && !socoFormat)
            {
                MessageBox.Show("Format PDF non reconnu");
                return 1;
            }

            // Lire les articles du PDF
            List<string> Articles = null;

            if (plgFormat)
            {
                Articles = OblafenPLG(Lines);
                format = "PLG";
            }

            if (socoFormat)
            {
                Articles = OblafenSocoldis(Lines);
                format = "SOCOLDIS";
            }

            if (correctFormat)
            {
                Articles = OblafenOrapi(Lines);
                format = "ORAPI";
            }

            if (Articles.Count < 2)
            {
                MessageBox.Show("Aucun article trouvé dans ce document");
                return 1;
            }
            // La référence commande est en première position
            format = format + "_" + Articles[0];
            Articles.RemoveAt(0);   // Enlever le numero de commande de la liste

            // Ouvrir la base de donnée
            m_GSM.Open();

            // Créer le panier
            int ID = CreateCart(format);
            if (ID == 0)
            {
                m_GSM.Close();
                return 1;
            }

            // Inserer les mouvements
            ret = 0;
            StreamWriter SW = new StreamWriter(ERROR_FILE);

            foreach (string Article in Articles)
            {
                // Return codes are summed, so any non-zero total means at least one entry failed;
                // the remaining entries are still inserted.
                ret = ret + InsertCartOblafen(Article, ID, SW);
            }

            SW.Close();

            // Fermer la base
            m_GSM.Close();

            if (ret != 0) Tools.Launcher(ERROR_FILE, true);

            CLog.Trace("TALVOTOR: FIN ");
            return ret;
        }


        /// <summary>
        /// The reference is the third text line, and scanning starts from the first line. The loop
        /// ends only at a line with the total marker that is not also a header containing
        /// "Référence". Article rows end in a comma number without a currency sign and have at
        /// least seven words. The quantity is the fifth word from the end; in an eight-word row
        /// that is the fourth word.
        /// </summary>
        private List<string> OblafenOrapi(string[] Lines)
        {
            List<string> ret = new List<string>();
            int i = 0;

            string Reference = "";
            Reference = Lines[2];
            ret.Add(Reference);

            while (i < Lines.Length)
            {
                string line = Lines[i++];
                if (line.Contains("Montant TTC") && !line.Contains("Référence"))
                {
                    break;
                }
                string[] tab = line.Split(' ');
                if (tab[tab.Length - 1].Contains("€"))
                    continue;

                if (!tab[tab.Length - 1].Contains(","))
                    continue;

                if (tab.Length < 7)
                    continue;

                string prod = tab[0];
                string qty = tab[tab.Length - 5];
                ret.Add(prod + "|" + qty);
            }

            return ret;
        }

        private List<string> OblafenSocoldis(string[] Lines)
        {
            List<string> ret = new List<string>();
            int i = 0;

            string reference = "";
            // The reference is the text after "N°" on the first "AR cde" line within twenty lines.
            // Item scanning resumes on the line after it.
            while (i < 20)
            {
                string aline = Lines[i++];
                string cherche = "AR cde";
                if (!aline.Contains(cherche))
                    continue;
                reference = Tools.CutStringAfter(aline, "N°");
                reference = reference.Trim();
                break;
            }
            ret.Add(reference);

            while (i < Lines.Length)
            {
                string line = Lines[i++];
                if (line.Contains("TOTAL T.T.C."))
                {
                    break;
                }
                string[] tab = line.Split(' ');

                // Only rows whose last word is exactly "1" are taken, with the product and
                // quantity as their first two words.
                if (tab[tab.Length - 1] != "1")
                    continue;

                if (tab.Length < 2)
                    continue;

                string prod = tab[0];
                string qty = tab[1];
                ret.Add(prod + "|" + qty);
            }

            return ret;
        }

        private List<string> OblafenPLG(string[] Lines)
        {
            List<string> ret = new List<string>();
            int i = 0;

            string reference = "";
            // The reference is the first word after the order-number label within the first thirty
            // lines.
            while (i < 30)
            {
                string aline = Lines[i++];
                string cherche = "N° DE COMMANDE:";
                if (!aline.Contains(cherche))
                    continue;
                reference = Tools.CutStringAfter(aline, cherche);
                reference = reference.Trim();
                reference = Tools.CutStringBefore(reference, " ");

                break;
            }
            ret.Add(reference);

            int expectedLigne = 1;
            while (i < Lines.Length)
            {
                string line = Lines[i++];
                if (line.Contains("TOTAL TTC"))
                {
                    break;
                }

                if (line.Length == 0 || !Tools.IsNum(line[0].ToString()))
                    continue;

                // check if this is the right lign
                string[] tab = line.Split(' ');
                // Rows must carry the running line numbers 1, 2, 3 in order. A number missing from
                // the document makes every later row be ignored. The quantity is the sixth word
                // from the end.
                if (tab[0] != expectedLigne.ToString())
                    continue;

                if (tab.Length < 6)
                    continue;

                string prod = tab[1];

                int p = tab.Length - 6;
                string qty = tab[p];
                ret.Add(prod + "|" + qty);

                expectedLigne++;
            }

            return ret;
        }
    }
}
