/*
 * Fills a copy of an Excel template with one ticket or invoice and then prints it or shows it. Set
 * stores the grid, ticket, client and options. PrintFactureExcel then creates the file under DOC,
 * replaces the § placeholders and writes one block per grid row with the layout chosen by
 * CCashConfig.Print_Format. Each layout adds its amounts to the instance HT and TTC totals, while
 * the loop collects VAT per rate in TVAList. The totals, VAT lines and payment modes are written
 * last, from those shared fields. Layouts that need product details look each product up through
 * LibGSM, which they open and close around every lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using IxroZa;
using static Cash.CashTools;

namespace Cash
{
    public class CPrintTicketA4
    {

        private LibGSM m_GSM = new LibGSM();

        /// <summary>
        /// Running totals that the row layouts add to and that the summary at the end of
        /// PrintFactureExcel reads.
        /// </summary>
        private decimal m_TotalHT = 0;
        private decimal m_TotalTTC = 0;

        CTicketData m_Ticket = null;
        DataGridView m_Data = null;
        CContactGSM m_Client = null;
        /// <summary>
        /// A value above 1 marks the second copy of the print, and "_2" is appended to its file
        /// name.
        /// </summary>
        int m_Compteur = 1;
        public bool m_NoPrice = false;
        /// <summary>
        /// Keyed by the grid's percent text, so the sorted list orders VAT lines by text order, not
        /// by numeric rate.
        /// </summary>
        private SortedList<string, decimal> TVAList = new SortedList<string, decimal>();
        private bool m_EditTicket;
        private string m_Model;

        /// <summary>
        /// Must be called before PrintFactureExcel, which dereferences m_Ticket and m_Data.
        /// </summary>
        public void Set(DataGridView Data, CTicketData Ticket, bool editTicket, CContactGSM Client, string Model, int cpt = 1, bool NoPrice = false)
        {
            m_Data = Data;
            m_Ticket = Ticket;
            m_EditTicket = editTicket;
            m_Client = Client;
            m_Model = Model;
            m_Compteur = cpt;
            m_NoPrice = NoPrice;
        }

        /// <summary>
        /// Returns null after showing the error code and the library message when
        /// StartExcelDocument fails, so callers must stop on null.
        /// </summary>
        private CExcelDoc CreateDocument(string Model, string FileName)
        {
            CExcelDoc Excel = new CExcelDoc();
            int Err_Code = Excel.StartExcelDocument(Model, FileName);
            if (Err_Code != 0)
            {
                Local.MsgBox("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + System.Environment.CurrentDirectory);
                Local.MsgBox("Code: " + Err_Code);
                MessageBox.Show(Excel.m_Message);
                return null;
            }
            return Excel;
        }

        /// <summary>
        /// Builds the output path and creates the DOC folder if it is missing. With model "FACT",
        /// counter "00042", ".xlsx" and NoPrice set, the result is the current directory +
        /// \DOC\NOPRICEFACT_00042.xlsx.
        /// </summary>
        public static string PrepareExcelCash(string Model, string CounterFile, string Extension, bool NoPrice)
        {
            // Print in DOC folder
            string Path = System.Environment.CurrentDirectory + @"\DOC";
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
            if (NoPrice) Model = "NOPRICE" + Model;
            return Path + @"\" + Model + "_" + CounterFile + Extension;
        }

        /// <summary>
        /// Reports a non-zero close code to the user and returns it unchanged.
        /// </summary>
        private int MyCloseExcel(CExcelDoc Excel, bool ShowFile)
        {
            int Err_Code = Excel.CloseExcelDocument(ShowFile);
            if (Err_Code != 0)
            {
                Local.MsgBox("Erreur à l'écriture du fichier : " + Err_Code.ToString());
            }
            return Err_Code;
        }

        public void PrintFactureExcel()
        {
            // An ID of 42 gives "00042"; a second copy makes it "00042_2", and a duplicate
            // prefixes that to "DUPLICATA 00042_2".
            string PrintTicketID = m_Ticket.ID.ToString("00000");

            // Add a counter suffix if we are printing the printBIS version
            if (m_Compteur > 1) PrintTicketID += "_2";

            //Duplicata (COPIE CONFORME)
            if (m_Ticket.Duplicata) PrintTicketID = "DUPLICATA " + PrintTicketID;

            string NewFile = PrepareExcelCash(m_Model, PrintTicketID, ".xlsx", m_NoPrice);
            // The template is opened by its relative name Model + ".xlsx", so it is found from the
            // current directory.
            CExcelDoc Excel = CreateDocument(m_Model + ".xlsx", NewFile);
            if (Excel == null) return;
            // X and Y are the current cell: X goes back to the configured column for each row,
            // while Y keeps moving down the sheet.
            int X = CCashConfig.Print_Format_X;
            int Y = CCashConfig.Print_Format_Y;

            //Date
            string DateTime = System.DateTime.Now.ToShortDateString();
            DateTime = DateTime + " " + System.DateTime.Now.ToShortTimeString();
            Excel.Replace2("§DATE§", DateTime, true);

            // Only a client with a non-empty Societe gets an invoice header; otherwise it is a
            // ticket, and the address placeholders are blanked so that no § mark stays on the
            // sheet.
            if (m_Client != null && m_Client.Societe != "")
            {
                //N° de Facture les autres ne créent pas de facture
                Excel.Replace2("§FACTURE§", "FACTURE N° " + PrintTicketID, true);
                Excel.Replace2("§CLIENT§", m_Client.Societe, true);
                Excel.Replace2("§ADRESSE1§", m_Client.Adresse, true);
                Excel.Replace2("§ADRESSE2§", m_Client.Code + " " + m_Client.Ville, true);
                Excel.Replace2("§ADRESSE3§", m_Client.Pays, true);
            }
            else
            {
                Excel.Replace2("§FACTURE§", "TICKET N° " + PrintTicketID, true);
                Excel.Replace2("§CLIENT§", "", true);
                Excel.Replace2("§ADRESSE1§", "", true);
                Excel.Replace2("§ADRESSE2§", "", true);
                Excel.Replace2("§ADRESSE3§", "", true);
            }

            // Used only by format 14, which prices from the product table rather than from the
            // grid.
            decimal StaticTVA = CCashConfig.Print_TVA;

            int vIndex = 0;

            foreach (DataGridViewRow Row in m_Data.Rows)
            {
                CLineSale mySale = new CLineSale(Row);

                // Prepare TVA Values
                if (mySale.TVAPercent != "0%")
                {
                    // Lines whose rate text is "0%" get no VAT line; lines sharing a rate are
                    // summed, so 2.00 and 3.50 at "20%" give 5.50.
                    if (!TVAList.ContainsKey(mySale.TVAPercent)) TVAList.Add(mySale.TVAPercent, mySale.TVATotalValue);
                    else TVAList[mySale.TVAPercent] += mySale.TVATotalValue;
                }

                // Standard and Talvivik layouts return the next free row. Format 14's return value
                // goes to vIndex, so there Y advances only by the increment below. Formats 12, 13
                // and any other value write nothing for the row and add nothing to the totals.
                switch (CCashConfig.Print_Format)
                {
                    case 11: //TALVIVIK
                        Y = PrintTableTalvivik(mySale, Excel, X, Y, m_NoPrice);
                        break;
                    case 12: //BIS : GCOM
                    case 13: //GCOM : GCOM
                        break;
                    case 14: //LIMA : LIMA
                        vIndex = PrintTable14(Row, StaticTVA, Excel, X, Y);
                        break;
                    case 10:
                    case 15: //CLASSIQUE : GCOM
                        Y = PrintTableStandard(mySale, Excel, X, Y, m_NoPrice);
                        break;
                }
                // Leaves one blank row between articles.
                Y++;
                X = CCashConfig.Print_Format_X;
            }
            //Marge inférieure
            Y++;
            Y++;
            // Two blank rows are left, then a border is drawn over the four columns starting at X
            // to close the article table.
            Excel.AddTopBorder(3, 2, Y, X + 3, 0);

            // A NoPrice print stops after the article table: no totals, VAT or payment lines are
            // written.
            if (!m_NoPrice)
            {
                Excel.WriteExcelString(4, Y, "TOTAL HT");
                Excel.WriteExcelString(5, Y++, DV(m_TotalHT, true));
                // The per-rate VAT breakdown appears only when a VAT rate is configured.
                if (CCashConfig.Print_TVA != 0)
                {
                    foreach (KeyValuePair<string, decimal> entry in TVAList)
                    {
                        Excel.WriteExcelString(4, Y, "TVA " + entry.Key);
                        Excel.WriteExcelString(5, Y++, DV(entry.Value, true));
                    }
                }
                Y++;
                Excel.WriteExcelString(4, Y, "TOTAL TTC");
                Excel.WriteExcelString(5, Y, DV(m_TotalTTC, true));
                Excel.AddTopBorder(3, 4, Y, 5, 0);
                Excel.AddBottomBorder(3, 4, Y, 5, 0);
                Excel.FontBold(4, Y, 5, 0);
                Y++;
                Y++;
                Excel.WriteExcelString(3, Y, "Mode de règlement");
                // Each payment mode of the ticket and its amount is written under the "Mode de
                // règlement" label, one row each.
                Dictionary<string, decimal> myResum = m_Ticket.GetPaymentList();
                foreach (KeyValuePair<string, decimal> entry in myResum)
                {
                    Excel.WriteExcelString(4, Y, entry.Key + " : ");
                    Excel.WriteExcelString(5, Y++, DV(entry.Value, true));
                }
                Y++;
            }

            if (CCashConfig.Print_Format == 14) Excel.WriteExcelString(X, Y, "Annexe : ");

            //Si le document est un devis, il faut juste afficher
            if (!m_EditTicket)
            {
                // A ticket that is not being edited is sent straight to the printer and closed
                // without being shown; in edit mode the document is opened for the user and not
                // closed here.
                Excel.PrintDirectSheet();
                MyCloseExcel(Excel, false);
            }
            else Excel.ShowDocument(true);
        }

        /// <summary>
        /// Writes the quantity at X and stacks reference and designation in the next column. The
        /// TTC unit price and total before discount go on the first row, and a discount line in the
        /// fixed columns after the configured X follows. With Y = 10 the rows used are 10 and 11,
        /// and 12 is returned, or 13 with a discount line.
        /// </summary>
        private int PrintTableStandard(CLineSale mySale, CExcelDoc myExcel, int X, int Y, bool NoPrice)
        {
            string myRef = mySale.Reference;
            int yStart = Y;

            int indexY = Y;

            int RX1 = CCashConfig.Print_Format_X;
            int RX2 = RX1 + 1;
            int RX3 = RX1 + 2;
            int RX4 = RX1 + 3;

            #region "Prix de vente"

            myExcel.WriteExcelString(X++, yStart, mySale.Qty.ToString());
            myExcel.WriteExcelString(X, indexY++, myRef);
            myExcel.WriteExcelString(X, indexY++, mySale.Designation);

            X++;

            if (!NoPrice)
            {
                myExcel.WriteExcelString(X++, yStart, DV(mySale.UnitPriceBeforeDiscountTTC, true));
                myExcel.WriteExcelString(X++, yStart, DV(mySale.TotalBeforeDiscountTTC, true));

                if (mySale.DiscountRate > 0)
                {
                    myExcel.WriteExcelString(RX2, indexY, "Remise " + mySale.DiscountPercent);
                    myExcel.WriteExcelString(RX3, indexY, "-" + DV(mySale.DiscountUnitValueTTC, true));
                    myExcel.WriteExcelString(RX4, indexY++, "-" + DV(mySale.DiscountTotalValueTTC, true));
                }
                // Calcul total à la fin
                m_TotalHT += mySale.TotalWithDiscountHT;
                m_TotalTTC += mySale.TotalWithDiscountTTC;
            }
            #endregion
            return indexY;
        }

        /// <summary>
        /// Same layout as PrintTableStandard, but it prints HT prices and HT discounts and adds the
        /// product's sub-family, Ref[1] and Emplacement lines under the designation.
        /// </summary>
        private int PrintTableTalvivik(CLineSale mySale, CExcelDoc myExcel, int X, int Y, bool NoPrice)
        {
            string myRef = mySale.Reference;
            int yStart = Y;

            int indexY = Y;

            int RX1 = CCashConfig.Print_Format_X;
            int RX2 = RX1 + 1;
            int RX3 = RX1 + 2;
            int RX4 = RX1 + 3;

            #region "Prix de vente"

            //Recherche dans la table produit les modifs
            m_GSM.Open();
            // The product table is queried by the grid reference to get those extra lines.
            CProduct oP = m_GSM.GetProductByReference(myRef);
            m_GSM.Close();

            // An unknown product is printed from the grid, without the product's extra lines.
            if (oP == null) oP = new CProduct();

            string SousFam = oP.SousFamille;
            string Rung = oP.Ref[1];
            string Ref3 = oP.Emplacement;

            myExcel.WriteExcelString(X++, yStart, mySale.Qty.ToString());
            myExcel.WriteExcelString(X, indexY++, myRef);
            myExcel.WriteExcelString(X, indexY++, mySale.Designation);
            // Each extra line is written only when it is not empty, and each one moves the
            // returned row down by one.
            if (SousFam != "") myExcel.WriteExcelString(X, indexY++, SousFam);
            if (Rung != "") myExcel.WriteExcelString(X, indexY++, Rung);
            if (Ref3 != "") myExcel.WriteExcelString(X, indexY++, Ref3);
            
            X++;

            if (!NoPrice)
            {
                myExcel.WriteExcelString(X++, yStart, DV(mySale.UnitPriceBeforeDiscountHT, true));
                myExcel.WriteExcelString(X++, yStart, DV(mySale.TotalBeforeDiscountHT, true));

                // Remises maintenant en HT
                if (mySale.DiscountRate > 0)
                {
                    myExcel.WriteExcelString(RX2, indexY, "Remise " + mySale.DiscountPercent);
                    myExcel.WriteExcelString(RX3, indexY, "-" + DV(mySale.DiscountUnitValueHT, true));
                    myExcel.WriteExcelString(RX4, indexY++, "-" + DV(mySale.DiscountTotalValueHT, true));
                }
                // Calcul total à la fin
                m_TotalHT += mySale.TotalWithDiscountHT;
                m_TotalTTC += mySale.TotalWithDiscountTTC;
            }
            #endregion
            return indexY;
        }

        /// <summary>
        /// Reads reference and quantity straight from the row and prices the line from the
        /// product's PUV, not from the grid. An unknown reference writes nothing, adds nothing and
        /// returns 0. It returns the column after the last one written.
        /// </summary>
        private int PrintTable14(DataGridViewRow myRow, decimal myTVA, CExcelDoc myExcel, int X, int Y)
        {
            string myRef = myRow.Cells["Article"].Value.ToString();
            decimal myQty = TelneRo.Tools.ConvToDecimal(myRow.Cells["Quantité"].Value.ToString());

            m_GSM.Open();
            CProduct oP = m_GSM.GetProductByReference(myRef);
            m_GSM.Close();

            if (oP == null) return 0;

            string Designation = oP.Designation;
            // A line break is put before each spelling of the marker, so "Bague N° Lima 12" prints
            // as "Bague " and "N° Lima 12" on two lines of the cell.
            string[] Motifs = { "N° Lima", "N°Lima", "n° Lima", "n° lima", "n°lima" };
            foreach (string m in Motifs)
            {
                if (Designation.Contains(m)) Designation = Designation.Replace(m, "\r\n" + m);
            }

            decimal MontantHT = 0;
            decimal MontantTTC = 0;

            // When Print_HT is set, PUV is taken as HT and the TTC amount is derived with AddTax
            // at StaticTVA; otherwise PUV is TTC and RemoveTax derives the HT amount.
            if (CCashConfig.Print_HT)
            {
                MontantHT = oP.PUV * myQty;
                MontantTTC = AddTax(MontantHT, myTVA);
            }
            else
            {
                MontantTTC = oP.PUV * myQty;
                MontantHT = RemoveTax(MontantTTC, myTVA);
            }

            m_TotalHT += MontantHT;
            m_TotalTTC += MontantTTC;

            // Columns are Ref[0], designation, Ref[2], quantity and the amount, shown HT or TTC
            // according to Print_HT.
            myExcel.WriteExcelString(X++, Y, oP.Ref[0]);
            myExcel.WriteExcelString(X++, Y, Designation);
            myExcel.WriteExcelString(X++, Y, oP.Ref[2]);
            myExcel.WriteExcelString(X++, Y, myQty.ToString());

            if (CCashConfig.Print_HT) myExcel.WriteExcelString(X, Y, DV(MontantHT, true));
            else myExcel.WriteExcelString(X, Y, DV(MontantTTC, true));

            return X;
        }
    }
}
