/*
 * Imports product compositions from an Excel workbook. Each sheet lists component references down
 * column 1 from row 2 and one kit reference per column from column 2 in row 1, with quantities
 * where they cross. ImportFromFile opens the workbook, confirms with the user and runs
 * ReadAndImportSheet on every sheet. That method gathers the component rows, lets
 * CheckAndCreateComponantsIfNotExist create or drop missing references, then calls
 * ImportCompoFromOneColumn for each column. The active sheet of m_ExcelDoc and the m_GSM
 * connection are shared across these steps, and the create/modify counters feed the final summary.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroZa
{
    class ImportCompoZaltador
    {
        private CExcelDoc m_ExcelDoc;
        private LibGSM m_GSM;
        /// <summary>
        /// Incremented once per kit column in ImportCompoFromOneColumn and shown in the final
        /// summary; nothing in this class resets them between runs.
        /// </summary>
        private int m_CountModif;
        private int m_CountCreate;
        /// <summary>
        /// Set through SetControl and passed to every progress bar this class creates.
        /// </summary>
        private Control m_ParentControl;

        public void SetControl(Control parentControl)
        {
            m_ParentControl = parentControl;
        }

        public void ImportFromFile(LibGSM GSM)
        {
            // Kept for the helper methods, which open and close the connection around each batch
            // of work.
            m_GSM = GSM;
            string sourceFile = FendatraFile.BrowseOpen("Excel|*.xls;*.xlsx");
            if (!Tools.IsValidString(sourceFile)) return;

            m_ExcelDoc = new CExcelDoc();
            int error = m_ExcelDoc.OpenExcelDocument(sourceFile);
            // Only a positive return code is treated as a failure to open.
            if (error > 0)
            {
                MessageBox.Show("Erreur à l'ouverture du fichier");
                return;
            }

            var workSheets = m_ExcelDoc.GetWorkSheetsNames();

            string message = "";
            foreach (string item in workSheets)
            {
                message += "\r\n" + item;
            }

            message = workSheets.Count + " feuilles dans le fichier" + message;

            // Ask Multi or simple import ------------------------
            FendatraMessageForm form = new FendatraMessageForm();
            form.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            form.ShowCancelButton("Annuler");
            form.ShowYesButton("Importer");
            form.ShowLongMessage(message);


            // Cancelling closes the workbook without saving and imports nothing.
            if (form.DialogResult == DialogResult.Cancel)
            {
                m_ExcelDoc.CloseExcelDocument(false);
                return;
            }

            UC_ProgressBar uCP = new UC_ProgressBar();
            uCP.Set(m_ParentControl, workSheets.Count, "");

            try
            {
                // Sheets run in the order GetWorkSheetsNames returns. An exception on one sheet
                // stops the remaining sheets, reports the active sheet name and skips the summary,
                // while sheets already done stay imported.
                foreach (string sheetName in workSheets)
                {
                    uCP.UpdateTitle(sheetName);
                    m_ExcelDoc.SetWorksheet(sheetName);
                    ReadAndImportSheet();
                    uCP.StepForward();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur à l'import de la feuille " + m_ExcelDoc.GetActiveWorkSheetName() + "\r\n" + ex.Message);
                m_ExcelDoc.CloseExcelDocument(false);
                return;
            }
            finally
            {
                uCP.Close();
            }
            m_ExcelDoc.CloseExcelDocument(false);
            message = "Import terminé\r\n";
            message += m_CountCreate + " compositions crées\r\n";
            message += m_CountModif + " compositions modifiées";
            MessageBox.Show(message);
        }

        private void ReadAndImportSheet()
        {
            int lastRow = m_ExcelDoc.GetLastRow();
            int lastCol = m_ExcelDoc.GetLastCol();
            string cell = m_ExcelDoc.ReadCell(1, 1);
            // A sheet is recognized only by the word Composition in its top-left cell; any other
            // sheet is skipped with a message rather than an error.
            if (!cell.Contains("Composition"))
            {
                MessageBox.Show("La feuille " + m_ExcelDoc.GetActiveWorkSheetName() + " ne semble pas ête une feuille de compositions, elle est ignorée");
                return;
            }

            Dictionary<int, string> rowIndexComponant = new Dictionary<int, string>();
            
            // Rows with an empty first cell are left out; a reference repeated on several rows
            // gets one entry per row.
            for (int r = 2; r <= lastRow; r++)
            {
                string rowValue = m_ExcelDoc.ReadCell(r, 1);
                if (Tools.IsValidString(rowValue))
                    rowIndexComponant.Add(r, rowValue);
            }

            CheckAndCreateComponantsIfNotExist(rowIndexComponant);
                                    
            UC_ProgressBar uCP = new UC_ProgressBar();
            uCP.Set(m_ParentControl, lastCol - 2, "Composition");
            try
            {
                // Column 1 holds the component references, so kit columns start at 2.
                for (int c = 2; c <= lastCol; c++)
                {
                    uCP.UpdateTitle(m_ExcelDoc.ReadCell(1, c));
                    ImportCompoFromOneColumn(rowIndexComponant, c);
                    uCP.StepForward();
                }
            }
            catch
            {
                // Rethrowing lets ImportFromFile stop the run, while the finally block still
                // closes this sheet's progress bar.
                throw;
            }
            finally
            {
                uCP.Close();
            }
        }

        private void CheckAndCreateComponantsIfNotExist(Dictionary<int, string> rowIndexComponant)
        {
            List<string> notExisting = new List<string>();
            m_GSM.Open();
            foreach (var item in rowIndexComponant)
            {
                int prodId = m_GSM.GetProductIdByReference(item.Value);
                // Any id above zero counts as an existing product.
                if (prodId > 0)
                {

                }
                else
                    notExisting.Add(item.Value);
            }
            m_GSM.Close();

            if (Tools.IsValidList(notExisting))
            {
                string message = "Les références suivantes n'existent pas dans GSM :";
                foreach (string item in notExisting)
                {
                    message += "\r\n- " + item;
                }
                message += "\r\nVoulez vous les créer ?";
                bool resp = Local.MyQuestion(new Form(), message, false);
                // Accepted references are created with the reference as designation and the family
                // NOUVEAU - IMPORT COMPO. Declined ones are removed from the row map, so their
                // quantities are never read.
                if (resp)
                {

                    m_GSM.Open();
                    foreach (var component in notExisting)
                    {
                        CProduct prod = new CProduct();
                        prod.Reference = component;
                        prod.Designation = component;
                        prod.Famille = "NOUVEAU - IMPORT COMPO";
                        m_GSM.InsertProduct(prod);
                    }
                    m_GSM.Close();
                }
                else
                {
                    foreach (var componant in notExisting)
                    {
                        // Every row holding a declined reference is removed.
                        foreach (var tmpKV in rowIndexComponant.Where(x => x.Value == componant).ToList())
                        {
                            rowIndexComponant.Remove(tmpKV.Key);
                        }
                    }
                }
            }
        }

        private void ImportCompoFromOneColumn(Dictionary<int, string> rowIndexComponant, int col)
        {
            List<CCompo> newCompo = new List<CCompo>();

            string mainProdRef = m_ExcelDoc.ReadCell(1, col);
            // Row 1 of the column names the kit; an empty header skips the column without counting
            // it.
            if (!Tools.IsValidString(mainProdRef)) return;

            foreach (var item in rowIndexComponant)
            {
                string nbCell = m_ExcelDoc.ReadCell(item.Key, col);
                decimal nb = Tools.ConvToDecimal3(nbCell);
                // Only positive quantities become composition lines; a cell of 0 or a negative
                // number leaves that component out of the kit.
                if (nb <= 0)
                {
                    continue;
                }

                CCompo compo = new CCompo();
                compo.composition = mainProdRef;
                compo.composant = item.Value;
                compo.nombre = nb;
                newCompo.Add(compo);
            }

            m_GSM.Open();
            try
            {
            int prodId = m_GSM.GetProductIdByReference(mainProdRef);
            // A kit reference without a product id is created with family KIT and counted as
            // created; otherwise it counts as modified.
            if(prodId == 0)
            {
                CProduct prod = new CProduct();
                prod.Famille = "KIT";
                prod.Reference = mainProdRef;
                prod.Designation = mainProdRef;
                m_GSM.InsertProduct(prod);
                m_CountCreate++;
            }
            else
                m_CountModif++;
            // The previous composition is deleted before the new lines are inserted, so each
            // column replaces the kit's whole content, and a column with no positive quantity
            // leaves the kit empty.
            m_GSM.DeleteEnsemble(mainProdRef);
            foreach (CCompo comp in newCompo)
            {
                m_GSM.InsertCompo(comp);
            }
            }
            finally
            {
                m_GSM.Close();
            }
        }
    }
}
