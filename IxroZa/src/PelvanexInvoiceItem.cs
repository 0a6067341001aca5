/*
 * Holds one invoice line: article reference, quantity and contract number.
 */
namespace IxroZa
{
    public class PelvanexInvoiceItem
    {
        public string Reference;
        public decimal Quantity;
        public string NoContratProduit;
    }
}
