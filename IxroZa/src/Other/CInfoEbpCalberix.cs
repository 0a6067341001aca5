/*
 * One product line for the EBP export: article code, client reference, description, quantity and
 * total amount.
 */
namespace IxroZa.Other
{
    public class CInfoEbpCalberix
    {
        public string codeArticle = "";
        public string refClient = "";
        public string description = "";
        public decimal quantite = 0;
        public decimal total = 0;
    }
}
