/*
 * Client-specific tools for DRATATRO. They cover per-client Excel stock and daily reception
 * reports, a CSV export of new LORSATRO journal entries queued as an EDI record, SFTP transfers to
 * the Dratatro folder, and a change to the output date of every journal line of one basket.
 * SyntheseDratatro is the menu that dispatches to the report and export paths. Every method shares
 * the LibGSM given to the constructor and opens and closes it around its own batch of queries. The
 * Excel reports copy a template into DOC, replace its § placeholders and write one row per item,
 * starting at the data cell set in the BORDEREAU print parameters.
 */
using TelneRo;
using BeldaTro;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroZa
{
	public class Specifique_DRATATRO
	{
        /// <summary>
        /// Shared connection, opened and closed by each method around its queries rather than held
        /// open between calls.
        /// </summary>
        private LibGSM m_GSM;

        public Specifique_DRATATRO(LibGSM gsm)
        {
            this.m_GSM = gsm;
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal. Backslashes are doubled first,
        /// then quotes are doubled, so O'Br\x becomes O''Br\\x. A null input is returned as null,
        /// and concatenating it into the query then adds nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        #region Synthèse
        /// <summary>
        /// Offers the choices of DratatroSyntheseTypes as radio buttons. Cancel returns without
        /// running anything.
        /// </summary>
        public void SyntheseDratatro()
        {
            FendatraSelectForm select = new FendatraSelectForm();
            select.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            select.SetEnumChoices<DratatroSyntheseTypes>();
            select.SetRadio();
            select.ShowDialog();
            if(select.DialogResult == DialogResult.Cancel)
                return;

            switch (select.GetSelectedEnum<DratatroSyntheseTypes>())
            {
                case DratatroSyntheseTypes.Stocks_clients: GenerateStockAllClients(); break;
                case DratatroSyntheseTypes.Receptions: GenerateInputsDayAllClients(); break;
                // Facturation and EDI_Reception_Lorsatro both run the same LORSATRO EDI export.
                case DratatroSyntheseTypes.Facturation: case DratatroSyntheseTypes.EDI_Reception_Lorsatro: EDIReceptionLorsatro(); break;
            }
        }

        private enum DratatroSyntheseTypes
        {
            Stocks_clients,
            Receptions,
            Facturation,
            EDI_Reception_Lorsatro,
        }

        /// <summary>
        /// Lists every distinct Famille in t_produits as a client and puts the pseudo-entry TOUS at
        /// the top. Choosing TOUS builds one stock file per client, skipping empty names and the
        /// TOUS entry itself.
        /// </summary>
        private void GenerateStockAllClients()
        {
            string sql = "SELECT DISTINCT Famille FROM t_produits ORDER BY Famille";
            m_GSM.Open();
            List<object> ret = m_GSM.ExecuteReader(sql);
            m_GSM.Close();
            if (!Tools.IsValidList(ret))
            {
                MessageBox.Show("Erreur à la récupération des clients");
                return;
            }
            List<string> presta = Tools.ConvObjListToStringList(ret);
            presta.Insert(0, "TOUS");
            FendatraSelectCombo select = new FendatraSelectCombo();
            select.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            select.Set(presta, "Pour quel client ?", "Choix du client");
            select.ShowDialog();
            string client = select.GetString(false);
            // A cancelled dialog or an empty choice ends the method without generating anything.
            if (select.DialogResult == DialogResult.Cancel || !Tools.IsValidString(client))
                return;
            if (client == "TOUS")
            {
                foreach (string c in presta)
                {
                    if (!Tools.IsValidString(c) || c == "TOUS")
                        continue;
                    GenerateStockOneClient(c);
                }
            }
            else
                GenerateStockOneClient(client);
        }

        /// <summary>
        /// Writes one Excel stock report for a client from all products of that Famille. An empty
        /// or failed product query shows a message, and no file is created.
        /// </summary>
        private void GenerateStockOneClient(string client)
        {
            m_GSM.Open();
            List<CProduct> lst = m_GSM.GetAllProductsByFamilly(client);
            m_GSM.Close();
            if (!Tools.IsValidList(lst))
            {
                MessageBox.Show("Erreur à la récupération des produits pour le client " + client);
                return;
            }

            string modele = "DratatroStock.xlsx";
            string file = modele;
            // The output name holds today's date and the client, e.g.
            // DratatroStock_2024-03-05_ACME.xlsx; generating twice on the same day targets the same
            // file.
            string suffixe = "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + client;
            file = file.Replace(".xlsx", suffixe + ".xlsx");
            file = Environment.CurrentDirectory + "\\DOC\\" + file;

            ExpeRecepPrintClass printer = new ExpeRecepPrintClass();

            CPrintParams printParams = new CPrintParams();
            // BORDEREAU supplies whether the document is shown (SHOW) and the first data row and
            // column (Y_DATA, X_DATA).
            printParams.LoadParams("BORDEREAU");

            // A null document ends the method silently, with no message.
            CExcelDoc document = printer.CreateDocument(modele, file);
            if (document == null)
                return;
            document.ShowDocument(printParams.SHOW);

            document.Replace2("§SOCIETE2§", client, true);
            document.Replace2("§DATE§", DateTime.Now.ToString("d"), true);

            // One row per product, starting at Y_DATA. Each row fills eight consecutive columns
            // from X_DATA, with the post-increment moving right after each write; X_DATA 2 fills
            // columns 2 to 9.
            int ypos = printParams.Y_DATA;
            foreach (CProduct p in lst)
            {
                int xpos = printParams.X_DATA;
                document.Write2(ypos, xpos++, p.Reference);
                // Ref[0] is written as a date and Ref[1] as text, so both entries must exist on
                // every product.
                document.WriteDate(ypos, xpos++, Tools.ConvToDate(p.Ref[0]));
                document.Write2(ypos, xpos++, p.Designation);
                document.Write2(ypos, xpos++, p.Ref[1]);
                document.WriteDate(ypos, xpos++, p.ProprieteDate);
                document.WriteDecimal(ypos, xpos++, p.Mini);
                document.WriteDecimal(ypos, xpos++, p.PTV);
                document.Write2(ypos, xpos++, p.Emplacement);
                ypos++;
            }

            document.CloseExcelDocument(false);
        }

        /// <summary>
        /// Asks for a day, then lists only the clients with at least one Entree line in t_journal
        /// within that day's range, which runs from its midnight to the next midnight. TOUS expands
        /// to every listed client, as in the stock report.
        /// </summary>
        private void GenerateInputsDayAllClients()
        {
            FendatraDatePicker dtp = new FendatraDatePicker();
            dtp.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            dtp.ShowDialog();
            DateTime date = dtp.GetDate();
            if (dtp.DialogResult == DialogResult.Cancel)
                return;

            string sql = "SELECT DISTINCT Famille FROM t_journal WHERE Type = 'Entree' AND Dates " + SqlTools.DateRangeSQL(date.Date, date.AddDays(1).Date) + " ORDER BY Famille";

            m_GSM.Open();
            List<object> ret = m_GSM.ExecuteReader(sql);
            m_GSM.Close();

            // An empty result means no input that day, so a message names the date and the method
            // stops.
            if (!Tools.IsValidList(ret))
            {
                MessageBox.Show("Aucune entrée le " + date.ToString("d"));
                return;
            }
            List<string> presta = Tools.ConvObjListToStringList(ret);
            presta.Insert(0, "TOUS");
            FendatraSelectCombo select = new FendatraSelectCombo();
            select.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            select.Set(presta, "Pour quel client ?", "Choix du client");
            select.ShowDialog();
            string client = select.GetString(false);
            if (select.DialogResult == DialogResult.Cancel || !Tools.IsValidString(client))
                return;
            if (client == "TOUS")
            {
                foreach (string c in presta)
                {
                    if (!Tools.IsValidString(c) || c == "TOUS")
                        continue;
                    GenerateInputsDayOneClient(c, date);
                }
            }
            else
                GenerateInputsDayOneClient(client, date);
        }

        /// <summary>
        /// Logique :
        /// 1) Récup tous les ID des lignes entrées du jour + les refs associées
        /// 2) Pour chaque id récupéré, récupérer la dernière ligne journal (entrée initiale ou ligne modif) + sa ref
        /// </summary>
        private void GenerateInputsDayOneClient(string client, DateTime date)
        {
            // Per reference, takes the highest journal Id among that day's Entree and Modif lines
            // of the client. The subquery keeps only references that had an Entree that day, so
            // the latest line, whether the original input or a later change, represents each
            // reference.
            string sql = "SELECT MAX(Id), reference FROM t_journal";
            sql += " WHERE Dates " + SqlTools.DateRangeSQL(date.Date, date.AddDays(1).Date);
            sql += " AND (Type = 'Entree' OR Type = 'Modif') AND Famille = '" + EscapeSql(client) + "'";
            // Liste des IDs des champs dont les refs coincident avec les entrées de ce jour là
            sql += " AND reference IN (";
            sql += " SELECT DISTINCT reference FROM t_journal";
            sql += " WHERE Dates " + SqlTools.DateRangeSQL(date.Date, date.AddDays(1).Date);
            sql += " AND Type = 'Entree' AND Famille = '" + EscapeSql(client) + "')";
            sql += " GROUP BY reference";

            List<CLogbook> lstToExport = new List<CLogbook>();
            m_GSM.Open();
            List<Object> lst = m_GSM.ExecuteReader(sql);
            // Each result row comes back flattened as two objects (Id, reference), so the count
            // must be even. Three references give six objects, and the Ids are at indexes 0, 2 and
            // 4. An odd count is handled like an empty one.
            if (!Tools.IsValidList(lst) || (lst.Count % 2) != 0)
            {
                m_GSM.Close();
                MessageBox.Show("Aucune trace récupérée dans le journal");
                return;
            }

            for (int i = 0; i < lst.Count; i += 2)
            {
                // Ids whose journal line cannot be loaded are dropped and give no row in the
                // report.
                CLogbook line = m_GSM.GetLogbookById(Tools.ConvToInt(lst[i]));
                if (line != null)
                    lstToExport.Add(line);
            }
            m_GSM.Close();

            string modele = "DratatroReception.xlsx";
            string file = modele;
            // The file name carries the chosen day rather than today, so rerunning the same day
            // and client targets the same file.
            string suffixe = "_" + date.ToString("yyyy-MM-dd") + "_" + client;
            file = file.Replace(".xlsx", suffixe + ".xlsx");
            file = Environment.CurrentDirectory + "\\DOC\\" + file;
            ExpeRecepPrintClass printer = new ExpeRecepPrintClass();
            CPrintParams printParams = new CPrintParams();
            printParams.LoadParams("BORDEREAU");
            CExcelDoc document = printer.CreateDocument(modele, file);
            if (document == null)
                return;
            document.ShowDocument(printParams.SHOW);
            document.Replace2("§SOCIETE2§", client, true);
            document.Replace2("§DATE§", date.ToString("d"), true);
            int ypos = printParams.Y_DATA;
            foreach (CLogbook log in lstToExport)
            {
                int xpos = printParams.X_DATA;
                document.Write2(ypos, xpos++, log.Reference);
                // Only the day part of the journal timestamp is kept in this column.
                document.WriteDate(ypos, xpos++, Tools.ConvToDate(log.Dates).Date);
                document.Write2(ypos, xpos++, log.Designation);
                document.Write2(ypos, xpos++, log.Ref3);
                document.WriteDate(ypos, xpos++, Tools.ConvToDate(log.ProprieteDate).Date);
                document.WriteDecimal(ypos, xpos++, (decimal)log.Mini);
                // Value column is unit price times count: PUV 2.5 with Mini 4 writes 10.
                document.WriteDecimal(ypos, xpos++, (decimal)(log.PUV * log.Mini));
                document.Write2(ypos, xpos++, log.Emplacement);
                ypos++;
            }
            document.CloseExcelDocument(false);
        }
        
		/// <summary>
		/// Exports LORSATRO entries newer than the last exported Id. The saved marker only moves
		/// forward once the EDI row is inserted, so a failed insert leaves the same lines to be
		/// exported on the next run.
		/// </summary>
		private void EDIReceptionLorsatro()
		{
			string infoName = "EdiLorsatroLastReceptionId.txt";
			// lastNb is the persisted highest journal Id already exported; only Entree lines of
			// LORSATRO with a larger Id are selected.
			int lastNb = Persistant2.GetInt(infoName);
			string sql = "SELECT Id FROM t_journal WHERE id > " + lastNb.ToString() + " AND Famille = 'LORSATRO' AND Type = 'Entree'";
			m_GSM.Open();
			List<object> lstIds = m_GSM.ExecuteReader(sql);
			// The new marker is the highest Id among the listed lines.
			int maxID = lastNb;
			m_GSM.Close();
			if(!Tools.IsValidList(lstIds))
			{
				MessageBox.Show("Aucune nouvelle donnée à exporter");
				return;
			}
			
			// The export counter is read but not used in the file; it is only incremented below
			// after a successful insert.
			string factureNumber = "EdiLorsatroLastReceptionNumber.txt";
			int nbFacture = Persistant2.GetInt(factureNumber);

			List<CLogbook> lstLogsToExport = new List<CLogbook>();

			m_GSM.Open();
			//Récup toutes les lignes journal concernées
			foreach(object idline in lstIds)
			{
				int id = Tools.ConvToInt(idline);
				// maxID is raised before the null check, so an Id whose line cannot be loaded
				// still moves the marker forward once the export succeeds.
				maxID = Math.Max(maxID, id);
				CLogbook logLine = m_GSM.GetLogbookById(id);
				if(logLine == null)
					continue;
				lstLogsToExport.Add(logLine);
			}
			m_GSM.Close();

			// If none of the Ids loaded, nothing is written and the marker stays where it was.
			if(!Tools.IsValidList(lstLogsToExport))
			{
				MessageBox.Show("Erreur à la récupération des données du journal");
				return;
			}

			List<string> content = new List<string>();
			//Passer les lignes en lignes EDI
			foreach(CLogbook logline in lstLogsToExport)
			{
				// A line that converts to an empty string is left out of the CSV.
				string csvLine = GetCSVReceptionLineFromLogLine(logline);
				if(Tools.IsValidString(csvLine))
					content.Add(csvLine);
			}

			// The file name is fixed, so every run overwrites rdratatro.csv in the EDI sent folder
			// before it is queued.
			string fileName = "rdratatro.csv";
			string fileNameAndPath = UC_EDI.m_FolderSent + "\\" + fileName;
			FendatraFile.ListToFile(content, fileNameAndPath);

			// The comment states the Id range covered: with lastNb 120 and maxID 135 it reads
			// "(lignes journal de 121 à 135)". The lower bound is lastNb plus one, not the
			// smallest Id actually found.
			string comment = " (lignes journal de " + (lastNb + 1).ToString() + " à " + maxID.ToString() + ")";
			CEdi ediline = new CEdi();
			ediline.status = CEdi.TO_SEND;
			ediline.name = fileName;
			ediline.link = fileNameAndPath;
			// The queued EDI row stores the file content as read back from disk, as well as its
			// path.
			ediline.fileContent = FendatraFile.FileToString(fileNameAndPath);
			ediline.comment = comment;

			m_GSM.Open();
			int ret = 0;
			ret = m_GSM.InsertEDI(ediline);
			m_GSM.Close();

			string message = "Fichier prêt. Consulter les EDI pour envoyer";
			// On failure the CSV stays on disk, but neither persisted counter changes, so the next
			// run selects the same lines again.
			if (ret != 0)
			{
				message = "Erreur insertion dans EDI. Recommencez l'opération";
			}
			else
			{
				Persistant2.Set(infoName, maxID.ToString());
				Persistant2.Add(factureNumber, 1);
			}
			MessageBox.Show(message);
		}

		/// <summary>
		/// Ressort une ligne au format de la compta, à partir d'une ligne du journal
		/// </summary>
		private string GetCSVReceptionLineFromLogLine(CLogbook logbookLine)
		{
			// Builds one CSV row of 21 columns in a fixed order. Unused columns are empty strings,
			// and three columns hold constant codes. Dates and Designation are cut before their
			// first space, so only their leading part is kept. The full Dates value is repeated as
			// the last column. The shelf-life date is formatted dd/MM/yyyy.
			List<string> content = new List<string>()
			{
				TelneRo.Tools.CutStringBefore( logbookLine.Dates, " "),	//date du mouvement
				TelneRo.Tools.CutStringBefore( logbookLine.Designation, " "),		//commentaire
				"",	//folio
				"",	//section
				"",	//sens
				logbookLine.Type,	//famille champ 3 type
				logbookLine.Ref7, //compte comptable
				"",	//contre-partie
				"",	//type d'écriture
				logbookLine.Mini.ToString(),	//montant
				logbookLine.Ref4,	//libellé
				"",	//filler
				"Fxxxxxx",	//centre frais
				"DRATATRO",	//centre production
				logbookLine.ProprieteDate.ToString("dd/MM/yyyy"),	//date duree de vie
				logbookLine.Ref3,	//op
				"LORSATRO826",	//code fournisseur
				"",	//Num AR
				"",	//Nb colis
				"",	//Palettes EUR
				logbookLine.Dates	//date
			};

			return FendatraFile.MakeCSVLineFromList(content);
		}

		/// <summary>
		/// Lists the files in the remote Dratatro folder over a new SFTP connection built from the
		/// CConfig settings.
		/// </summary>
		public List<string> CheckFilesFromFTP(string localFolder)
		{
			FendatraSFTP ftpConnection = new FendatraSFTP(CConfig.SFTP_URL, CConfig.SFTP_USER);
			ftpConnection.SetPassword(CConfig.SFTP_PASSWORD);
			ftpConnection.SetPort(CConfig.SFTP_PORT);
			return ftpConnection.GetFileNamesFromFTP("Dratatro");
		}

		/// <summary>
		/// Downloads the remote Dratatro files into localFolder. Any nonzero result from the
		/// download gives null instead of a list of local paths.
		/// </summary>
		public List<string> DownloadFilesFromFTP(string localFolder)
		{
			FendatraSFTP ftpConnection = new FendatraSFTP(CConfig.SFTP_URL, CConfig.SFTP_USER);
			ftpConnection.SetPassword(CConfig.SFTP_PASSWORD);
			ftpConnection.SetPort(CConfig.SFTP_PORT);
			int ret = ftpConnection.DownloadFilesFromFTP("Dratatro", localFolder);
			if(ret != 0)
				return null;
			return ftpConnection.GetDownloadedFilesLocalLinks();
		}

		/// <summary>
		/// Uploads one file to /Dratatro over a new connection. A nonzero result is shown to the
		/// user with the connection's error text and also returned to the caller.
		/// </summary>
		public int SendFileToFTP(string fileNameAndPath)
		{
			FendatraSFTP ftpConnection = new FendatraSFTP(CConfig.SFTP_URL, CConfig.SFTP_USER);
			ftpConnection.SetPassword(CConfig.SFTP_PASSWORD);
			ftpConnection.SetPort(CConfig.SFTP_PORT);
			//ret = 0 => OK
			int ret = ftpConnection.SendFileToFTP(fileNameAndPath, "/Dratatro");
			if(ret != 0)
				MessageBox.Show(ftpConnection.m_ErrorMsg);
			return ret;
		}
		#endregion

		#region Modif date panier
		/// <summary>
		/// Moves every journal line of one basket output to another day. The user must select
		/// exactly one row, and that row must be a Sortie whose commentaire contains Panier_.
		/// </summary>
		public void ModifCartOutputDate(DataGridView dgv)
		{
			if (dgv.SelectedRows.Count == 0)
			{
				MessageBox.Show("Veuillez sélectionner une ligne");
				return;
			}

			if (dgv.SelectedRows.Count > 1)
			{
				MessageBox.Show("Veuillez sélectionner une seule ligne");
				return;
			}

			DataGridViewRow selected = DGV.DGV_GetSelectedRow(dgv);
			if (selected == null)
				return;

			string type = Tools.ConvToString(selected.Cells["type"].Value);
			if (type != "Sortie")
			{
				MessageBox.Show("La ligne doit être une sortie");
				return;
			}

			string comment = Tools.ConvToString(selected.Cells["commentaire"].Value);
			if (!comment.Contains("Panier_"))
			{
				MessageBox.Show("Veuillez sélectionner une ligne de sortie panier");
				return;
			}

			bool q = Local.MyQuestion(new Form(), "Modifier la date de sortie pour le panier " + comment, false);
			if (!q)
				return;

			FendatraDatePicker newDateWindow = new FendatraDatePicker();
			newDateWindow.Set("Nouvelle date pour le panier", "Selection de date");
			newDateWindow.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
			newDateWindow.ShowDialog();

			if (newDateWindow.DialogResult == DialogResult.Cancel)
				return;

			// The old and new values are compared as days only, so choosing the same day with a
			// different time is still rejected.
			DateTime oldDate = Tools.ConvToDate(selected.Cells["dates"].Value).Date;
			DateTime newDate = newDateWindow.GetDate().Date;
			if(oldDate == newDate)
			{
				MessageBox.Show("La nouvelle date choisie est identique à l'ancienne");
				return;
			}
			// Keeps each line's time of day and replaces only its date. The old day is appended to
			// the comment as " (Ancien yyyy-MM-dd)". Every t_journal row whose Commentaire equals
			// the selected comment exactly is updated, so all lines of that basket move together,
			// and they all carry the new comment afterwards.
			string sql = "UPDATE t_journal SET Dates = CONCAT(" + ZentaLin.LibSQL.DateToSQL(newDate, 'X') + ", ' ', TIME(Dates))";
			sql += ", Commentaire = CONCAT(Commentaire, ' (Ancien ', '" + oldDate.ToString("yyyy-MM-dd") + "', ')')";
			sql += " WHERE Commentaire = '" + EscapeSql(comment) + "'";

			m_GSM.Open();
			int ret = m_GSM.NonQuery(sql);
			m_GSM.Close();

			// A nonzero result is passed to m_GSM.Error; a zero result confirms the change to the
			// user.
			if (ret != 0)
				m_GSM.Error(ret);
			else
				MessageBox.Show("Modification effectuée");
		}
		#endregion
			}
}
