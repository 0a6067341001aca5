using Microsoft.Office.Interop.Excel;
using TelneRo;
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BeldaTro
{
    public class FendatraExcelPlus
    {

        #region 1# Appels

        //*******************************************************************
        // Nom:	 PrepareExcel
        // sp_etat: Creation d'un fichier Excel
        // Entree: 
        //*******************************************************************
        public static string PrepareExcel(string Header, out string Model, out string FileName, string CounterFile, string Extension)
        {
            Model = Header + Extension;
            int Num = Persistant.GetInt(CounterFile);
            FileName = Header + Num.ToString("00000");

            string Current = Environment.CurrentDirectory + "\\DOC";
            if (!Directory.Exists(Current))
            {
                Directory.CreateDirectory(Current);
            }
            string ExcelFile = Current + "\\" + FileName + Extension;

            return ExcelFile;
        }
        #endregion

        #region 2#Utils
        //*******************************************************************
        // Nom:	 ExcelToPDF
        // sp_etat: Conversion PDF Excel à l'aide d'interop
        // Entree: 
        //*******************************************************************
        public static int ExcelToPDF(string excelFilePath, string pdfFilePath)
        {

            // Créer une instance de l'application Excel
            var excelApp = new Microsoft.Office.Interop.Excel.Application();

            Workbook workbook = null;
            try
            {
                // Ouvrir le fichier Excel
                workbook = excelApp.Workbooks.Open(excelFilePath);

                // Sélectionner la feuille de calcul à exporter (ici, la première feuille)
                Worksheet worksheet = workbook.Sheets[1];

                // Convertir la feuille de calcul en PDF
                worksheet.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, pdfFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Une erreur s'est produite : " + ex.Message);
                return 1;
            }
            finally
            {
                // Fermer le classeur et quitter l'application Excel sans enregistrer les modifications
                if (workbook != null) workbook.Close();
                excelApp.Quit();

                // Libérer les ressources COM
                if (workbook != null && Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
            }

            return 0;
        }
        #endregion

    }

}
