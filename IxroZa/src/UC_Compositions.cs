using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Compositions" page: the bills of materials (t_compos: composition, composant, nombre),
    /// and the component movements that production orders and scans call
    /// (CompositionCreate/Destroy, OFDestroy, SimpleMovePF, CompositionExtract).
    /// </summary>
    public class UC_Compositions : UC_GridPage
    {
        const string REFRESH_REQ = "SELECT * FROM t_compos ORDER BY composition";
        int m_Error = 0;

        public UC_Compositions()
        {
            Name = "UC_Compositions";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch("Composition", "SELECT * FROM t_compos WHERE composition");
            AddSearch(Local.Text("Composant", "Component"), "SELECT * FROM t_compos WHERE composant");
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton("Export", (s, e) => ExportGrid());
        }

        public int getError()
        {
            return m_Error;
        }

        /// <summary>(component, number per unit) of a composition, read through the B connection of GSMCP.</summary>
        static List<KeyValuePair<string, decimal>> GetComponents(LibGSM GSMCP, string Reference)
        {
            List<KeyValuePair<string, decimal>> L = new List<KeyValuePair<string, decimal>>();
            if (!Tools.IsValidString(GSMCP.GetConnexionStringB())) GSMCP.SetConnexionStringB(GSMCP.GetConnexionString());
            if (GSMCP.OpenB() != 0) return L;
            List<object> R = GSMCP.ExecuteReaderB("SELECT composant, nombre FROM t_compos WHERE composition = '" + (Reference ?? "").Replace("'", "''") + "'");
            GSMCP.CloseB();
            if (R == null) return L;
            for (int i = 0; i + 1 < R.Count; i += 2)
                L.Add(new KeyValuePair<string, decimal>(Convert.ToString(R[i]), Tools.ConvToDecimal(R[i + 1])));
            return L;
        }

        /// <summary>Moves every component by Factor × its number; stops at the first error.</summary>
        int MoveComponents(LibGSM GSM, List<KeyValuePair<string, decimal>> Components, decimal Factor, string Order)
        {
            bool opened = GSM.IsOpen();
            if (!opened) GSM.Open(null);
            m_Error = 0;
            foreach (KeyValuePair<string, decimal> c in Components)
            {
                CProduct P = GSM.GetProductByReference(c.Key);
                if (P == null)
                {
                    Local.MsgBox("Composant inconnu : " + c.Key, "Unknown component: " + c.Key);
                    m_Error = 1;
                    break;
                }
                m_Error = GSM.Operation(P, c.Value * Factor, null, Order);
                if (m_Error != 0) { GSM.Error(m_Error); break; }
            }
            if (!opened) GSM.Close();
            return m_Error;
        }

        /// <summary>Launch: the components of Qty compositions leave the stock; with AddComposed the composed product comes in.</summary>
        public void CompositionCreate(LibGSM GSM, LibGSM GSMCP, string Reference, decimal Qty, bool AddComposed, string Prefix)
        {
            List<KeyValuePair<string, decimal>> C = GetComponents(GSMCP, Reference);
            if (C.Count == 0)
            {
                Local.MsgBox("Pas de composants pour " + Reference, "No components for " + Reference);
                m_Error = 1;
                return;
            }
            if (MoveComponents(GSM, C, -Qty, Prefix) == 0 && AddComposed) SimpleMovePF(GSM, Reference, Qty, Prefix);
        }

        /// <summary>Deleted order: the components of Qty compositions come back to the stock.</summary>
        public void CompositionDestroy(LibGSM GSM, LibGSM GSMCP, string Reference, decimal Qty, int OperationId)
        {
            MoveComponents(GSM, GetComponents(GSMCP, Reference), Qty, "OF " + OperationId);
        }

        /// <summary>Talvivik: Qty is negative; components come back and, for a closed order, the finished products leave.</summary>
        public void OFDestroy(LibGSM GSM, LibGSM GSMCP, string Reference, decimal Qty, int OperationId, string Statut)
        {
            if (MoveComponents(GSM, GetComponents(GSMCP, Reference), -Qty, "OF " + OperationId) != 0) return;
            if (Statut == COperation.SOLDE) SimpleMovePF(GSM, Reference, Qty, "OF " + OperationId);
        }

        /// <summary>Finished product movement with its journal type (e.g. "EOF n").</summary>
        public void SimpleMovePF(LibGSM GSM, string Reference, decimal Qty, string LogType)
        {
            bool opened = GSM.IsOpen();
            if (!opened) GSM.Open(null);
            CProduct P = GSM.GetProductByReference(Reference);
            m_Error = P == null ? 1 : GSM.Operation(P, Qty, null, null, null, LogType);
            if (!opened) GSM.Close();
            GSM.Error(m_Error);
        }

        /// <summary>Scan of a composed product (Qty signed): its components are unloaded accordingly.</summary>
        public void CompositionExtract(LibGSM GSM, string Reference, decimal Qty, bool Silent)
        {
            List<KeyValuePair<string, decimal>> C = GetComponents(GSM, Reference);
            if (C.Count == 0) return;
            MoveComponents(GSM, C, -Qty, "Compo " + Reference);
        }
    }
}
