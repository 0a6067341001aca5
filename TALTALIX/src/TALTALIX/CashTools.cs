/*
 * Inserts each line of a semicolon-separated sales file into the Cash table through GP, then
 * copies a tab-separated summary with a grand total to the clipboard and reports how many rows
 * went in. GP is opened before the loop and closed, with the file, in the finally block, so a
 * parse exception still releases both.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ELMERIA;

namespace TALTALIX
{
    public static class CashTools
    {
        public static void ImportFile(ELMERIA.LibSQL_TALTALIX GP, string FileName, int CompanyID)
        {

            string txtGrid="";

            StreamReader cashFile = null;
            try
            {
                cashFile = new StreamReader(FileName);
            }
            catch
            {
                MessageBox.Show("Impossible d'ouvrir le fichier " + FileName);
                return;
            }
            Decimal ctotal = 0;
            // Read once, so every row of the file gets the same sale timestamp.
            DateTime SaleDate = DateTime.Now;

            GP.Open();
            int ncash = 0;
            try
            {
            while ((!cashFile.EndOfStream))
            {
                string line = cashFile.ReadLine();
                // A line under 8 characters ends the import, so no later lines are read.
                if ((line.Length < 8))
                {
                    break;
                }
                string[] fields = line.Split(';');
                // A line with fewer than four fields or a non-numeric value throws here, skipping
                // the clipboard and message steps.
                Decimal qty = System.Convert.ToDecimal(fields[2]);
                Decimal cashprice = System.Convert.ToDecimal(fields[3]);

                // insertion d'un rang dans la table Cash
                int result = GP.InsertCash(CompanyID, fields[0], fields[1], qty, cashprice, SaleDate);
                // When the insert fails, the table is created and this line is dropped, not
                // retried, and is left out of the count and total.
                if ((result != 0))
                {
                    MessageBox.Show(GP.ErrorMsg);
                    GP.CreateTableCash();
                    continue;
                }
                ncash++;
                // Quantity 3 at price 2.50 gives 7.50.
                Decimal dtotal = qty * cashprice;
                ctotal = ctotal + dtotal;
                // ajouter cet élément au grid
                txtGrid = txtGrid + fields[0] + "\t" +
                    fields[1] + "\t" +
                    qty.ToString() + "\t" +
                    cashprice.ToString() + "\t" +
                    dtotal.ToString();
                txtGrid = txtGrid + ("\r\n");
            }
            }
            finally
            {
                cashFile.Close();
                GP.Close();
            }

            // The total lands in the fifth column, under the per-row totals.
            txtGrid = txtGrid + "\tTOTAL\t\t\t" + ctotal.ToString();
            txtGrid = txtGrid + ("\r\n");
            Clipboard.Clear();
            Clipboard.SetText(txtGrid);

            switch (ncash)
            {
                case 0:
                    MessageBox.Show("Aucune vente dans le fichier CASH_TALTALIX.csv!");
                    break;
                case 1:
                    MessageBox.Show("Intégré une " + ncash + " vente depuis CASH");
                    break;
                default:
                    MessageBox.Show("Intégré " + ncash + " ventes depuis CASH");
                    break;
            }

        }

    }

}
