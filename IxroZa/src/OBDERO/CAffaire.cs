/*
 * Holds one affaire record mirroring the t_obdero table: plain public fields for company, address,
 * delivery and production dates, eight module labels, type and delivery status. The parameterless
 * constructor fills every field with an empty string or today's date. The two-argument constructor
 * sets only the company, the description and the modification time, truncating the texts.
 * ToStringSQL2 runs the company and affaire texts through Tools.FilterSQL in place.
 */
using System;
using TelneRo;

namespace OBDERO
{
    public class CAffaire
    {
        public DateTime LastModif;
        public int      ID;
        public string   Societe;        // Nom de la société
        public string   Sigle;
        public string   Affaire;
        public string   adresse;
        public string   ville;
        public string	cp;
        public string	pays;
        public DateTime DateLivraisonInitial;
        public DateTime DateLivraisonModifiee;
        public DateTime DateDossierProd;
        public DateTime DateDossierAcier;
        public DateTime DateDebutAcier;
        public DateTime DateDebutProd;
        public DateTime DateFinProd;
        public DateTime LivraisonAcier;
        public DateTime LivraisonProfile;
        public DateTime LivraisonCouverture;
        public DateTime LivraisonPanneaux;
        public DateTime LivraisonMenuiserie;
        public DateTime LivraisonPlancher;
        public string	module1;
        public string	module2;
        public string	module3;
        public string	module4;
        public string	module5;
        public string	module6;
        public string	module7;
        public string	module8;
        public string	typeaffaire;
        public string	livre;
        
        /// <summary>
        /// Gives every string an empty value and every date today, so no field is left null or at
        /// DateTime.MinValue.
        /// </summary>
        public CAffaire()
        {
            LastModif = DateTime.Today;
            ID = 0;
            Societe = "";
            Sigle = "";
            Affaire = "";
            adresse = "";
            ville = "";
            cp = "";
            pays = "";
            DateLivraisonInitial = DateTime.Today;
            DateLivraisonModifiee = DateTime.Today;
            DateDossierProd = DateTime.Today;
            DateDossierAcier = DateTime.Today;
            DateDebutAcier = DateTime.Today;
            DateDebutProd = DateTime.Today;
            DateFinProd = DateTime.Today;
            LivraisonAcier = DateTime.Today;
            LivraisonProfile = DateTime.Today;
            LivraisonCouverture = DateTime.Today;
            LivraisonPanneaux = DateTime.Today;
            LivraisonMenuiserie = DateTime.Today;
            LivraisonPlancher = DateTime.Today;
            module1 = "";
            module2 = "";
            module3 = "";
            module4 = "";
            module5 = "";
            module6 = "";
            module7 = "";
            module8 = "";
            typeaffaire = "";
            livre = "";
    }
        /// <summary>
        /// Sets only Societe, Affaire and LastModif; the other strings stay null and the other
        /// dates stay DateTime.MinValue. Example: a 50-character Name keeps its first 44
        /// characters, while a 79-character Desc is kept whole. A null Name or Desc throws.
        /// </summary>
        public 	CAffaire(string Name, string Desc) {
            //
            // Refuse toutes les longueurs superieures aux valeurs definies dans la table MySql
            //
    		if (Name.Length > 44) Societe = Name.Substring(0,44); else Societe = Name ;
    		LastModif = DateTime.Now ;
    		if (Desc.Length > 79) Affaire = Desc.Substring(0,79); else Affaire = Desc ;
        }
        /// <summary>
        /// Overwrites both fields with their filtered forms, so the original texts are not kept.
        /// </summary>
        public void ToStringSQL2()
        {
            Societe = Tools.FilterSQL( Societe);
            Affaire = Tools.FilterSQL( Affaire);
        }
    }
}
