/*
 * Gathers start-up helpers: a first-of-September check that triggers a mail link, copying settings
 * rows from a database named in REMOTE.ini into GSM.ini, badge lookups in a semicolon-separated
 * file, a per-character key mapping, a backup prompt keyed on the working folder's name, and a
 * product-count popup. The two badge lookups share the lazily set FILE_NFC path, so whichever runs
 * first fixes it for the rest of the process. The database helpers each set a connection, then
 * open, query and close the LibGSM instance they are given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IxroZa;
using TelneRo;

namespace GSM
{
    public static class MainTools
    {
        /// <summary>
        /// Path of the badge CSV, read from configuration on first use by either badge lookup and
        /// then kept; the configured value or the given default applies only while it is still
        /// null.
        /// </summary>
        private static string FILE_NFC;

        public static bool Check1Septembre()
        {
            bool Rt = false;
            // ToShortDateString follows the current culture, so the check only matches when that
            // format puts a two-digit day first and the month second, separated by '/'; a string
            // starting "01/09" then returns true.
            string date = DateTime.Now.ToShortDateString();

            string[] dateparam = date.Split('/');
            string day = dateparam[0];
            string month = dateparam[1];

            if (day == "01" && month == "09") Rt = true;
            return Rt;
        }

        public static void MivivanRentals()
        {
            // Only on the first of September does this hand a mailto link with a preset subject
            // and body to Tools.Launcher; on any other day nothing happens.
            bool check1 = Check1Septembre();
            if (check1)
            {
                string Link = "mailto:planification@client.example?subject=ALERTE PLANIFICATION CONFORMITE&body=Nous sommes le 1er septembre, l'organisme de contrôle doit intervenir";
                Tools.Launcher(Link, true);
            }
        }

        /// <summary>
        /// Permet de récupérer le fichier REMOTE.ini du dossier courant
        /// Et reporter ses paramètres dans GSM.ini
        /// </summary>
        public static int RemoteSettings(LibGSM GSM)
        {
            // The path is relative to the working directory; without REMOTE.ini the method returns
            // 0 and GSM.ini is untouched.
            if (File.Exists(Environment.CurrentDirectory + "\\REMOTE.ini"))
            {
                string settings_txt = FendatraFile.FileToString("REMOTE.ini");
                // The whole text of REMOTE.ini becomes the connection string.
                GSM.SetConnexionString(settings_txt);
                try
                {
                    int nb_error = GSM.Open();
                    // A failed Open only shows a message; the query below still runs.
                    if (nb_error != 0) MessageBox.Show("La connexion à échoué !");
                    List<object> params_list = GSM.ExecuteReader("SELECT data FROM t_params ORDER BY ID");
                    if (params_list == null)
                    {
                        MessageBox.Show("Aucun paramètre dans la base de données !!");
                        // 1 here and on an empty t_params (GSM.ini left as it is) are the only non-zero results;
                        // every other path, including a missing REMOTE.ini or a caught exception, returns 0.
                        return 1;
                    }
                    if (params_list.Count == 0) { MessageBox.Show("Aucun paramètre dans la base de données !!"); GSM.Close(); return 1; }
                    if (!File.Exists(Environment.CurrentDirectory + "\\GSM.ini"))
                    {
                        File.Create(Environment.CurrentDirectory + "\\GSM.ini").Close();
                    }

                    // The writer overwrites GSM.ini with one line per row of t_params, in order.
                    StreamWriter SW = new StreamWriter(Environment.CurrentDirectory + "\\GSM.ini");

                    foreach (object p in params_list)
                    {
                        // Each row's data value is cast to string; a value of another type throws
                        // InvalidCastException, which the catch below turns into a message box and
                        // a return of 0.
                        string t_param = (string)p;
                        SW.WriteLine(t_param);
                    }
                    SW.Close();
                    GSM.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Récupère le "badge" et retourne le stock que l'utilisateur à déclaré
        /// </summary>
        public static string OBLAZAGetStockFromBadge(string badge)
        {
            // Layout relied on: field 4 holds the badge and field 14 the stock.
            if (FILE_NFC == null) FILE_NFC = CConfig.GetValue("DIVERS", "BADGES", "C:\\FENDATRA\\CALYPSO.csv");

            if (!File.Exists(FILE_NFC))
            {
                MessageBox.Show(FILE_NFC + " introuvable");
                return null;
            }

            string stock = null;
            StreamReader SR = new StreamReader(FILE_NFC);
            while (!SR.EndOfStream)
            {
                string t_line = SR.ReadLine();
                // Contains is only a cheap pre-filter; the match that counts is exact equality
                // with field 4, so a line where the badge appears elsewhere, or inside a longer
                // badge, is skipped.
                if (t_line.Contains(badge))
                {
                    string[] lines = t_line.Split(';');
                    // At least 15 fields are needed for index 14 to exist, so shorter lines are
                    // skipped. The first exact match wins; with no match, null is returned, as
                    // when the file is missing.
                    if (lines.Length > 14)
                    {
                        if (lines[4] == badge)
                        {
                            stock = lines[14];
                            break;
                        }
                    }
                }
            }
            SR.Close();
            return stock;
        }

        /// <summary>
        /// Récupère le "badge" et retourne l'utilisateur correspondant
        /// </summary>
        public static CContactGSM OBLAZAGetUserFromBadge(string badge)
        {
            if (FILE_NFC == null) FILE_NFC = CConfig.GetValue("DIVERS", "BADGES", "C:\\FENDATRA\\CALYPSO.csv");

            if (!File.Exists(FILE_NFC))
            {
                MessageBox.Show(FILE_NFC + " introuvable");
                return null;
            }

            // Unlike the stock lookup, no match still returns this empty contact; null only means
            // the file was not found.
            CContactGSM contact = new CContactGSM();

            StreamReader SR = new StreamReader(FILE_NFC);
            while (!SR.EndOfStream)
            {
                string t_line = SR.ReadLine();
                if (t_line.Contains(badge))
                {
                    string[] lines = t_line.Split(';');
                    // Needs at least 14 fields, since field 13 is the highest index read.
                    if (lines.Length > 13)
                    {
                        if (lines[4] == badge)
                        {
                            contact.Nom = lines[1];
                            contact.Prenom = lines[2];

                            // Societe joins Nom and Prenom and is trimmed, so an empty Nom with
                            // Prenom "X" gives "X" rather than " X".
                            contact.Societe = contact.Nom + " " + contact.Prenom;
                            contact.Societe = contact.Societe.Trim();

                            contact.Sigle = lines[4];
                            contact.Web = lines[0];
                            contact.Adresse = lines[7];
                            contact.Code = lines[8];
                            contact.Pays = lines[6];
                            contact.Ville = lines[13];
                            break;
                        }
                    }
                }
            }
            SR.Close();
            return contact;
        }

        /// <summary>
        /// Appends, in order, the text of CKeyboard.UpperNumKeys for each character of str; an
        /// empty str gives an empty string.
        /// </summary>
        public static string NumKeys(string str)
        {
            string Rt = "";
            foreach (char ch in str)
            {
                Rt += TelneRo.CKeyboard.UpperNumKeys(ch, true, false).ToString();
            }
            return Rt;
        }

        public static bool ConfirmBackUp(Form Parent)
        {
            string path_exe = Environment.CurrentDirectory;
            // Only the last segment of the working directory matters: a path ending in \3 prompts
            // and returns the user's answer, while any other last segment, including the empty one
            // left by a trailing backslash, returns true without a prompt.
            string[] lines = path_exe.Split('\\');
            int length = lines.Length;
            bool B = true;
            //Dans le dossier 1/2/3/4/5/6/7 on demande confirmation avant la sauvegarde
            switch (lines[length - 1])
            {
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                    B = Local.MyQuestion(Parent, "Nous sommes dans un dossier de sauvegarde. Voulez-vous tout de même effectuer une sauvegarde automatique ?", false);
                    break;
                default:
                    B = true;
                    break;
            }
            return B;
        }

        public static void WelcomeMessage(LibGSM GSM, Form Parent)
        {
            // This uses the default connection, not REMOTE.ini, and the popup shows whatever
            // GetCount returns for t_produits, so 250 gives "250 références".
            GSM.SetDefaultConnection();
            GSM.Open();
            int count = GSM.GetCount("t_produits");
            GSM.Close();
            string msg = count.ToString() + " références";
            Local.Popup(Parent, msg);
        }
    }
}
