using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Base part of the data tools page: constructor, connections and the file imports the other
    /// UC_ToolsDB parts call (products, special exits, places, prices).
    /// </summary>
    public partial class UC_ToolsDB : TelneRo.UC_Mother
    {
        private System.ComponentModel.IContainer components = null;
        LibGSM m_GSM = new LibGSM();
        /// <summary>Second connection ([DIVERS] CONNECTION2) of the server export.</summary>
        LibGSM m_GSM_B = new LibGSM();
        Resize m_GSMResize = new Resize();
        int m_ImportCount = 0;
        bool m_License = false;
        bool m_ExportIds = false;
        int nbFieldOfTable = 0;
        const string FILE_ERR = "ImportErrors.txt";

        public UC_ToolsDB()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
        }

        void SetTexts()
        {
            ToolTip TP = FendatraDesign.MyToolTip();
            TP.SetToolTip(buttonUnlockDelete, Local.Text("Déverrouille les suppressions", "Unlocks deletions"));
            TP.SetToolTip(buttonProducts, Local.Text("Importe des produits depuis un fichier", "Imports products from a file"));
            TP.SetToolTip(buttonDoubles, Local.Text("Recherche les doublons d'une colonne", "Looks for duplicates of a column"));
            TP.SetToolTip(buttonBackUp, Local.Text("Copie les données vers la destination de sauvegarde", "Copies the data to the backup destination"));
        }

        /// <summary>Keeps the digits, sign and decimal separators of a price read from a file.</summary>
        static string Filter(string Value)
        {
            if (Value == null) return "";
            string r = "";
            foreach (char c in Value)
                if (char.IsDigit(c) || c == ',' || c == '.' || c == '-') r += c;
            return r;
        }

        /// <summary>Stock movement of Qty (signed) with its journal line.</summary>
        int Movement(CProduct Prod, decimal Qty, string Client, string Order)
        {
            return m_GSM.Operation(Prod, Qty, Client, Order);
        }

        List<string[]> ReadCSV(string FileName, int Max)
        {
            List<string[]> L = new List<string[]>();
            foreach (string line in File.ReadAllLines(FileName, System.Text.Encoding.UTF8))
            {
                if (line.Trim().Length == 0) continue;
                L.Add(line.Split(CConfig.SeparatorCSV));
                if (L.Count >= Max) break;
            }
            return L;
        }

        /// <summary>Products CSV whose first line names the t_produits columns (CImportProduct, set by the caller).</summary>
        int LoadProductFromFile(string FileName)
        {
            m_ImportCount = CImportProduct.ImportFile(FileName, null);
            return m_ImportCount < 0 ? 1 : 0;
        }

        /// <summary>Special exit file: reference, then (with Columns 2) the quantity; else 1 per line.</summary>
        int OutputSimpleReferenceFromFile(string FileName, int Max, int Columns)
        {
            int rc = 0;
            m_ImportCount = 0;
            List<string> unknown = new List<string>();
            foreach (string[] t in ReadCSV(FileName, Max))
            {
                decimal q = Columns >= 2 && t.Length > 1 ? Tools.ConvToDecimal2(t[1]) : 1;
                CProduct P = m_GSM.GetProductByReference(t[0].Trim());
                if (P == null) { unknown.Add(t[0]); continue; }
                rc = Movement(P, -q, null, null);
                if (rc != 0) { m_GSM.Error(rc); break; }
                m_ImportCount++;
            }
            string msg = m_ImportCount + " sorties";
            if (unknown.Count > 0) msg += "\r\nInconnues : " + string.Join(", ", unknown);
            MessageBox.Show(msg);
            return rc;
        }

        /// <summary>"reference;emplacement": the product's place (Flexible3).</summary>
        int UpdatePlacementsFromFile3(string FileName)
        {
            int rc = 0, n = 0;
            foreach (string[] t in ReadCSV(FileName, 100000))
            {
                if (t.Length < 2) continue;
                CProduct P = m_GSM.GetProductByReference(t[0].Trim());
                if (P == null) continue;
                P.Emplacement = t[1].Trim();
                rc = m_GSM.UpdateProduct(P);
                if (rc != 0) { m_GSM.Error(rc); break; }
                n++;
            }
            MessageBox.Show(n + " emplacements mis à jour");
            return rc;
        }

        /// <summary>"reference;emplacement;quantite": one box per line in t_places (Simple1, Flexible8/9).</summary>
        int UpdatePlacementsFromFile8(string FileName)
        {
            int rc = 0, n = 0;
            foreach (string[] t in ReadCSV(FileName, 100000))
            {
                if (t.Length < 2 || !Tools.IsValidString(t[0])) continue;
                CBox B = new CBox();
                B.reference = t[0].Trim();
                B.emplacement = t[1].Trim();
                B.quantite = t.Length > 2 ? Tools.ConvToDecimal2(t[2]) : 0;
                rc = m_GSM.InsertBox(B);
                if (rc != 0) { m_GSM.Error(rc); break; }
                n++;
            }
            MessageBox.Show(n + " emplacements importés");
            return rc;
        }

        /// <summary>Prices file: reference in the first column, price in column PriceCol, written to Field (PUA/PUV).</summary>
        public int InputSimplePricesFromFile2(string FileName, int Max, int PriceCol, string Field)
        {
            int rc = m_GSM.Open(null);
            if (rc != 0) return rc;
            foreach (string[] t in ReadCSV(FileName, Max))
            {
                if (t.Length <= PriceCol) continue;
                CProduct P = m_GSM.GetProductByReference(t[0].Trim());
                if (P == null) continue;
                decimal price = Tools.ConvToDecimal2(Filter(t[PriceCol]));
                if (Field == "PUV") P.PUV = price; else P.PUA = price;
                P.UpdateTotalPricesAbsolute();
                rc = m_GSM.UpdateProduct(P);
                if (rc != 0) break;
            }
            m_GSM.Close();
            return rc;
        }
    }
}
