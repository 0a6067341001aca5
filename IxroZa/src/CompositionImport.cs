using System.Collections.Generic;
using System.IO;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Bill of materials printed by the EBP software (PDF) turned into the compositions file that
    /// UC_ToolsDB imports ("composition;composant;nombre").
    /// </summary>
    public static class CompositionImport
    {
        /// <summary>
        /// A line ending with a number is a component (first word, number); any other line names the
        /// composition of the following components. Returns the CSV written beside the PDF.
        /// </summary>
        public static string ConvertFromEBP(string PdfFile)
        {
            string text = new DalviLio().GetFromPdf(PdfFile) ?? "";
            List<string> csv = new List<string>();
            string composition = null;
            foreach (string raw in text.Split('\n'))
            {
                string[] tok = raw.Trim().Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (tok.Length == 0) continue;
                decimal qty = Tools.ConvToDecimal3(tok[tok.Length - 1]);
                if (tok.Length >= 2 && qty != 0 && composition != null) csv.Add(composition + ";" + tok[0] + ";" + tok[tok.Length - 1]);
                else if (qty == 0) composition = tok[0];
            }
            string file = Path.ChangeExtension(PdfFile, ".csv");
            File.WriteAllLines(file, csv);
            return file;
        }
    }
}
