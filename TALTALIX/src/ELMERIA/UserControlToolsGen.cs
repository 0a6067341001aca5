/*
 * A Windows Forms user control whose buttons run maintenance tasks on the application's database
 * through the shared m_GP object or on local files, then report back with a message box or by
 * opening a text file. The handlers that query m_GP open it first and close it when they are done.
 * The constructor sets the tooltips only after InitializeComponent has created the buttons. The
 * sales check runs two queries in turn, and each result goes through DisplayResults.
 * DisplayResults reads the rows as a flat list of id, name and amount triples and writes them to a
 * CSV file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using TelneRo;
using ZentaLin;

namespace ELMERIA
{
    public class UserControlToolsGen : UserControl
    {
        /// <summary>
        /// Shared database object for every handler; the handlers that query it open and close it
        /// themselves.
        /// </summary>
        LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        private System.Windows.Forms.ToolTip toolTip1 = FendatraDesign.MyToolTip();
        /// <summary>
        /// Field initializers run before the constructor body, so this is always true when the
        /// constructor tests it; setting it later does not change the tooltips.
        /// </summary>
        public bool m_French = true; // Par defaut french


        public UserControlToolsGen()
        {
            // Must run first: the buttons are null until InitializeComponent creates them.
            InitializeComponent();
            if (m_French)
            {
                toolTip1.SetToolTip(buttonLogs, "Affiche le journal des actions effectuées");
                toolTip1.SetToolTip(buttonBackUp, "Sauvegarde de la base selon le paramètre [DIVERS]SAUVEGARDE");
                toolTip1.SetToolTip(buttonFileFilter, "Supprime les sauts de ligne inutiles dans un fichier");
                toolTip1.SetToolTip(buttonGeoCode, "Génère un fichier pour Google Map");
                toolTip1.SetToolTip(buttonDoublons, "Recherche les sociétés en double");
                toolTip1.SetToolTip(buttonSQL, "Execute un fichier de requetes SQL");
                // A second call for buttonBackUp replaces the text set above, so this is the text
                // shown in French.
                toolTip1.SetToolTip(buttonBackUp, "Effectue une sauvegarde complète");
            }
            else
            {
                // Only two buttons get an English tooltip; the others have none in this branch.
                toolTip1.SetToolTip(buttonBackUp, "BackUp of your base according to parameter [DIVERS]SAUVEGARDE");
                toolTip1.SetToolTip(buttonFileFilter, "Remove useless end of line");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur de composants
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupTools2;
        private TelneRo.FendatraRButton buttonSQL;
        private TelneRo.FendatraRButton buttonDoublons;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private TelneRo.FendatraRButton buttonBackUp;
        private System.Windows.Forms.GroupBox groupBoxFiles;
        private TelneRo.FendatraRButton buttonFileFilter;
        private TelneRo.FendatraRButton buttonLogs;
        private TelneRo.FendatraRButton buttonGeoCode;
        private TelneRo.FendatraRButton buttonMail;
        private TelneRo.FendatraRButton rButtonSales;

        private void InitializeComponent()
        {
            this.groupTools2 = new System.Windows.Forms.GroupBox();
            this.rButtonSales = new TelneRo.FendatraRButton();
            this.buttonMail = new TelneRo.FendatraRButton();
            this.buttonSQL = new TelneRo.FendatraRButton();
            this.buttonDoublons = new TelneRo.FendatraRButton();
            this.buttonBackUp = new TelneRo.FendatraRButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxFiles = new System.Windows.Forms.GroupBox();
            this.buttonGeoCode = new TelneRo.FendatraRButton();
            this.buttonFileFilter = new TelneRo.FendatraRButton();
            this.buttonLogs = new TelneRo.FendatraRButton();
            this.groupTools2.SuspendLayout();
            this.groupBoxFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTools2
            // 
            this.groupTools2.Controls.Add(this.rButtonSales);
            this.groupTools2.Controls.Add(this.buttonMail);
            this.groupTools2.Controls.Add(this.buttonSQL);
            this.groupTools2.Controls.Add(this.buttonDoublons);
            this.groupTools2.Location = new System.Drawing.Point(361, 46);
            this.groupTools2.Margin = new System.Windows.Forms.Padding(2);
            this.groupTools2.Name = "groupTools2";
            this.groupTools2.Padding = new System.Windows.Forms.Padding(2);
            this.groupTools2.Size = new System.Drawing.Size(133, 206);
            this.groupTools2.TabIndex = 51;
            this.groupTools2.TabStop = false;
            this.groupTools2.Text = "Outils";
            // 
            // rButtonSales
            // 
            this.rButtonSales.Location = new System.Drawing.Point(5, 157);
            this.rButtonSales.Name = "rButtonSales";
            this.rButtonSales.Size = new System.Drawing.Size(112, 40);
            this.rButtonSales.TabIndex = 55;
            this.rButtonSales.Text = "Ventes";
            this.rButtonSales.UseVisualStyleBackColor = true;
            this.rButtonSales.Click += new System.EventHandler(this.ButtonSales_Click);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(5, 110);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(112, 40);
            this.buttonMail.TabIndex = 54;
            this.buttonMail.Text = "Verification  eMails";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // buttonSQL
            // 
            this.buttonSQL.Location = new System.Drawing.Point(5, 65);
            this.buttonSQL.Name = "buttonSQL";
            this.buttonSQL.Size = new System.Drawing.Size(112, 40);
            this.buttonSQL.TabIndex = 40;
            this.buttonSQL.Text = "Script SQL";
            this.buttonSQL.UseVisualStyleBackColor = true;
            this.buttonSQL.Click += new System.EventHandler(this.buttonSQL_Click);
            // 
            // buttonDoublons
            // 
            this.buttonDoublons.Location = new System.Drawing.Point(5, 19);
            this.buttonDoublons.Name = "buttonDoublons";
            this.buttonDoublons.Size = new System.Drawing.Size(112, 40);
            this.buttonDoublons.TabIndex = 41;
            this.buttonDoublons.Text = "Doublons";
            this.buttonDoublons.UseVisualStyleBackColor = true;
            this.buttonDoublons.Click += new System.EventHandler(this.buttonDoublons_Click);
            // 
            // buttonBackUp
            // 
            this.buttonBackUp.Location = new System.Drawing.Point(6, 157);
            this.buttonBackUp.Name = "buttonBackUp";
            this.buttonBackUp.Size = new System.Drawing.Size(112, 40);
            this.buttonBackUp.TabIndex = 52;
            this.buttonBackUp.Text = "Sauvegarder";
            this.buttonBackUp.UseVisualStyleBackColor = true;
            this.buttonBackUp.Click += new System.EventHandler(this.buttonBackUp_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBoxFiles
            // 
            this.groupBoxFiles.Controls.Add(this.buttonBackUp);
            this.groupBoxFiles.Controls.Add(this.buttonGeoCode);
            this.groupBoxFiles.Controls.Add(this.buttonFileFilter);
            this.groupBoxFiles.Controls.Add(this.buttonLogs);
            this.groupBoxFiles.Location = new System.Drawing.Point(126, 46);
            this.groupBoxFiles.Name = "groupBoxFiles";
            this.groupBoxFiles.Size = new System.Drawing.Size(135, 206);
            this.groupBoxFiles.TabIndex = 52;
            this.groupBoxFiles.TabStop = false;
            this.groupBoxFiles.Text = "Fichiers";
            // 
            // buttonGeoCode
            // 
            this.buttonGeoCode.Location = new System.Drawing.Point(6, 111);
            this.buttonGeoCode.Name = "buttonGeoCode";
            this.buttonGeoCode.Size = new System.Drawing.Size(112, 40);
            this.buttonGeoCode.TabIndex = 53;
            this.buttonGeoCode.Text = "Géocodage";
            this.buttonGeoCode.UseVisualStyleBackColor = true;
            this.buttonGeoCode.Click += new System.EventHandler(this.buttonGeoCode_Click);
            // 
            // buttonFileFilter
            // 
            this.buttonFileFilter.Location = new System.Drawing.Point(6, 65);
            this.buttonFileFilter.Name = "buttonFileFilter";
            this.buttonFileFilter.Size = new System.Drawing.Size(112, 40);
            this.buttonFileFilter.TabIndex = 36;
            this.buttonFileFilter.Text = "FiltreFichier";
            this.buttonFileFilter.UseVisualStyleBackColor = true;
            this.buttonFileFilter.Click += new System.EventHandler(this.buttonFileFilter_Click);
            // 
            // buttonLogs
            // 
            this.buttonLogs.Location = new System.Drawing.Point(6, 19);
            this.buttonLogs.Name = "buttonLogs";
            this.buttonLogs.Size = new System.Drawing.Size(112, 40);
            this.buttonLogs.TabIndex = 34;
            this.buttonLogs.Text = "Logs";
            this.buttonLogs.UseVisualStyleBackColor = true;
            this.buttonLogs.Click += new System.EventHandler(this.buttonLogs_Click);
            // 
            // UserControlToolsGen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxFiles);
            this.Controls.Add(this.groupTools2);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UserControlToolsGen";
            this.Size = new System.Drawing.Size(656, 347);
            this.groupTools2.ResumeLayout(false);
            this.groupBoxFiles.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private const string INI_FILE = ".\\GSM.ini";


        private void buttonSQL_Click(object sender, EventArgs e)
        {
            // The dialog's Filter is not set here, so it keeps whatever buttonFileFilter last set.
            DialogResult dialogResult = openFileDialog1.ShowDialog();
            if (dialogResult != DialogResult.OK) return;
            int lRows = SqlTools.ExecuteScript(m_GP, openFileDialog1.FileName);
            // m_GP.ErrorMsg is added to the message every time, even when the script ran without
            // errors.
            MessageBox.Show("Execution de " + lRows.ToString() + " lignes OK\r\n" + m_GP.ErrorMsg);
        }
        private void buttonDoublons_Click(object sender, EventArgs e)
        {
            // The last argument is false, so nothing is deleted unless the user answers yes.
            bool bResponse = Local.MyQuestion(this, "Supprimer les contacts en double ?", false);
            if (!bResponse) return;
            int lRes = m_GP.Open(null);
            List<object> alSoc = m_GP.ExecuteReader("SELECT ID from t_societes");
            if (alSoc != null)
                foreach (int t in alSoc)
                {
                    List<object> alContact = m_GP.ExecuteReader("SELECT ID from t_contacts WHERE id_societe =" + t.ToString() + " ORDER BY mail");
                    // Each contact is compared only with the one read just before it for the same
                    // company; the contacts come sorted by mail, so the same mails come one after
                    // the other.
                    string oldMail = "xxx";
                    foreach (int tt in alContact)
                    {
                        CContact obj = m_GP.GetContact(tt);
                        // Worked example: mails a, a, b give one delete, the second a. An empty or
                        // invalid mail is never treated as a duplicate, but it still becomes
                        // oldMail for the next contact.
                        if (Tools.IsValidString(obj.mail) && obj.mail == oldMail)
                            m_GP.Delete("t_contacts", (uint)obj.id); // remove duplicate
                        oldMail = obj.mail;
                    }
                }
            m_GP.Close();
        }

        private void buttonArchives_Click(object sender, EventArgs e)
        {

        }

        private void buttonBackUp_Click(object sender, EventArgs e)
        {
            int lRes = 1;
            DateTime dt = System.DateTime.Now;
            // Month and day are not zero-padded: month 3, day 5 gives "_3_5".
            string sDate = dt.Year.ToString() + "_" + dt.Month.ToString() + "_" + dt.Day.ToString();
            CSession oSession = new CSession();
            int lRow = oSession.Open(".\\gsm.ini");
            // The backup folder comes from section Divers, key Sauvegarde, of .\gsm.ini in the
            // working directory.
            string lpValue = oSession.GetValue("Divers", "Sauvegarde");
            string sBackFileName = lpValue + "\\TALTALIX_" + sDate + ".mdb";
            try
            {
                // File.Copy without overwrite throws if the target exists, so a second backup on
                // the same day needs this delete first; File.Delete does not throw when the file
                // is missing.
                File.Delete(sBackFileName);
                File.Copy(".\\GSM.mdb", sBackFileName);
                // lRes becomes 0 only after a successful copy, so the OK message is never shown
                // after the error message.
                lRes = 0;
            }
            catch (Exception eTex)
            {
                MessageBox.Show("Sauvegarde " + sBackFileName + " impossible\r\n" + eTex.Message);
                lRes = 2;
            }
            if (lRes == 0)
                MessageBox.Show("Sauvegarde " + sBackFileName + " OK");
        }

        private void buttonLogs_Click(object sender, EventArgs e)
        {
            Process oProcess = new Process();
            try
            {
                // The log path is relative to the working directory.
                System.Diagnostics.Process.Start("notepad.exe", ".\\Temp\\log.txt");
            }
            catch (Exception eEx)
            {
                // This overload is (text, caption), so the exception message appears as the window
                // title.
                MessageBox.Show("Impossible d'ouvrir le fichier ", eEx.Message);
            }
        }

        private void buttonFileFilter_Click(object sender, EventArgs e)
        {
            DialogResult lDialogResult;
            openFileDialog1.Filter = "Tous fichiers |*.*";
            lDialogResult = openFileDialog1.ShowDialog();
            if (lDialogResult != DialogResult.OK) return;
            TextReader textReader1 = new StreamReader(openFileDialog1.FileName);
            string buffer = textReader1.ReadToEnd();
            textReader1.Close();
            // Each Replace pass collapses non-overlapping pairs, and the second set of passes
            // catches what the first leaves. Example: four CRLF in a row become two, then one.
            // Five become three, then two, so longer runs only shrink.
            buffer = buffer.Replace("\r\n" + "\r\n", "\r\n");
            buffer = buffer.Replace("\n" + "\n", "\n");
            buffer = buffer.Replace("\r" + "\r", "\r");
            buffer = buffer.Replace("\r\n" + "\r\n", "\r\n");
            buffer = buffer.Replace("\n" + "\n", "\n");
            buffer = buffer.Replace("\r" + "\r", "\r");

            // After the delete, the append-mode writer creates a new file, so the file is fully
            // replaced by the filtered text.
            File.Delete(openFileDialog1.FileName);
            TextWriter textwriter1 = new StreamWriter(openFileDialog1.FileName, true);
            textwriter1.Write(buffer);
            textwriter1.Close();
        }

        private void buttonGeoCode_Click(object sender, EventArgs e)
        {
            int lSucces = 0;
            int lUnsucces = 0;
            List<object> alId = new List<object>();

            int lRow = m_GP.Open(null);
            m_GP.Error(lRow);
            // Companies with an empty ville are never geocoded.
            alId = m_GP.ExecuteReader("SELECT id from t_societes WHERE ville <> ''");
            Cursor.Current = Cursors.WaitCursor;
            StreamWriter SW_Error = new StreamWriter(".\\Geocodage.txt");
            foreach (int t in alId)
            {
                PointF lb = m_GP.GetCompanyCoordinates(t); // Rappatrie la co
                // Only a company with both coordinates non-zero counts as already placed; a zero
                // on either axis sends it to geocoding again.
                if (lb.X != 0 && lb.Y != 0)
                {
                    // skip      
                }
                else
                {
                    CCompany obj = m_GP.GetCompany(t);
                    lRow = 0;
                    // A return value of 0 counts as success; any other value is logged to
                    // Geocodage.txt.
                    lRow = (Int32)FormTools.geocodage(m_GP, obj);
                    if (lRow == 0)
                    {
                        lSucces++;
                    }
                    else
                    {
                        SW_Error.WriteLine(obj.id.ToString() + " " + obj.Nom);
                        // The comparison uses the value before the increment, so the loop stops on
                        // the 102nd failure and the summary then shows 102 errors.
                        if (lUnsucces++ > 100)
                        {
                            break;
                        }
                    }
                }
            }
            m_GP.Close();
            SW_Error.Close();
            Cursor.Current = Cursors.Default;
            MessageBox.Show(lSucces.ToString() + " OK\r\n" + lUnsucces.ToString() + " erreurs");
            Tools.Launcher(".\\Geocodage.txt", true);
        }
        private void buttonMail_Click(object sender, EventArgs e)
        {
            int lCount = 0;
            int lErrors = 0;
            string fileName = ".\\TEMP\\checkmails.txt";
            // The log is overwritten on each run.
            StreamWriter log = new StreamWriter(fileName);
            int lRes = m_GP.Open(null);
            // Contacts are fetched by their IDs (not 0..count-1: IDs have gaps once contacts are deleted).
            List<object> alId = m_GP.ExecuteReader("SELECT ID from t_contacts");
            if (alId != null)
            foreach (int i in alId) // lecture des contacts
            {
                CContact contact = m_GP.GetContact(i);
                if (contact != null)
                    if (Tools.IsValidString2(contact.mail))
                    {
                        // lCount counts the contacts that were fixed, not the spaces: a mail with
                        // three spaces adds 1.
                        if (contact.mail.Contains(" "))       // recherche espace superflu
                        {
                            contact.mail = contact.mail.Replace(" ", ""); // Remove
                            m_GP.UpdateContact(contact);
                            lCount++;
                        }
                        // The mail is checked after the spaces are removed. "a@b" is logged for
                        // having no dot, while "a.b@c" passes, because the dot may be anywhere.
                        if (!contact.mail.Contains("@"))
                        {
                            log.WriteLine(contact.mail);
                            lErrors++;
                        }
                        else
                            if (!contact.mail.Contains("."))
                        {
                            log.WriteLine(contact.mail);
                            lErrors++;
                        }
                    }
            }
            m_GP.Close();
            log.WriteLine(lCount.ToString() + " caractères espace supprimés");
            log.Close();
            // The log is opened only when a fix or an error was found.
            if (lCount + lErrors != 0)
                Tools.Launcher(fileName, true);
        }
        /// <summary>
        /// Lst holds the result rows flattened, three values per row in SELECT order. Example: [7,
        /// "X", 12.5] gives the line "7;X;12.5;". The double uses the current culture, so a French
        /// system writes "12,5". A count that is not a multiple of three runs past the end of the
        /// list.
        /// </summary>
        void DisplayResults(List<object> Lst, string FileName)
        {
            // An empty result shows a message and writes no file.
            if (Lst.Count == 0)
            {
                Local.MsgBox("Aucune erreur", " No errors");
                return;
            }
            string line = "";
            int i = 0;
            // The file name is relative to the working directory and any existing file is
            // overwritten.
            StreamWriter stream = new StreamWriter(FileName);
            while (i < Lst.Count)
            {
                line += ((int)Lst[i++]).ToString() + ";";
                line += (string)Lst[i++] + ";";
                line += ((double)Lst[i++]).ToString() + ";";
                stream.WriteLine(line);
                line = "";
            }
            stream.Close();
            Tools.Launcher(FileName, true);
        }
        /// <summary>
        /// Lists sales with reel equal to 0 whose ca (debt flag) does not contain "DET".
        /// </summary>
        void VentesEnCoursMaisPasDette()
        {
            int lRes = m_GP.Open(null);
            m_GP.Error(lRes);
            // The column order must stay id, nom, montant to match the casts in DisplayResults.
            string Qu = "select t_societes.id, t_societes.nom, t_ventes.montant  ";
            Qu += " from t_ventes, t_societes";
            Qu += " where (id_societe = t_societes.id)";
            // LIKE '%DET%' matches "DET" anywhere in the ca, not only the whole value.
            Qu += " AND ((reel=0) AND (ca NOT LIKE '%DET%'))";
            List<object> aRows = m_GP.ExecuteReader(Qu);
            m_GP.Close();
            DisplayResults(aRows, "Erreur_PasStatutDette.csv");
        }
        /// <summary>
        /// Lists sales whose ca (debt flag) contains "DET" while reel equals montant.
        /// </summary>
        void DetteMaisPasVente()
        {
            int lRes = m_GP.Open(null);
            m_GP.Error(lRes);
            string Qu = "select t_societes.id, t_societes.nom, t_ventes.montant";
            Qu += " from t_ventes, t_societes";
            Qu += " where (id_societe = t_societes.id)";
            Qu += " AND (ca LIKE '%DET%')";
            // Sales whose reel equals montant are listed only when ca also contains "DET"
            // anywhere.
            Qu += " AND  (reel = montant)";
            List<object> aRows = m_GP.ExecuteReader(Qu);
            m_GP.Close();
            DisplayResults(aRows, "Erreur_StatutPasVente.csv");
        }

        private void ButtonSales_Click(object sender, EventArgs e)
        {
            // The two checks run one after the other, and each shows its own message or file.
            VentesEnCoursMaisPasDette();
            DetteMaisPasVente();
        }
    }
}
