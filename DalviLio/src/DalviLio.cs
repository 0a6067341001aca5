/*
 * Reads text out of PDFs and merges several PDFs into one, using iTextSharp. Merging copies every
 * page of each input, in list order, into a fixed temporary file and then copies that file to the
 * destination.
 */
using System;
using System.IO;
using System.Collections.Generic;

using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.pdf.parser;


namespace TelneRo
{
    public class DalviLio
    {
        /// <summary>
        /// ///////////////////////////////////// PDF Text Reader
        /// </summary>
        /// <param name="FileName">PDF Name</param>
        public string GetFromPdf(string FileName)
        { 
            PdfReader pdfReader = new PdfReader(FileName);
            string FullText = String.Empty;
            try
            {
            // iTextSharp numbers pages from 1, so the page index is shifted by one; a 3-page file
            // reads pages 1, 2, 3, joined with no separator.
            for (int page = 0; page < pdfReader.NumberOfPages; page++)
            {
            FullText += PdfTextExtractor.GetTextFromPage(pdfReader,
            page + 1);
            }
            }
            finally
            {
                pdfReader.Close();
            }
            return FullText;  
        }
        /// <summary>
        /// /////////////////////////////////// PDF Merger
        /// </summary>
        /// <param name="FileNames">PDF's list</param>
        /// <param name="DestinationFile">Merged PDF</param>
        public static void MergePDFs(List<string> FileNames, string DestinationFile)
        {
            // A TEMP folder must exist under the working directory, and every call writes to this
            // same path.
            string tempFileName = Environment.CurrentDirectory + "\\TEMP\\TempPDF.pdf";
            Document document = new Document();
            FileStream fs = new FileStream(tempFileName, FileMode.Create);
            try
            {
            PdfSmartCopy copy = new PdfSmartCopy(document, fs);
            document.Open();
            foreach (string item in FileNames)
            {
                PdfReader reader = new PdfReader(item);
                reader.ConsolidateNamedDestinations();
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    PdfImportedPage page = copy.GetImportedPage(reader, i);
                    copy.AddPage(page);
                }
                reader.Close();
            }
            // Closing the copy and document finishes the PDF before the finally block closes the
            // stream.
            copy.Close();
            document.Close();
            }
            finally
            {
                fs.Close();
            }
            // Overwrite is true, so an existing destination file is replaced.
            File.Copy(tempFileName, DestinationFile, true);
        }
    }
}
