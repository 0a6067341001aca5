/*
 * Reads and writes affaire records in the t_obdero table through helpers inherited from
 * IxroZa.LibSOLBENO. InsertAffaire and UpdateAffaire pass values through numbered @p placeholders
 * to Exec, whose argument order must match the placeholder numbers. GetAffaire maps a fetched row
 * back to a CAffaire by column position. RequestCreateTableAffaire builds the CREATE TABLE text,
 * and its column order is the one GetAffaire's indexes assume, so the two must change together.
 */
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

            sql = sql + "@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)";
            return Exec(sql, aff.Affaire, aff.Societe, aff.Sigle, aff.adresse, aff.cp, aff.pays, aff.ville, aff.livre);
        }
        public CAffaire GetAffaire(string aff)
        {
            //
            // Renvoie une affaire a partir de son numéro... null si pas trouvée

            object[] lst = GetFromLabel("t_obdero", aff, "affaire");
            // A missing row and a failed conversion both give null, so callers cannot tell them
            // apart.
            if (lst == null) return null;

            CAffaire aa = new CAffaire();
            try
            {
                // Indexes follow the table layout: 0 is the row id, 1 to 7 are the texts from
                // societe to affaire, 8 to 20 the thirteen dates, 21 to 28 module1 to module8, 29
                // typeaffaire, 30 livre and 31 LastModif.
                aa.ID				= (int)lst[0];
                // Unlike the fields below, Societe and Sigle use plain casts, so a value that is
                // not a string throws and the whole read returns null.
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
                // Any exception, including an index past the end of the row, discards the partly
                // filled object.
                return null;
            }
            return aa;
        }
        public int DeleteAffaire(int ID)
        {
            // The id is an int, so the concatenation adds only digits and an optional minus sign.
            string sql = "DELETE FROM t_obdero WHERE id=" + ID.ToString();
            return NonQuery(sql);
        }
        /// <summary>
        /// Base is passed to CreateTableBegin, which supplies the leading columns; the statement is
        /// only returned here, not executed.
        /// </summary>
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
            // LastModif is a DATE column, so the time of day in the DateTime.Now written by
            // UpdateAffaire is not kept.
            sql += "  `LastModif` DATE)";
			return sql;
        }
        /// <summary>
        /// Always builds the statement with the default Base 'X'.
        /// </summary>
        public int CreateTableAffaire()
        {
            string sql = RequestCreateTableAffaire();
            return NonQuery(sql);
        }
        /// <summary>
        /// Rewrites every column of the row with Aff.ID, so fields left at their defaults overwrite
        /// the stored values.
        /// </summary>
        public int UpdateAffaire(CAffaire Aff)
        {
            string sql = "UPDATE t_obdero SET ";
            sql = sql + "societe = @p0, ";
            sql = sql + "sigle = @p1, ";
            sql = sql + "adresse = @p2, ";
            sql = sql + "ville = @p3, ";
            sql = sql + "cp = @p4, ";
            sql = sql + "pays = @p5, ";
            sql = sql + "affaire = @p6, ";
            sql = sql + "DateLivraisonInitial = @p7, ";
            sql = sql + "DateLivraisonModifiee = @p8, ";
            sql = sql + "DateDossierProd = @p9, ";
            sql = sql + "DateDossierAcier = @p10, ";
            sql = sql + "DateDebutAcier = @p11, ";
            sql = sql + "DateDebutProd = @p12, ";
            sql = sql + "DateFinProd = @p13, ";
            sql = sql + "LivraisonAcier = @p14, ";
            sql = sql + "LivraisonProfile = @p15, ";
            sql = sql + "LivraisonCouverture = @p16, ";
            sql = sql + "LivraisonPanneaux = @p17, ";
            sql = sql + "LivraisonMenuiserie = @p18, ";
            sql = sql + "LivraisonPlancher = @p19, ";
            sql = sql + "module1 = @p20, ";
            sql = sql + "module2 = @p21, ";
            sql = sql + "module3 = @p22, ";
            sql = sql + "module4 = @p23, ";
            sql = sql + "module5 = @p24, ";
            sql = sql + "module6 = @p25, ";
            sql = sql + "module7 = @p26, ";
            sql = sql + "module8 = @p27, ";
            sql = sql + "typeaffaire = @p28, ";
            sql = sql + "livre = @p29, ";
            sql = sql + "LastModif = @p30 ";
            sql = sql + "WHERE id =" + Aff.ID.ToString();

            // Thirty-one arguments for @p0 to @p30, in SET order; the last is DateTime.Now, so
            // LastModif is stamped at save time and Aff.LastModif is not used.
            return Exec(sql, Aff.Societe, Aff.Sigle, Aff.adresse, Aff.ville, Aff.cp, Aff.pays, Aff.Affaire, Aff.DateLivraisonInitial, Aff.DateLivraisonModifiee, Aff.DateDossierProd, Aff.DateDossierAcier, Aff.DateDebutAcier, Aff.DateDebutProd, Aff.DateFinProd, Aff.LivraisonAcier, Aff.LivraisonProfile, Aff.LivraisonCouverture, Aff.LivraisonPanneaux, Aff.LivraisonMenuiserie, Aff.LivraisonPlancher, Aff.module1, Aff.module2, Aff.module3, Aff.module4, Aff.module5, Aff.module6, Aff.module7, Aff.module8, Aff.typeaffaire, Aff.livre, DateTime.Now);
        }

    }

}
