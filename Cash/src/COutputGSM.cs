using IxroZa;

namespace Cash
{
    /// <summary>
    /// Plain holder for one sale line's product, quantity, prices and customer.
    /// </summary>
    public class COutputGSM
    {
        public CProduct m_Prod;
        public decimal m_Qty;
        public decimal m_FinalUnitPrice;
        public decimal m_TVA;
        public decimal m_TTC;
        public decimal m_HT;
        public string m_Client;

        public string sLot = null;
        // Lots and quantities chosen at the exit (UC_DataGrid.GetLot), kept on the basket row
        public F_LotOutput m_Lots = null;

    }
}
