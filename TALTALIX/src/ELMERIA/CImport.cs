/*
 * Turns Excel sheets and imported text lines into company, contact and action objects. ImportExcel
 * loads the 't_societes' sheet and then, only if that works, the 't_contacts' sheet into two
 * binding sources. The main Analyse methods split one line, fill the caller's CCompany and
 * CContact in place, and return 0, or a nonzero code for header or unusable lines so callers can
 * skip them. The semicolon and mail parsers then pass the objects through FiltreCompany and
 * FiltreContact, which turn null fields into "" and shorten long ones to per-field limits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using System.Text;

namespace ELMERIA
{
    public class CImport
    {

        /// <summary>
        /// A failure on the company sheet is reported and stops the import, so contacts are only
        /// loaded after companies; each grid is refreshed only after its own sheet loads.
        /// </summary>
        public static void ImportExcel(DataGridView dataGridViewCompany, DataGridView dataGridViewContacts, BindingSource bindingSource1, BindingSource bindingSource2, OpenFileDialog FileDialog)
        {
            OpenFileDialog saveFileDialog1 = new OpenFileDialog();
            string FullFilename = FendatraFile.BrowseOpen(saveFileDialog1, FendatraFile.XLS, null);
            MyExcel myExcel = new MyExcel();
            if (myExcel.Import(FullFilename, "t_societes", bindingSource1) != 0)
            {
                Local.MsgBox("Impossible d'importer la feuille 't_societes' du fichier ", "Cannot import sheet 't_societes' from ", FullFilename);
            }
            else
            {
                dataGridViewCompany.Update();
                dataGridViewCompany.Refresh();

                MyExcel myExcel2 = new MyExcel();

                if (myExcel2.Import(FullFilename, "t_contacts", bindingSource2) != 0)
                {
                    Local.MsgBox("Impossible d'importer la feuille 't_contacts' du fichier ", "Cannot import sheet 't_contacts' from ", FullFilename);
                }
                else
                {
                    dataGridViewContacts.Update();
                    dataGridViewContacts.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the file name chosen through Browse.ExcelWrite, or null after a message when
        /// that call returns nonzero.
        /// </summary>
        private string SaveFile(SaveFileDialog saveFileDialog1)
        {
            string FullFilename = @".\";
            if (Browse.ExcelWrite(saveFileDialog1, FullFilename) != 0)
            {
                Local.MsgBox("Le fichier n'est pas accessible : ", "File cannot be accessed", FullFilename);
                return null;
            }

            return saveFileDialog1.FileName;
        }
        /// <summary>
        /// Null becomes ""; a string longer than LEN keeps its first LEN - 1 characters, e.g. a
        /// 10-character value with LEN 8 becomes 7 characters, while one of exactly 8 is kept
        /// whole.
        /// </summary>
        public static void Format_SQL(ref string str, int LEN)
        {
            if (str == null)
            {
                str = "";
            }
            else
            {
                // The quotes are escaped when LibSQL_TALTALIX builds the request.
                if (str.Length > LEN)
                {
                    str = str.Substring(0, LEN - 1);
                }
            }
        }
        public static void Format_SQL_8(ref string str)
        {
            Format_SQL(ref str, 8);
        }
        public static void Format_SQL_48(ref string str)
        {
            Format_SQL(ref str, 48);
        }
        public static void Format_SQL_24(ref string str)
        {
            Format_SQL(ref str, 24);
        }
        public static void Format_SQL_64(ref string str)
        {
            Format_SQL(ref str, 64);
        }
        /// <summary>
        /// Each field is cut in place through ref, so the caller's object changes: name to 64,
        /// postcode to 8, the other fields to 48.
        /// </summary>
        public static void FiltreCompany(CCompany Obj)
        {
            Format_SQL_64(ref Obj.Nom);
            Format_SQL_48(ref Obj.adresse);
            Format_SQL_48(ref Obj.ville);
            Format_SQL_8(ref Obj.cp);
            Format_SQL_48(ref Obj.pays);
            Format_SQL_48(ref Obj.Website);
            Format_SQL_48(ref Obj.activite);
        }
        public static void FiltreCompanyWeb(CCompany Obj)
        {
            FiltreCompany(Obj);
        }

        /// <summary>
        /// Mail is capped at 64, phones and lists at 24, and nom, prenom and poste at 48.
        /// </summary>
        public static void FiltreContact(CContact Obj)
        {
            Format_SQL_48(ref Obj.nom);
            Format_SQL_48(ref Obj.prenom);
            Format_SQL_48(ref Obj.poste);
            Format_SQL_64(ref Obj.mail);
            Format_SQL_24(ref Obj.tel1);
            Format_SQL_24(ref Obj.tel2);
            Format_SQL_24(ref Obj.listes);
        }

        /// <summary>
        /// Reads a company, contact and action line in fixed column order. It returns 1 for a
        /// header whose first field is NOM or SOCIETE, and otherwise 0, even when a column fails,
        /// because read errors are only shown in a message box.
        /// </summary>
        public static int AnalyseSocieteContact(string Line, CCompany Comp, CContact Cont1, bool RemoveID, ref CAction Action)
        {
            int Errors = 0;
            string[] Res = Line.Split(';');

            int i = Res.Length;
            if (i == 0)
                return 1;
            string field = "OK";
            if (Res[0].ToUpper() == "NOM")
                return 1;
            if (Res[0].ToUpper() == "SOCIETE")
                return 1;
            try
            {
                int j = 0;

                // RemoveID skips a leading id column, so every later column index moves by one.
                if (RemoveID)
                    j++;
                Comp.id = 0;

                // The group column is present only when the group option is on, and it shifts all
                // columns after it.
                if (TaltalixLib.CConfigTALTALIX.Groupe)
                {
                    field = "Groupe";
                    Comp.Groupe = CCompany.GetString(Res, j++);
                    if (!Tools.IsValidString(Comp.Groupe))
                        MessageBox.Show(" Le groupe de la ligne " + Line + " est absent!");
                }
                field = "Nom établissement";
                Comp.Nom = CCompany.GetString(Res, j++);
                if (!Tools.IsValidString(Comp.Nom))
                    MessageBox.Show(" Le nom de société de la ligne " + Line + " est absent!");
                field = "Site Web";
                Comp.Website = CCompany.GetString(Res, j++);
                field = "Activite";
                Comp.activite = CCompany.GetString(Res, j++);
                field = "CA";
                Comp.ca = CCompany.GetString(Res, j++);
                field = "Effectif";
                Comp.effectif = CCompany.GetString(Res, j++);
                field = "Status";
                Comp.status = CCompany.GetString(Res, j++);
                // If reading or converting the date throws, the date becomes the current time and
                // parsing goes on with the next column.
                try
                {
                    field = "Dernier RV";
                    SafeCopy.DateTime(ref Comp.dernierRV, CCompany.GetString(Res, j++));
                }
                catch (Exception) { Comp.dernierRV = DateTime.Now; }
                try
                {
                    field = "Prochain RV";
                    SafeCopy.DateTime(ref Comp.prochainRV, CCompany.GetString(Res, j++));
                }
                catch (Exception) { Comp.prochainRV = DateTime.Now; }
                field = "Adresse";
                Comp.adresse = CCompany.GetString(Res, j++);
                field = "Code postal";
                Comp.cp = CCompany.GetString(Res, j++);
                field = "Ville";
                Comp.ville = CCompany.GetString(Res, j++);
                field = "Pays";
                Comp.pays = CCompany.GetString(Res, j++);
                field = "Documents";
                Comp.documents = CCompany.GetString(Res, j++);
                field = "Nom";
                Cont1.nom = CCompany.GetString(Res, j++);
                field = "Prenom";
                Cont1.prenom = CCompany.GetString(Res, j++);
                field = "Poste";
                Cont1.poste = CCompany.GetString(Res, j++);
                field = "Mail";
                Cont1.mail = CCompany.GetString(Res, j++);
                field = "Tel1";
                Cont1.tel1 = CCompany.GetString(Res, j++);
                field = "Tel2";
                Cont1.tel2 = CCompany.GetString(Res, j++);
                field = "Listes";
                Cont1.listes = CCompany.GetString(Res, j++);
                field = "Action";
                // Action must be non-null, or this throws and the catch reports the Action field.
                Action.texte = CCompany.GetString(Res, j++);
                // "§§" marks line breaks inside the single CSV field and is turned back into CRLF
                // here.
                Action.texte = Action.texte.Replace("§§", "\r\n");
            }
            catch
            {
                string msg = "Format incorrect dans\r\n";
                msg += Line + "\r\n";
                msg += field + "incorrect\r\n";
                MessageBox.Show(msg);
            }
            // Filtering also runs after a failed read, so any fields left null become empty
            // strings.
            FiltreCompany(Comp);
            FiltreContact(Cont1);
            return Errors;
        }

        /// <summary>
        /// Returns the text after the last dot, e.g. "shop.fr" gives "fr", or null when there is no
        /// dot.
        /// </summary>
        private static string GetLastToken(string tx)
        {
            string[] tokens = tx.Split(new char[] { '.' });
            int len = tokens.Length;
            if (len < 2)
            {
                return null;
            }
            return tokens[len - 1];
        }
        #region MAIL
        public static int AnalyseMail(string Line, CCompany Comp, CContact Cont1)
        {
            int Errors = 0;
            string field = "OK";
            string Site = "";
            string Prenom = "";
            string Pays = "";
            string Nom = "";

            string[] l1 = Line.Split(new char[] { '@' });
            if (l1.Length < 2)
                return 2;
            string First = l1[0];
            string Last = l1[1];
            Pays = GetLastToken(Last);
            if (Pays == null)
                return 3;

            Nom = Last.Replace("." + Pays, "");
            Prenom = GetLastToken(First);
            // A local part without a dot, such as "info", becomes the contact nom and leaves
            // prenom empty.
            if (Prenom == null)
            {
                Prenom = First;
            }
            else
            {
                Site = First.Replace("." + Prenom, "");
            }
            try
            {
                Comp.id = 0;
                field = "Nom établissement";
                Comp.Nom = Nom;
                if (!Tools.IsValidString(Comp.Nom))
                    MessageBox.Show(" Le nom de société de la ligne " + Line + " est absent!");
                field = "Site Web";
                Comp.Website = Nom + "." + Pays;
                field = "Activite";
                Comp.activite = "";
                field = "CA";
                Comp.ca = "";
                field = "Effectif";
                Comp.effectif = "";
                field = "Status";
                Comp.status = "";
                field = "Adresse";
                Comp.adresse = "";
                field = "Code postal";
                Comp.cp = "";
                field = "Ville";
                Comp.ville = "";
                field = "Pays";
                Comp.pays = "";
                // Only the fr domain maps to a country name; other domains leave pays empty.
                if (Pays == "fr")
                {
                    Comp.pays = "FRANCE";
                }
                field = "Nom";
                Cont1.nom = Prenom;
                field = "Prenom";
                Cont1.prenom = Site;
                field = "Mail";
                Cont1.mail = Line;
            }
            catch
            {
                string msg = "Format incorrect dans\r\n";
                msg += Line + "\r\n";
                msg += field + "incorrect\r\n";
                MessageBox.Show(msg);
            }
            FiltreCompany(Comp);
            FiltreContact(Cont1);
            return Errors;
        }
        #endregion

        /// <summary>
        /// Trims leading spaces from each element in place; trailing spaces stay.
        /// </summary>
        private static void FilterNoSpace(string[] Lines)
        {
            char[] charsToTrim = { ' ' };
            int i = Lines.Length;
            for (int k = 0; k < i; k++)
            {
                Lines[k] = Lines[k].TrimStart(charsToTrim);
            }
        }
        /// <summary>
        /// Reads a web-export line. Column 0 is skipped as an id, then come nom, prenom, adresse,
        /// ville, cp, tel1, company name and mail, one more skipped column, activite and the last
        /// meeting date. A header containing ID_EMPLOYE returns 1; every other line returns 0.
        /// </summary>
        public static int AnalyseSocieteContactWeb(string Line, CCompany Comp, CContact Cont1)
        {
            int Errors = 0;
            string[] Res = Line.Split(';');

            int i = Res.Length;
            if (i == 0)
                return 1;
            string field = "OK";
            // first is taken before trimming, so the header test sees the raw upper-cased first
            // column.
            string first = Res[0].ToUpper();

            FilterNoSpace(Res);

            if (first.Contains("ID_EMPLOYE"))
                return 1;
            try
            {
                int j = 0;

                Comp.id = 0;

                j++;
                field = "Nom";
                Cont1.nom = CCompany.GetString(Res, j++);
                field = "Prenom";
                Cont1.prenom = CCompany.GetString(Res, j++);
                field = "Adresse";
                Comp.adresse = CCompany.GetString(Res, j++);
                field = "Ville";
                Comp.ville = CCompany.GetString(Res, j++);
                field = "Code postal";
                Comp.cp = CCompany.GetString(Res, j++);
                field = "Tel1";
                Cont1.tel1 = CCompany.GetString(Res, j++);
                field = "Nom établissement";
                Comp.Nom = CCompany.GetString(Res, j++);
                field = "Mail";
                Cont1.mail = CCompany.GetString(Res, j++);
                j++;

                field = "Activite";
                Comp.activite = CCompany.GetString(Res, j++);

                field = "Dernier RV";
                SafeCopy.DateTime(ref Comp.dernierRV, CCompany.GetString(Res, j++));
            }
            catch
            {
                string msg = "Format incorrect dans\r\n";
                msg += Line + "\r\n";
                msg += field + "incorrect\r\n";
                MessageBox.Show(msg);
            }

            FiltreCompanyWeb(Comp);
            FiltreContact(Cont1);

            // FiltreContact has already turned a null tel1 into "", so Length cannot meet null
            // here. A 9-digit number such as 123456789 gets a leading zero and becomes 0123456789.
            if (Cont1.tel1.Length == 9)
            {
                Cont1.tel1 = "0" + Cont1.tel1;
            }
            return Errors;
        }

        /// <summary>
        /// Returns 1 when IsValidString2 rejects the text. Otherwise only the part before the first
        /// '(' goes to SafeCopy.Int, e.g. "50(approx)" passes "50".
        /// </summary>
        private static int Effectif(string str)
        {
            int eff = 1;

            if (!Tools.IsValidString2(str))
                return eff;

            string[] tokens = str.Split(new char[] { '(' });
            SafeCopy.Int(ref eff, tokens[0]);
            return eff;
        }
        /// <summary>
        /// Uses the last word as prenom and the word before it as nom, e.g. "A B C" gives prenom C
        /// and nom B. Split always yields at least one element, so prenom is always set; a single
        /// word leaves nom empty.
        /// </summary>
        private static void NomPrenom(string str, CContact Cont)
        {
            Cont.nom = "";
            Cont.prenom = "";
            string[] nams = str.Split(' ');
            int len = nams.Length;
            if (len > 0)
            {
                Cont.prenom = nams[len - 1];
            }
            if (len > 1)
                Cont.nom = nams[len - 2];
        }

        /// <summary>
        /// SELTARIX line: the company as CCompany.ToText(false), the contact and the profession
        /// contact (nom;prenom;poste;mail;tel1;tel2;listes each), then champ00, champ01...
        /// A header line (id not a number) returns 1.
        /// </summary>
        public static int AnalyseSELTARIX(string Line, CCompany Comp, CContact Cont1, CContact Cont2, TelneRo.CCustom Cust)
        {
            return AnalyseCustom(Line, Comp, Cont1, Cont2, Cust);
        }

        /// <summary>
        /// Belvera line: as SELTARIX without the profession contact.
        /// </summary>
        public static int AnalyseBelvera(string Line, CCompany Comp, CContact Cont1, CContact Cont2, TelneRo.CCustom Cust)
        {
            return AnalyseCustom(Line, Comp, Cont1, null, Cust);
        }

        /// <summary>
        /// Column 0 must be numeric, so a header line returns 1. Each ReadFields call returns the
        /// next unread index, which chains the company, the first contact and the optional second
        /// contact. Every remaining column becomes a custom field numbered from 0, e.g. with 30
        /// columns and contacts ending at 25, columns 25 to 29 fill champs 0 to 4. No length
        /// filtering is applied here.
        /// </summary>
        private static int AnalyseCustom(string Line, CCompany Comp, CContact Cont1, CContact Cont2, TelneRo.CCustom Cust)
        {
            string[] Res = Line.Split(';');
            if (!Tools.IsNum(CCompany.GetString(Res, 0)))
                return 1;
            int j = Comp.ReadFields(Res, 1, false);
            j = Cont1.ReadFields(Res, j);
            if (Cont2 != null)
                j = Cont2.ReadFields(Res, j);
            for (int k = 0; j < Res.Length; k++)
                Cust.SetChamp(k, CCompany.GetString(Res, j++));
            return 0;
        }

        public static int AnalyseUMIH(string Line, CCompany Comp, CContact Cont1, CContact Cont2, TelneRo.CCustom Cust)
        {
            return 0;
        }

        public static int AnalyseMedicold(string Line, CCompany Comp, CContact Cont1, CContact Cont2, CCustom Cust)
        {
            return 0;
        }

        public static int AnalyseRobin(string Line, CCompany Comp, CContact Cont1, CContact Cont2)
        {
            return 0;
        }
    }
}
