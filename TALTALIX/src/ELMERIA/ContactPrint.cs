/*
 * Renders a company's contact sheet with a logo and an address header read from files, then the
 * company details, the contacts grid, the exchanges grid, an optional needs checklist, machines
 * looked up in the products table and the free action text. Each section is appended in order to
 * one CLinePrinter2, which is a PrintDocument because it is assigned to the preview dialog. Init
 * must run before Print whenever CConfigTALTALIX.Print is not 1, because the shared preview dialog
 * is only created there. The document is disposed once the preview closes or the direct print
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data.OleDb;
using System.Drawing.Printing;


using ZentaLin;
using TelneRo;
using TaltalixLib;


namespace ELMERIA
{
    static class ContactPrint
    {
        /// <summary>
        /// Both paths are relative, so they resolve against the process's current working
        /// directory. A missing file leaves that part of the header out.
        /// </summary>
        const string FILE_IMAGE = @".\logo.gif";
        const string FILE_HEADER = @".\adresse.txt";
        /// <summary>
        /// One dialog is shared by every Print call, and it stays null until Init runs.
        /// </summary>
        static PrintPreviewDialog printPreviewDialog1;

        public static void Init()
        {
            printPreviewDialog1 = new PrintPreviewDialog();
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.Visible = false;
        }

        /// <summary>
        /// SIZ_LIG is the count passed to RepeatLineX for the section rules. SIZ_LIG2 is used for
        /// the rule before the needs checklist and as the MoveY amount when there is no logo.
        /// </summary>
        const int SIZ_LIG = 60;
        const int SIZ_LIG2 = 100;
        //-------------------------------------------------------------------------------
        public static void Print(DataGridView dataGridViewContacts, DataGridView dataGridViewExchanges, CCompany Company, LibSQL PROD, string Actions)
        {
            LibSQL CompSQL = PROD;
            bool forCars = true;
            // A setting of 1 sends the sheet straight to the printer, and any other value shows
            // the preview dialog.
            if (CConfigTALTALIX.Print == 1) forCars = false;

            CLinePrinter2 PR = new CLinePrinter2("Fiche contact");

            PR.SetSize(CLinePrinter2.FontSize.Small);

            // The logo goes at fixed coordinates (20, 40). Without the file, MoveY(SIZ_LIG2) takes
            // its place in the sequence.
            if (System.IO.File.Exists(FILE_IMAGE))
            {
                Image returnImage = Image.FromFile(FILE_IMAGE);
                PR.AddImageXY(20, 40, returnImage);
            }
            else
            {
                PR.MoveY(SIZ_LIG2);
            }
            if (System.IO.File.Exists(FILE_HEADER))
            {
                // Every line of the address file is added in bold at x = 250, in file order. An
                // empty file adds nothing.
                StreamReader sr = new StreamReader(FILE_HEADER);
                while (!sr.EndOfStream)
                    PR.AddLineX(250, sr.ReadLine(), true);
                sr.Close();
            }
            //--------------
            String DateLine = DateTime.Now.ToLongDateString() + " - " + DateTime.Now.ToLongTimeString();

            // Section titles and the id/name line use Normal size and bold, and the detail lines
            // below each title switch back to Small.
            PR.SetSize(CLinePrinter2.FontSize.Normal);
            PR.AddLine("Date:\t" + DateLine, true);
            PR.AddLine(Company.id + "\t" + Company.Nom, true);

            PR.SetSize(CLinePrinter2.FontSize.Small);
            PR.AddLine("");

            PR.SetSize(CLinePrinter2.FontSize.Normal);
            PR.RepeatLineX(20, "_", SIZ_LIG, true);
            PR.AddLine("");
            PR.AddLine("Société", true);
            PR.SetSize(CLinePrinter2.FontSize.Small);
            PR.AddLine("");

            PR.AddLine("Nom:   \t" + Company.Nom);
            PR.AddLine("Adresse:   \t" + Company.adresse);
            PR.AddLine("CP:        \t" + Company.cp + "\tVille:\t" + Company.ville + "\tPays:\t" + Company.pays);
            PR.AddLine("Web:       \t" + Company.Website);
            PR.AddLine("Activité:  \t" + Company.activite);
            PR.AddLine("Spécialité:\t");
            PR.AddLine("Code NAF:  \tNAF\tEffectif: " + Company.effectif + "\tCA (M€): " + Company.ca + "\tStatut:\t" + Company.status);
            PR.AddLine("");
            //--------------
            PR.SetSize(CLinePrinter2.FontSize.Normal);
            PR.RepeatLineX(20, "_", SIZ_LIG, true);
            PR.AddLine("");
            PR.AddLine("Contacts", true);
            PR.SetSize(CLinePrinter2.FontSize.Small);

            PR.AddLine("");
            int nRowCount, nCols, i;


            nRowCount = dataGridViewContacts.Rows.Count;
            nCols = dataGridViewContacts.Columns.Count;
            i = 0;
            // The loop stops before the last row, which in a grid that allows adding rows is the
            // blank new-row entry. With 5 rows, indices 0 to 3 print, and an empty grid prints
            // nothing because the bound is -1.
            for (int r = 0; r < nRowCount - 1; r++)
            {
                i++;
                DataGridViewRow dgr = dataGridViewContacts.Rows[r];

                if (dgr.Cells[0] != null)
                {
                    // Empty cells (a contact row being added) print as blanks.
                    PR.AddTextX(20, "ID: " + Tools.ConvToInt(dgr.Cells[0].Value).ToString());
                    PR.AddTextX(70, "Nom: " + Tools.ConvToString(dgr.Cells[1].Value));
                    PR.AddTextX(320, "Prénom: " + Tools.ConvToString(dgr.Cells[2].Value));
                    PR.AddTextX(570, "Fonction: " + Tools.ConvToString(dgr.Cells[3].Value));
                    PR.AddLine("");

                    PR.AddTextX(70, "Mail: " + Tools.ConvToString(dgr.Cells[4].Value));
                    PR.AddTextX(320, "Tel1: " + Tools.ConvToString(dgr.Cells[5].Value));
                    PR.AddTextX(570, "Tel2: " + Tools.ConvToString(dgr.Cells[6].Value));
                    // With fewer than 8 columns, Cells[7] throws and the Listes text is skipped.
                    // The blank line added just before it still stays in the document.
                    try
                    {
                        PR.AddLine("");
                        PR.AddTextX(70, "Listes: " + Tools.ConvToString(dgr.Cells[7].Value));
                    }
                    catch
                    {
                    }

                    PR.AddLine("");

                }
            }
            //--------------
            PR.SetSize(CLinePrinter2.FontSize.Normal);
            PR.RepeatLineX(20, "_", SIZ_LIG, true);
            PR.AddLine("");
            PR.AddLine("Echanges", true);
            PR.SetSize(CLinePrinter2.FontSize.Small);
            PR.AddLine("");
            int nRowCount2;
            nRowCount2 = dataGridViewExchanges.Rows.Count;
            // The same last-row rule applies here, so the exchanges grid's new-row entry is not
            // printed.
            for (int r = 0; r < nRowCount2 - 1; r++)
            {
                DataGridViewRow dgr = dataGridViewExchanges.Rows[r];
                // Column 1 and column 3 must hold strings or null, and column 2 must hold a
                // DateTime. Any other value makes a cast throw and ends the whole print.
                PR.AddLine((string)dgr.Cells[1].Value + "\t" + ((DateTime)dgr.Cells[2].Value).ToShortDateString() + "\t" + (string)dgr.Cells[3].Value);
            }
            PR.AddLine("");
            // The needs checklist appears only for the PRIRORIO customization, under the longer
            // SIZ_LIG2 rule.
            if (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.PRIRORIO)
            {
                PR.RepeatLineX(20, "_", SIZ_LIG2, true);
                PR.AddLine("");
                PR.AddLine("Besoins", true);
                PR.AddLine("");
                PR.AddLine("Dépannage  \tOui  Non  Avec:");
                PR.AddLine("Maintenance\tOui  Non  Avec:");
                PR.AddLine("Rétrofit   \tOui  Non  Avec:");
                PR.AddLine("Spécial    \tOui  Non  Avec:");
                PR.AddLine("Autre      \tOui  Non  Avec:");
            }
            PR.AddLine("Dernier appel: " + Company.dernierRV.ToShortDateString() + " Prochain appel: " + Company.prochainRV.ToShortDateString());
            //--------------
            if (CConfigTALTALIX.ProductsBase != null)
            {
                PR.SetSize(CLinePrinter2.FontSize.Normal);
                PR.RepeatLineX(20, "_", SIZ_LIG, true);
                PR.AddLine("");
                PR.AddLine("Copieurs", true);
                PR.SetSize(CLinePrinter2.FontSize.Small);
                PR.AddLine("");
                int ret = CompSQL.Open(null);
                // Single quotes in the company name are doubled for the SQL literal, so L'Atelier
                // becomes 'L''Atelier', and a null name matches an empty CLIENT value.
                string Command = "SELECT IDENTIFIANT_MACHINE from " + CConfigTALTALIX.ProductsTable + " WHERE CLIENT='" + (Company.Nom ?? "").Replace("'", "''") + "'";
                List<Object> obs = CompSQL.ExecuteReader(Command);
                int Size = obs.Count;
                // The column headings are printed only when at least one machine id was found.
                if (Size > 0)
                {
                    PR.AddTextX(10, "Id");
                    PR.AddTextX(70, "N° Série");
                    PR.AddTextX(170, "Modèle");
                    PR.AddTextX(320, "Contrat");
                    PR.AddTextX(400, "Mise en service");
                    PR.AddTextX(520, "Prix");
                    PR.AddTextX(600, "Règlements");
                    PR.AddLine();
                }
                foreach (Object Obj in obs)
                {
                    Command = "SELECT IDENTIFIANT_MACHINE,";
                    Command += " NUMERO_SERIE, MODELE_DE_MACHINE2, NUM_CONTRAT, DATE_DE_MISE_EN_SERVICE, PRIX_VENTE, REGLEMENTS";


                    // One query runs per machine. Each returned id is converted to an int and
                    // placed unquoted in the WHERE clause.
                    Command += " FROM " + CConfigTALTALIX.ProductsTable + " WHERE IDENTIFIANT_MACHINE =" + Tools.ConvToInt(Obj);
                    List<Object> obs2 = CompSQL.ExecuteReader(Command);
                    // The values are read by position, in the order of the SELECT list: 0 is the
                    // id and 6 is the payment terms.
                    if (obs2.Count > 3)
                    {
                        // The id must come back as a double, and the serial number and payment
                        // terms as strings or null. The other columns go through ToString.
                        string id_machine = ((double)obs2[0]).ToString();
                        string num_serie = (string)obs2[1];
                        string modele = obs2[2].ToString();
                        string contrat = obs2[3].ToString();
                        string mise_service = obs2[4].ToString();
                        string prix = obs2[5].ToString();
                        string règlements = (string)obs2[6];
                        // Only the first 10 characters of the commissioning value are kept, which
                        // drops any time part that follows a 10-character date.
                        if (mise_service.Length > 10)
                        {
                            mise_service = mise_service.Substring(0, 10);
                        }
                        PR.AddTextX(10, id_machine);
                        PR.AddTextX(70, num_serie);
                        PR.AddTextX(170, modele);
                        PR.AddTextX(320, contrat);
                        PR.AddTextX(400, mise_service);
                        PR.AddTextX(520, prix);
                        PR.AddTextX(600, règlements);
                        PR.AddLine();
                    }
                }
                CompSQL.Close();
            }
            //--------------
            PR.SetSize(CLinePrinter2.FontSize.Normal);
            PR.RepeatLineX(20, "_", SIZ_LIG, true);
            PR.AddLine("");
            PR.AddLine("Actions", true);
            PR.SetSize(CLinePrinter2.FontSize.Small);
            PR.AddLine("");

            // Each action line is cut into chunks of at most this many characters.
            int size = 105;

            // The action text is split on carriage returns only, so a line feed after one stays at
            // the start of the next part.
            string[] parties = Actions.Split(new [] { '\r' });

            foreach (string partie in parties)
            {
                string string1 = partie;
                // A 230-character part prints as lines of 105, 105 and 20 characters. A part of
                // 105 characters or fewer prints unchanged, and an empty part prints as an empty
                // line.
                while( string1.Length>size)
                {
                    string half = string1.Substring(0, size);
                    string1 = string1.Substring(size);
                    PR.AddLine(half);
                }

                PR.AddLine(string1);
            }
            //--------------

            if (forCars)
            {
                // ShowDialog is modal, so Print does not continue until the preview window is
                // closed.
                printPreviewDialog1.Height = 700;
                printPreviewDialog1.Width = 700;
                printPreviewDialog1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                printPreviewDialog1.Document = PR;
                printPreviewDialog1.ShowDialog();
            }
            else
            {
                PR.Print();
            }
            // Disposal happens only after the modal preview has closed or the direct print has
            // returned.
            PR.Dispose();
        }


    }
}
