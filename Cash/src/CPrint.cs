/*
 * Builds a cash-register receipt as a CLinePrinter2 print document from the rows of a DataGridView
 * and a CTicketData, then shows it in a print preview or prints it. Set must run first: it loads
 * the column positions and separator width from the CASH print parameters and stores the grid and
 * ticket that every print method reads. All three print methods share the same opening and closing
 * steps: an optional header image and text file, the date and ticket details, column headings,
 * then footer text and an optional footer image. Between these, each method prints one block per
 * grid row whose first cell is not null. PrintWithGraphicsStandard parses each cell by its column
 * heading and prints totals, tax and payments. PrintWithGraphics2021 takes line values from
 * CLineSale and adds per-rate tax and an optional PDF copy. PrintWithGraphics2021NoPrice lists
 * only items and quantities.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using IxroZa;
using TelneRo;
using ZentaLin;

namespace Cash
{
    /// <summary>
    /// Classe d’impression des tickets de caisse
    /// V4.0
    /// </summary>
    public class CPrint
    {
        /// <summary>
        /// Print parameters; Set loads them under the CASH section and copies M1 to M5 into the
        /// margin fields below.
        /// </summary>
        protected CPrintParams m_PP = new CPrintParams();
        /// <summary>
        /// Grid whose rows become the ticket lines. It stays null until Set runs, so calling any
        /// print method before Set fails at m_Data.Rows.
        /// </summary>
        protected DataGridView m_Data = null;
        /// <summary>
        /// Ticket details read by the print methods: client, ID, duplicate flag, global discount
        /// and payments. Set replaces this default instance with the caller's ticket, and
        /// PrintWithGraphicsStandard may write a new CCB amount into it.
        /// </summary>
        protected CashTools.CTicketData m_Ticket = new CashTools.CTicketData();

        // Fichiers d'entête et de pied de page, on peut les créer pour le print graphique
        protected const string FILE_HEADER_IMAGE = ".\\cash_header.gif";
        protected const string FILE_FOOTER_IMAGE = ".\\cash_footer.gif";
        /// <summary>
        /// These paths are relative, so they resolve against the process's current directory. A
        /// missing file only skips its section, except the footer text, which is replaced by a
        /// default thank-you line.
        /// </summary>
        protected const string FILE_HEADER_TEXT = ".\\cash_header.txt";
        protected const string FILE_FOOTER_TEXT = ".\\cash_footer.txt";
        protected const string FILE_FOOTER_TEXT2 = ".\\cash_footer2.txt";

        /// <summary>
        /// Horizontal positions copied from CPrintParams in Set. M1 is where descriptions, labels
        /// and most lines start, M2 is quantity, M3 is unit price and the amount on total rows, and
        /// M4 is the line total. M5 is used only as the fallback separator width.
        /// </summary>
        protected int m_M1;
        protected int m_M2;
        protected int m_M3;
        protected int m_M4;
        protected int m_M5;

        /// <summary>
        /// Passed as the repeat argument of every RepeatLineX rule; read from CASH/PRINT_SEPARATOR,
        /// with m_M5 given as the fallback.
        /// </summary>
        protected int m_SEPARATOR;
        /// <summary>
        /// X position for the header and footer images and text lines; read from CASH/PRINT_HEADER,
        /// with m_M1 given as the fallback.
        /// </summary>
        protected int m_HEADER_X;

        // Liste des annotations pour le TVA
        protected SortedList<string,decimal> TVAList = new SortedList<string, decimal>();

        //------------------------------------------------------------
        // SETUP
        //
        public virtual void Set(DataGridView DGV, CashTools.CTicketData ticket)
        {                        
            m_Data = DGV;
            // The parameters are loaded again on every call, so the margins follow the current
            // CASH settings each time Set runs.
            m_PP.LoadParams("CASH");
            m_M1 = m_PP.M1;
            m_M2 = m_PP.M2;
            m_M3 = m_PP.M3;
            m_M4 = m_PP.M4;
            m_M5 = m_PP.M5;

            // Both settings are read after the margins because their fallbacks are the margin
            // values just copied.
            m_SEPARATOR = CConfig.GetIntValue("CASH", "PRINT_SEPARATOR", m_M5);
            m_HEADER_X = CConfig.GetIntValue("CASH", "PRINT_HEADER", m_M1);

            m_Ticket = ticket;
        }

        //------------------------------------------------------------
        // Impression standard
        // 10/01/2022 - Gestion tab missing
        //
        public void PrintWithGraphicsStandard(bool Preview)
        {
            // V2.1.0 Ajout des entetes des colonnes à la place de R397 H358 / Fiche 234446
            CLinePrinter2 PD = new CLinePrinter2("Ticket de Caisse");
            // Size 8 is used for the heading and item lines; the footer section switches to 12.
            PD.SetSize(8);

            // L'entête couleur si elle existe
            if (File.Exists(FILE_HEADER_IMAGE))
            {
                // The image is placed at the header X and 40 down. Blank lines are then added so
                // that the following text starts below the image rather than over it.
                Image img = Image.FromFile(FILE_HEADER_IMAGE);
                PD.AddImageXY(m_HEADER_X, 40, img);

                // Calcul du nbre de lignes disponibles (approximation)
                int LI = img.Height / 15;
                // With a 150-pixel-high image, LI is 10, so 10 blank lines plus one more are
                // added. Integer division drops the remainder, so 159 pixels still gives 10.
                for (int i = 0; i < LI; i++) PD.AddLine("", false);
                PD.AddLine("", false);
            }
        
            // Ajout du header texte
            if (File.Exists(FILE_HEADER_TEXT))
            {
                // The header text is read as UTF-8, and each file line becomes one printed line at
                // m_HEADER_X.
                StreamReader SR = new StreamReader(FILE_HEADER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
                PD.AddLine("", false);
            }
           
            // This is the time of printing, not of the sale, in the current culture's short date
            // and time formats, for example a reprint shows the reprint time.
            string Date = DateTime.Now.ToShortDateString()+" - "+DateTime.Now.ToShortTimeString();
            PD.AddLine("", false);
            PD.AddLineX(m_M1, Date, false);
            PD.AddLine("", false);
            // Null or empty client names print nothing.
            if (m_Ticket.Client != "" && m_Ticket.Client != null) // V4.0
            {
                PD.AddLineX(m_M1, "CLIENT : " + m_Ticket.Client, false);
                PD.AddLine("", false);
            }
            // The seller line appears only when login is enabled in CCashConfig.
            if (CCashConfig.Login)
            {
                PD.AddLineX(m_M1, "VENDEUR : " + CCashConfig.LoginUser, false);
                PD.AddLine("", false);
            }

            if (CCashConfig.Print_TableHeaders)
            {
                // The heading row is framed by two rules and is printed only when
                // Print_TableHeaders is set.
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
                PD.AddLine("", false);
                PD.AddTextX(m_M1, "DESCRIPTION",                                                               true);
                PD.AddTextX(m_M2, "QTE",                                                                       true);
                PD.AddTextX(m_M3, "PRIX", true);
                PD.AddTextX(m_M4, "TOTAL", true);
                PD.AddLine ("",  false);
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            }
            PD.AddLine("", false);

            // Running values over the rows. TVAvalue sums per-line tax only when MultiTVA is on,
            // and TotalTTC sums the printed line totals.
            decimal TVAvalue = 0;
            decimal TotalTTC = 0;
            int NBLIGNES = 0;
            for (int i = 0; i < m_Data.Rows.Count; i++)
            {
                DataGridViewRow r = m_Data.Rows[i];
                // A row whose first cell is null is skipped and adds nothing to the totals or the
                // line count.
                if (r.Cells[0].Value == null) continue;

                decimal TVA = 0;
                decimal DTOT = 0;

                string Reference = "";
                string Designation = "";
                decimal Prix = 0, Qty = 0, PTTC = 0;
                // Each cell is matched by its column heading text. A renamed heading stops that
                // value from being read, and null cells leave the defaults of 0 or an empty
                // string.
                for (int j = 0; j < m_Data.ColumnCount; j++){

                    DataGridViewCell C = r.Cells[j];
                    if (C.Value == null) continue;

                    switch (C.OwningColumn.HeaderText)
                    {
                        case "":
                            break;

                        case "Article":
                            Reference = C.Value.ToString();
                            break;

                        case "Designation":
                            Designation = C.Value.ToString();
                            break;

                        // "Prix HT" and "Prix" both fill Prix, so if both columns exist the one
                        // further right wins.
                        case "Prix HT":
                        case "Prix":
                            Prix = Tools.ConvToDecimal3(C.Value);
                            break;

                        case "Quantité":
                            Qty = Tools.ConvToDecimal3(C.Value);
                            break;

                        // "Total" and "Final" both fill PTTC, so the later column in the loop
                        // wins.
                        case "Total":
                        case "Final":
                            PTTC= Tools.ConvToDecimal3(C.Value);
                            break;

                        // A value containing "%" is a rate applied to PTTC as read so far in this
                        // row, so "10%" with PTTC 50 gives 5. This depends on a Total or Final
                        // column coming before Remise; otherwise PTTC is still 0. Without "%", the
                        // CCashConfig.Money symbol is removed and the rest is taken as the amount.
                        case "Remise":
                            string V = C.Value.ToString();
                            if (V.Contains("%"))
                            {
                                V = V.Replace("%", "");
                                DTOT = Tools.ConvToDecimal3(V)/100;
                                DTOT = PTTC * DTOT;
                            }
                            else
                            {
                                if (V.Contains(CCashConfig.Money))
                                    V = V.Replace(CCashConfig.Money, "");
                                DTOT = Tools.ConvToDecimal3(V);
                            }
                            break;

                        // The tax column follows the same rule as Remise: "20%" with PTTC 12 gives
                        // 2.4, and any other value is taken as an amount once the currency symbol
                        // is removed.
                        case "TVA":
                            string S = C.Value.ToString();
                            if (S.Contains("%")){
                                S = S.Replace("%", "");
                                TVA = Tools.ConvToDecimal3(S)/100; // V4.3.4
                                TVA = PTTC * TVA;
                            }
                            else{
                                if (S.Contains(CCashConfig.Money))
                                    S = S.Replace(CCashConfig.Money, "");
                                TVA = Tools.ConvToDecimal3(S);
                            }
                            break;
                    }
                }

                // When Print_HT is set and a print rate is configured, both the unit price and the
                // line total go through CashTools.AddTax at that rate. DTOT and TVA are left as
                // read.
                if (CCashConfig.Print_HT){
                    if (CCashConfig.Print_TVA != 0)
                    {
                        Prix = CashTools.AddTax(Prix, CCashConfig.Print_TVA);
                        PTTC = CashTools.AddTax(PTTC, CCashConfig.Print_TVA); // V4.1.1
                    }
                }
                // When Print_Description is positive, the designation is cut to that many
                // characters with Tools.CutString.
                if (CCashConfig.Print_Description > 0) // V4.1.1
                    PD.AddTextX(m_M1, Tools.CutString(Designation,CCashConfig.Print_Description), false);
                else
                    PD.AddTextX(m_M1, Designation, false);
                // The designation sits on its own line. The reference shares the next line with
                // quantity, unit price and total.
                PD.AddLine("", false);
                if (CCashConfig.Print_Reference > 0)
                    PD.AddTextX(m_M1, Tools.CutString(Reference, CCashConfig.Print_Reference), false);
                else
                    PD.AddTextX(m_M1, Reference, false);
                PD.AddTextX(m_M2, Qty.ToString(),               false);
                PD.AddTextX(m_M3, CashTools.DV(Prix, true), false);
                // The total column shows PTTC plus DTOT, so PTTC 45 with DTOT 5 prints 50. The
                // detailed discount line below then shows DTOT and PTTC on their own.
                PD.AddTextX(m_M4, CashTools.DV(PTTC+DTOT, true), false);
                // The per-line discount appears only in the Detaille_2 and GlobaleDetaillee_3
                // modes, and only for lines with a non-zero DTOT.
                if (CCashConfig.Remise == CCashConfig.TRemise.Detaille_2 || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3)
                {
                    if (DTOT != 0)
                    {
                        PD.AddLine("", false);
                        PD.AddTextX(m_M1, "Remise : ", false);
                        PD.AddTextX(m_M3, CashTools.DV(DTOT, true), false);
                        PD.AddTextX(m_M4, CashTools.DV(PTTC, true), false);
                    }
                }
                // TotalTTC adds PTTC without DTOT, after any AddTax conversion above.
                if (CCashConfig.MultiTVA) TVAvalue+=TVA;
                NBLIGNES++;
                TotalTTC+=PTTC;
                PD.AddLine("", false);
            }

            PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            PD.AddLine("", false);

            // Pied de ticket            
            PD.SetSize(12);

            // The global discount is subtracted once from the summed lines, so lines of 100 with
            // RemiseGlobale 10 leave 90 to pay.
            decimal TotalTOT = TotalTTC - m_Ticket.RemiseGlobale;

            // V4.0.1.6
            if (CCashConfig.Remise != CCashConfig.TRemise.Detaille_2 && m_Ticket.RemiseGlobale != 0)
            {
                // The TOTAL and REMISE breakdown appears only when there is a global discount and
                // the mode is not Detaille_2.
                PD.AddTextX(m_M1, "TOTAL : ",        false);
                PD.AddTextX(m_M3, " " + CashTools.DV(TotalTTC, true), false);
                // Flips a copy of RemiseGlobale to negative for display; the ticket keeps its
                // value, so a second print of it gives the same total.
                decimal Remise = m_Ticket.RemiseGlobale;
                if (Remise > 0) Remise = -Remise;
                PD.AddLine("", false);
                PD.AddTextX(m_M1, "REMISE : ",      false);
                PD.AddTextX(m_M3, CashTools.DV(Remise, true), false);
                PD.AddLine("", false);
            }
            // The amount to pay is printed in the larger footer size whether or not a discount was
            // shown.
            PD.AddTextX(m_M1, "TOTAL A PAYER",            true);
            PD.AddTextX(m_M3, " " + CashTools.DV(TotalTOT, true), true);
            PD.AddLine("", false);
            PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            PD.AddLine("", false);

            // Affichage du TVA mais non utilisé ensuite... V2.0.8.9
            if (CCashConfig.Print_TVA != 0)
            {
                // V2.1.1.0 dans le cas du multi TVA
                if (TVAvalue != 0)
                    PD.AddTextX(m_M1, "dont TVA : ", false);
                else
                {
                    // With no summed per-line tax, the tax is derived from the amount to pay as
                    // TotalTOT minus CashTools.RemoveTax of it at Print_TVA. The label includes
                    // the rate only when this gives a non-zero amount.
                    TVAvalue = TotalTOT - CashTools.RemoveTax(TotalTOT, CCashConfig.Print_TVA);
                    if (TVAvalue != 0)
                        PD.AddTextX(m_M1, "dont TVA (" + CCashConfig.Print_TVA.ToString() + "%) : ", false);
                    else
                        PD.AddTextX(m_M1, "TVA " + CCashConfig.Print_TVA.ToString() + "%", false);
                }
                // When TVAvalue is still zero, no amount is printed, leaving only the "TVA n%"
                // label.
                if (TVAvalue != 0)
                    PD.AddTextX(m_M3, " " + CashTools.DV(TVAvalue, true), false);
                PD.AddLine("", false);
                PD.AddLine("", false);
            }
          
            // L'affichage des règlements
            // V2.1.0 R452 H372 / Fiche 244424 - Gestion a posteriori du reste à payer lors d'un paiement par carte avec differents moyen de paiement
            
            if (m_Ticket.ModeReglement == CashTools.Reglement.Card){
                // V2.1.0 R452 H372 / Fiche  - La somme des encaissements est inferieure à celle du ticket, le complément est reporté sur la carte
                if (TotalTOT != m_Ticket.CCB + m_Ticket.Cash + m_Ticket.Credit + m_Ticket.GiftCard + m_Ticket.Fidelity + m_Ticket.Check)
                {
                    // Sets CCB to the total less the other payments, so the CCB amount already
                    // stored is kept and the remaining balance is added to it.
                    m_Ticket.CCB = TotalTOT - m_Ticket.Cash - m_Ticket.Credit - m_Ticket.GiftCard - m_Ticket.Fidelity - m_Ticket.Check;
                }
                // When the recorded payments did not add up to TotalTOT, CCB has just been
                // overwritten, not increased, with the remainder. For example, a total of 50 with
                // cash 20 and a stored CCB of 10 gives CCB 30. The payment list is fetched after
                // this so that it reflects the new CCB.
                Dictionary<string, decimal> PL = m_Ticket.GetPaymentList();
                
                // Each payment from the list is printed as a name and amount, preceded by a blank
                // line.
                foreach (KeyValuePair<string, decimal> P in PL){
                    PD.AddLine("", false);
                    PD.AddTextX(m_M1, P.Key+" : ", false);
                    PD.AddTextX(m_M3, CashTools.DV(P.Value, true), false);
                    PD.AddLine("", false);
                }
            }
            else{
                          
                // For cash, "Payé" shows Rendu plus Cash, so Cash 20 with Rendu 5 prints 25. The
                // change line follows only when Rendu is not zero.
                if (m_Ticket.ModeReglement == CashTools.Reglement.Cash)
                {
                    PD.AddTextX(m_M1, "Payé: ", false);
                    PD.AddTextX(m_M3, CashTools.DV(m_Ticket.Rendu + m_Ticket.Cash, true), false);
                    PD.AddLine("", false);
                    if (m_Ticket.Rendu != 0)
                    {
                        PD.AddTextX(m_M1, "Rendu: ", false);
                        PD.AddTextX(m_M3, CashTools.DV(m_Ticket.Rendu, true), false);
                    }
                }
                PD.AddLine("", false);
                // Every non-card mode ends with its mode name and the full TotalTOT, whatever
                // amount was recorded as paid.
                PD.AddTextX(m_M1, CashTools.StringTypeFromMode(m_Ticket.ModeReglement) + " : ", false);
                PD.AddTextX(m_M3, CashTools.DV(TotalTOT, true), false);
            }

            // Footer ticket
            PD.AddLine("", false);
            PD.AddLine("", false);
            PD.AddLine("", false);           
            
            // The footer text is read the same way as the header. Without the file, a fixed
            // thank-you line is printed instead.
            if (File.Exists(FILE_FOOTER_TEXT))
            {
                StreamReader SR = new StreamReader(FILE_FOOTER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
            }
            else PD.AddLineX(m_HEADER_X, "----- Merci et à bientôt -----", false);

            // The footer image goes after the footer text, at the same X.
            if (File.Exists(FILE_FOOTER_IMAGE))
            {
                Image imgF = Image.FromFile(FILE_FOOTER_IMAGE);
                PD.AddImageX(m_HEADER_X, imgF);
                PD.AddLine("", false);
            }

            // V4.0 Multi printer
            if (CCashConfig.m_Printer != null)
            {
                // When a printer is configured, the document is printed to it between
                // DefaultPrinterSet and DefaultPrinterRestore. The preview or print below still
                // runs afterwards.
                CLinePrinter2.DefaultPrinterSet(CCashConfig.m_Printer);
                PD.Print();
                CLinePrinter2.DefaultPrinterRestore();
            }

            // L'affichage
            if (Preview){
                // The preview dialog is modal and returns once it is closed. Otherwise the
                // document goes to the default printer in effect at this point.
                PrintPreviewDialog P = new PrintPreviewDialog();
                P.Document = PD;
                P.ShowDialog();
                P.Dispose();
            }
            else
                PD.Print();
            PD.Dispose();
        }

        //------------------------------------------------------------
        // Tickets de caisse.
        //
        public void PrintWithGraphics2021(bool Preview)
        {
            // V2.1.0 Ajout des entetes des colonnes à la place de R397 H358 / Fiche 234446
            CLinePrinter2 PD = new CLinePrinter2("Ticket de Caisse");
            // Print_Small shrinks the body from size 8 to 5 and the footer from size 10 to 7.
            PD.SetSize(8);
            if (CCashConfig.Print_Small)
                PD.SetSize(5);
            // L'entête couleur si elle existe
            if (File.Exists(FILE_HEADER_IMAGE))
            {
                Image img = Image.FromFile(FILE_HEADER_IMAGE);
                PD.AddImageXY(m_HEADER_X, 40, img);

                // Calcul du nbre de lignes disponibles (approximation)
                int LI = img.Height / 15;
                for (int i = 0; i < LI; i++) PD.AddLine("", false);
                PD.AddLine("", false);
            }
        
            // Ajout du header texte
            if (File.Exists(FILE_HEADER_TEXT))
            {
                StreamReader SR = new StreamReader(FILE_HEADER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
                PD.AddLine("", false);
            }
           
            string Date = DateTime.Now.ToShortDateString()+" - "+DateTime.Now.ToShortTimeString();
            // A reprint gets a "DUPLICATA " prefix, for example "DUPLICATA TICKET N° 12".
            string Num = "TICKET N° " + m_Ticket.ID.ToString();
            PD.AddLine("", false);
            PD.AddLineX(m_M1, Date, false);
            PD.AddLine("", false);
            if (m_Ticket.Duplicata) Num = "DUPLICATA " + Num;
            PD.AddLineX(m_M1, Num, false);
            PD.AddLine("", false);
            if (m_Ticket.Client != "" && m_Ticket.Client != null) // V4.0
            {
                PD.AddLineX(m_M1, "CLIENT : " + m_Ticket.Client, false);
                PD.AddLine("", false);
            }
            if (CCashConfig.Login)
            {
                PD.AddLineX(m_M1, "VENDEUR : " + CCashConfig.LoginUser, false);
                PD.AddLine("", false);
            }

            if (CCashConfig.Print_TableHeaders)
            {
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
                PD.AddLine("", false);
                // The heading is the shorter "DESIGN.", unlike the other two methods.
                PD.AddTextX(m_M1, "DESIGN.", true);
                PD.AddTextX(m_M2, "QTE", true);
                PD.AddTextX(m_M3, "PRIX", true);
                PD.AddTextX(m_M4, "TOTAL", true);
                PD.AddLine("", false);
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            }
            PD.AddLine("", false);

            // TVAvalue sums CLineSale tax only when MultiTVA is on and feeds the TOTAL HT line.
            // TVAList feeds the per-rate tax lines.
            decimal TVAvalue = 0;
            decimal TotalTTC = 0;
            int NBLIGNES = 0;
            TVAList.Clear();
            for (int i = 0; i < m_Data.Rows.Count; i++)
            {
                DataGridViewRow r = m_Data.Rows[i];
                if (r.Cells[0].Value == null) continue;

                // Line values come from a CLineSale built on the row, not from parsing each cell
                // by heading as PrintWithGraphicsStandard does.
                CLineSale CLS = new CLineSale(r);

                decimal Prix, PTTC, DTOT, PRICEBase;
                // Print_HT chooses the pre-tax values for display only. The running total below is
                // always summed from TotalWithDiscountTTC.
                if (CCashConfig.Print_HT)
                {
                    Prix = CLS.UnitPriceBeforeDiscountHT;
                    PTTC = CLS.TotalBeforeDiscountHT;
                    DTOT = CLS.DiscountUnitValueHT;
                    PRICEBase=CLS.DiscountTotalValueHT;
                }
                else
                {
                    Prix = CLS.UnitPriceBeforeDiscountTTC;
                    PTTC = CLS.TotalBeforeDiscountTTC;
                    DTOT = CLS.DiscountUnitValueTTC;
                    PRICEBase = CLS.DiscountTotalValueTTC;
                }

                if (CCashConfig.Print_Description > 0) // V4.1.1
                    PD.AddTextX(m_M1, Tools.CutString(CLS.Designation, CCashConfig.Print_Description), false);
                else
                    PD.AddTextX(m_M1, CLS.Designation, false);
                PD.AddLine("", false);

                // Print_NoRef drops the reference line entirely. When the reference is printed, it
                // gets its own line here, so quantity and amounts start on the line after it.
                if(!CCashConfig.Print_NoRef)
                {
                    if (CCashConfig.Print_Reference > 0)
                        PD.AddTextX(m_M1, Tools.CutString(CLS.Reference, CCashConfig.Print_Reference), false);
                    else
                        PD.AddTextX(m_M1, CLS.Reference, false);
                    PD.AddLine("", false);
                }

                PD.AddTextX(m_M2, CLS.Qty.ToString(), false);
                PD.AddTextX(m_M3, CashTools.DV(Prix, true), false);
                PD.AddTextX(m_M4, CashTools.DV(PTTC, true), false);
                // The discount line reads "Remise <percent> :", with the unit discount under the
                // price column and the line discount under the total column, each shown with a
                // leading "-".
                if (CCashConfig.Remise == CCashConfig.TRemise.Detaille_2 || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3)
                {
                    if (DTOT != 0)
                    {
                        PD.AddLine("", false);
                        PD.AddTextX(m_M1, "Remise " + CLS.DiscountPercent+" : ", false);
                        PD.AddTextX(m_M3, "-" + CashTools.DV(DTOT, true), false);
                        PD.AddTextX(m_M4, "-" + CashTools.DV(PRICEBase, true), false);
                        PD.AddLine("", false);
                    }
                }
                
                if (CCashConfig.MultiTVA) TVAvalue += CLS.TVATotalValue;
                // Tax is grouped by its percent text, and "0%" lines are left out. Two lines at
                // "20%" with tax 2 and 3 give one "20%" entry of 5. Entries come out sorted by
                // text, so "10%" prints before "5%".
                if (CLS.TVAPercent != "0%")
                {
                    // TVAList is a field, cleared at the start of this method for each print.
                    if(!TVAList.ContainsKey(CLS.TVAPercent)) TVAList.Add(CLS.TVAPercent,CLS.TVATotalValue);
                    else TVAList[CLS.TVAPercent] += CLS.TVATotalValue;
                }

                NBLIGNES++;
                // The running total always uses the discounted TTC amount, whatever Print_HT shows
                // on the lines.
                TotalTTC += CLS.TotalWithDiscountTTC;
                PD.AddLine("", false);
            }

            PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            PD.AddLine("", false);

            // Pied de ticket            
            PD.SetSize(10);
            if (CCashConfig.Print_Small)
                PD.SetSize(7);

            // The global discount is handled the same way as in PrintWithGraphicsStandard.
            decimal TotalTOT = TotalTTC - m_Ticket.RemiseGlobale;

            // V4.0.1.6
            if (CCashConfig.Remise != CCashConfig.TRemise.Detaille_2 && m_Ticket.RemiseGlobale != 0)
            {
                PD.AddTextX(m_M1, "TOTAL : ",        false);
                PD.AddTextX(m_M3, " " + CashTools.DV(TotalTTC, true), false);
                decimal Remise = m_Ticket.RemiseGlobale;
                if (Remise > 0) Remise = -Remise;
                PD.AddLine("", false);
                PD.AddTextX(m_M1, "REMISE : ",      false);
                PD.AddTextX(m_M3, CashTools.DV(Remise, true), false);
                PD.AddLine("", false);
            }
            // V4.1
            if (CCashConfig.Print_HT)
            {
                // TOTAL HT is TotalTTC minus TVAvalue, taken before the global discount. Without
                // MultiTVA, TVAvalue is 0, so this line shows the same amount as TotalTTC.
                PD.AddTextX(m_M1, "TOTAL HT", false);
                PD.AddTextX(m_M3, " " + CashTools.DV(TotalTTC-TVAvalue, true), false);
                PD.AddLine("", false);
            }
            PD.AddTextX(m_M1, "TOTAL A PAYER",            true);
            PD.AddTextX(m_M3, "      " + CashTools.DV(TotalTOT, true), true);
            PD.AddLine("", false);
            PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            PD.AddLine("", false);

            // Affichage du TVA mais non utilisé ensuite... V2.0.8.9
            if (CCashConfig.Print_TVA != 0)
            {
                // One line is printed per rate collected above, so nothing prints for a ticket
                // whose lines are all at "0%". Here Print_TVA only switches the section on or off.
                foreach(KeyValuePair<string,decimal> KV in TVAList)
                {
                    PD.AddTextX(m_M1, "TVA " + KV.Key, false);
                    PD.AddTextX(m_M3, CashTools.DV(KV.Value, true), false);
                    PD.AddLine("", false);
                }
                PD.AddLine("", false);
            }
          
            // Payments are always listed straight from GetPaymentList, with no CCB recomputation
            // and no change line.
            Dictionary<string, decimal> PL = m_Ticket.GetPaymentList();

            foreach (KeyValuePair<string, decimal> PP in PL)
            {
                PD.AddTextX(m_M1, PP.Key + " : ", false);
                PD.AddTextX(m_M3, CashTools.DV(PP.Value, true), false);
                PD.AddLine("", false);
            }

            // Footer ticket
            PD.AddLine("", false);
            PD.AddLine("", false);
            PD.AddLine("", false);           
            
            if (File.Exists(FILE_FOOTER_TEXT))
            {
                StreamReader SR = new StreamReader(FILE_FOOTER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
            }
            else PD.AddLineX(m_HEADER_X, "----- Merci et à bientôt -----", false);

            if (File.Exists(FILE_FOOTER_IMAGE))
            {
                Image imgF = Image.FromFile(FILE_FOOTER_IMAGE);
                PD.AddImageX(m_HEADER_X, imgF);
                PD.AddLine("", false);
            }

            // V4.0 Multi printer
            if (Tools.IsValidString(CCashConfig.m_Printer)) 
            {
                // The printer name is checked with Tools.IsValidString, and then the same set,
                // print and restore sequence as the standard method is used.
                CLinePrinter2.DefaultPrinterSet(CCashConfig.m_Printer);
                PD.Print();
                CLinePrinter2.DefaultPrinterRestore();
            }

            // L'affichage
            if (Preview){
                PrintPreviewDialog P = new PrintPreviewDialog();
                P.Document = PD;
                // The preview window is given a fixed 600 by 800 client area.
                P.ClientSize = new Size(600, 800);
                P.ShowDialog();
                P.Dispose();
            }
            else
                PD.Print();

            // Sauvegarder les tickets en PDF dans le dossier DOC
            if (CCashConfig.SaveTicketToPDF) //V4.3.2
            {
                // The PDF copy replaces PrinterSettings after the normal print, so it must come
                // last. It needs a DOC folder under the current directory and the PDF printer
                // named in GSM.ini ([DIVERS] PDF).
                PD.PrinterSettings = new PrinterSettings()
                {
                    PrinterName = CConfig.PdfPrinter,
                    PrintToFile = true,
                    PrintFileName = Path.Combine(Environment.CurrentDirectory, "DOC", "Ticket_CASH_" + m_Ticket.ID.ToString() + ".pdf")
                };
                // The file is named after the ticket ID, so printing the same ticket again targets
                // the same file name.
                PD.Print();
            }

            PD.Dispose();
        }

        //------------------------------------------------------------
        // Impression du ticket pour le mode boutique normal
        //
        public void PrintWithGraphics2021NoPrice(bool Preview) //V2.1.0 R409 H457 / Print a booklet without prices
        {
            // The header steps match PrintWithGraphics2021, but without Print_Small or the
            // duplicate marker.
            CLinePrinter2 PD = new CLinePrinter2("Ticket de Caisse");
            PD.SetSize(8);
            
            // L'entête couleur si elle existe
            if (File.Exists(FILE_HEADER_IMAGE))
            {
                Image img = Image.FromFile(FILE_HEADER_IMAGE);
                PD.AddImageXY(m_HEADER_X, 40, img);

                // Calcul du nbre de lignes disponibles (approximation)
                int LI = img.Height / 15;
                for (int i = 0; i < LI; i++) PD.AddLine("", false);
                PD.AddLine("", false);
            }

            // Ajout du header texte
            if (File.Exists(FILE_HEADER_TEXT))
            {
                StreamReader SR = new StreamReader(FILE_HEADER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
                PD.AddLine("", false);
            }

            string Date = DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString();
            string Num = "TICKET N° " + m_Ticket.ID.ToString();
            PD.AddLine("", false);
            PD.AddLineX(m_M1, Date, false);
            PD.AddLine("", false);
            PD.AddLineX(m_M1, Num, false);
            PD.AddLine("", false);

            if (m_Ticket.Client != "" && m_Ticket.Client != null) // V4.0
            {
                PD.AddLineX(m_M1, "CLIENT : " + m_Ticket.Client, false);
                PD.AddLine("", false);
            }
            if (CCashConfig.Login)
            {
                PD.AddLineX(m_M1, "VENDEUR : " + CCashConfig.LoginUser, false);
                PD.AddLine("", false);
            }

            if (CCashConfig.Print_TableHeaders)
            {
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
                PD.AddLine("", false);
                // The headings still include PRIX and TOTAL, although no amounts are printed under
                // them.
                PD.AddTextX(m_M1, "DESCRIPTION", true);
                PD.AddTextX(m_M2, "QTE", true);
                PD.AddTextX(m_M3, "PRIX", true);
                PD.AddTextX(m_M4, "TOTAL", true);
                PD.AddLine("", false);
                PD.RepeatLineX(m_M1, "_", m_SEPARATOR, true);
            }
            PD.AddLine("", false);

            int NBLIGNES = 0;
            for (int i = 0; i < m_Data.Rows.Count; i++)
            {
                DataGridViewRow r = m_Data.Rows[i];
                if (r.Cells[0].Value == null) continue;
                CLineSale CLS = new CLineSale(r);

                // Only the designation, reference and quantity are printed per row. The amounts
                // chosen here do not appear on the ticket.
                decimal Prix, PTTC, DTOT, PRICEBase;
                if (CCashConfig.Print_HT)
                {
                    Prix = CLS.UnitPriceBeforeDiscountHT;
                    PTTC = CLS.TotalBeforeDiscountHT;
                    DTOT = CLS.DiscountUnitValueHT;
                    PRICEBase = CLS.DiscountTotalValueHT;
                }
                else
                {
                    Prix = CLS.UnitPriceBeforeDiscountTTC;
                    PTTC = CLS.TotalBeforeDiscountTTC;
                    DTOT = CLS.DiscountUnitValueTTC;
                    PRICEBase = CLS.DiscountTotalValueTTC;
                }
                
                // R 381 H 3089 / Fiche 242934
                if (CCashConfig.Print_Description > 0)
                    PD.AddTextX(m_M1, Tools.CutString(CLS.Designation, CCashConfig.Print_Description), false);
                else
                    PD.AddTextX(m_M1, CLS.Designation, false);

                PD.AddLine("", false);

                // The reference is printed even when Print_NoRef is set, unlike
                // PrintWithGraphics2021.
                if (CCashConfig.Print_Reference > 0)
                    PD.AddTextX(m_M1, Tools.CutString(CLS.Reference, CCashConfig.Print_Reference), false);
                else
                    PD.AddTextX(m_M1, CLS.Reference, false);
                
                PD.AddLine("", false);
                PD.AddTextX(m_M2, CLS.Qty.ToString(), false);
               
                NBLIGNES++;
            }

            // There is no totals, tax or payment section; the ticket goes straight to the footer.
            PD.AddLine("", false);

            PD.AddLine("", false);
            PD.AddLine("", false);

            if (File.Exists(FILE_FOOTER_TEXT))
            {
                StreamReader SR = new StreamReader(FILE_FOOTER_TEXT, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(m_HEADER_X, SR.ReadLine(), true);
                SR.Close();
            }
            else PD.AddLineX(m_HEADER_X, "----- Merci et à bientôt -----", false);

            if (File.Exists(FILE_FOOTER_IMAGE))
            {
                Image imgF = Image.FromFile(FILE_FOOTER_IMAGE);
                PD.AddImageX(m_HEADER_X, imgF);
                PD.AddLine("", false);
            }

            // L'affichage
            if (Preview)
            {
                // This method has no configured-printer step. Without preview, it prints once to
                // the default printer.
                PrintPreviewDialog P = new PrintPreviewDialog();
                P.Document = PD;
                P.ClientSize = new Size(600, 800);
                P.ShowDialog();
                P.Dispose();
            }
            else
                PD.Print();

            PD.Dispose();
        }

    } // End of class
}
