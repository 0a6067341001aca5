using System;
using System.Windows.Forms;

using TelneRo;
using System.Messaging;


namespace IxroZa
{
    #region CReception
    public class CReception
    {
        public int ID; // identifiant unique dans le tableau SQL
        public String EntrepriseRegionale_ECO;      // EntrepriseRegionale
        public String CodeLibellePBactif_ECO;       // Code libelle PB actif
        public String Acheteur_CDE;                 // Acheteur    
        public String NoCommandetouttype_CDE;       // No commande tout type
        public String SUIVI;                        // Suivi
        public DateTime DateTraitementGSM;          // Date de traitement GSM
        public String Typedeligne_CDE;              // Type de ligne
        public String NoLigne_CDE;                  // No Ligne
        public String Demandeur_CDE;                // Demandeur
        public String LieudeLivraison_CDE;          // Lieu de livraison
        public String DatedeCréation_CDE;           // Date de création
        public String DatedeBesoin_CDE;             // Date de besoin
        public String DatedePromesse_CDE;           // Date de promesse
        public String LibelléArticleCommande_ART;   // Libellé article commandé
        public String CodearticleLyonnaise_ART;     // Code article client
        public String CatégorieComplète_CDE;        // Catégory Complète
        public String NomFournisseurs_FRS;          // Nom Fournisseurs
        public String SegmentAchat_FRS;             // Segment Achat 
        public String CACommandeEUR_CDE;            // CA Commandé (EUR)
        public String CACommandéDélivré_CDE;        // CA Commandé Délivré
        public String QtéCdée_CDE;                  // Qté Cdée
        public String Qtéréceptionnée_CDE;          // Qté réceptionnée
        public String Statutannulationlivraison_CDE;// Statut annulation livraison cde 
        public String Quantitérestante;// Quantité restante

        public String Annéetouttype_CDE;            // Année tout type

        public CReception()
        {
            DateTime Now = DateTime.Now;
        }
    }
    #endregion

}
