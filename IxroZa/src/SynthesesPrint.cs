/*
 * Builds an Excel summary of box counts per picker and per team for a date range. Set must run
 * first: it stores the range, the database object and the colours, rewrites the Client column of
 * the matching journal rows to the client's Societe_Nom_Prenom, and builds the box-count query in
 * m_Req. Synthesis_VERGERS then loads each team and its pickers from t_clients and shows two modal
 * grids, one for team hours and one for team membership, whose handlers change m_Teams. GetBoxes
 * adds the box totals to those team pickers, and WritePickerLines writes one summary sheet plus
 * one sheet per team. All cell positions come from the shared m_X/m_Y cursor.
 */
using System;
using System.Collections.Generic;
using TelneRo;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TaltalixLib;
using System.Linq;
using BeldaTro;
using System.IO;

namespace IxroZa
{
    /// <summary>
    /// Plain holder of four public string fields and an empty constructor; it has no behaviour of
    /// its own.
    /// </summary>
    public class CObjectPrivonex
    {
        public string reference;
        public string qte;
        public string row;
        public string col;

        public CObjectPrivonex()
        {

        }

    }
    /// <summary>
    /// Synthèse des caisses des cueilleurs par équipe
    /// </summary>
    public class LogbookSynthesis_VERGERS : LogbookPrint
    {
        /// <summary>
        /// Position X de départ du tableau
        /// </summary>
        private readonly int m_DefX = CConfig.GetIntValue("SYNTHESE", "X_BORDEREAU_DATA", 1);
        /// <summary>
        /// Column cursor that advances as cells are written; every row and every totals row resets
        /// it to m_DefX.
        /// </summary>
        private int m_X = CConfig.GetIntValue("SYNTHESE", "X_BORDEREAU_DATA", 1);

        /// <summary>
        /// Position Y de départ du tableau
        /// </summary>
        private readonly int m_DefY = CConfig.GetIntValue("SYNTHESE", "Y_BORDEREAU_DATA", 13);
        /// <summary>
        /// Row cursor shared across calls: on the summary sheet it keeps growing across all teams
        /// and ends on the totals row, and each team sheet resets it to m_DefY.
        /// </summary>
        private int m_Y = CConfig.GetIntValue("SYNTHESE", "Y_BORDEREAU_DATA", 13);

        /// <summary>
        /// My DataGridView
        /// </summary>
        private DataGridView m_TeamsDGV = new DataGridView();
        /// <summary>
        /// Grid of the hours dialog; ValidHours reads the edited rows back from it after the user
        /// clicks Valider.
        /// </summary>
        private DataGridView m_HoursDGV = new DataGridView();

        /// <summary>
        /// Division en équipes des cueilleurs
        /// </summary>
        private List<CTeam> m_Teams = new List<CTeam>();
        /// <summary>
        /// Pickers aggregated by matricule in GetBoxes, each holding the box total for every
        /// barcode that shares that matricule.
        /// </summary>
        private List<CPicker> m_Pickers = new List<CPicker>();


        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Box-count query built by SetRefreshReq from the dates clamped in Set, and run later by
        /// GetBoxes.
        /// </summary>
        private string m_Req = "";

        /// <summary>
        /// Set only when t_clients has no team, alongside return code 99.
        /// </summary>
        public string m_Error = "";
        /// <summary>
        /// Shared by both dialogs: reset when each dialog opens and set only by the Annuler
        /// handler, so closing a window another way counts as success.
        /// </summary>
        private bool m_Abort = false;
        private LibGSM m_GSM;
        private Color m_BackColor;
        private Color m_BtnColor;
        private Color m_ForeColor;


        /// <summary>
        /// A team keyed by its Societe value; Hours comes from the hours dialog and nbBoxes
        /// accumulates the boxes of its pickers in GetBoxes.
        /// </summary>
        public class CTeam
        {
            public string Name { get; set; }
            public decimal Hours { get; set; }
            public List<CPicker> PickersList { get; set; }
            public decimal nbBoxes { get; set; }
        }

        /// <summary>
        /// FullName is the composite name string, Matricule the key that matches journal totals,
        /// and SetNamesPicker fills LastName/FirstName from FullName.
        /// </summary>
        public class CPicker
        {
            public string FullName { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Matricule { get; set; }
            public decimal Boxes { get; set; }
        }
        /// <summary>
        /// Stores the period and the UI colours, builds m_Req and tags the period's journal rows
        /// with client names; it must run before Synthesis_VERGERS, which relies on m_GSM and
        /// m_Req.
        /// </summary>
        public void Set(DateTime start, DateTime end, LibGSM sqlGSM, Color backColor, Color btnColor, Color foreColor)
        {
            m_StartDate = start;
            m_EndDate = end;


            // An inverted range, or a start before year 2000 such as an unset DateTime, is reduced
            // to the single day before m_EndDate.
            if (m_StartDate > m_EndDate)
                m_StartDate = m_EndDate.AddDays(-1);

            if (m_StartDate.Year < 2000)
                m_StartDate = m_EndDate.AddDays(-1);

            m_GSM = sqlGSM;
            // Built only after the clamping above, so the query uses the corrected start date.
            m_Req = SetRefreshReq();

            m_BackColor = backColor;
            m_BtnColor = btnColor;
            m_ForeColor = foreColor;

            // Met à jour les noms d'équipes
            string qry = "UPDATE t_journal, t_clients";
            qry += " SET ";
            // Each journal row whose Famille equals a client Sigle gets Societe, Nom and Prenom
            // joined by underscores, which is the value GetBoxes later reads as the picker name.
            qry += " t_journal.Client = t_clients.Societe & '_' & t_clients.Nom & '_' & t_clients.Prenom";
            qry += " WHERE t_clients.Sigle = t_journal.Famille";
            // The #yyyy-MM-dd# literals with BETWEEN include both end dates.
            qry += " AND Dates BETWEEN #" + m_StartDate.ToString("yyyy-MM-dd") + "# AND #" + m_EndDate.ToString("yyyy-MM-dd") + "#";

            m_GSM.Open();
            int nb = m_GSM.NonQuery(qry);
            m_GSM.Close();

            // A non-zero result from NonQuery is logged and reported as an error.
            if (nb != 0)
            {
                CLog.Trace("Erreur Synthèse VERGERS : " + m_GSM.ErrorMsg);
                m_GSM.Error();
            }

        }

        /// <summary>
        /// Counts the 'Entree' journal rows with Quantite = 1 in the period, one count per
        /// Client/Reference pair; it also stores the text in m_Req.
        /// </summary>
        private string SetRefreshReq()
        {
            m_Req = "SELECT Client, Reference, Count(ID) as Caisses FROM t_journal";
            m_Req += " WHERE";
            m_Req += " Dates BETWEEN #" + m_StartDate.ToString("yyyy-MM-dd") + "# AND #" + m_EndDate.ToString("yyyy-MM-dd") + "#";
            m_Req += " AND Type = 'Entree'";
            m_Req += " AND Quantite = 1";
            m_Req += " GROUP BY Client, Reference";
            return m_Req;
        }

        /// <summary>
        /// Runs the whole report: it loads teams, runs the two dialogs, counts boxes and writes the
        /// workbook. It returns 0 or the last sheet operation's code on success, 1 when a dialog is
        /// cancelled or a sheet cannot be selected, and 99 when no team or document is available.
        /// </summary>
        public int Synthesis_VERGERS()
        {
            int nb = 0;
            nb = m_GSM.Open();
            if (nb != 0)
            {
                m_GSM.Error();
                return nb;
            }

            // One entry per distinct Societe; each becomes a candidate team.
            List<object> l = m_GSM.ExecuteReader("SELECT DISTINCT Societe FROM t_clients");
            m_GSM.Close();

            // Without any team there is nothing to group pickers by, so the run stops with code
            // 99.
            if (l == null || l.Count == 0)
            {
                m_Error = "Aucune équipe disponible.";
                return 99;
            }

            m_GSM.Open();
            foreach (object value in l)
            {
                // Récupération des cueilleurs de l'équipe
                List<object> r = m_GSM.ExecuteReader("SELECT (Societe & '_' & Nom & '_' & Prenom) as Cueilleur, Sigle FROM t_clients WHERE Societe = '" + value.ToString().Replace("'", "''") + "'");
                CTeam team = new CTeam { Name = value.ToString() };

                // Remplissage de l'équipe avec ses cueilleurs (ainsi que les heures)
                if (r != null && r.Count > 0)
                {
                    // The reader returns a flat list of values, two per row (name, Sigle), so i++
                    // inside the body steps over the pair: for [n1, s1, n2, s2], the first pass
                    // reads n1/s1 and the second reads n2/s2.
                    for (int i = 0; i < r.Count; i++)
                    {
                        CPicker p = new CPicker() { FullName = r[i++].ToString(), Matricule = r[i].ToString() };
                        // With an empty Societe the name starts with '_', as in "_Nom_Prenom";
                        // removing it leaves the two-part form that SetNamesPicker reads as last
                        // and first name.
                        if (p.FullName.Length >= 1 && p.FullName[0] == '_')
                            p.FullName = p.FullName.Remove(0, 1);

                        if (team.PickersList == null)
                            team.PickersList = new List<CPicker>();

                        team.PickersList.Add(p);
                    }
                    // Only teams with at least one client row are kept, so every team in m_Teams
                    // starts with a non-null PickersList.
                    m_Teams.Add(team);
                }
            }
            m_GSM.Close();

            // Nombre d'heures par équipe
            if (ShowHoursForm() != 0)
                return 1;

            // Runs after the hours dialog, so a team that first appears here through an edited
            // Equipe cell keeps Hours at 0.
            if (ShowTeamsMembers() != 0)
                return 1;

            // The wait cursor stays on during the box queries and the Excel build and is set back
            // to the default just before the successful return.
            Cursor.Current = Cursors.WaitCursor;

            // Récupération du total des caisses
            GetBoxes();
            
            // Référence du document Excel
            string docName = "Synthese";
            string fileName = docName + ".xlsx";
            ExpeRecepPrintClass.m_CounterFile = docName + ".txt";
            // The counter file persists between runs, and each report takes the next number.
            TelneRo.Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int docNumber = TelneRo.Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // A counter that reads 0 still gives document number 1.
            if (docNumber == 0)
                docNumber = 1;
            // For example, counter 42 gives "<working dir>\DOC\Synthese_00042".
            string fullPath = Directory.GetCurrentDirectory() + "\\DOC\\" + docName + "_" + docNumber.ToString("00000");

            //
            // Création Bordereau Excel des résultats
            //
            CExcelDoc xlDoc = new CExcelDoc();
            // A non-zero code means the document could not be created, and m_Message may hold the
            // reason shown to the user.
            nb = xlDoc.StartExcelDocument2(fileName, fullPath, ".xlsx", false);

            if (xlDoc == null)
            {
                MessageBox.Show("Impossible de créer un document Excel. Vérifiez votre installation Microsoft Office.");
                return 99;
            }

            if (nb != 0)
            {
                string msg = "Impossible de créer " + fullPath + ".";
                if (xlDoc.m_Message != "")
                    msg += "\r\nErreur : \r\n" + xlDoc.m_Message;
                MessageBox.Show(msg);
                CLog.Trace(msg);
                return 99;
            }

            // All teams' pickers go first on the shared "Cueilleurs" sheet.
            nb = xlDoc.SetWorksheet("Cueilleurs");
            if (nb != 0)
            {
                CLog.Trace(xlDoc.m_Message);
                MessageBox.Show(xlDoc.m_Message);
                return 1;
            }

            xlDoc.Replace2("§DATE_DEBUT§", m_StartDate.ToString("dd-MM-yyyy"), false);
            // DATE_FIN prints the day before m_EndDate, and NB_JOURS the difference in days: an
            // end 7 days after the start prints "7".
            xlDoc.Replace2("§DATE_FIN§", m_EndDate.AddDays(-1).ToString("dd-MM-yyyy"), false);
            xlDoc.Replace2("§NB_JOURS§", (m_EndDate - m_StartDate).TotalDays.ToString(), false);

            // m_Y is not reset between teams, so each team's lines follow on from the previous
            // team's.
            foreach (CTeam team in m_Teams)
            {
                WritePickerLines(team, xlDoc);
            }

            // Mise à jour des formules
            m_X = m_DefX;
            // The totals go on the row just after the last picker line, which m_Y now points at.
            xlDoc.WriteExcelFormula(m_X++, m_Y, "TOTAL");
            // Counts the filled matricule cells from the first data row down to the last picker
            // line.
            xlDoc.WriteExcelFormula(m_X++, m_Y, "=COUNTA(B" + m_DefY.ToString() + ":B" + (m_Y - 1).ToString() + ")");

            m_X++; // On passe la colonne Nom
            m_X++; // On ne peut pas sommer un champs nom
            // The letters are fixed to this layout: team A, matricule B, last name C, first name
            // D, boxes E, hours F. They only line up with the written columns when the start
            // column is 1.
            xlDoc.WriteExcelFormula(m_X++, m_Y, "=SUM(E" + m_DefY.ToString() + ":E" + (m_Y - 1).ToString() + ")");
            xlDoc.WriteExcelFormula(m_X++, m_Y, "=SUM(F" + m_DefY.ToString() + ":F" + (m_Y - 1).ToString() + ")");

            foreach (CTeam team in m_Teams)
            {
                // The loop runs at most once per team, because of the break at its end. Once
                // SetWorksheet returns non-zero, no later team gets its own sheet.
                while (nb == 0)
                {
                    if (team.Name == null || team.Name == "")
                        break;

                    // Each team sheet is a copy of the "Equipes" template named after the team,
                    // and its code is overwritten by the SetWorksheet result on the next line.
                    nb = xlDoc.DuplicateWorkSheet("Equipes", team.Name, true);
                    nb = xlDoc.SetWorksheet(team.Name);
                    xlDoc.Replace2("§EQUIPE§", team.Name, false);

                    m_X = m_DefX;
                    m_Y = m_DefY;
                    // Without the team column everything shifts left by one: matricule A, last
                    // name B, first name C, boxes D, hours E.
                    WritePickerLines(team, xlDoc, false);

                    // Mise à jour des formules
                    m_X = m_DefX;
                    xlDoc.WriteExcelFormula(m_X++, m_Y, "TOTAL");
                    xlDoc.WriteExcelFormula(m_X++, m_Y, "=COUNTA(B" + m_DefY.ToString() + ":B" + (m_Y - 1).ToString() + ")");
                    m_X++; // On passe la colonne Nom
                    // Column C (first name) is skipped, so the sums fall on D (boxes) and E
                    // (hours).
                    xlDoc.WriteExcelFormula(m_X++, m_Y, "=SUM(D" + m_DefY.ToString() + ":D" + (m_Y - 1).ToString() + ")");
                    xlDoc.WriteExcelFormula(m_X++, m_Y, "=SUM(E" + m_DefY.ToString() + ":E" + (m_Y - 1).ToString() + ")");
                    break;
                }
            }

            // The template is hidden once every team sheet has been copied from it.
            nb = xlDoc.HideSheet("Equipes", true);
            xlDoc.ShowDocument(true);
            FendatraProcess.BringToFront("EXCEL");
            Cursor.Current = Cursors.Default;
            // Returns the HideSheet code as the result of a completed run.
            return nb;
        }

        /// <summary>
        /// Splits FullName on '_' into LastName/FirstName and returns 1 only when FullName is
        /// empty. Fields already set by an earlier call are not cleared, because this runs again on
        /// each sheet a picker is written to.
        /// </summary>
        private int SetNamesPicker(CPicker picker)
        {
            int nb = 0;

            if (picker.FullName == null || picker.FullName == "")
            {
                return 1;
            }

            // Split always returns at least one element, so the null and empty checks below never
            // trigger.
            string[] data = picker.FullName.Split(new char[] { '_' });

            if (data == null || data.Length == 0)
                return 1;

            switch (data.Length)
            {
                case 0:
                    break;
                // With no underscore, data[0] is the whole FullName, so both branches set LastName
                // to FullName.
                case 1:
                    if (data[0] == picker.Matricule)
                        picker.LastName = picker.FullName;
                    else
                        picker.LastName = data[0];
                    break;
                // Two parts are read either as matricule + name or as name + first name. For
                // example, "NAME_FIRST" gives LastName NAME and FirstName FIRST, and "_X" gives
                // LastName X.
                case 2:
                    if (data[0] == picker.Matricule) // Matricule + Nom
                    {
                        if (data[1] != "" && data[1] != "_")
                            picker.LastName = picker.FullName;
                        else
                            picker.LastName = data[1];
                    }
                    else // Nom + Prénom
                    {
                        if (data[0] != "" && data[0] != "_")
                        {
                            picker.LastName = data[0];
                        }
                        if (data[1] != "" && data[1] != "_")
                        {
                            if (picker.LastName == null || picker.LastName == "")
                                picker.LastName = data[1];
                            else
                                picker.FirstName = data[1];
                        }
                        // Au cas où il n'y aurait rien dans le nom et le prénom
                        if ((picker.LastName == null || picker.LastName == "") && (picker.FirstName == null || picker.FirstName == ""))
                            picker.LastName = picker.FullName;
                    }
                    break;
                // The first part (the team) is ignored. "TEAM_NAME_FIRST" gives LastName NAME and
                // FirstName FIRST, and "TEAM__FIRST" gives LastName FIRST.
                case 3: // Matricule + Nom + Prénom
                    if (data[1] != "" && data[1] != "_")
                    {
                        picker.LastName = data[1];
                    }
                    if (data[2] != "" && data[2] != "_")
                    {
                        if (picker.LastName == null || picker.LastName == "" )
                            picker.LastName = data[2];
                        else
                            picker.FirstName = data[2];
                    }
                    // Au cas où il n'y aurait rien dans le nom et le prénom
                    if ((picker.LastName == null || picker.LastName == "") && (picker.FirstName == null || picker.FirstName == ""))
                        picker.LastName = picker.FullName;
                    break;
                // Four or more parts are not split, and the whole string becomes the last name.
                default:
                    picker.LastName = picker.FullName;
                    break;
            }

            return nb;
        }

        /// <summary>
        /// Writes one row per named picker at the shared m_X/m_Y cursor, optionally starting with
        /// the team column. It leaves m_Y on the row after the last picker, where the caller writes
        /// totals.
        /// </summary>
        private int WritePickerLines(CTeam team, CExcelDoc xlDoc, bool writeTeams = true)
        {
            int nb = 0;

            foreach (CPicker picker in team.PickersList)
            {
                // Re-initialisation de la colonne pour chaque ligne
                m_X = m_DefX;

                // A picker without a name is skipped without using a row, so no blank line
                // appears.
                if (picker.FullName == null || picker.FullName == "")
                {
                    continue;
                }

                SetNamesPicker(picker);

                if (writeTeams)
                {
                    if (team.Name == null || team.Name == "")
                        xlDoc.WriteExcelString(m_X++, m_Y, "nc");
                    else
                        xlDoc.WriteExcelString(m_X++, m_Y, team.Name);
                }

                // The leading apostrophe keeps Excel from turning the matricule into a number.
                // Matricules starting with '_' get an "nc" prefix, and an empty one leaves its
                // cell blank while the cursor still moves on.
                if (picker.Matricule != null && picker.Matricule.Length > 0)
                {
                    if (picker.Matricule[0] == '_')
                        xlDoc.WriteExcelString(m_X++, m_Y, "'nc" + picker.Matricule);
                    else
                        xlDoc.WriteExcelString(m_X++, m_Y, "'" + picker.Matricule);
                }
                else
                    m_X++;

                if (picker.LastName != null && picker.LastName != "")
                {
                    xlDoc.WriteExcelString(m_X++, m_Y, picker.LastName);
                    if (picker.FirstName != null && picker.FirstName != "")
                        xlDoc.WriteExcelString(m_X++, m_Y, picker.FirstName);
                    else
                        m_X++;
                }
                else
                {
                    xlDoc.WriteExcelString(m_X++, m_Y, picker.FullName);
                    m_X++;
                }

                // The team's hours are written only for a picker with boxes; a picker with zero
                // boxes shows 0 hours, so the hours sum covers productive pickers only.
                xlDoc.WriteDecimal(m_Y, m_X++, picker.Boxes);
                if (picker.Boxes != 0)
                    xlDoc.WriteDecimal(m_Y, m_X++, team.Hours);
                else
                    xlDoc.WriteDecimal(m_Y, m_X++, 0);
                // One sheet row per written picker.
                m_Y++;
            }

            return nb;
        }

        /// <summary>
        /// Runs m_Req and adds each journal total to the team pickers with the same matricule and
        /// to their team's nbBoxes. It returns 1 when the database fails or the result has fewer
        /// than three columns.
        /// </summary>
        private int GetBoxes()
        {
            int nb = m_GSM.Open();

            if (nb != 0)
            {
                m_GSM.Error();
                return 1;
            }

            DataTable table = new DataTable();

            nb = m_GSM.LoadTable(m_Req, table);
            if (nb != 0)
            {
                m_GSM.Error();
                m_GSM.Close();
                return 1;
            }

            m_GSM.Close();

            // Columns 0 to 2 must be Client, Reference and Caisses, as selected in SetRefreshReq.
            if (table.Columns.Count < 3)
                return 1;

            List<string> buffer = new List<string>();

            for (int tableRows = 0; tableRows < table.Rows.Count; tableRows++)
            {
                if (table.Rows[tableRows][0] == null)
                {
                    continue;
                }

                //
                // Récupèration des infos du cueilleur
                //

                // On récupère le nom d'une équipe quelconque
                // Normalement il devrait avoir le nom d'une équipe et le numéro du cueilleur
                // Mais des fois il peut se passer que ça ne soit pas le cas... auquel cas on met _ pour le nom du cueilleur
                string team = table.Rows[tableRows][0].ToString(); // Equipe
                // Column 0 is the journal Client value, the picker name Set wrote there, not a
                // team name.
                string barcode = table.Rows[tableRows][1].ToString(); // Numéro du cueilleur

                //
                // Set Picker Name
                //
                if (team == null || team == "" || team == "_")
                {
                    // For a journal row with no name, the first two barcode characters are used as
                    // a Sigle to look up Nom_Prenom. A barcode of one character leaves the key
                    // empty.
                    string family = "";
                    if (barcode.Length >= 2)
                        family = barcode.Remove(2);

                    m_GSM.Open();
                    team = (string)m_GSM.GetValue("SELECT Nom & '_' & Prenom FROM t_clients where SIGLE = '" + family.Replace("'", "''") + "'", true);
                    m_GSM.Close();

                    // "__" loses one underscore below and then reads as "_".
                    if (team == null)
                        team = "__";
                       
                }

                // One leading underscore left by an empty Societe or Nom is removed, and an empty
                // result becomes "_".
                if (team.Length >= 1 )
                    if (team[0] == '_')
                        team = team.Remove(0, 1);
                if (team == "")                
                    team = "_";

                // An empty barcode still counts, under the single key "nc".
                if (barcode == "")
                    barcode = "nc";


                string matricule = "";

                // Empêche de gérer plusieurs fois le même cueilleur

                if (buffer.Exists(x => x == barcode))
                    continue;

                // Only the first row of a given Reference is counted. The query groups by Client
                // and Reference, so a later row with the same Reference but another Client is
                // skipped.
                buffer.Add(barcode);

                //
                // Lecture du nombre de caisses
                //
                decimal boxes = Tools.ConvToDecimal3(table.Rows[tableRows][2].ToString());

                //
                // Comptage individuel des cueilleurs
                //
                if (barcode.Length >= 3)
                    matricule = barcode.Remove(2);

                // The matricule is the first two barcode characters when the barcode has at least
                // three: "AB123" gives "AB". Shorter barcodes all share the empty matricule.
                CPicker currentPicker = new CPicker() { FullName = team, Matricule = matricule };

                // Rows with the same matricule add up into one picker: "AB1" with 4 boxes and
                // "AB2" with 3 give 7 under "AB".
                if(m_Pickers.Exists(x => x.Matricule == currentPicker.Matricule))
                {
                    currentPicker = m_Pickers.Find(x => x.Matricule == currentPicker.Matricule);
                    if (currentPicker != null)
                        currentPicker.Boxes += boxes;

                    continue;
                }
              
               currentPicker.Boxes = boxes;
               m_Pickers.Add(currentPicker);

            }

            // On récupère seulement les cueilleurs d'équipe
            foreach (CPicker currentPicker in m_Pickers)
            {          
                // On parcourt les équipes 
                foreach (CTeam currentTeam in m_Teams)
                {
                    // Every team picker whose matricule matches receives the aggregated total, and
                    // the same amount is added to the team.
                    decimal nbBoxes = 0;

                    // On parcourt les cueilleurs de chaque équipe
                    foreach (CPicker picker in currentTeam.PickersList)
                    {
                        // Remplacement des matricules
                        if (picker.Matricule == currentPicker.Matricule)
                        {
                            picker.Matricule = currentPicker.Matricule;
                            picker.Boxes += currentPicker.Boxes;
                            nbBoxes += currentPicker.Boxes;
                        }
                    }

                    // nbBoxes accumulates and is never reset here.
                    currentTeam.nbBoxes += nbBoxes;
                }
            }

            return nb;
        }

        /// <summary>
        /// Shows a modal grid of teams with an editable hours column preset from the config. It
        /// returns 1 when cancelled, 99 when the database cannot open, the load code on failure,
        /// and otherwise 0.
        /// </summary>
        private int ShowHoursForm()
        {
            m_Abort = false;

            Form form = new Form
            {
                Text = "Choix des heures de chaque équipe. Période : " + m_StartDate.ToString("dd-MM-yyyy") + " au " + m_EndDate.AddDays(-1).ToString("dd-MM-yyyy"),
                Size = new Size(600, 600),
                StartPosition = FormStartPosition.CenterParent,
                BackColor = m_BackColor,
            };

            int nb = m_GSM.Open();

            if (nb != 0)
            {
                m_GSM.Error();
                return 99;
            }

            // The config default appears only in the grid; CTeam.Hours changes only when
            // ValidHours runs, so closing the window without Valider leaves every team at 0.
            decimal hours = CConfig.GetIntValue("SYNTHESE", "HEURES", 0);

            // The default is injected as a literal, so each row of the result carries the same
            // Heures value, such as '8' for a configured 8.
            string req = "SELECT DISTINCT Societe, '" + hours + "' as Heures FROM t_clients";

            DataTable tab = new DataTable();
            nb = m_GSM.LoadTable(req, tab);
            if (nb != 0)
            {
                m_GSM.Close();
                return nb;
            }

            // The DataTable is bound before the connection closes, so the grid shows the loaded
            // rows.
            m_HoursDGV.DataSource = tab;

            m_GSM.Close();

            // Hides the new-row line, so only existing teams are listed.
            m_HoursDGV.AllowUserToAddRows = false;

            if (m_HoursDGV.Columns.Count >= 2)
            {
                m_HoursDGV.Columns[0].Width = 250;
                m_HoursDGV.Columns[1].Width = 200;
            }

            form.Controls.Add(m_HoursDGV);

            m_HoursDGV.Size = new Size(400, 500);
            m_HoursDGV.Location = new Point(20, 20);
            form.AutoScroll = true;

            Button btnValid = new Button
            {
                Text = "Valider",
                Size = new Size(120, 50),
                BackColor = m_BtnColor,
                ForeColor = m_ForeColor,
            };

            // Valider copies the grid into m_Teams and closes; Annuler sets m_Abort, and the
            // caller then returns 1.
            btnValid.Click += ValidHours;
            form.AcceptButton = btnValid;
            form.Controls.Add(btnValid);

            Button btnAbort = new Button
            {
                Text = "Annuler",
                Size = btnValid.Size,
                BackColor = m_BtnColor,
                ForeColor = m_ForeColor,
            };

            btnAbort.Click += Abort;
            form.CancelButton = btnAbort;
            form.Controls.Add(btnAbort);

            btnValid.Location = new Point(m_HoursDGV.Location.X + m_HoursDGV.Width + 20, m_HoursDGV.Location.Y);
            btnAbort.Location = new Point(btnValid.Location.X, btnValid.Location.Y + btnValid.Height + 20);

            // Blocks until the form closes; m_Abort then tells a cancel apart from any other
            // close.
            form.ShowDialog();

            if (m_Abort)
                return 1;
            else
                return nb;

        }

        /// <summary>
        /// Copies each row's hours onto the team of the same name in m_Teams. Names with no team
        /// there, for example a Societe without client rows, are ignored.
        /// </summary>
        private void ValidHours(Object sender, EventArgs e)
        {
            // With any other column count the handler returns early, and the dialog stays open.
            if (m_HoursDGV.ColumnCount != 2)
                return;

            foreach (DataGridViewRow row in m_HoursDGV.Rows)
            {
                if (row.Cells[0].Value == null)
                    continue;

                string teamName = row.Cells[0].Value.ToString();

                // The hours cell is converted with ConvToDecimal3.
                decimal hours = Tools.ConvToDecimal3(row.Cells[1].Value.ToString());

                CTeam team = new CTeam();

                // Team names are matched exactly, case included.
                if (m_Teams.Exists(x => x.Name == teamName))
                {
                    team = m_Teams.Find(x => x.Name == teamName);
                    if (team != null)
                        team.Hours = hours;
                }
            }

            CloseForm(sender);

        }
        /// <summary>
        /// Marks the dialog as cancelled before closing it, so the calling Show method returns 1.
        /// </summary>
        private void Abort(Object sender, EventArgs e)
        {
            m_Abort = true;
            CloseForm(sender);
        }

        /// <summary>
        /// Closes the form owning the button that raised the event; the buttons are added straight
        /// to the form, so their Parent is the form.
        /// </summary>
        private void CloseForm(Object sender)
        {
            if (sender is Button)
            {
                Button btn = (Button)sender;
                sender = btn.Parent;
            }

            if (sender is Form)
            {
                Form form = (Form)sender;
                form.Close();
            }
        }

        /// <summary>
        /// Shows a modal grid of every client (composite name and team), whose Valider handler
        /// syncs m_Teams with the Equipe cells. It returns 1 when cancelled and the load code when
        /// loading fails.
        /// </summary>
        private int ShowTeamsMembers()
        {
            m_Abort = false;
            int nb = 0;

            Form form = new Form
            {
                Text = "Vérification des équipes de cueilleurs.",
                Size = new Size(600, 600),
                StartPosition = FormStartPosition.CenterParent,
                BackColor = m_BackColor,
            };

            // Each row gives the picker as Societe_Nom_Prenom and its current team.
            // ValidTeamsMembers reads the team from the second column, which the user may edit.
            string req = "SELECT Societe & '_' & Nom & '_' & Prenom AS Cueilleurs, Societe AS Equipe FROM t_clients";

            DataTable tab = new DataTable();
            // A load failure returns the non-zero code, and Synthesis_VERGERS stops with 1.
            nb = m_GSM.LoadTable(req, tab);
            if (nb != 0)
                return nb;

            m_TeamsDGV.DataSource = tab;

            m_GSM.Close();

            m_TeamsDGV.AllowUserToAddRows = false;

            if (m_TeamsDGV.ColumnCount >= 2)
            {
                m_TeamsDGV.Columns[0].Width = 250;
                m_TeamsDGV.Columns[1].Width = 200;
            }

            form.Controls.Add(m_TeamsDGV);

            m_TeamsDGV.Size = new Size(400, 500);
            m_TeamsDGV.Location = new Point(20, 20);
            form.AutoScroll = true;

            Button btnValid = new Button
            {
                Text = "Valider",
                Size = new Size(120, 50),
                BackColor = m_BtnColor,
                ForeColor = m_ForeColor,
            };

            // ValidTeamsMembers applies the rows before closing the form.
            btnValid.Click += ValidTeamsMembers;
            form.AcceptButton = btnValid;
            form.Controls.Add(btnValid);

            Button btnAbort = new Button
            {
                Text = "Annuler",
                Size = btnValid.Size,
                BackColor = m_BtnColor,
                ForeColor = m_ForeColor
            };

            btnAbort.Click += Abort;
            form.CancelButton = btnAbort;
            form.Controls.Add(btnAbort);

            btnValid.Location = new Point(m_TeamsDGV.Location.X + m_TeamsDGV.Width + 20, m_TeamsDGV.Location.Y);
            btnAbort.Location = new Point(btnValid.Location.X, btnValid.Location.Y + btnValid.Height + 20);

            form.ShowDialog();

            // Same contract as the hours dialog: 1 only on Annuler.
            if (m_Abort)
                return 1;
            else
                return nb;

        }

        /// <summary>
        /// For each grid row it finds or creates a picker in the team named in the Equipe cell.
        /// When that is a new member of an existing team, the picker is removed from the team the
        /// database records for its matricule, so the edit moves it between teams.
        /// </summary>
        private void ValidTeamsMembers(Object sender, EventArgs e)
        {
            // Ferme la fenêtre
            Button currentBtn = (Button)sender;
            // The dialog is hidden first and closed by CloseForm only after every row has been
            // processed.
            if (currentBtn.Parent != null && currentBtn.Parent is Form)
                if (currentBtn.Parent.Visible == true)
                    currentBtn.Parent.Visible = false;

            foreach (DataGridViewRow row in m_TeamsDGV.Rows)
            {
                if (row.Cells[0].Value == null)
                    continue;

                string name = row.Cells[0].Value.ToString();
                string teamName = row.Cells[1].Value.ToString();
 
                // Enlève le nom de l'équipe
                if (name != null && name != "")
                {
                    // The team prefix is dropped to leave Nom_Prenom: "TEAM_NAME_FIRST" becomes
                    // "NAME_FIRST". With two parts, the first is dropped only when it equals the
                    // team name.
                    if (name.Contains("_"))
                    {
                        string[] currentName = name.Split(new char[] { '_' });
                        if (currentName.Length >= 3)
                        {
                            name = currentName[1] + "_" + currentName[2];
                        }

                        // On ne prend pas en compte le cas ou les 2 premiers mots sont identiques
                        else if (currentName.Length == 2)
                        {
                            if (currentName[0] == teamName)
                                name = currentName[1];
                            else
                                name = currentName[0] + "_" + currentName[1];

                        }
                    }
                }
                
                // Récupération du matricule
                string matricule;
                m_GSM.Open();
                // The Sigle is found by matching Nom_Prenom against the stripped name, and it is
                // the same key Synthesis_VERGERS used as Matricule.
                matricule = (string)m_GSM.GetValue("SELECT Sigle FROM t_clients WHERE Nom & '_' & Prenom = '" + name.Replace("'", "''") + "'", true);
                m_GSM.Close();

                // S'il n'y a pas de matricule déjà dans la base, on en affecte un 
                if (matricule == null || matricule == "")
                {
                    // A client with no Sigle gets a key from its team and grid row, such as
                    // "TEAMA_4", so unmatched rows stay distinct.
                    matricule = teamName + "_" + row.Index;
                }

                CPicker picker = new CPicker();
                CTeam team = new CTeam();

                // Si l'équipe existe déjà dans la liste des équipes enregistrées
                // On met à jour
                if (m_Teams.Exists(x => x.Name == teamName))
                {
                    // A picker already in this team keeps its existing object and its box count.
                    team = m_Teams.Find(x => x.Name == teamName);
                    if (team != null)
                    {
                        if (team.PickersList.Exists(x => x.Matricule == matricule))
                            // Ici on récupère le picker de l'équipe ya deja
                            picker = team.PickersList.Find(x => x.Matricule == matricule);
                        else
                        {
                            picker.FullName = name;
                            picker.Matricule = matricule;
                            team.PickersList.Add(picker);
                            // On suppr le picker des autres équipes s'il ya qq chose de deja en base
                            m_GSM.Open();
                            // The team the database records for this matricule; when the Equipe
                            // cell moved the picker to another team, the entry under that older
                            // team is removed.
                            string oldTeam = (string)m_GSM.GetValue("SELECT Societe from t_clients WHERE SIGLE = '" + matricule.Replace("'", "''") + "'", true);
                            m_GSM.Close();


                            if (oldTeam != null && oldTeam != "")
                            {
                                if (m_Teams.Exists(x => x.Name == oldTeam))
                                {
                                    CTeam otherTeam = m_Teams.Find(x => x.Name == oldTeam);
                                    if (otherTeam.PickersList.Exists(x => x.Matricule == matricule))
                                    {
                                        CPicker otherPicker = otherTeam.PickersList.Find(x => x.Matricule == matricule);
                                        otherTeam.PickersList.Remove(otherPicker);
                                    }

                                }

                            }
                        }
                    }
                }
                // Sinon, on la créer et on lui affecte un cueilleur
                else
                {
                    // An unknown team name from the grid creates a new team holding this single
                    // picker. Its Hours stays 0, since the hours dialog has already run.
                    team.Name = teamName;
                    team.PickersList = new List<CPicker>();
                    picker.FullName = name;
                    picker.Matricule = matricule;
                    team.PickersList.Add(picker);
                    m_Teams.Add(team);
                }
               
            }
            // Closes the hidden dialog through the button's parent form.
            CloseForm(sender);
        }
    }
}
