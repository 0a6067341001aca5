/*
 * Builds an Excel sales recap from a query result, filling a copy of the RecapCASH_.xlsx template
 * saved under DOC with a counter-based name. PrintSynthesis_TALVIVIK gets its path from
 * PrepareExcel, opens the workbook through CreateDocument, runs the query through LibGSM and reads
 * the result as a flat list of 11 values per sale line. Each line is written from row 17 on. When
 * its TTC to HT ratio matches one of up to three configured VAT rates, IncrementRecapTalvivik adds
 * it to that rate's summary. The three summaries go to rows 9 to 11 and the date range and machine
 * name to the top rows. The counter in RecapCASH.txt is incremented only after the document is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using TelneRo;
using IxroZa;
using ZentaLin;

namespace Cash
{
	public class PrintRecapTalvivik
	{
		private LibGSM m_GSM = new LibGSM();

		/// <summary>
		/// Combines the DOC folder, RecapCASH, the counter stored under RecapCASH.txt padded to
		/// five digits, and .xlsx; counter 12 gives DOC\RecapCASH00012.xlsx. The DOC folder under
		/// the current directory is created if missing.
		/// </summary>
		private string GetExcelFilePath()
		{
			string root = "RecapCASH";
			string extension = ".xlsx";
			string counterFile = root + ".txt";
			int counter = Persistant.GetInt(counterFile);
			string fileName = root + counter.ToString("00000");
			string dir = Environment.CurrentDirectory + "\\DOC";
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			return dir + "\\" + fileName + extension;
		}

		/// <summary>
		/// Returns null after three messages when StartExcelDocument gives a non-zero code, so
		/// callers check for null before writing.
		/// </summary>
		private CExcelDoc CreateDocument(string Model, string FileName)
		{
			CExcelDoc cExcelDoc = new CExcelDoc();
			int num = cExcelDoc.StartExcelDocument(Model, FileName);
			if (num != 0)
			{
				Local.MsgBox("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
				Local.MsgBox("Code: " + num.ToString());
				MessageBox.Show(cExcelDoc.m_Message);
				return null;
			}
			return cExcelDoc;
		}

		/// <summary>
		/// Names files as GetExcelFilePath does, for any header and extension, and also returns
		/// Model and the bare FileName through out parameters. It stores CounterFile in
		/// ExpeRecepPrintClass.m_CounterFile as a side effect. The counter is only read here; the
		/// caller increments it.
		/// </summary>
		public static string PrepareExcel(string Header, out string Model, out string FileName, string CounterFile, string Extension)
		{
			Model = Header + Extension;
			int counter = Persistant.GetInt(CounterFile);
			ExpeRecepPrintClass.m_CounterFile = CounterFile;
			FileName = Header + counter.ToString("00000");
			string dir = Environment.CurrentDirectory + "\\DOC";
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			return dir + "\\" + FileName + Extension;
		}

		/// <summary>
		/// Returns the code from CloseExcelDocument and shows it in a message when it is non-zero.
		/// </summary>
		private int MyCloseExcel(CExcelDoc Excel, bool ShowFile)
		{
			int num = Excel.CloseExcelDocument(ShowFile);
			if (num != 0)
			{
				Local.MsgBox("Erreur à l'écriture du fichier : " + num.ToString());
			}
			return num;
		}

        public void PrintSynthesis_TALVIVIK(string Req, DateTime dateDebut, DateTime dateFin)
        {
            string Header = "RecapCASH";
            string Source = Header + ".txt";

            string Model, FileName;
            string f = PrepareExcel(Header, out Model, out FileName, Source, ".xlsx");
            // The workbook is created from the RecapCASH_.xlsx template at the counter-based path.
            CExcelDoc Excel = CreateDocument(Header + "_.xlsx", f);
            if (Excel == null) return;

            this.m_GSM.Open(null);
            List<Object> List = m_GSM.ExecuteReader(Req);
            this.m_GSM.Close();
            // With no rows, the workbook is closed without being shown and the counter is not
            // incremented, so the next run uses the same file number.
            if (List == null || List.Count == 0)
            {
                MessageBox.Show("Pas de données à afficher.");
                MyCloseExcel(Excel, false);
                return;
            }

            string tvaTaux1 = "";
            string tvaTaux2 = "";
            string tvaTaux3 = "";

            TalvivikRecapGlobal recap1Global = new TalvivikRecapGlobal();
            TalvivikRecapGlobal recap2Global = new TalvivikRecapGlobal();
            TalvivikRecapGlobal recap3Global = new TalvivikRecapGlobal();

            // Each non-empty MultiTVA setting becomes a multiplier string such as 1.2 for 20%.
            // When MultiTVA is off, all three stay empty and no line reaches any summary.
            if (CCashConfig.MultiTVA)
            {
                if (CCashConfig.MultiTVA1 != "")
                {
                    tvaTaux1 = GetTVAFromCashConfig(CCashConfig.MultiTVA1);
                    recap1Global.tx_TVA = tvaTaux1;
                }

                if (CCashConfig.MultiTVA2 != "")
                {
                    tvaTaux2 = GetTVAFromCashConfig(CCashConfig.MultiTVA2);
                    recap2Global.tx_TVA = tvaTaux2;
                }

                if (CCashConfig.MultiTVA3 != "")
                {
                    tvaTaux3 = GetTVAFromCashConfig(CCashConfig.MultiTVA3);
                    recap3Global.tx_TVA = tvaTaux3;
                }
            }

            int row = 17;

            int Count = List.Count;
            // Each pass reads 11 consecutive values in query column order, so a Count that is not
            // a multiple of 11 makes a List[i++] past the end throw.
            for (int i = 0; i < Count;)
            {
                string ticketType = "";
                string remisePercentStr = "";
                decimal remiseValue = 0;
                decimal remiseCaisse = 0;

                DateTime date = Convert.ToDateTime(List[i++].ToString());
                string ticket = List[i++].ToString();
                string vendeurID = List[i++].ToString();
                string caissiereID = List[i++].ToString();
                string clientID = List[i++].ToString();
                string designation = List[i++].ToString();
                int qty = Tools.ConvToInt(List[i++]);
                decimal totalTTC = Tools.ConvToDecimal(List[i++]);
                decimal totalHT = Tools.ConvToDecimal(List[i++]);
                string myType = List[i++].ToString();
                string tp_Type = List[i++].ToString();

                // The percent is the designation text before the first comma with Remise : and %
                // removed, so Remise : 10%, x gives 10; with no comma the string stays empty.
                if (designation.Contains("Remise") || designation.Contains("TVA"))
                {
                    if (designation.Contains(","))
                    {
                        int idx = designation.IndexOf(",");
                        remisePercentStr = designation.Remove(idx);
                    }
                    remisePercentStr = remisePercentStr.Replace("Remise : ", "");
                    remisePercentStr = remisePercentStr.Replace("%", "");
                    remiseValue = Tools.ConvToDecimal(remisePercentStr);
                }

                // The percent becomes an amount of the line's TTC: 10 on 50.00 gives 50.00 - 50.00
                // × 0.9 = 5.00.
                if (remiseValue != 0)
                {
                    remiseValue = totalTTC - totalTTC * (1 - remiseValue / 100);
                }

                // The type is the text after the first underscore, so A_B gives B; with no
                // underscore, IndexOf returns -1 and the whole string is kept.
                int lastDash = myType.IndexOf("_");
                ticketType = myType.Substring(lastDash + 1);

                // remiseCaisse is the absolute gap between HT and discounted TTC: HT 100.00, TTC
                // 120.00 and discount 12.00 give 100.00 - 108.00 = -8.00, written as 8.00.
                remiseCaisse = totalHT - (totalTTC - remiseValue);

                if (remiseCaisse < 0)
                {
                    remiseCaisse = -remiseCaisse;
                }

                // The escaped slashes write a literal / whatever the culture's date separator is.
                Excel.Write2(row, 1, date.ToString("MM\\/dd\\/yyyy HH:mm"));
                Excel.Write2(row, 2, ticketType.ToString());
                Excel.Write2(row, 3, vendeurID.ToString());
                Excel.Write2(row, 4, caissiereID.ToString());
                Excel.Write2(row, 5, clientID.ToString());
                Excel.Write2(row, 6, qty.ToString());
                Excel.WriteDecimal(row, 7, totalTTC);
                Excel.WriteDecimal(row, 8, remiseValue);
                Excel.WriteDecimal(row, 9, remiseCaisse);
                Excel.WriteDecimal(row, 10, totalHT);
                Excel.WriteDecimal(row, 11, totalHT);
                Excel.Write2(row, 15, tp_Type.ToString());
                // The line adds to the summary row whose rate is its TTC over HT, the multiplier
                // form of tx_TVA: for example 120.00 over 100.00 is 1.2, the 20% row.
                decimal tauxLigne = totalHT != 0 ? Math.Round(totalTTC / totalHT, 4) : 0;
                // Rates are tried in the order 1, 2, 3 and the first match takes the line. A line
                // with HT 0, or with a ratio matching no rate, is still written to the detail rows
                // but counted in no summary.
                if (tvaTaux1 != "" && tauxLigne == Tools.ConvToDecimal(tvaTaux1))
                    IncrementRecapTalvivik(recap1Global, totalHT, totalTTC, totalTTC - totalHT, remiseValue, tp_Type, ticket);
                else if (tvaTaux2 != "" && tauxLigne == Tools.ConvToDecimal(tvaTaux2))
                    IncrementRecapTalvivik(recap2Global, totalHT, totalTTC, totalTTC - totalHT, remiseValue, tp_Type, ticket);
                else if (tvaTaux3 != "" && tauxLigne == Tools.ConvToDecimal(tvaTaux3))
                    IncrementRecapTalvivik(recap3Global, totalHT, totalTTC, totalTTC - totalHT, remiseValue, tp_Type, ticket);
                row += 1;
            }

            // Rows 9, 10 and 11 hold the rate 1, 2 and 3 summaries in columns 1 to 10: rate label,
            // ticket count, HT, discounts, VAT, TTC, card, cash, cheque and on-account.
            int R = 9;
            int C = 2;
            Excel.Write2(R, C - 1, CCashConfig.MultiTVA1.ToString());
            Excel.Write2(R, C, recap1Global.nbTickets.ToString());
            Excel.WriteDecimal(R, C + 1, recap1Global.CA_HT);
            Excel.WriteDecimal(R, C + 2, recap1Global.Remises);
            Excel.WriteDecimal(R, C + 3, recap1Global.Montant_TVA);
            Excel.WriteDecimal(R, C + 4, recap1Global.CA_TTC);
            Excel.WriteDecimal(R, C + 5, recap1Global.CB);
            Excel.WriteDecimal(R, C + 6, recap1Global.Especes);
            Excel.WriteDecimal(R, C + 7, recap1Global.Cheques);
            Excel.WriteDecimal(R, C + 8, recap1Global.EnCompte);
            R += 1;
            Excel.Write2(R, C - 1, CCashConfig.MultiTVA2.ToString());
            Excel.Write2(R, C, recap2Global.nbTickets.ToString());
            Excel.WriteDecimal(R, C + 1, recap2Global.CA_HT);
            Excel.WriteDecimal(R, C + 2, recap2Global.Remises);
            Excel.WriteDecimal(R, C + 3, recap2Global.Montant_TVA);
            Excel.WriteDecimal(R, C + 4, recap2Global.CA_TTC);
            Excel.WriteDecimal(R, C + 5, recap2Global.CB);
            Excel.WriteDecimal(R, C + 6, recap2Global.Especes);
            Excel.WriteDecimal(R, C + 7, recap2Global.Cheques);
            Excel.WriteDecimal(R, C + 8, recap2Global.EnCompte);
            R += 1;
            Excel.Write2(R, C - 1, CCashConfig.MultiTVA3.ToString());
            Excel.Write2(R, C, recap3Global.nbTickets.ToString());
            Excel.WriteDecimal(R, C + 1, recap3Global.CA_HT);
            Excel.WriteDecimal(R, C + 2, recap3Global.Remises);
            Excel.WriteDecimal(R, C + 3, recap3Global.Montant_TVA);
            Excel.WriteDecimal(R, C + 4, recap3Global.CA_TTC);
            Excel.WriteDecimal(R, C + 5, recap3Global.CB);
            Excel.WriteDecimal(R, C + 6, recap3Global.Especes);
            Excel.WriteDecimal(R, C + 7, recap3Global.Cheques);
            Excel.WriteDecimal(R, C + 8, recap3Global.EnCompte);

            // Row 1 gets the period start in column 2 and its end in column 4; row 3 gets the
            // machine name.
            Excel.Write2(1, C, dateDebut.ToString("MM\\/dd\\/yyyy HH:mm"));
            Excel.Write2(1, C + 2, dateFin.ToString("MM\\/dd\\/yyyy HH:mm"));
            Excel.Write2(3, C, Environment.MachineName);

            Excel.ShowDocument(true);

            // The counter moves on only after the document is shown, so the next recap gets a new
            // file number.
            Persistant.Increment(Source);
        }

        /// <summary>
        /// nbTickets counts distinct ticket IDs, so three lines of one ticket give 1.
        /// </summary>
        private void IncrementRecapTalvivik(TalvivikRecapGlobal Recap, decimal CA_HT, decimal CA_TTC, decimal CA_TVA, decimal remises, string myType, string myID)
		{
			if (!Recap.ticketList.Contains(myID))
			{
				Recap.ticketList.Add(myID);
			}
			Recap.nbTickets = (decimal)Recap.ticketList.Count;
			Recap.CA_HT += CA_HT;
			Recap.CA_TTC += CA_TTC;
			Recap.Montant_TVA += CA_TVA;
			Recap.Remises += remises;
			// Only these four exact payment strings add to a payment column; any other type still
			// adds to the HT, TTC, VAT and discount totals.
			switch (myType)
			{
			case "CASH Espèces":
				Recap.Especes += CA_TTC;
				break;
			case "CASH En compte":
				Recap.EnCompte += CA_TTC;
				break;
			case "CASH Chèque":
				Recap.Cheques += CA_TTC;
				break;
			case "CASH Carte bancaire":
				Recap.CB += CA_TTC;
				break;
			}
		}

		/// <summary>
		/// Turns a percent setting into a multiplier string: 5,5% becomes 5.5 before ConvToDecimal,
		/// then 5.5 / 100 + 1 = 1.055, written with the current culture's decimal separator.
		/// </summary>
		private string GetTVAFromCashConfig(string TVAConfig)
		{
			TVAConfig = TVAConfig.Replace("%", "");
			TVAConfig = TVAConfig.Replace(",", ".");
			decimal d = Tools.ConvToDecimal(TVAConfig);
			d = d / 100m + 1m;
			return d.ToString();
		}
	}
}
