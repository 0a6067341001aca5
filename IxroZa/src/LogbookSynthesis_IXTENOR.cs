/*
 * Exports logbook movements for a user-chosen synthesis type and date period. SyntheseIxtenor asks
 * for the type and the period, then turns the chosen end day into an exclusive upper bound.
 * Entries and exits are read with one SQL query into an Excel sheet in the EXPORT folder. The
 * inventory export keeps the latest inventory logbook line per reference and writes it as
 * fixed-width text files of at most 300 lines each. All database access goes through the inherited
 * m_GSM connection, which is opened and closed around each query.
 */
using TelneRo;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroZa
{
    public class LogbookSynthesis_IXTENOR : LogbookSynthesis_Specific
    {
        #region Types

        /// <summary>
        /// The enum members are offered as the radio choices of the selection dialog, so their
        /// names are the labels the user sees.
        /// </summary>
        private enum IxtenorSyntheseTypes
        {
            Entrées = 0,
            Sorties = 1,
            Inventaire = 2,
        }

        #endregion

        #region Constructor

        public LogbookSynthesis_IXTENOR()
        {
        }

        #endregion

        #region Common

        /// <summary>
        /// Cancelling either dialog ends the method with nothing exported.
        /// </summary>
        public void SyntheseIxtenor()
        {
            FendatraSelectForm selectForm = new FendatraSelectForm();
            selectForm.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            selectForm.SetRadio();
            selectForm.SetEnumChoices<IxtenorSyntheseTypes>();
            selectForm.ShowDialog();
            if (selectForm.DialogResult == DialogResult.Cancel)
                return;

            IxtenorSyntheseTypes synthesisType = selectForm.GetSelectedEnum<IxtenorSyntheseTypes>();

            FendatraDatePicker datePicker = new FendatraDatePicker();
            datePicker.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            datePicker.Set("Date des mouvements ?", "Sélection de date");
            datePicker.SetPeriod();
            datePicker.ShowDialog();
            if (datePicker.DialogResult == DialogResult.Cancel)
                return;

            DateTime begin = datePicker.GetDate().Date;
            // The end is moved to midnight after the last chosen day, so that day is fully inside
            // the range. Choosing days 3 to 5 gives a begin of day 3 at 00:00 and an end of day 6
            // at 00:00.
            DateTime end = datePicker.GetDateEnd().Date.AddDays(1);

            switch (synthesisType)
            {
                case IxtenorSyntheseTypes.Entrées:
                case IxtenorSyntheseTypes.Sorties:
                    SynthesisInputOutput(begin, end, synthesisType);
                    break;
                case IxtenorSyntheseTypes.Inventaire:
                    SynthesisInventory(begin, end);
                    break;
            }
        }

        /// <summary>
        /// Expects the exclusive end from SyntheseIxtenor and steps back one day to get the last
        /// chosen day. A single day gives "yyyy_MM_dd"; a longer period gives
        /// "yyyy_MM_dd_au_yyyy_MM_dd".
        /// </summary>
        private string GetPeriodSuffix(DateTime begin, DateTime end)
        {
            string period = begin.ToString("yyyy_MM_dd");
            if (begin != end.AddDays(-1))
                period += "_au_" + end.AddDays(-1).ToString("yyyy_MM_dd");

            return period;
        }

        #endregion

        #region Input / Output

        /// <summary>
        /// Entries and exits share one query and differ only in the type filter, the constant
        /// movement code, the file name, and the sign of the quantity. Exits negate Mouvement.
        /// </summary>
        private void SynthesisInputOutput(DateTime begin, DateTime end, IxtenorSyntheseTypes exportType)
        {
            string logType = "";
            string movementCode = "";
            string fileName = "";
            string quantityField = "";

            switch (exportType)
            {
                case IxtenorSyntheseTypes.Entrées:
                    logType = "Entree";
                    movementCode = "262";
                    fileName = "ENTREES";
                    quantityField = "l.Mouvement";
                    break;
                case IxtenorSyntheseTypes.Sorties:
                    logType = "Sortie";
                    movementCode = "261";
                    fileName = "SORTIES";
                    quantityField = "-l.Mouvement";
                    break;
                default:
                    return;
            }

            // The eight selected columns must stay in the same order as colNames, because rows are
            // rebuilt by counting values.
            string query = "SELECT c.Pays AS Plant, l.Dates, l.Affaire AS Operateur, '" + movementCode + "' AS CodeMouvement, c.Poste AS CentreCout, l.Client AS OrdreInterne, l.Reference AS CodeArticle, " + quantityField + " As Quantite";
            query += " FROM t_journal AS l LEFT JOIN t_clients AS c ON c.Societe = l.Client";
            query += " WHERE Dates " + SqlTools.DateRangeSQL(begin, end) + " AND l.Type LIKE '%" + logType + "%' ORDER BY l.ID DESC";

            string directory = Environment.CurrentDirectory + "\\EXPORT\\";
            FendatraFile.CreateDirectoryIfNotExists(directory);

            fileName += "_" + GetPeriodSuffix(begin, end) + ".xlsx";
            string filePath = directory + fileName;

            List<string> colNames = new List<string>() { "Plant", "Date", "Operateur", "Code Mouvement", "Centre Cout", "Ordre Interne", "Code Art.", "Qté" };

            m_GSM.Open();
            // ExecuteReader returns every value of every row as one flat list, so each run of
            // eight values is one row.
            List<object> results = m_GSM.ExecuteReader(query);
            m_GSM.Close();

            if (!Tools.IsValidList(results))
            {
                MessageBox.Show("Rien à exporter");
                return;
            }

            int colCount = colNames.Count;
            // A count that is not a multiple of the column count means the rows cannot be split,
            // so nothing is written.
            if (results.Count % colCount != 0)
            {
                MessageBox.Show("Erreur de récupération de données");
                return;
            }

            int retVal = 0;
            // An existing export for the same type and period is deleted first. If it cannot be
            // deleted, for example because it is open, the export stops.
            if (System.IO.File.Exists(filePath))
            {
                retVal = FendatraFile.DeleteFile(filePath);
                if (retVal != 0)
                {
                    MessageBox.Show("Impossible de remplacer le fichier " + fileName + ", vérifiez si il n'est pas ouvert...");
                    return;
                }
            }

            CExcelDoc doc = new CExcelDoc();
            retVal = doc.CreateExcelFile(fileName, directory);
            retVal = doc.OpenExcelDocument(filePath);

            // Row 1 holds the headers, and each result row goes on the next sheet row starting at
            // row 2.
            int row = 1;
            int col = 1;
            foreach (string colName in colNames)
                doc.Write2(row, col++, colName);

            for (int i = 0; i < results.Count; i += colCount)
            {
                List<object> line = results.GetRange(i, colCount);
                row++;
                col = 1;
                for (int j = 0; j < line.Count; j++)
                {
                    // Value 1 is l.Dates and is written as a short date in the current culture;
                    // the other values are written as text.
                    if (j == 1)
                    {
                        DateTime date = Tools.ConvToDate(line[j]);
                        doc.Write2(row, col++, Tools.ConvToString(date.ToString("d")));
                    }
                    else
                        doc.Write2(row, col++, Tools.ConvToString(line[j]));
                }
            }

            retVal = doc.CloseExcelDocument(false);

            var dial = Local.MyQuestion(new Form(), "Fichier généré avec succès.\r\nOuvrir le fichier ?");
            if (dial)
                Tools.Launcher(filePath);
        }

        #endregion

        #region Inventory

        private void SynthesisInventory(DateTime begin, DateTime end)
        {
            // MAX(Id) grouped by Reference keeps only the highest-id inventory line per reference
            // inside the period.
            string query = "SELECT MAX(Id) FROM t_journal WHERE Type LIKE '%Inv%' AND Dates " + SqlTools.DateRangeSQL(begin, end) + " GROUP BY Reference";

            m_GSM.Open();
            List<object> ids = m_GSM.ExecuteReader(query);
            m_GSM.Close();

            if (!Tools.IsValidList(ids))
            {
                MessageBox.Show("Aucune donnée à exporter");
                return;
            }

            List<CLogbook> logLines = new List<CLogbook>();
            m_GSM.Open();
            // Each id is fetched separately on one open connection; ids that return no logbook
            // line are skipped.
            foreach (object idValue in ids)
            {
                int id = Tools.ConvToInt(idValue);
                CLogbook logLine = m_GSM.GetLogbookById(id);
                if (logLine != null)
                    logLines.Add(logLine);
            }
            m_GSM.Close();

            if (!Tools.IsValidList(logLines))
            {
                MessageBox.Show("Erreur à la récupération des données du journal");
                return;
            }

            GenerateInventoryTextFile(logLines, begin, end);
        }

        /// <summary>
        /// Splits the lines into files of at most 300 lines. The names use 1-based positions: 650
        /// lines give _Lignes_1à300, _Lignes_301à600 and _Lignes_601à650. A file with the same name
        /// is overwritten.
        /// </summary>
        private void GenerateInventoryTextFile(List<CLogbook> logLines, DateTime begin, DateTime end)
        {
            int maxLinesPerFile = 300;
            string fileName = "INVENTAIRE";
            string directory = Environment.CurrentDirectory + "\\EXPORT\\";
            FendatraFile.CreateDirectoryIfNotExists(directory);

            fileName += "_" + GetPeriodSuffix(begin, end);
            string extension = ".txt";
            string basePath = directory + fileName;

            int total = logLines.Count;
            int done = 0;
            while (done < total)
            {
                int count = total - done;
                if (count > maxLinesPerFile)
                    count = maxLinesPerFile;

                List<CLogbook> part = logLines.GetRange(done, count);
                string filePath = basePath + "_Lignes_" + (done + 1).ToString() + "à" + (done + count).ToString() + extension;

                var sw = new System.IO.StreamWriter(filePath);
                foreach (CLogbook logLine in part)
                {
                    string line = GetTxtInventoryLine(logLine);
                    if (Tools.IsValidString(line))
                        sw.WriteLine(line);
                }
                sw.Close();

                done += part.Count;
            }

            var dial = Local.MyQuestion(new Form(), "Fichier(s) généré avec succès.\r\nOuvrir le dossier ?");
            if (dial)
                Tools.Launcher(directory);
        }

        /// <summary>
        /// Builds one fixed-width record by joining padded fields with no separator; with short
        /// values the line is 167 characters. PadRight does not truncate, so a longer quantity
        /// shifts every later field, and a reference longer than 18 characters lengthens the line.
        /// </summary>
        private string GetTxtInventoryLine(CLogbook logLine)
        {
            DateTime date = Tools.ConvToDate(logLine.Dates);
            List<string> fields = new List<string>();

            // The first field uses the day of export, not the movement date; "INV" plus eight
            // digits is padded to 12 characters.
            fields.Add(("INV" + DateTime.Now.ToString("ddMMyyyy")).PadRight(12));
            fields.Add("MI10".PadRight(20));
            fields.Add(" ");
            fields.Add(" ");
            fields.Add("1301".PadRight(4));
            fields.Add(new string(' ', 16));
            fields.Add(date.ToString("yyyyMMdd").PadRight(8));
            fields.Add(date.ToString("yyyyMMdd").PadRight(8));
            fields.Add(date.ToString("yyyyMMdd").PadRight(8));
            fields.Add(date.ToString("yyyyMMdd").PadRight(8));
            fields.Add(new string(' ', 4));
            fields.Add(new string(' ', 10));
            fields.Add(new string(' ', 3));
            fields.Add("1030".PadRight(4));
            fields.Add(new string(' ', 10));
            // A zero quantity sets this flag to "X" and leaves the quantity field blank; any other
            // quantity leaves the flag blank and writes the number.
            fields.Add(logLine.Quantite == 0 ? "X" : " ");
            fields.Add("EA".PadRight(3));
            fields.Add((logLine.Quantite == 0 ? "" : logLine.Quantite.ToString()).PadRight(17));
            fields.Add(" ");
            fields.Add(new string(' ', 10));
            fields.Add(logLine.Reference.PadRight(18));

            return string.Join("", fields);
        }

        #endregion
    }
}
