/*
 * Prints a till receipt from a sales grid and a ticket, both handed to Set. Set also copies the
 * header logo and text positions from m_PP once base.Set has run. PrintZenneno builds a
 * CLinePrinter2 document: optional logo and header text files, then the date, ticket number,
 * client and seller. It then adds one block per grid row, built through CLineSale, with HT or TTC
 * figures chosen by CCashConfig.Print_HT. While looping it sums the discounted TTC and HT totals
 * and adds each line's VAT to TVAList by rate; these feed the totals, the VAT breakdown and the
 * payment lines. The footer comes from a text file or a default line. The document is printed to
 * CCashConfig.m_Printer when one is set, then previewed or printed according to Preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using TelneRo;

namespace Cash
{
	internal class CPrintZenneno : CPrint
	{
		/// <summary>
		/// Header placement values. m_HEADER_TEXT_Y is used as a count of empty lines after the
		/// logo, not as a coordinate.
		/// </summary>
		private int m_HEADER_LOGO_X = 0;
		private int m_HEADER_LOGO_Y = 0;
		private int m_HEADER_TEXT_X = 0;
		private int m_HEADER_TEXT_Y = 0;

		/// <summary>
		/// The four positions are read from m_PP only after base.Set has run.
		/// </summary>
		public override void Set(DataGridView DGV, CashTools.CTicketData ticket)
		{
			base.Set(DGV, ticket);
			this.m_HEADER_LOGO_X = this.m_PP.X_HEADER_LOGO;
			this.m_HEADER_LOGO_Y = this.m_PP.Y_HEADER_LOGO;
			this.m_HEADER_TEXT_X = this.m_PP.X_HEADER_TXT;
			this.m_HEADER_TEXT_Y = this.m_PP.Y_HEADER_TXT;
		}

		public void PrintZenneno(bool Preview)
		{
			CLinePrinter2 cLinePrinter = new CLinePrinter2("Ticket de Caisse");
			cLinePrinter.SetSize(8);
			if (File.Exists(FILE_HEADER_IMAGE))
			{
				Image image = Image.FromFile(FILE_HEADER_IMAGE);
				cLinePrinter.AddImageXY(this.m_HEADER_LOGO_X, this.m_HEADER_LOGO_Y, image);
				// Once the logo is added, m_HEADER_TEXT_Y empty lines follow it; for example, 5
				// gives five blank lines before the header text. Without the logo file, no blank
				// lines are added.
				int m_HEADER_TEXT_Y = this.m_HEADER_TEXT_Y;
				for (int i = 0; i < m_HEADER_TEXT_Y; i++)
				{
					cLinePrinter.AddLine("", false);
				}
			}
			if (File.Exists(FILE_HEADER_TEXT))
			{
				StreamReader streamReader = new StreamReader(FILE_HEADER_TEXT, Encoding.UTF8, false);
				while (!streamReader.EndOfStream)
				{
					cLinePrinter.AddLineX(this.m_HEADER_TEXT_X, streamReader.ReadLine(), true);
				}
				streamReader.Close();
				cLinePrinter.AddLine("", false);
			}
			string dateLine = DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString();
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddLineX(this.m_M1, dateLine, false);
			cLinePrinter.AddLine("", false);
			// The ID is zero-padded to five digits, so 42 prints as TICKET N° 00042, and DUPLICATA
			// is put in front for a duplicate.
			string ticketLine = "TICKET N° " + this.m_Ticket.ID.ToString("00000");
			if (this.m_Ticket.Duplicata)
			{
				ticketLine = "DUPLICATA " + ticketLine;
			}
			cLinePrinter.AddLineX(this.m_M1, ticketLine, false);
			cLinePrinter.AddLine("", false);
			// The client line is printed only for a non-null, non-empty client name.
			if (this.m_Ticket.Client != "" && this.m_Ticket.Client != null)
			{
				cLinePrinter.AddLineX(this.m_M1, "CLIENT : " + this.m_Ticket.Client, false);
				cLinePrinter.AddLine("", false);
			}
			if (CCashConfig.Login)
			{
				cLinePrinter.AddLineX(this.m_M1, "VENDEUR : " + CCashConfig.LoginUser, false);
				cLinePrinter.AddLine("", false);
			}
			if (CCashConfig.Print_TableHeaders)
			{
				cLinePrinter.RepeatLineX(this.m_M1, "_", this.m_SEPARATOR, true);
				cLinePrinter.AddLine("", false);
				cLinePrinter.AddTextX(this.m_M1, "DESCRIPTION", true);
				cLinePrinter.AddTextX(this.m_M2, "QTE", true);
				cLinePrinter.AddTextX(this.m_M3, "P.U", true);
				cLinePrinter.AddTextX(this.m_M4, "PRIX TTC", true);
				cLinePrinter.AddLine("", false);
				cLinePrinter.RepeatLineX(this.m_M1, "_", this.m_SEPARATOR, true);
			}
			cLinePrinter.AddLine("", false);
			decimal tvaTotal = default(decimal);
			decimal totalTTC = default(decimal);
			decimal totalHT = default(decimal);
			int lineCount = 0;
			for (int j = 0; j < this.m_Data.Rows.Count; j++)
			{
				DataGridViewRow dataGridViewRow = this.m_Data.Rows[j];
				// Rows with an empty first cell are skipped, and the loop goes on to the rows
				// after them.
				if (dataGridViewRow.Cells[0].Value == null)
				{
					continue;
				}
				CLineSale cLineSale = new CLineSale(dataGridViewRow);
				decimal unitPrice;
				decimal lineTotal;
				decimal unitDiscount;
				decimal lineDiscount;
				// Print_HT switches only the printed unit price, line total and discounts; the
				// running totals below always add both the discounted TTC and HT amounts.
				if (CCashConfig.Print_HT)
				{
					unitPrice = cLineSale.UnitPriceBeforeDiscountHT;
					lineTotal = cLineSale.TotalBeforeDiscountHT;
					unitDiscount = cLineSale.DiscountUnitValueHT;
					lineDiscount = cLineSale.DiscountTotalValueHT;
				}
				else
				{
					unitPrice = cLineSale.UnitPriceBeforeDiscountTTC;
					lineTotal = cLineSale.TotalBeforeDiscountTTC;
					unitDiscount = cLineSale.DiscountUnitValueTTC;
					lineDiscount = cLineSale.DiscountTotalValueTTC;
				}
				// A positive Print_Description is passed with the designation to Tools.CutString;
				// zero or less prints the designation as it is.
				if (CCashConfig.Print_Description > 0)
				{
					cLinePrinter.AddTextX(this.m_M1, Tools.CutString(cLineSale.Designation, CCashConfig.Print_Description), false);
				}
				else
				{
					cLinePrinter.AddTextX(this.m_M1, cLineSale.Designation, false);
				}
				cLinePrinter.AddLine("", false);
				cLinePrinter.AddTextX(this.m_M1, "TVA " + cLineSale.TVAPercent, false);
				cLinePrinter.AddTextX(this.m_M2, cLineSale.Qty.ToString() + " x ", false);
				cLinePrinter.AddTextX(this.m_M3, CashTools.DV(unitPrice, true), false);
				cLinePrinter.AddTextX(this.m_M4, CashTools.DV(lineTotal, true), false);
				// A per-line discount row is printed only in the Detaille_2 and GlobaleDetaillee_3
				// modes and only when the unit discount is non-zero, with a minus before both
				// amounts.
				if ((CCashConfig.Remise == CCashConfig.TRemise.Detaille_2 || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3) && unitDiscount != 0m)
				{
					cLinePrinter.AddLine("", false);
					cLinePrinter.AddTextX(this.m_M1, "Remise " + cLineSale.DiscountPercent + " : ", false);
					cLinePrinter.AddTextX(this.m_M3, "-" + CashTools.DV(unitDiscount, true), false);
					cLinePrinter.AddTextX(this.m_M4, "-" + CashTools.DV(lineDiscount, true), false);
					cLinePrinter.AddLine("", false);
				}
				if (CCashConfig.MultiTVA)
				{
					tvaTotal += cLineSale.TVATotalValue;
				}
				// VAT is grouped by the exact rate string, so two lines at 20% add into one entry,
				// while lines at 0% stay out of the breakdown.
				if (cLineSale.TVAPercent != "0%")
				{
					if (!this.TVAList.ContainsKey(cLineSale.TVAPercent))
					{
						this.TVAList.Add(cLineSale.TVAPercent, cLineSale.TVATotalValue);
					}
					else
					{
						this.TVAList[cLineSale.TVAPercent] += cLineSale.TVATotalValue;
					}
				}
				lineCount++;
				totalTTC += cLineSale.TotalWithDiscountTTC;
				totalHT += cLineSale.TotalWithDiscountHT;
				cLinePrinter.AddLine("", false);
			}
			cLinePrinter.RepeatLineX(this.m_M1, "_", this.m_SEPARATOR, true);
			cLinePrinter.AddLine("", false);
			cLinePrinter.SetSize(10);
			// The amount due is the discounted TTC sum less the ticket's global discount, whatever
			// the discount mode: 100.00 with a 10.00 discount gives 90.00.
			decimal toPay = totalTTC - this.m_Ticket.RemiseGlobale;
			// The TOTAL and REMISE lines appear only when the mode is not Detaille_2 and the
			// global discount is non-zero.
			if (CCashConfig.Remise != CCashConfig.TRemise.Detaille_2 && this.m_Ticket.RemiseGlobale != 0m)
			{
				cLinePrinter.AddTextX(this.m_M1, "TOTAL : ", false);
				cLinePrinter.AddTextX(this.m_M3, " " + CashTools.DV(totalTTC, true), false);
				// The global discount is shown as a negative copy so the REMISE line has a minus
				// sign; the ticket keeps its value, so a duplicate or reprint gives the same total.
				decimal discount = this.m_Ticket.RemiseGlobale;
				if (discount > 0m)
				{
					discount = -discount;
				}
				cLinePrinter.AddLine("", false);
				cLinePrinter.AddTextX(this.m_M1, "REMISE : ", false);
				cLinePrinter.AddTextX(this.m_M3, CashTools.DV(discount, true), false);
				cLinePrinter.AddLine("", false);
			}
			// TOTAL HT is the sum of the discounted line HT amounts; the global discount is not
			// taken off it.
			cLinePrinter.AddTextX(this.m_M1, "TOTAL HT", false);
			cLinePrinter.AddTextX(this.m_M4, CashTools.DV(totalHT, true), false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddTextX(this.m_M1, "TOTAL A PAYER", true);
			cLinePrinter.AddTextX(this.m_M4, CashTools.DV(toPay, true), true);
			cLinePrinter.AddLine("", false);
			cLinePrinter.RepeatLineX(this.m_M1, "_", this.m_SEPARATOR, true);
			cLinePrinter.AddLine("", false);
			// The per-rate VAT lines print only when Print_TVA is non-zero, in TVAList's
			// enumeration order.
			if (CCashConfig.Print_TVA != 0m)
			{
				foreach (KeyValuePair<string, decimal> tVA in this.TVAList)
				{
					cLinePrinter.AddTextX(this.m_M1, "TVA " + tVA.Key, false);
					cLinePrinter.AddTextX(this.m_M3, CashTools.DV(tVA.Value, true), false);
					cLinePrinter.AddLine("", false);
				}
				cLinePrinter.AddLine("", false);
			}
			// Each entry of the ticket's payment list prints as one line, name then amount.
			Dictionary<string, decimal> paymentList = this.m_Ticket.GetPaymentList();
			foreach (KeyValuePair<string, decimal> item in paymentList)
			{
				cLinePrinter.AddTextX(this.m_M1, item.Key + " : ", false);
				cLinePrinter.AddTextX(this.m_M3, CashTools.DV(item.Value, true), false);
				cLinePrinter.AddLine("", false);
			}
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddLine("", false);
			// Footer lines come from FILE_FOOTER_TEXT at m_HEADER_X; without that file, a fixed
			// thank-you line is used.
			if (File.Exists(FILE_FOOTER_TEXT))
			{
				StreamReader streamReader = new StreamReader(FILE_FOOTER_TEXT, Encoding.UTF8, false);
				while (!streamReader.EndOfStream)
				{
					cLinePrinter.AddLineX(this.m_HEADER_X, streamReader.ReadLine(), true);
				}
				streamReader.Close();
			}
			else
			{
				cLinePrinter.AddLineX(this.m_HEADER_X, "----- Merci et à bientôt -----", false);
			}
			if (File.Exists(FILE_FOOTER_IMAGE))
			{
				Image image2 = Image.FromFile(FILE_FOOTER_IMAGE);
				cLinePrinter.AddImageX(this.m_HEADER_X, image2);
				cLinePrinter.AddLine("", false);
			}
			// With a valid m_Printer, Print runs between DefaultPrinterSet and
			// DefaultPrinterRestore given that name; the Preview branch below runs afterwards in
			// both cases.
			if (Tools.IsValidString(CCashConfig.m_Printer))
			{
				CLinePrinter2.DefaultPrinterSet(CCashConfig.m_Printer);
				cLinePrinter.Print();
				CLinePrinter2.DefaultPrinterRestore();
			}
			// Preview shows a modal 600 by 800 dialog; otherwise the document is printed at once.
			if (Preview)
			{
				PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
				printPreviewDialog.Document = cLinePrinter;
				printPreviewDialog.ClientSize = new Size(600, 800);
				printPreviewDialog.ShowDialog();
				printPreviewDialog.Dispose();
			}
			else
			{
				cLinePrinter.Print();
			}
			cLinePrinter.Dispose();
		}
	}
}
