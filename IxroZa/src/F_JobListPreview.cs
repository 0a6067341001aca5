/*
 * Shows a list of jobs in an owner-drawn list box and opens the chosen one for editing. The caller
 * passes the list with Set before the form loads. On load the window is styled and DisplayJobs
 * adds one text row per job, or warns and closes if the list is not valid. MeasureItem and
 * DrawItem size and paint each row from its wrapped text. The Open button passes the job at the
 * selected index to F_Job2 in modify mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;
using TaltalixLib;

namespace IxroZa
{
   public partial class F_JobListPreview : Form
   {
      private LibGSM m_GSM;

      private List<CJob2> m_JobsList;

      public F_JobListPreview()
      {
         InitializeComponent();

      }

      public void Set(List<CJob2> jobsList)
      {
         // Must be set before the form is shown, because the Load handler reads this list.
         m_JobsList = jobsList;
      }

      public void SetTitle(string title)
      {
         this.Text = title;
      }

      private void DisplayJobs()
      {
         if (!Tools.IsValidList(m_JobsList))
         {
            Local.MsgBox("Aucun job à afficher", "No jobs to display");
            Close();
            return;
         }
         foreach (CJob2 job in m_JobsList)
         {

            // Rows are added in list order, so a row index is also the index of its job in
            // m_JobsList; the leading line break puts blank space above each row's text.
            listBoxJobs.Items.Add("\r\n" + job.ToMyString());
         }
      }

      private void OpenSelectedJob()
      {
         if (listBoxJobs.SelectedItems.Count > 1)
         {
            MessageBox.Show("Selectionnez un seul élément");
            return;
         }
         if (listBoxJobs.SelectedItem == null)
         {
            MessageBox.Show("Veuillez sélectionner un élément");
            return;
         }
         int index = listBoxJobs.SelectedIndex;
         using (F_Job2 form = new F_Job2())
         {
            form.Set(m_JobsList[index], ActionGSM.Modif);
            form.ShowDialog();
         }
      }

      private void F_JobListPreview_Load(object sender, EventArgs e)
      {
         FendatraDesign.ChangeAppearance(this, CConfig.DesignColorWindow, CConfig.DesignColorButton, 0);
         DisplayJobs();
      }

      private void btnOpenJob_Click(object sender, EventArgs e)
      {
         OpenSelectedJob();
      }

      private void listBoxJobs_MeasureItem(object sender, MeasureItemEventArgs e)
      {
         if (e.Index < 0)
            return;
         string text = listBoxJobs.Items[e.Index].ToString();
         System.Drawing.SizeF sizeF = e.Graphics.MeasureString(text, listBoxJobs.Font, listBoxJobs.Width);
         // Measuring with the list box width wraps long text, so the row grows to fit it; the
         // height is truncated to an int.
         e.ItemHeight = (int)(sizeF.Height);
      }

      private void listBoxJobs_DrawItem(object sender, DrawItemEventArgs e)
      {
         if (e.Index < 0)
            return;
         e.DrawBackground();

         string text = listBoxJobs.Items[e.Index].ToString();
         using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(e.ForeColor))
         {
            e.Graphics.DrawString(text, e.Font, brush, e.Bounds);
         }
         e.DrawFocusRectangle();
      }
   }
}
