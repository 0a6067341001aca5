/*
 * Prints a till receipt from the rows of the DataGridView passed to Set, which has to be called
 * before PrintWithGraphics6, because the method reads m_Data1.Rows directly. The method builds a
 * CLinePrinter2 document line by line. It adds optional header lines from bordereau.txt, then the
 * date, company and ticket title, a column heading row, and one row per grid line up to the first
 * row with an empty first cell. The totals block and a closing line follow. Text sits at fixed X
 * positions 10, 130, 155 and 195, which line up with the Designation, Qté, Prix and Total
 * headings. The finished document is shown in a modal preview, then printed and disposed.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using TelneRo;
using IxroZa;
using ZentaLin;

namespace Cash
{
	internal class CPrint6
	{
		private const string FILE_IMAGE = ".\\bordereau.gif";

		private const string FILE_IMAGE2 = ".\\bordereau2.gif";

		private const string FILE_HEADER = ".\\bordereau.txt";

		private decimal m_discount = default(decimal);

		private string m_Company = "";

		public int m_Result = 0;

		private decimal m_TotalValue = default(decimal);

		private decimal m_OriginalValue = -1m;

		public string m_Total = "";

		private IxroZa.LibGSM m_GSM = new IxroZa.LibGSM();

		private DataGridView m_Data1 = null;

		private ToolTip TP = TelneRo.FendatraDesign.MyToolTip();

		public void Set(DataGridView DGV)
		{
			this.m_Data1 = DGV;
		}

		public void PrintWithGraphics6()
		{
			// The same title names the print document and is printed again under the company line.
			string ticketTitle = "Ticket No " + CashTools.TicketNumberName();
			this.m_GSM.Open(null);
			CLinePrinter2 cLinePrinter = new CLinePrinter2(ticketTitle);
			cLinePrinter.SetSize(8);
			// Each line of the header file is read as UTF-8 and added at X 10 with the third
			// argument true, as for the column headings. Without the file, the receipt starts with
			// the empty line below.
			if (File.Exists(".\\bordereau.txt"))
			{
				StreamReader streamReader = new StreamReader(".\\bordereau.txt", Encoding.UTF8, false);
				while (!streamReader.EndOfStream)
				{
					cLinePrinter.AddLineX(10, streamReader.ReadLine(), true);
				}
				streamReader.Close();
			}
			cLinePrinter.AddLineX(10, "", false);
			cLinePrinter.AddLineX(10, DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString(), false);
			cLinePrinter.AddLineX(10, this.m_Company, false);
			cLinePrinter.AddLineX(10, ticketTitle, false);
			cLinePrinter.AddLineX(10, "", false);
			cLinePrinter.AddLineX(10, "", false);
			cLinePrinter.AddTextX(10, "Designation", true);
			cLinePrinter.AddTextX(130, "Qté", true);
			cLinePrinter.AddTextX(155, "Prix", true);
			cLinePrinter.AddTextX(195, "Total", true);
			cLinePrinter.AddLine("", false);
			cLinePrinter.RepeatLineX(10, "_", 25, true);
			cLinePrinter.AddLine("", false);
			cLinePrinter.SetSize(8);
			// The break below ends the loop at the first row whose cell 0 is null, so any rows
			// after it are left off the receipt.
			for (int i = 0; i < this.m_Data1.Rows.Count; i++)
			{
				DataGridViewRow dataGridViewRow = this.m_Data1.Rows[i];
				if (dataGridViewRow.Cells[0].Value == null)
				{
					break;
				}
				string cellText = dataGridViewRow.Cells[1].Value.ToString();
				cLinePrinter.AddTextX(10, cellText, false);
				// A designation longer than 13 characters gets an extra AddLine before the
				// numbers, so they do not land on the same row as a text that reaches X 130.
				if (cellText.Length > 13)
				{
					cLinePrinter.AddLine("", false);
				}
				// Cells 2, 3 and 4 hold the grid's texts ("15 EUR")
				cellText = CashTools.DV(CashTools.ConvToDecimal(dataGridViewRow.Cells[3].Value.ToString()), false);
				cLinePrinter.AddTextX(130, cellText, false);
				cellText = CashTools.DV(CashTools.ConvToDecimal(dataGridViewRow.Cells[2].Value.ToString()), false);
				cLinePrinter.AddTextX(155, cellText, false);
				cellText = CashTools.DV(CashTools.ConvToDecimal(dataGridViewRow.Cells[4].Value.ToString()), true);
				cLinePrinter.AddTextX(195, cellText, false);
				cLinePrinter.AddLine("", false);
			}
			this.m_GSM.Close();
			cLinePrinter.RepeatLineX(10, "_", 25, true);
			// Size 12 applies from here on, to the totals block.
			cLinePrinter.SetSize(12);
			// The Avant remise line with m_OriginalValue is printed only when m_discount is
			// non-zero.
			if (this.m_discount != 0m)
			{
				cLinePrinter.AddTextX(10, "Avant remise", false);
				cLinePrinter.AddTextX(155, CashTools.DV(this.m_OriginalValue, true), false);
				cLinePrinter.AddLine("", false);
			}
			cLinePrinter.AddTextX(10, "Net à payer", true);
			cLinePrinter.AddTextX(130, this.m_Total, true);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddTextX(10, "Payé: ", false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddTextX(10, "Réglé: ", false);
			cLinePrinter.AddTextX(130, CashTools.DV(this.m_TotalValue, false), false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddTextX(10, "Rendu: ", false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddLine("", false);
			cLinePrinter.AddLine("---- Merci et à Bientôt ----", false);
			PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			printPreviewDialog.Document = cLinePrinter;
			printPreviewDialog.ShowDialog();
			printPreviewDialog.Dispose();
			// Mono's preview leaves its own print controller on the document
			cLinePrinter.PrintController = new StandardPrintController();
			// Print is called after the preview dialog closes, whatever was done in it.
			cLinePrinter.Print();
			cLinePrinter.Dispose();
		}
	}
}
