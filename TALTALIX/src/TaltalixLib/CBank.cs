/*
 * Plain record of public fields, all strings except an integer id and a decimal montant.
 */
namespace TaltalixLib
{
    public class CBank
    {   public int id;
        public string company;
        public decimal montant;
        public string vente;
        public string facture;
        public string statut;
        public string date;
        public string payzen;
        public string upflow;
    }
}
