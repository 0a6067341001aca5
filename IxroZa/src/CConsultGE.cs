/*
 * Holds one record as public fields only: three integer keys, several text fields, four decimals
 * (quantite, price, frais, total), five dates and a selected flag. With no methods, callers set
 * and read every field directly.
 */
using System;

namespace IxroZa
{
    public class CConsultGE
    {
        public int ID;
        public int operation;
        public int id_colis;
        public string fournisseur;
        public string article;
        public string designation;
        public decimal quantite;
        public string revision;
        public string commentaire;
        public DateTime date_souhaitee;
        public DateTime date_offre;
        public DateTime date_consult;
        public decimal price;
        public decimal frais;
        public decimal total;
        public DateTime liv_prop;
        public DateTime liv_decalee;
        public string file_pj;
        public bool selected;
    }
}
