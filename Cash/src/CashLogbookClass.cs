/*
 * Holds the state of a cash-register sale. Nested types describe a sale record, its client and
 * each payment entry. The instance keeps the payments entered so far and a customer string.
 * AddPayment appends to that list until ResetPaymentModes replaces it, and a private helper turns
 * product references into products through m_GSM.
 */
using IxroZa;
using System;
using System.Collections.Generic;
using static Cash.CashTools;

namespace Cash
{
    /// <summary>
    /// Implémentation C# des fonctions du journal de caisse (ticket de vente).
    /// Gère les données de vente et les modes de paiement en cours.
    /// </summary>
    public class CashLogbookClass
    {
        private LibGSM m_CASH= new LibGSM();
        private LibGSM m_GSM= new LibGSM();
        public class CCashLogSale
        {
            /// <summary>
            /// These initializers run on each construction, so every new sale reads its ticket
            /// number, the current time and the login user at that moment.
            /// </summary>
            public string Num_vente = CashTools.TicketNumberName();
            public DateTime Date = DateTime.Now;
            public CCashClient Client = null;
            public List<CProduct> Products = new List<CProduct>();
            public List<string> Reference = new List<string>();
            public decimal Qte = 0m;
            public decimal Total_HT = 0m;
            public decimal Total_TTC = 0m;
            public decimal Total_TVA = 0m;
            public List<CCashPaiement> Payments = new List<CCashPaiement>();
            public decimal RemiseGlobale = 0m;
            public string Vendeur = CCashConfig.LoginUser;
            public COutputGSM vente_GSM;

            public CCashLogSale() { }
        }

        public class CCashClient
        {
            public IxroZa.CContactGSM ClientGSM;
        }

        public class CCashPaiement
        {
            public CashTools.Reglement PaymentMode;
            public decimal Montant;
        }


        public List<CCashPaiement> m_CurrentPayment = new List<CCashPaiement>() ;
        public string m_Customer = "";

        private List<CProduct> GetProductsListFromRef(List<string> refList)
        {
            var resultList = new List<CProduct>();
            m_GSM.SetDefaultConnection();
            // The finally block closes the connection even if a lookup throws.
            m_GSM.Open(null);
            try
            {
                foreach (string r in refList)
                {
                    // Null or empty references are skipped, so the result can be shorter than
                    // refList.
                    if (r == null || r == "") continue;
                    var prod = m_GSM.GetProductByReference(r);
                    // A null product or one with an empty Reference counts as not found and is
                    // dropped.
                    if (prod == null || prod.Reference == "") continue;
                    resultList.Add(prod);
                }
            }
            finally
            {
                m_GSM.Close();
            }
            return resultList;
        }
        // ----------------------------------------------------------------------
        // Gestion des branches de paiement (SetCurrentPayment)
        // ----------------------------------------------------------------------

        public void ResetPaymentModes()
        {
            // This assigns a new list instead of clearing, so a list obtained earlier keeps its
            // entries.
            m_CurrentPayment= new List<CCashPaiement>();
        }

        public void AddPayment(CashTools.Reglement modePayment, decimal montant)
        {
            var e= new CCashPaiement();
            e.PaymentMode = modePayment;
            e.Montant = montant;
            // Zero amounts are dropped but negative ones are kept. For example, 0m adds nothing
            // and -5m adds an entry.
            if (e.Montant != 0) m_CurrentPayment.Add(e);
        }
    }
}
