/*
 * Looks up every t_data record whose CodeBarres matches the barcode in a grid row's first cell. It
 * offers each non-zero supplier price from up to four of those records as a choice in a selection
 * form, then writes the price part of the picked line into the row's eighth cell. SelectBestPrice
 * fills both static fields before DecodeDevisObmevio reads them, and GetNextDevis finds where each
 * later record starts in the flat result list.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace IxroZa
{
    static class CSpecific_Obmevio
    {
        static FendatraSelectForm m_FormObmevio;
        static List<string> m_ColNamesObmevio;

        //--------------------------------------------
        // Add one DEVIS into list box
        //--------------------------------------------
        static int DecodeDevisObmevio(List<object> Lst, int i)
        {
            // Quantity sits four entries past the record start. Price columns begin at column
            // index 6 in triples whose first two values are price and delay, so i and j both step
            // by 3.
            i += 4;
            decimal qty = Tools.ConvToDecimal(Lst[i++]);
            string str = "Quantité: " + qty.ToString() + "\r\n";
            for(int j = 6; j < m_ColNamesObmevio.Count; )                                
            {
                var prix = Lst[i];
                var delai = Lst[i+1];
                string s = prix.ToString();
                // A zero price adds no choice, so suppliers without a quote are not listed.
                if (Tools.ConvToDecimal(prix) != 0)
                {
                    s += "€ par ";
                    s += qty.ToString();
                    s += " Délai: ";
                    s += delai.ToString();
                    s += " chez ";
                    s += m_ColNamesObmevio[j].Replace("_Prix","");
                    m_FormObmevio.Add(s);
                }
                i += 3;
                j += 3;
            }

            // Example: called with i = 1 and 12 column names, quantity is read at index 5 and two
            // triples are scanned, returning 12; with six or fewer names the loop never runs and 6
            // comes back.
            return i;
        }

        //--------------------------------------------
        // get index of next Devis
        //--------------------------------------------
        static int GetNextDevis(List<object> Lst, int i, string reference)
        {
            // Scans forward for the next string entry equal to the barcode and returns its index,
            // or -1 if none remains.
            for(int j = i; j < Lst.Count; j++)
            {
                if(Lst[j] is string)
                    if (reference == (string)Lst[j])
                        return j;
            }
            return -1;
        }

        //--------------------------------------------
        // Select best price
        //--------------------------------------------
        public static void SelectBestPrice(LibGSM m_GSM, DataGridViewRow row, Color col)
        {
            string refEan, request;

            refEan = (string)row.Cells[0].Value.ToString();
            // Single quotes are doubled so the barcode stays inside the SQL string literal.
            request = "SELECT * from t_data WHERE CodeBarres = '" + refEan.Replace("'", "''") + "'";

            int result = m_GSM.Open();
            m_ColNamesObmevio = m_GSM.GetColumnsFromDB("t_data");
            List<object> lstOut = m_GSM.ExecuteReader(request);
            m_GSM.Close();
            if (lstOut == null) return;

            m_FormObmevio = new FendatraSelectForm();
            m_FormObmevio.SetWidth(1000);
            m_FormObmevio.SetColors(col);
            m_FormObmevio.SetRadio();
            // parcours de la liste des champs pour l'affichage des 4 premiers devis
            int i = DecodeDevisObmevio(lstOut, 1);
            // DecodeDevisObmevio returns 6 from a start of 1 only when no price triple was
            // scanned, which is reported as no quote.
            if(i == 6)
            {
                MessageBox.Show("Aucun devis");
                m_FormObmevio.Dispose();
                return;
            }
            i = GetNextDevis(lstOut, i, refEan);
            if(i != -1)
            {
                i = DecodeDevisObmevio(lstOut, i);
                i = GetNextDevis(lstOut, i, refEan);
                if(i != -1)
                {
                    i = DecodeDevisObmevio(lstOut, i);
                    i = GetNextDevis(lstOut, i, refEan);
                    if(i != -1)
                        i = DecodeDevisObmevio(lstOut, i);
                }
            }
            m_FormObmevio.ShowDialog();
            string str = m_FormObmevio.GetString();
            m_FormObmevio.Dispose();
            // Each choice begins with the price followed by €, so the first piece is the chosen
            // price.
            var param = str.Split('€');
            row.Cells[7].Value = param[0];
        }
    }
}
