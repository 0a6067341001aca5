/*
 * Prints a "Bon De Caisse" slip from the first five cells of each DataGridView row, at fixed X
 * positions and with an optional bordereau.txt header. Set stores the grid. PrintWithGraphics5
 * then opens m_GSM around the row section only. It lays out the item lines with an optional
 * per-line discount, a TOTAL taken from the m_Total string and a thank-you line, and then either
 * previews or prints. Nested finally blocks close m_GSM and dispose the document even when a row
 * throws.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using ZentaLin;

namespace Cash
{
    /// <summary>
    /// Classe d’impression Bon de Caisse : NE FONCTIONNE PLUS V4.0
    /// </summary>
    class CPrint5
    {
        // Fichiers d'entête et de pied de page, on peut les créer pour le print graphique
        private const string FILE_IMAGE = ".\\bordereau.gif";
        private const string FILE_IMAGE2 = ".\\bordereau2.gif";
        private const string FILE_HEADER = ".\\bordereau.txt";
        /// <summary>
        /// Printed as its own line under the time; it starts empty.
        /// </summary>
        private string m_Company = "";

        private ToolTip TP = FendatraDesign.MyToolTip();

        /// <summary>
        /// When m_discount is not zero, an "Avant remise" line shows m_OriginalValue before the
        /// total.
        /// </summary>
        decimal m_discount = 0;
        public int m_Result = 0;
        decimal m_OriginalValue = -1;
        /// <summary>
        /// Printed verbatim as the TOTAL amount, without passing through CashTools.DV.
        /// </summary>
        public string m_Total = "";

        private LibGSM m_GSM = new LibGSM();
        private DataGridView m_Data1 = null;

        //------------------------------------------------------------
        // Setup
        //
        public void Set(DataGridView DGV)
        {
            m_Data1 = DGV;
        }

        //------------------------------------------------------------
        // Vesions 3.0
        //
        public void PrintWithGraphics5(bool Preview)
        {
            // Tables
            m_GSM.Open(null);

            CLinePrinter2 PD = new CLinePrinter2("Bon De Caisse");
            try
            {
            // The inner try closes m_GSM once the rows are printed or a row fails. The outer try
            // disposes PD on every path.
            try
            {
            PD.SetSize(8);
            // L'entête du texte
            if (File.Exists(FILE_HEADER)) 
            {
                // The header file is read as UTF-8 here, like CPrint reads its text files.
                StreamReader SR = new StreamReader(FILE_HEADER, System.Text.Encoding.UTF8, false);
                while (!SR.EndOfStream) PD.AddLineX(10,SR.ReadLine(), true);
                SR.Close();
            }

            PD.AddLineX(10,"",false);
            PD.AddLineX(10,DateTime.Now.ToLongDateString(),false);
            PD.AddLineX(10, DateTime.Now.ToShortTimeString(), false);
            PD.AddLineX(10, m_Company, false);
            PD.AddLineX(10, "", false);
	
            PD.AddLineX(10, "", false);
            PD.AddLineX(10, "", false);
            PD.AddTextX(10,"Description", true);
            PD.AddTextX(130, "Qté", true);
            PD.AddTextX(155, "Prix", true);
            PD.AddTextX(195, "Total", true);
            PD.AddLine("", false);
            // The rule width is fixed at 25 here; this class does not read the CASH print
            // parameters.
            PD.RepeatLineX(10, "_", 25, true);
            PD.AddLine("", false);

            PD.SetSize(8);
            for (int i = 0; i < m_Data1.Rows.Count; i++)
            {
                DataGridViewRow row = m_Data1.Rows[i];
                // Printing stops at the first row whose first cell is null, so later rows are not
                // printed. Cells 1 to 4 must be non-null because ToString is called on them
                // directly.
                if (row.Cells[0].Value == null) break;

                string s = row.Cells[1].Value.ToString();
                PD.AddTextX(10,s,false);
                // A description longer than 13 characters moves the quantity and prices to the
                // following line.
                if (s.Length > 13) PD.AddLine("",false);
		
                // Get the Unit Price
                decimal p = CashTools.ConvToDecimal(row.Cells[2].Value.ToString());
		
                PD.AddTextX(130,row.Cells[3].Value.ToString(),false);
                PD.AddTextX(155, CashTools.DV(p, true), false);

                // Get the Total
                p = CashTools.ConvToDecimal(row.Cells[4].Value.ToString());

                PD.AddTextX(195, CashTools.DV(p, true), false);

                // V4.0.1.6
                if (CCashConfig.Remise == CCashConfig.TRemise.Detaille_2 || CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3)
                {
                    // Discount mode reads the "Total" and "Final" columns by name. With Total 50
                    // and Final 45, Delta is -5, which prints -5 and then p minus Delta, the
                    // cell-4 amount plus 5.
                    decimal O = Tools.ConvToDecimal3(row.Cells["Total"].Value);         // avant remise
                    decimal F = Tools.ConvToDecimal3(row.Cells["Final"].Value);         // après remise
                    decimal Delta = F - O;
                    if(Delta < 0)
                    {
                        PD.AddLine("", false);
                        PD.AddTextX(10, "Remise", false);
                        PD.AddTextX(130, CashTools.DV(Delta, true), false);
                        PD.AddTextX(155, CashTools.DV(p-Delta, true), false);
                    }
                }

                PD.AddLine("", false);
            }

            }
            finally
            {
                m_GSM.Close();
            }

            PD.RepeatLineX(10, "_", 25, true);
            // The total section uses size 12.
            PD.SetSize(12);
            if (m_discount != 0)
            {
                PD.AddTextX(10, "Avant remise", false);
                PD.AddTextX(155, CashTools.DV(m_OriginalValue, true), false);
                PD.AddLine("", false);
            }
            PD.AddTextX(10, "TOTAL", true);
            PD.AddTextX(130, m_Total, true);

            PD.AddLine("", false);
            PD.AddLine("", false);
            PD.AddLine("---- Merci et à Bientôt ----", false);

            if (Preview)
            {
                using (PrintPreviewDialog P = new PrintPreviewDialog())
                {
                    P.Document = PD;
                    P.ShowDialog();
                }
            }
            else PD.Print();

            }
            finally
            {
                PD.Dispose();
            }
        }
    } // End of class
}
