/*
 * Records incoming products into stock and prints a product label sheet with a barcode. SaveInput
 * opens the LibGSM connection once, places each product and closes it after the whole list.
 * PrintLabelFromProduct numbers its output from a persisted counter, fills the FP.xls template and
 * embeds a barcode from PrepaBarcode. PrepaBarcode reads barcode settings from the Etiquette
 * section of GSM.ini and draws into a new bitmap, which the caller then owns and must dispose.
 */
using TelneRo;
using FenviRia;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TaltalixLib;

namespace IxroZa
{
    public class Specifique_CALBERIX
    {

        #region SqlRequest
        /// <summary>
        /// Each product is placed at its own Emplacement with its own Quantite. A nonzero return
        /// from PlaceExpeRecept reports the error and skips the quantity update for that product
        /// only; the loop then goes on to the next product.
        /// </summary>
        public void SaveInput(LibGSM m_GSM, List<CProduct> lstProd)
        {
            m_GSM.Open();
            // Ajouter les lignes stock
            foreach (CProduct prod in lstProd)
            {
                int ret = m_GSM.PlaceExpeRecept(prod, prod.Emplacement, prod.Quantite);
                if (ret != 0)
                    m_GSM.Error();
                else
                    m_GSM.UpdateProductQuantity(prod.Reference, 1);
            }
            m_GSM.Close();
        }
        #endregion

        #region Print

        public void PrintLabelFromProduct(CProduct prod)
        {
            // The counter file is incremented and then read back, so each label gets the next
            // number. A value of 0 is raised to 1.
            ExpeRecepPrintClass.m_CounterFile = "FP.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int fileNb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileNb == 0)
                fileNb = 1;
            // The number is padded to five digits, so counter 42 gives DOC\FP00042 under the
            // current directory.
            string newPath = Directory.GetCurrentDirectory() + "\\DOC\\FP" + fileNb.ToString("00000");
            CExcelDoc objExcel = new CExcelDoc();
            int ret = objExcel.StartExcelDocument2("FP.xls", newPath, ".xls", false);
            objExcel.ShowDocument(true);

            objExcel.Replace2("§CLIENT§", prod.Famille);
            objExcel.Replace2("§DESIGNATION§", prod.Designation);
            objExcel.Replace2("§REF_PAL§", prod.Reference);
            // Ref[0], Ref[2], Ref[3] and Ref[4] are read by index, so the product's Ref array must
            // hold at least five entries.
            objExcel.Replace2("§REF_CLIENT§", prod.Ref[0]);
            objExcel.Replace2("§LOT§", prod.Ref[4]);
            objExcel.Replace2("§POIDS_BRUT§", prod.Ref[2]);
            objExcel.Replace2("§POIDS_NET§", prod.Ref[3]);
            objExcel.Replace2("§DLC§", prod.ProprieteDate.ToShortDateString());
            objExcel.Replace2("§NB_COLIS§", prod.Mini.ToString());
            objExcel.Replace2("§EMPLACEMENT§", prod.Emplacement);

            Bitmap bpm = PrepaBarcode(prod.Reference);
            // The barcode image goes into the sheet before the PDF is made and the sheet printed,
            // so both outputs include it.
            objExcel.InsertImage(bpm, 3, 18, false);
            // The PDF is written next to the workbook, with only the extension swapped from .xls
            // to .pdf.
            string pdffile = objExcel.m_FileName.Replace(".xls", ".pdf");
            objExcel.MakePdf(pdffile);
            objExcel.PrintDirectSheet(1);
            objExcel.CloseExcelDocument(false);
            // The bitmap from PrepaBarcode is disposed only after the document is closed.
            bpm.Dispose();
        }

        /// <summary>
        /// Running total of the return values of every Draw128 call made by PrepaBarcode on this
        /// instance; it is never reset here.
        /// </summary>
        int m_PrintError = 0;
        public Bitmap PrepaBarcode(string BCValue, int num = 0)
        {
            // Reloads the Etiquette section of GSM.ini on every call. A height of 0 only raises a
            // warning, and the drawing still goes ahead.
            CConfBC.Open("GSM.ini", "Etiquette");

            if (CConfBC.m_Hauteur == 0)
                MessageBox.Show("Barcode height parameter incorrect");
            // Height, width and zoom are saved here and written back after drawing, so CConfBC
            // keeps these values whatever the drawing step does to them.
            int old_Hauteur = CConfBC.m_Hauteur;
            int old_Largeur = CConfBC.m_Largeur;
            int old_Zoom = CConfBC.m_Zoom;

            // The canvas is 300 by 90 pixels. Drawing units are millimetres at scale 0.4, or 0.6
            // when CConfig.ProductSheet is 1, which enlarges the barcode on the same canvas.
            Bitmap labelImage = new Bitmap(300, 90);
            Graphics g = Graphics.FromImage(labelImage);
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = 0.4f;
            if (CConfig.ProductSheet == 1) g.PageScale = 0.6f;

            CLabel4 pLabel = new CLabel4("", "", BCValue, "", "", "");

            CLabel2.InitFont();
            if (pLabel != null)
            {
                // The label is drawn at the negated X3/Y3 offsets from the configuration.
                m_PrintError += CLabel2.Draw128(g, pLabel, new PointF(-CConfBC.X3, -CConfBC.Y3));
            }
            CConfBC.m_Hauteur = old_Hauteur;
            CConfBC.m_Largeur = old_Largeur;
            CConfBC.m_Zoom = old_Zoom;
            g.Dispose();

            return labelImage;
        }

        #endregion
    }
}
