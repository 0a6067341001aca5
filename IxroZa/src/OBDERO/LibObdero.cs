using System;
using System.Collections.Generic;


using System.Windows.Forms;
using TelneRo;

namespace OBDERO
{
    public class LibObdero : IxroZa.LibSOLBENO
    {
        public int InsertAffaire(CAffaire aff)
        {
            string sql = "INSERT into t_obdero (affaire, Societe, sigle,  adresse, cp, pays, ville, livre) VALUES(";

            sql = sql + "'" + aff.Affaire + "',";
            sql = sql + "'" + aff.Societe + "',";
            sql = sql + "'" + aff.Sigle + "',";
            sql = sql + "'" + aff.adresse + "',";
            sql = sql + "'" + aff.cp + "',";
            sql = sql + "'" + aff.pays + "',";
            sql = sql + "'" + aff.ville + "',";
            sql = sql + "'" + aff.livre + "')";
            return NonQuery(sql);
        }
        public CAffaire GetAffaire(string aff)
        {
            //
            // Renvoie une affaire a partir de son numéro... null si pas trouvée

            List<Object> lst = ExecReadLine("SELECT * FROM t_obdero WHERE affaire = '" + aff + "'");
            if (lst == null) return null;

            CAffaire aa = new CAffaire();
            try
            {
                aa.ID				= (int)lst[0];
                aa.Societe 			= (string)lst[1];
                aa.Sigle 			= (string)lst[2] ;
                aa.adresse			= Tools.ConvToString(lst[3]);
                aa.ville			= Tools.ConvToString(lst[4]);
                aa.cp				= Tools.ConvToString(lst[5]);
                aa.pays				= Tools.ConvToString(lst[6]);
                aa.Affaire			= Tools.ConvToString(lst[7]);
				aa.DateLivraisonInitial =	SafeRead.DateTime(lst[8]);
				aa.DateLivraisonModifiee =	SafeRead.DateTime(lst[9]);
				aa.DateDossierProd =	SafeRead.DateTime(lst[10]);
				aa.DateDossierAcier =	SafeRead.DateTime(lst[11]);
				aa.DateDebutAcier =		SafeRead.DateTime(lst[12]);
				aa.DateDebutProd =		SafeRead.DateTime(lst[13]);
				aa.DateFinProd =		SafeRead.DateTime(lst[14]);
				aa.LivraisonAcier =		SafeRead.DateTime(lst[15]);
				aa.LivraisonProfile =	SafeRead.DateTime(lst[16]);
				aa.LivraisonCouverture =		SafeRead.DateTime(lst[17]);
				aa.LivraisonPanneaux =			SafeRead.DateTime(lst[18]);
				aa.LivraisonMenuiserie =		SafeRead.DateTime(lst[19]);
				aa.LivraisonPlancher =			SafeRead.DateTime(lst[20]);
				aa.module1 = Tools.ConvToString(lst[21]);
				aa.module2 = Tools.ConvToString(lst[22]);
				aa.module3 = Tools.ConvToString(lst[23]);
				aa.module4 = Tools.ConvToString(lst[24]);
				aa.module5 = Tools.ConvToString(lst[25]);
				aa.module6 = Tools.ConvToString(lst[26]);
				aa.module7 = Tools.ConvToString(lst[27]);
				aa.module8 = Tools.ConvToString(lst[28]);
				aa.typeaffaire = Tools.ConvToString(lst[29]);
				aa.livre = Tools.ConvToString(lst[30]);
				aa.LastModif = SafeRead.DateTime(lst[31]);

			}
            catch
            {
                return null;
            }
            return aa;
        }
        public int DeleteAffaire(int ID)
        {
            string sql = "DELETE FROM t_obdero WHERE id=" + ID.ToString();
            return NonQuery(sql);
        }
        public string RequestCreateTableAffaire(char Base = 'X')
        {
            string sql = "CREATE TABLE `t_obdero` (";
            sql = sql + CreateTableBegin(Base) + ",";
            sql += "  `societe` VARCHAR(45),";
            sql += "  `sigle` VARCHAR(45),";
            sql += "  `adresse` VARCHAR(45),";
            sql += "  `ville` VARCHAR(45),";
            sql += "  `cp` VARCHAR(45),";
            sql += "  `pays` VARCHAR(45),";
            sql += "  `affaire` VARCHAR(45),";
            sql += "  `DateLivraisonInitial` DATE,";
            sql += "  `DateLivraisonModifiee` DATE,";
            sql += "  `DateDossierProd` DATE,";
            sql += "  `DateDossierAcier` DATE,";
            sql += "  `DateDebutAcier` DATE,";
            sql += "  `DateDebutProd` DATE,";
            sql += "  `DateFinProd` DATE,";
            sql += "  `LivraisonAcier` DATE,";
            sql += "  `LivraisonProfile` DATE,";
            sql += "  `LivraisonCouverture` DATE,";
            sql += "  `LivraisonPanneaux` DATE,";
            sql += "  `LivraisonMenuiserie` DATE,";
            sql += "  `LivraisonPlancher` DATE,";
            sql += "  `module1` VARCHAR(45),";
            sql += "  `module2` VARCHAR(45),";
            sql += "  `module3` VARCHAR(45),";
            sql += "  `module4` VARCHAR(45),";
            sql += "  `module5` VARCHAR(45),";
            sql += "  `module6` VARCHAR(45),";
            sql += "  `module7` VARCHAR(45),";
            sql += "  `module8` VARCHAR(45),";
            sql += "  `typeaffaire` VARCHAR(45),";
            sql += "  `livre` VARCHAR(45),";
            sql += "  `LastModif` DATE)";
			return sql;
        }
        public int CreateTableAffaire()
        {
            string sql = RequestCreateTableAffaire();
            return NonQuery(sql);
        }
        public int UpdateAffaire(CAffaire Aff)
        {
            string sql = "UPDATE t_obdero SET ";
            sql = sql + "societe = '" + Aff.Societe + "', ";
            sql = sql + "sigle = '" + Aff.Sigle + "', ";
            sql = sql + "adresse = '" + Aff.adresse + "', ";
            sql = sql + "ville = '" + Aff.ville + "', ";
            sql = sql + "cp = '" + Aff.cp  + "', ";
            sql = sql + "pays = '" + Aff.pays  + "', ";
            sql = sql + "affaire = '" + Aff.Affaire  + "', ";
            sql = sql + "DateLivraisonInitial = '" + Aff.DateLivraisonInitial.ToString()  + "', ";
            sql = sql + "DateLivraisonModifiee = '" + Aff.DateLivraisonModifiee.ToString()  + "', ";
            sql = sql + "DateDossierProd = '" + Aff.DateDossierProd.ToString()  + "', ";
            sql = sql + "DateDossierAcier = '" + Aff.DateDossierAcier.ToString()  + "', ";
            sql = sql + "DateDebutAcier = '" + Aff.DateDebutAcier.ToString()  + "', ";
            sql = sql + "DateDebutProd = '" + Aff.DateDebutProd.ToString()  + "', ";
            sql = sql + "DateFinProd = '" + Aff.DateFinProd.ToString()  + "', ";
            sql = sql + "LivraisonAcier = '" + Aff.LivraisonAcier.ToString()  + "', ";
            sql = sql + "LivraisonProfile = '" + Aff.LivraisonProfile.ToString()  + "', ";
            sql = sql + "LivraisonCouverture = '" + Aff.LivraisonCouverture.ToString()  + "', ";
            sql = sql + "LivraisonPanneaux = '" + Aff.LivraisonPanneaux.ToString()  + "', ";
            sql = sql + "LivraisonMenuiserie = '" + Aff.LivraisonMenuiserie.ToString()  + "', ";
            sql = sql + "LivraisonPlancher = '" + Aff.LivraisonPlancher.ToString()  + "', ";
            sql = sql + "module1 = '" + Aff.module1  + "', ";
            sql = sql + "module2 = '" + Aff.module2  + "', ";
            sql = sql + "module3 = '" + Aff.module3  + "', ";
            sql = sql + "module4 = '" + Aff.module4  + "', ";
            sql = sql + "module5 = '" + Aff.module5  + "', ";
            sql = sql + "module6 = '" + Aff.module6  + "', ";
            sql = sql + "module7 = '" + Aff.module7  + "', ";
            sql = sql + "module8 = '" + Aff.module8  + "', ";
            sql = sql + "typeaffaire = '" + Aff.typeaffaire  + "', ";
            sql = sql + "livre = '" + Aff.livre  + "', ";
            sql = sql + "LastModif = '" + DateTime.Now.ToString() + "' ";
            sql = sql + "WHERE id =" + Aff.ID.ToString();

            return NonQuery(sql);
        }

    }

}
