/*
 * Lays out a sales invoice on a TelneRo.CLinePrinter2 page from the rows of a DataGridView and the
 * totals, discount and payments of a CTicketData, then sends it to the printer. PrintTalvivik runs
 * PrintCashTalvivik, which loads the "CASH" layout into m_PP and opens the m_GSM database
 * connection. It then prints, in order, the header and client block, the column headings, one
 * block per grid row, the totals and payment modes, the comment and the footer files. Every Print
 * helper writes to the LP field, which exists only during that call and is disposed at its end.
 * Column positions come from m_PP.M1 to M6, and a zero M2 drops the reference column.
 */
using IxroZa;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cash
{
    /// <summary>
    /// Builds the printed sales ticket or invoice from the sales grid. Call Set (and optionally
    /// SetComment, SetBilling, SetTotalTVA) before PrintTalvivik; printing reads the grid and the
    /// ticket given to Set.
    /// </summary>
    public class CPrintRemi
    {
        /// <summary>
        /// The paths are relative, so they resolve against the process's current working directory
        /// at print time; PrintPageHeader reads the header files and PrintCashTalvivik reads the
        /// footer files.
        /// </summary>
        const string FILE_HEADER_IMAGE = "." + "\\cash_header.gif";
        const string FILE_FOOTER_IMAGE = "." + "\\cash_footer.gif";
        const string FILE_HEADER_TEXT = "." + "\\cash_header.txt";
        const string FILE_FOOTER_TEXT = "." + "\\cash_footer.txt";
        const string FILE_FOOTER_TEXT2 = "." + "\\cash_footer2.txt";

        /// <summary>
        /// Database access for client and product lookups; PrintCashTalvivik opens it for the whole
        /// print, and PrintProductTalvivik also opens and closes it around each product lookup.
        /// </summary>
        IxroZa.LibGSM m_GSM = new LibGSM();

        private System.Windows.Forms.DataGridView m_Data = null;
        /// <summary>
        /// When true, the price headings, price cells, discount lines and the totals block are left
        /// out.
        /// </summary>
        private bool m_NoPrice = false;
        /// <summary>
        /// Set by SetBilling; when true, PrintProduct strips minus signs from quantities and
        /// prices, so a quantity of -2 prints as 2.
        /// </summary>
        private bool m_ClientAccount = false;
        private bool m_Preview = false;
        /// <summary>
        /// Set replaces this with the caller's ticket; the default instance only lets fields be
        /// read before Set is called.
        /// </summary>
        private CashTools.CTicketData m_Ticket = new CashTools.CTicketData();

        /// <summary>
        /// Created at the start of each PrintCashTalvivik and disposed in its finally block, so the
        /// Print helpers may only run inside that call.
        /// </summary>
        private TelneRo.CLinePrinter2 LP = null;
        /// <summary>
        /// Reloaded with the "CASH" parameters on every print; supplies the column margins M1 to
        /// M6, the separator width, the FRAME flag, the footer Y and the logo and text positions.
        /// </summary>
        private IxroZa.CPrintParams m_PP = new CPrintParams();
        /// <summary>
        /// Optional free text printed after the totals; stays null until SetComment is called.
        /// </summary>
        string m_Comment = null;

        /// <summary>
        /// Keeps references to the grid and the ticket, not copies. Totals and discounts are read
        /// from them when printing, and PrintCashTalvivik may overwrite ticket.RemiseGlobale.
        /// </summary>
        public void Set(System.Windows.Forms.DataGridView DGV, CashTools.CTicketData ticket, bool noPrice, bool preview = false) 
        {
            m_Data = DGV;
            m_Ticket = ticket;
            m_NoPrice = noPrice;
            m_Preview = preview;
        }

        public void SetComment(string Txt)
        {
            m_Comment = Txt;
        }

        public void SetBilling(bool bil)
        {
            m_ClientAccount = bil;
        }

        private void PrintComment(string Txt)
        {
            // Nothing is printed when Tools.IsValidString2 rejects the text.
            if (!Tools.IsValidString2(Txt))
                return;
            
            // Only '\r' splits lines, so with "\r\n" endings each piece after the first keeps a
            // leading '\n'; each piece becomes one printer line.
            string[] Arr = Txt.Split('\r');
            foreach (string S in Arr)
            {
                LP.AddLine(S, false);
            }
        }

        private void PrintTextFile(TelneRo.CLinePrinter2 LP, string FileName, int X, int Y)
        {
            // A missing file prints nothing and raises no error.
            if (!System.IO.File.Exists(FileName))
                return;

            // The file is read as UTF-8, as the other receipt formats read the header and footer.
            System.IO.StreamReader SR = new System.IO.StreamReader(FileName, System.Text.Encoding.UTF8, false);
            while (!SR.EndOfStream)
            {
                LP.AddLineX(X, SR.ReadLine(),true);
            }
            SR.Close();
        }

        private void PrintImageFile(TelneRo.CLinePrinter2 LP, string FileName, int X, int Y)
        {
            if (!System.IO.File.Exists(FileName))
                return;

            // Image.FromFile keeps the file open for as long as the image lives; the image is
            // handed to LP, which draws it at X, Y.
            System.Drawing.Image ImgHeader = System.Drawing.Image.FromFile(FileName);
            LP.AddImageXY(X, Y, ImgHeader);
        }

        //**************
        //*** EN-TETE ***
        //**************

        private void PrintPageHeader(int X_Vendeur, int X_Client, string Name)
        {
            // Header text uses font size 8.
            LP.SetSize(8);
            
            // Formats 10 and 11 place the logo and header text at their own fixed m_PP positions;
            // any other format prints the text at the vendor column from Y_HEADER, then the logo
            // directly below it.
            if(CCashConfig.Print_Format == 10)
            {
                LP.PrintImageFile(FILE_HEADER_IMAGE, m_PP.X_HEADER_LOGO, m_PP.Y_HEADER_LOGO);
                LP.PrintTextFile(FILE_HEADER_TEXT, m_PP.X_HEADER_TXT, m_PP.Y_HEADER_TXT);
            }
            else if(CCashConfig.Print_Format == 11)
            {
                LP.PrintImageFile(FILE_HEADER_IMAGE, m_PP.X_HEADER_LOGO, m_PP.Y_HEADER_LOGO);
                LP.PrintTextFile(FILE_HEADER_TEXT, m_PP.X_HEADER_TXT, m_PP.Y_HEADER_TXT);
            }
            else
            {
                LP.PrintTextFile(FILE_HEADER_TEXT, X_Vendeur, m_PP.Y_HEADER);
                LP.PrintImageFile(FILE_HEADER_IMAGE, X_Vendeur, LP.GetY());
            }

            LP.AddLineX(X_Vendeur, "", false);
            // Date and time use the current culture's short formats, joined by "à".
            LP.AddLineX(X_Vendeur, DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString(), false);
            LP.AddLineX(X_Vendeur, Name, false);

            // The client block starts directly under the vendor lines; PrintCashTalvivik passes M1
            // for both X_Vendeur and X_Client, so the two blocks stack.
            int Y_Client = LP.GetY();

            LP.SetYPos(Y_Client);
            // When the ticket has no client name, the whole client block is skipped.
            if (m_Ticket.Client != null)
            {
                if (CCashConfig.Print_Format == 10)
                    LP.AddLine("", false);
                LP.AddLineX(X_Client, "Client: " + m_Ticket.Client, false);
                // Contact details come from looking up the ticket's client as a company name; when
                // none is found, only the "Client:" line is printed.
                IxroZa.CContactGSM Client = m_GSM.GetClientByCompany(m_Ticket.Client);
                if (Client != null)
                {
                    // Only format 10 prints the contact's last and first names.
                    if (CCashConfig.Print_Format == 10)
                    {
                        LP.AddLineX(X_Client, "          " + Client.Nom + " " + Client.Prenom, false);
                    }
                    LP.AddLineX(X_Client, "          " + Client.Adresse, false);
                    LP.AddLineX(X_Client, "          " + Client.Code + " " + Client.Ville, false);
                    LP.AddLineX(X_Client, "          " + Client.Tel1 + " " + Client.Mail, false);
                }
                // One blank line closes the client block and another follows it, so a client adds
                // two blank lines before the table and no client adds one.
                LP.AddLineX(X_Client, "", false);
            }

            LP.AddLineX(X_Client, "", false);
        }

        private void PrintArrayHeader()
        {
            // Vertical rules start 12 units below the current position, under the heading text,
            // and run down to m_PP.Y_FOOTER; they are drawn only when FRAME is nonzero.
            int Y = LP.GetY() + 12;
            LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);
            LP.AddTextX(m_PP.M1, "Qté", true);
            if (m_PP.FRAME != 0)
                LP.AddSegment(m_PP.M1, Y, m_PP.M1, m_PP.Y_FOOTER);

            // A zero M2 means the layout has no reference column; PrintProduct checks the same
            // value.
            if (m_PP.M2 != 0)
            {
                LP.AddTextX(m_PP.M2, "Référence", true);
                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M2, Y, m_PP.M2, m_PP.Y_FOOTER);
            }

            LP.AddTextX(m_PP.M3, "Description", true);
            if (m_PP.FRAME != 0)
                LP.AddSegment(m_PP.M3, Y, m_PP.M3, m_PP.Y_FOOTER);

            // Without prices, the headings end at Description and no right-hand rule is drawn.
            if (m_NoPrice)
                return;

            // A zero global discount gives one amount column; otherwise M4 holds the price and M5
            // the discounted price, which PrintProduct fills in the detailed discount modes.
            if (m_Ticket.RemiseGlobale == 0)
            {
                LP.AddTextX(m_PP.M4, "Montant", true);
                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M4, Y, m_PP.M4, m_PP.Y_FOOTER);
            }
            else
            {
                LP.AddTextX(m_PP.M4, "Prix", true);
                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M4, Y, m_PP.M4, m_PP.Y_FOOTER);

                LP.AddTextX(m_PP.M5, "Prix rem", true);
                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M5, Y, m_PP.M5, m_PP.Y_FOOTER);
            }
            // Closing rule at M6, the right edge of the table.
            if (m_PP.FRAME != 0)
                LP.AddSegment(m_PP.M6, Y, m_PP.M6, m_PP.Y_FOOTER);
        }

        private void PrintArrayHeaderTalvivik()
        {
            // Uses the same start position and frame rules as PrintArrayHeader, with the four
            // columns that PrintProductTalvivik fills: quantity at M1, product at M2, unit price
            // at M3 and amount at M4.
            int Y = LP.GetY() + 12;
            LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);
            LP.AddTextX(m_PP.M1, "Qté", true);

            if (m_PP.FRAME != 0)
                LP.AddSegment(m_PP.M1, Y, m_PP.M1, m_PP.Y_FOOTER);

            LP.AddTextX(m_PP.M2, "Produit", true);

            if (m_PP.FRAME != 0)
                LP.AddSegment(m_PP.M2, Y, m_PP.M2, m_PP.Y_FOOTER);

            if (m_NoPrice == false)
            {
                LP.AddTextX(m_PP.M3, "Prix Unit.", true);

                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M3, Y, m_PP.M3, m_PP.Y_FOOTER);

                LP.AddTextX(m_PP.M4, "Montant", true);

                if (m_PP.FRAME != 0)
                    LP.AddSegment(m_PP.M4, Y, m_PP.M4, m_PP.Y_FOOTER);
            }
        }
        /// <summary>
        /// Prints one grid row as a block of several lines. Returns 1 for an empty row, which ends
        /// the caller's loop, or 0 after printing.
        /// </summary>
        private int PrintProductTalvivik(DataGridViewRow row)
        {
            // Everything except quantity, unit price and amount sits in the M2 column on its own
            // line.
            int POS_X_NUM = m_PP.M1;
            int POS_X_REF = m_PP.M2;
            int POS_X_DES = m_PP.M2;
            int POS_X_FAM = m_PP.M2;
            int POS_X_LOC = m_PP.M2;
            int POS_X_EAN = m_PP.M2;
            int POS_X_REM = m_PP.M2;
            int POS_X_PRI = m_PP.M3;
            int POS_X_REM2 = m_PP.M3;
            int POS_X_TOT = m_PP.M4;
            int POS_X_REM3 = m_PP.M4;

            // An empty first cell, as in the DataGridView's new-row placeholder, marks the end of
            // the items.
            if (row.Cells[0].Value == null)
            {
                return 1;
            }

            // Named cells are read with ToString, so on a non-empty row each of them must hold a
            // value.
            string Ref = row.Cells["Article"].Value.ToString();
            string Des = row.Cells["Designation"].Value.ToString();
            decimal PrixU = CashTools.ConvToDecimal(row.Cells["Prix"].Value.ToString());
            int Num = Tools.ConvToInt(row.Cells["Quantité"].Value);
            // Gross amount before discount; for example, unit price 10 and quantity 3 give 30.
            decimal PrixT = PrixU * Num;
            string Remise = row.Cells["Remise"].Value.ToString();
            decimal HT = CashTools.ConvToDecimal(row.Cells["HT"].Value.ToString());
            decimal TTC = CashTools.ConvToDecimal(row.Cells["TTC"].Value.ToString());
            string Taux = row.Cells[8].Value.ToString();

            // The discount is the gross amount minus the row's net value, taken from the HT cell
            // when CCashConfig.Col_HT is set and from TTC otherwise; continuing the example, HT 27
            // gives 3.
            decimal n_PrixTrem = PrixT - (CCashConfig.Col_HT != null ? HT : TTC);

            decimal n_PrixUrem;
            n_PrixUrem = 0;

            // The per-unit discount is computed only when there is a discount; for example, 3 over
            // 3 units gives 1.
            if (n_PrixTrem != 0)
                n_PrixUrem = n_PrixTrem / Tools.ConvToInt(Num);

            // Each product is fetched by its reference, with its own Open and Close on m_GSM.
            m_GSM.Open();
            IxroZa.CProduct Produit = m_GSM.GetProductByReference(Ref);
            m_GSM.Close();
            string sousfamilleproduit = Produit.SousFamille;
            // The second entry of the product's Ref array, printed on its own line below the
            // designation.
            string referenceproduit = Produit.Ref[1];
            string emplacementproduit = Produit.Emplacement;

            LP.AddTextX(POS_X_NUM, Num.ToString(), false);

            // The reference passes through CutString with limit 13 before it is printed in the M2
            // column.
            Ref = TelneRo.Tools.CutString(Ref, 13);

            if (POS_X_REF != 0)
                LP.AddTextX(POS_X_REF, Ref, true);
            if (!m_NoPrice)
            {
                LP.AddTextX(POS_X_PRI, CashTools.DV(PrixU, true), false);
                LP.AddTextX(POS_X_TOT, CashTools.DV(PrixT, true), false);
            }

            LP.AddLine("", false);
            // Subfamily and designation share one line, joined by " - ", unless their lengths add
            // up to more than 40; for example, 25 plus 20 puts them on two lines.
            if ((sousfamilleproduit.Length + Des.Length) > 40)
            {
                LP.AddTextX(POS_X_FAM, sousfamilleproduit, false);
                LP.AddLine("", false);
                LP.AddTextX(POS_X_FAM, Des, false);
            }
            else
                LP.AddTextX(POS_X_FAM, sousfamilleproduit + " - " + Des, false);


            LP.AddLine("", false);
            LP.AddTextX(POS_X_LOC, referenceproduit, false);
            // The location line is printed only for a non-empty location.
            if (emplacementproduit != "")
            {
                LP.AddLine("", false);
                LP.AddTextX(POS_X_EAN, emplacementproduit, false);
            }
            // When there is a discount and prices are shown, one line gives the discount text,
            // then the negative per-unit and total amounts under the unit price and amount
            // columns.
            if (n_PrixTrem != 0)
            {
                if (m_NoPrice == false)
                {
                    LP.AddLine("", false);
                    LP.AddTextX(POS_X_REM, "Remise : " + Remise, false);
                    LP.AddTextX(POS_X_REM2, "-" + CashTools.DV(n_PrixUrem, true), false);
                    LP.AddTextX(POS_X_REM3, "-" + CashTools.DV(n_PrixTrem, true), false);
                }
            }
            // Two blank lines separate product blocks.
            LP.AddLine("", false);
            LP.AddLine("", false);
            return 0;
        }
        /// <summary>
        /// Prints totals from m_Ticket.HT and m_Ticket.TTC, as set by SetTotalTVA, rather than
        /// summing the rows, and returns TTC.
        /// </summary>
        private decimal PrintTotalTalvivik()
        {
            int POS_X_LIB = m_PP.M2;
            int POS_X_VAL = m_PP.M3;
            int POS_X_VAL2 = m_PP.M4;

            decimal HT;
            HT = 0;
            decimal TTC;
            TTC = 0;

            LP.SetSize(8);

            TTC = m_Ticket.TTC;
            HT = m_Ticket.HT;

            LP.AddTextX(POS_X_LIB, "Total HT : ", false);
            LP.AddTextX(POS_X_VAL2, CashTools.DV(HT, true), false);
            LP.AddLine("", false);
            LP.AddTextX(POS_X_LIB, "TVA : ", false);
            // Tax is the difference between the two; for example, HT 100 and TTC 120 print 20.
            LP.AddTextX(POS_X_VAL2, CashTools.DV(TTC - HT, true), false);
            // The short rule starts at M4 and underlines only the amount column.
            PrintSemiSeparator(m_PP.M4);
            LP.AddTextX(POS_X_LIB, "Total à régler TTC : ", true);
            LP.AddTextX(POS_X_VAL2, CashTools.DV(TTC, true), false);
            LP.AddLine("", false);
            PrintSeparator();
            LP.AddLine("", false);

            // Mode de règlement
            LP.AddTextX(POS_X_LIB, "Mode de règlement : ", false);

            // Prints one line per payment entry with its label and amount, in the dictionary's
            // enumeration order.
            Dictionary<string, decimal> d = m_Ticket.GetPaymentList();

            foreach(KeyValuePair<string, decimal> p in d)
            {
                LP.AddLine("", false);
                LP.AddTextX(POS_X_VAL, p.Key + " : ", false);
                LP.AddTextX(POS_X_VAL2, CashTools.DV(p.Value, true), false);
            }

            LP.AddLine("", false);
            return TTC;
        }
        private void PrintSemiSeparator(int m_PPCol)
        {
            LP.AddLine("", false);
            LP.RepeatLineX(m_PPCol, "_", m_PP.SEPARATOR, true);
            LP.AddLine("", false);
        }
        private void PrintSeparator()
        {
            LP.AddLine("", false);
            LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);
            LP.AddLine("", false);
        }
        /// <summary>
        /// Sums column 7's value minus column 6's value over every grid row; for example, rows
        /// holding 50 and 45, and 20 and 20, give 5. Unlike the print loop, it does not stop at a
        /// row with an empty first cell.
        /// </summary>
        private decimal CalculateDiscount()
        {
            decimal amountDiscount;
            amountDiscount = 0;

            for (int r = 0, rmax = m_Data.Rows.Count; r < rmax; r++)
            {
                object valuePrice = null;
                object valueDisc = null;
                valuePrice = m_Data.Rows[r].Cells[7].Value;
                valueDisc = m_Data.Rows[r].Cells[6].Value;
                amountDiscount += Tools.ConvToDecimal(valuePrice) - Tools.ConvToDecimal(valueDisc);
            }

            return amountDiscount;
        }

        public void SetTotalTVA(string labelValueHT, string labelValueTTC)
        {
            // Only the euro sign is removed before conversion, and the values go into the shared
            // ticket that PrintTotalTalvivik reads.
            m_Ticket.HT = Tools.ConvToDecimal(labelValueHT.Replace("€", ""));
            m_Ticket.TTC = Tools.ConvToDecimal(labelValueTTC.Replace("€", ""));
        }

        /// <summary>
        /// Prints one grid row on a single line in the generic layout. Returns 1 for a row with an
        /// empty first cell, else 0.
        /// </summary>
        private int PrintProduct(DataGridViewRow row)
        {
            int POS_X_NUM = m_PP.M1;
            int POS_X_REF = m_PP.M2;
            int POS_X_DES = m_PP.M3;
            int POS_X_PRI = m_PP.M4;
            int POS_X_REM = m_PP.M5;

            if (row.Cells[0].Value == null)
            {
                return 1;
            }

            // Quantity comes from column 3 as text; in client account mode, "-2" prints as "2".
            string Num = row.Cells[3].Value.ToString();
            if (m_ClientAccount)
                Num = Num.Replace("-","");

            LP.AddTextX(POS_X_NUM, Num, false);

            if (POS_X_REF != 0)
                LP.AddTextX(POS_X_REF, row.Cells[0].Value.ToString(), false);

            string Des = row.Cells[1].Value.ToString();
  
             // The designation passes through Tools.CutString with CCashConfig.Print_Description
             // as the limit.
             Des = Tools.CutString(Des, CCashConfig.Print_Description);

            LP.AddTextX(POS_X_DES, Des, false);

            if (!m_NoPrice)
            {
                // Price comes from column 4, is formatted by CashTools.DV and is followed by
                // CCashConfig.Money; client account mode removes its minus sign too.
                decimal val = Tools.ConvToDecimal3(row.Cells[4].Value.ToString());
                Des = CashTools.DV(val, true);
                if (m_ClientAccount)
                    Des = Des.Replace("-", "");

                Des += " " + CCashConfig.Money;
                LP.AddTextX(POS_X_PRI, Des, false);
            }

            if (!m_NoPrice)
            {
                // Column 6, printed at M5, fills the "Prix rem" heading that PrintArrayHeader
                // shows whenever RemiseGlobale is nonzero; only the two detailed discount modes
                // print it.
                if (CCashConfig.Remise == CCashConfig.TRemise.Detaille_2
                    || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3)
                {
                    if (m_Ticket.RemiseGlobale != 0)
                    {
                        decimal val = Tools.ConvToDecimal3(row.Cells[6].Value.ToString());
                        Des = CashTools.DV(val, true);
                        Des += " " + CCashConfig.Money;
                        LP.AddTextX(POS_X_REM, Des, false);
                    }
                }
            }

            LP.AddLine("", false);

            return 0;
        }
        /// <summary>
        /// Total is the amount before any global discount, and TVA and VAT are the percentages
        /// shown in the tax label; prints the total block and returns TTC.
        /// </summary>
        private decimal PrintTotal(decimal Total, decimal TVA, decimal VAT, bool REMI)
        {
            int POS_X_LIB = m_PP.M1;
            int POS_X_VAL = m_PP.M4;
            decimal HT;
            HT = 0;
            decimal TTC;
            TTC = 0;

            LP.SetSize(8);

            // With a global discount, the gross total is printed first; the discount line and the
            // subtraction happen only in the Globale_1 and GlobaleDetaillee_3 modes.
            if (m_Ticket.RemiseGlobale != 0)
            {
                LP.AddLine("", false);
                LP.AddTextX(POS_X_LIB, "Total: ", true);
                LP.AddTextX(POS_X_VAL, CashTools.DV(Total, true), false);

                if ((CCashConfig.Remise == CCashConfig.TRemise.Globale_1)
                    || (CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3))
                {
                    LP.AddLine("", false);
                    LP.AddTextX(POS_X_LIB, "Remise: ", true);

                    // In Globale_1 mode, a negative discount is made positive on the ticket itself
                    // before it is printed and subtracted; GlobaleDetaillee_3 keeps its sign.
                    if (CCashConfig.Remise != CCashConfig.TRemise.GlobaleDetaillee_3)
                    {
                        if (m_Ticket.RemiseGlobale < 0)
                            m_Ticket.RemiseGlobale = -m_Ticket.RemiseGlobale;
                    }

                    LP.AddTextX(POS_X_VAL, CashTools.DV(m_Ticket.RemiseGlobale, true), false);
                    // Within this block the mode is Globale_1 or GlobaleDetaillee_3, so the
                    // discount is subtracted; for example, Total 100 with discount 10 continues as
                    // 90.
                    if (CCashConfig.Remise != CCashConfig.TRemise.Detaille_2)
                        Total -= m_Ticket.RemiseGlobale;
                }
                PrintSeparator();
            }

            // With Print_HT, the total is treated as HT and both taxes are added one after the
            // other; otherwise it is treated as TTC, and TVA then VAT are removed.
            if (CCashConfig.Print_HT)
            {
                HT = Total;
                TTC = CashTools.AddTax(HT, TVA);
                TTC = CashTools.AddTax(TTC, VAT);
            }
            else
            {
                TTC = Total;
                HT = CashTools.RemoveTax(TTC, TVA);
                HT = CashTools.RemoveTax(HT, VAT);
            }
            // Afficher HT
            LP.AddTextX(POS_X_LIB, "Total HT: ", true);
            LP.AddTextX(POS_X_VAL, CashTools.DV(HT, true), false);
            LP.AddLine("", false);

            // One tax line covers both taxes: it names the VAT rate when VAT is nonzero, otherwise
            // the TVA rate, and shows TTC minus HT.
            if (VAT != 0 || TVA != 0)
            {
                if (VAT != 0)
                    LP.AddTextX(POS_X_LIB, "VAT" + VAT.ToString() + "%: ", true);
                else
                    LP.AddTextX(POS_X_LIB, "TVA " + TVA.ToString() + "%: ", true);

                LP.AddTextX(POS_X_VAL, CashTools.DV(TTC - HT, true), false);
                LP.AddLine("", false);
            }

            // Afficher TTC
            if (TVA == 0 && VAT == 0)
                LP.AddTextX(POS_X_LIB, "" + "À régler: ", true);
            else
                LP.AddTextX(POS_X_LIB, "" + "À régler TTC: ", true);


            LP.AddTextX(POS_X_VAL, CashTools.DV(TTC, true), true);
            LP.AddLine("", false);

            return TTC;
        }

        public void PrintCashTalvivik(bool DoublePrint)
        {
            // Layout parameters are reloaded on every print.
            m_PP.LoadParams("CASH");

            // The ticket ID is padded to five digits, so 42 gives "Ticket No 00042"; the name goes
            // to the printer and into the header title.
            string Name = ("Ticket No " + m_Ticket.ID.ToString("00000"));
            // LP is created before the try block so that the finally block can dispose it.
            LP = new CLinePrinter2(Name);
            try
            {

            // Recupération de la connection par défaut
            m_GSM.SetDefaultConnection();

            m_GSM.Open();

            // The vendor and client columns are both M1.
            PrintPageHeader(m_PP.M1, m_PP.M1, "Facture - " + Name);

            PrintArrayHeaderTalvivik();

            PrintSeparator();

            LP.SetSize(8);

            decimal TVA = CCashConfig.Print_TVA;
            decimal VAT = CCashConfig.Print_VAT;

            // In multi-rate mode TVA holds the tax amount (TTC minus HT), not a rate. It is
            // computed but the Talvivik totals do not use it.
            if (CCashConfig.MultiTVA)
            {
                TVA = m_Ticket.TTC - m_Ticket.HT;
            }

            // In the detailed discount modes, the ticket's RemiseGlobale is replaced by the row
            // sum from CalculateDiscount, and the caller's ticket object sees the new value.
            if (CCashConfig.Remise == CCashConfig.TRemise.Detaille_2
                || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3)
            {
                m_Ticket.RemiseGlobale = CalculateDiscount();
            }

            // The loop stops at the first row that PrintProductTalvivik reports as empty, so later
            // rows are not printed.
            for (int r = 0; r < m_Data.Rows.Count; r++)
            {
                // PRODUITS
                DataGridViewRow row = m_Data.Rows[r];

                int ret = PrintProductTalvivik(row);
                if (ret != 0)
                {
                    break;
                }
            }

            m_GSM.Close();
            PrintSeparator();

            decimal Total = 0;

            // Without prices, no totals or payments are printed and Total stays 0.
            if (!m_NoPrice)
                Total = PrintTotalTalvivik();

            PrintComment(m_Comment);

            // Short content jumps down to Y 550 so that the footer starts at a fixed height;
            // longer content gets four blank lines instead.
            if (LP.GetY() < 550)
                LP.SetYPos(550);
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    LP.AddLine("", false);
                }
            }

            LP.PrintTextFile(FILE_FOOTER_TEXT, m_PP.X_HEADER_TXT, m_PP.Y_FOOTER);
            // The second footer text is printed at font size 5, at the same coordinates as the
            // first.
            LP.SetSize(5);
            LP.PrintTextFile(FILE_FOOTER_TEXT2, m_PP.X_HEADER_TXT, m_PP.Y_FOOTER);

            LP.AddLine("", false);
            // The footer logo goes under the footer text, at the current Y.
            LP.PrintImageFile(FILE_FOOTER_IMAGE, m_PP.X_FOOTER_LOGO, LP.GetY());

            // With DoublePrint, Print is called twice on the same page content, giving two copies.
            if (DoublePrint)
            {
                LP.Print();
            }

            LP.Print();
            }
            finally
            {
                // Runs even when printing throws: the connection is closed again and the printer
                // is released.
                m_GSM.Close();
                LP.Dispose();
            }
        }

        /// <summary>
        /// Public entry point used after Set; it only runs PrintCashTalvivik.
        /// </summary>
        public void PrintTalvivik(bool DoublePrint)
        {
            PrintCashTalvivik(DoublePrint);
        }
    }
}
