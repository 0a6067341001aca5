using System;
using System.Collections.Generic;
using System.IO;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Products import from a delimited text file whose first line names the columns: GSM names
    /// (Reference, Famille, Designation, Quantite, PUA, PUV, Ref2...) or, for Sage, the article
    /// fields of a Sage export. Existing references are updated, the others created.
    /// </summary>
    public static class CImportProduct
    {
        static LibGSM m_GSM = null;

        /// <summary>Sage article fields and the GSM columns they fill.</summary>
        static readonly Dictionary<string, string> SAGE = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "AR_Ref", "REFERENCE" }, { "AR_Design", "DESIGNATION" }, { "FA_CodeFamille", "FAMILLE" },
            { "AR_PrixAch", "PUA" }, { "AR_PrixVen", "PUV" }, { "AS_QteSto", "QUANTITE" }, { "AR_CodeBarre", "REF2" },
        };

        public static void Set(LibGSM GSM)
        {
            m_GSM = GSM;
        }

        public static int ImportSage(string FileName)
        {
            return ImportFile(FileName, SAGE) < 0 ? 1 : 0;
        }

        /// <summary>
        /// Test file of a batch reader in DataPath, as the reader would drop it: one line per product
        /// (quantity 1), "Operation;Reference;Quantite" for Format 3, else "Reference;Quantite".
        /// </summary>
        public static int SimulVellarix(LibGSM GSM, string DataPath, int Format)
        {
            List<string> refs = GSM.GetMyList("SELECT reference FROM t_produits ORDER BY ID");
            if (refs == null || refs.Count == 0) return 1;
            List<string> lines = new List<string>();
            lines.Add(Format == 3 ? "Operation;Reference;Quantite" : "Reference;Quantite");
            for (int i = 0; i < refs.Count && i < 10; i++) lines.Add((Format == 3 ? "E;" : "") + refs[i] + ";1");
            string file = Path.Combine(DataPath, "SIMUL_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv");
            File.WriteAllLines(file, lines);
            return 0;
        }

        /// <summary>Number of references processed, -1 when the file cannot be used.</summary>
        public static int ImportFile(string FileName, Dictionary<string, string> Names)
        {
            char sep = FendatraFile.GetSeparatorCSV(FileName);
            string[] lines = File.ReadAllLines(FileName, System.Text.Encoding.UTF8);
            if (lines.Length < 2) return -1;
            string[] head = lines[0].Split(sep);
            for (int c = 0; c < head.Length; c++)
            {
                string h = head[c].Trim().Trim('"');
                head[c] = Names != null && Names.ContainsKey(h) ? Names[h] : h.ToUpper();
            }
            int iref = Array.IndexOf(head, "REFERENCE");
            if (iref < 0) { Local.MsgBox("Colonne Reference absente", "Reference column missing"); return -1; }
            int count = 0;
            for (int n = 1; n < lines.Length; n++)
            {
                string[] t = lines[n].Split(sep);
                if (t.Length <= iref || !Tools.IsValidString(t[iref].Trim())) continue;
                CProduct P = m_GSM.GetProductByReference(t[iref].Trim().Trim('"'));
                bool create = P == null;
                if (create) P = new CProduct();
                for (int c = 0; c < head.Length && c < t.Length; c++) SetField(P, head[c], t[c].Trim().Trim('"'));
                P.UpdateTotalPricesAbsolute();
                int rc = create ? m_GSM.InsertProduct(P) : m_GSM.UpdateProduct(P);
                if (rc != 0) { Local.MsgBox("Erreur sur la ligne " + (n + 1), "Error line " + (n + 1), m_GSM.ErrorMsg); return -1; }
                count++;
            }
            Local.MsgBox(count + " références traitées", count + " references processed");
            return count;
        }

        static void SetField(CProduct P, string Col, string V)
        {
            switch (Col)
            {
                case "REFERENCE": P.Reference = V; break;
                case "FAMILLE": P.Famille = V; break;
                case "SOUSFAMILLE": P.SousFamille = V; break;
                case "DESIGNATION": P.Designation = V; break;
                case "FOURNISSEUR": P.Fournisseur = V; break;
                case "EMPLACEMENT": P.Emplacement = V; break;
                case "QUANTITE": P.Quantite = Tools.ConvToDecimal2(V); break;
                case "MINI": P.Mini = Tools.ConvToDecimal2(V); break;
                case "MAXI": P.Maxi = Tools.ConvToDecimal2(V); break;
                case "PUA": P.PUA = Tools.ConvToDecimal2(V); break;
                case "PUV": P.PUV = Tools.ConvToDecimal2(V); break;
                default:
                    int k;
                    if (Col.StartsWith("REF") && int.TryParse(Col.Substring(3), out k) && k >= 2 && k - 2 < P.Ref.Length) P.Ref[k - 2] = V;
                    break;
            }
        }
    }
}
