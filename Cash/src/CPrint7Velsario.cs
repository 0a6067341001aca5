/*
 * Builds and prints a sales ticket from the rows of a DataGridView. Set and SetClient store the
 * grid and the customer company in fields. PrintWithGraphics then reads column positions from
 * configuration and writes a header, the customer address, one line per item, VAT totals,
 * discount, net amount, amount paid, change and item count into a CLinePrinter2 document. It sends
 * that document to a preview dialog or the printer. Set must be called before printing, because
 * the item loop reads the stored grid.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;

using ZentaLin;
using IxroZa;
using TelneRo;

namespace Cash
{
    class CPrint7Velsario
    {
        const string FILE_IMAGE = ".\\bordereau.gif";
        const string FILE_IMAGE2 = ".\\bordereau2.gif";
        const string FILE_HEADER = ".\\bordereau.txt";

        /// <summary>
        /// Stores the grid whose rows become the ticket lines; PrintWithGraphics reads its rows
        /// each time it runs.
        /// </summary>
        public void Set(DataGridView DGV)
        {
            m_Data1 = DGV;
        }

        /// <summary>
        /// The company name is printed on the ticket and also used to look up the customer address.
        /// </summary>
        public void SetClient(string company)
        {
            m_Company = company;
        }

        public void PrintWithGraphics(bool Preview, decimal TotalHT, decimal TotalTTC, decimal Remise, decimal Rendu, bool DoublePrint)
        {
            // Horizontal positions of the printed columns, read from the CASH section with
            // defaults 0, 50, 100, 150 and 200.
            int page = CCashConfig.GetIntValue("CASH", "print_col1", 0);
            int colqte = CCashConfig.GetIntValue("CASH", "print_col2", 50);
            int colprix = CCashConfig.GetIntValue("CASH", "print_col3", 100);
            int colht = CCashConfig.GetIntValue("CASH", "print_col4", 150);
            int coltotal = CCashConfig.GetIntValue("CASH", "print_col5", 200);

            //--------------------
            int separator = CConfig.GetIntValue("CASH", "print_separator", 300);
            // Totals are aligned at a fixed offset of 150 from the first column, so with the
            // default page value of 0 they print at 150.
            int right = page + 150;

            //---------------------
            string invoice = "Ticket No " + CashTools.TicketNumberName();

            // The GSM store is opened here and closed after the item loop, and the client lookup
            // below runs while it is open.
            m_GSM.Open(null);
            CLinePrinter2 LP = new CLinePrinter2(invoice);
            LP.SetSize(8);

            //---Preview/Print -----
            if (File.Exists(FILE_HEADER))
            {
                // The header file is read as UTF-8, like the other text files.
                StreamReader file = new StreamReader(FILE_HEADER, Encoding.UTF8, false);
                // Each header line is added in file order before the date, so the text file forms
                // the top of the ticket.
                while (!file.EndOfStream)
                    LP.AddLineX(page, file.ReadLine(), true);
                file.Close();
            }
            LP.AddLineX(page, "");
            LP.AddLineX(page, DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString());
            LP.AddLineX(page, invoice);
            LP.AddLineX(page, m_Company);
            
            //---Client Info---
            CContactGSM client;
            client = m_GSM.GetClientByCompany(m_Company);
            // The address lines are left out when no customer matches the company name.
            if (client != null)
            {
                LP.AddLineX(page, client.Adresse);
                LP.AddLineX(page, client.Code + " " + client.Ville);
            }

            //---
            LP.AddLineX(page, "");
            LP.AddLineX(page, "");

            //--Detail table---------
            LP.AddTextX(page, "Designation", true);
            LP.AddTextX(colqte, "Qté", true);
            LP.AddTextX(colprix, "Prix", true);
            LP.AddTextX(coltotal, "Total TTC", true);
            LP.AddLine("");
            LP.RepeatLineX(page, "_", separator, true);

            LP.AddLine("");
            // Resets the VAT accumulators so amounts from a previous ticket are not added to this
            // one; SaveTVA then adds to them once per item.
            CashTools.ClearTVA();

            LP.SetSize(8);
            //---Articles---
            int nbArticles = 0;
            //----Item Reader----
            for (int i = 0; i < m_Data1.Rows.Count; i++)
            {
                DataGridViewRow Row = m_Data1.Rows[i];
                // Reading stops at the first row with an empty first cell, such as the grid's
                // blank new row, and no later row is printed.
                if (Row.Cells[0].Value == null)
                    break;

                string item = Row.Cells[1].Value.ToString();

                LP.AddTextX(page, item);
                // A designation longer than 13 characters gets its own line, so the quantity,
                // price and total print one line below it instead of over the text.
                if (item.Length > 13)
                    LP.AddLine("");

                item = Row.Cells[3].Value.ToString();
                LP.AddTextX(colqte, item);

                //--Prix---
                item = Row.Cells[2].Value.ToString();
                LP.AddTextX(colprix, item);
                //-Prix TOTAL--item--
                //  TTC de base 
                string aux2 = Tools.ConvToString(Row.Cells[4].Value);   // Prix de base
                string aux3 = Tools.ConvToString(Row.Cells[5].Value);   // Total TTC
                string aux4 = "0";
                // Grids with only six columns have no VAT cell, so the rate is passed as "0".
                if(Row.Cells.Count>6) aux4 = Tools.ConvToString(Row.Cells[6].Value);    // TVA
                // The currency symbol is removed so SaveTVA receives plain numbers.
                aux2=aux2.Replace(CCashConfig.Money, "");
                aux3=aux3.Replace(CCashConfig.Money, "");

                // Save TVA
                CashTools.SaveTVA(aux2, aux3, aux4);

                LP.AddTextX(coltotal, aux3);
                nbArticles++;
                LP.AddLine("");
            }
            m_GSM.Close();

            LP.RepeatLineX(page, "_", separator, true);
            // The VAT block is printed only when at least one of the two rates has accumulated a
            // nonzero amount.
            if (CashTools.m_Tva_9 != 0 || CashTools.m_Tva_18 != 0)
            {
                CashTools.UpdateTotalTVA();

                LP.AddTextX(page, "TVA 9% : ");
                LP.AddTextX(colprix, CashTools.DV(CashTools.m_Tva_9));
                LP.AddLine("");

                LP.AddTextX(page, "TVA 18% : ");
                LP.AddTextX(colprix, CashTools.DV(CashTools.m_Tva_18));
                LP.AddLine("");

                LP.RepeatLineX(page, "_", separator, true);
            }
            if (m_discount != 0)
            {
                // Montant avant remise
                LP.AddTextX(page, "Avant remise");
                LP.AddTextX(colprix, CashTools.DV(m_OriginalValue));
                LP.AddLine("");
            }
            if (Remise != 0)
            {
                LP.AddTextX(page, "Remise", true);
                LP.AddTextX(colprix, CashTools.DV(Remise));
                LP.AddLine("");

                //Blank line
                LP.AddLine("");

                // The discount is printed first, then taken off the total, so with TotalTTC 50 and
                // Remise 5 the net to pay is 45.
                TotalTTC -= Remise;
                TotalHT -= Remise;
            }
            //---Total---
            LP.AddTextX(page, "Net à payer", true);
            LP.AddTextX(right, CashTools.DV(TotalTTC));
            LP.AddLine("");

            //---Total ---
            LP.AddTextX(page, "Payé: ", true);
            // The amount paid is rebuilt from net and change: a net of 45 with 5 given back prints
            // 50.
            LP.AddTextX(right, CashTools.DV(Rendu + TotalTTC));
            LP.AddLine("");
            //---Rendu de ---
            if (Rendu != 0)
            {
                LP.AddTextX(page, "Rendu: ", true);
                LP.AddTextX(right, CashTools.DV(Rendu));
                LP.AddLine("");
            }
            //--- Count Articles ---
            LP.AddTextX(page, "Nombre d'articles: ", true);
            // The count is the number of items read by the loop above, so trailing empty rows
            // that it skipped are not included.
            LP.AddTextX(right, nbArticles.ToString());
            LP.AddLine("");

            LP.AddLine("");
            LP.AddLine("---- Merci et à Bientôt ----");
            // The preview dialog is modal and is disposed once closed; in preview mode nothing is
            // printed in this branch.
            if (Preview)
            {
                PrintPreviewDialog ppres1 = new PrintPreviewDialog();
                ppres1.ClientSize = new Size(600, 800);
                ppres1.Document = LP;
                ppres1.ShowDialog();
                ppres1.Dispose();
            }
            else
            {
                LP.Print();
            }
            // Double print 
            if (DoublePrint)
            {
                // A further copy is printed after the first; with Preview set, this is the only
                // paper copy.
                LP.Print();
            }
            LP.Dispose();
        }

        //-----Variable and local--------
        decimal m_discount = 0;
        string m_Company = "";
        public int m_Result = 0;
        decimal m_OriginalValue = -1;
        public string m_Total = "";
        LibGSM m_GSM = new LibGSM();

        DataGridView m_Data1 = null;
        
        ToolTip TP = FendatraDesign.MyToolTip();
    }
}
