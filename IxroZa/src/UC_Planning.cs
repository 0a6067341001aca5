using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Planning" page: the planned jobs (t_jobs2) of a period in date order, created and edited with F_Job2.
    /// </summary>
    public class UC_Planning : UC_GridPage
    {
        DateTimePicker dateTimePickerStart;
        DateTimePicker dateTimePickerEnd;

        public UC_Planning()
        {
            Name = "UC_Planning";
            dateTimePickerStart = new DateTimePicker();
            dateTimePickerEnd = new DateTimePicker();
            dateTimePickerStart.Width = dateTimePickerEnd.Width = 150;
            dateTimePickerStart.Value = DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek + 6) % 7);
            dateTimePickerEnd.Value = dateTimePickerStart.Value.AddDays(6);
            panelSearch.Controls.Add(dateTimePickerStart);
            panelSearch.Controls.Add(dateTimePickerEnd);
            AddSearch("Tech", "SELECT * FROM t_jobs2 WHERE tech");
            AddSearch("Machine", "SELECT * FROM t_jobs2 WHERE machine");
            m_DefaultRequest = PeriodRequest();
            AddButton(Local.Text("Période", "Period"), (s, e) => RefreshFromDB(PeriodRequest()));
            AddButton(Local.Text("Semaine suivante", "Next week"), (s, e) => Shift(7));
            AddButton(Local.Text("Semaine précédente", "Previous week"), (s, e) => Shift(-7));
            AddButton(Local.Text("Nouveau", "New"), (s, e) => OpenJob(new CJob2(), ActionGSM.New));
            AddButton(Local.Text("Modifier", "Modify"), (s, e) => OpenJob(SelectedJob(), ActionGSM.Modif));
            DGV1.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenJob(SelectedJob(), ActionGSM.Modif); };
        }

        /// <summary>Rights are those of the user for every planning page.</summary>
        public static new void SetRights(uint rights)
        {
            m_Rights = rights;
        }

        /// <summary>Jobs running during the period.</summary>
        string PeriodRequest()
        {
            return "SELECT * FROM t_jobs2 WHERE debut < " + ZentaLin.LibSQL.DateToSQL(dateTimePickerEnd.Value.Date.AddDays(1), 'X')
                + " AND fin >= " + ZentaLin.LibSQL.DateToSQL(dateTimePickerStart.Value.Date, 'X') + " ORDER BY debut";
        }

        void Shift(int Days)
        {
            dateTimePickerStart.Value = dateTimePickerStart.Value.AddDays(Days);
            dateTimePickerEnd.Value = dateTimePickerEnd.Value.AddDays(Days);
            RefreshFromDB(PeriodRequest());
        }

        CJob2 SelectedJob()
        {
            DataGridViewRow row = SelectedRow();
            if (row == null) return null;
            CJob2 J = new CJob2();
            J.ID = Tools.ConvToInt(Cell(row, "ID"));
            J.Nom = Cell(row, "nom") ?? "";
            J.Client = Cell(row, "client") ?? "";
            J.Affaire = Cell(row, "affaire") ?? "";
            J.Tech = Cell(row, "tech") ?? "";
            J.Machine = Cell(row, "machine") ?? "";
            J.Statut = Cell(row, "statut") ?? "";
            J.Debut = Tools.ConvToDate(row.Cells["debut"].Value);
            J.Fin = Tools.ConvToDate(row.Cells["fin"].Value);
            J.Todo = Cell(row, "todo") ?? "";
            J.Done = Cell(row, "done") ?? "";
            return J;
        }

        void OpenJob(CJob2 Job, ActionGSM Mode)
        {
            if (Job == null) return;
            using (F_Job2 F = new F_Job2())
            {
                F.Set(Job, Mode);
                F.ShowDialog(this);
            }
            RefreshFromDB(m_LastRequest);
        }
    }
}
