/*
 * Shows a progress bar with a "value / maximum" count, an elapsed time and an estimated remaining
 * time, docked at the bottom of a parent control. Set must come first: it attaches the control to
 * the parent, turns on the wait cursor, and records the start time and maximum. SetSize and Close
 * rely on that parent. StepForward and SetValue move the bar, refresh the labels and pump
 * Application.DoEvents so the display repaints while the caller works on the UI thread. When the
 * value reaches the maximum, Close detaches the control and clears the wait cursor.
 */
using System;
using System.Windows.Forms;

namespace TelneRo
{
    public class UC_ProgressBar : UserControl
    {
        /// <summary>
        /// Null until Set; SetSize and Close dereference it.
        /// </summary>
        private Control m_ParentControl = null;
        private bool m_HideTime = false;
        /// <summary>
        /// Recorded by Set; all elapsed and remaining times are measured from it.
        /// </summary>
        private DateTime m_StartTime;

        public UC_ProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With end 0 the value already equals the maximum, so RefreshDisplayedInfos closes the bar
        /// at once inside this call.
        /// </summary>
        public void Set(Control parent, int end, string title = "")
        {
            m_ParentControl = parent;
            parent.Controls.Add(this);
            m_ParentControl.UseWaitCursor = true;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = end;
            progressBar1.Step = 1;
            labelTitle.Text = title;
            Translate();
            m_StartTime = DateTime.Now;
            RefreshDisplayedInfos();

            SetSize();

            this.Dock = DockStyle.Bottom;
            this.BringToFront();

            Application.DoEvents();
        }

        

        public void SetStep(int step = 1)
        {
            progressBar1.Step = step;
        }

        /// <summary>
        /// Hides both time labels and makes RefreshTimeInfos return immediately from then on.
        /// </summary>
        public void setHideTime()
        {
            m_HideTime = true;
            labelTimePassed.Visible = false;
            labelTimeRemaining.Visible = false;
        }

        private void Translate()
        {
            if (Local.IsFrench())
            {
                labelTimeRemaining.Text = "Temps restant - ";
                labelTimePassed.Text = "Temps écoulé - ";
            }
            else
            {
                labelTimeRemaining.Text = "Time remaning - ";
                labelTimePassed.Text = "Time passed - ";
            }
        }
        
        /// <summary>
        /// Only shrinks the control to fit a narrower parent; it never widens it.
        /// </summary>
        public void SetSize()
        {
            if(m_ParentControl.Width < this.Width) this.Width = m_ParentControl.Width;
        }

        private void RefreshLabelInfo()
        {
            labelInfo.Text = progressBar1.Value.ToString() + " / " + progressBar1.Maximum.ToString();
        }

        public void StepForward()
        {
            // PerformStep adds Step to Value but stops at Maximum.
            progressBar1.PerformStep();
            RefreshDisplayedInfos();
            Application.DoEvents();
            if (progressBar1.Value >= progressBar1.Maximum)
            {
                // RefreshDisplayedInfos may already have closed the bar; removing a control that
                // is no longer a child does nothing.
                Close();
            }
        }

        public void UpdateTitle(string title)
        {
            labelTitle.Text = title;
        }

        private void RefreshDisplayedInfos()
        {
            RefreshLabelInfo();
            RefreshTimeInfos();
            Application.DoEvents();

            if (progressBar1.Value >= progressBar1.Maximum)
            {
                Close();
            }
        }

        private void RefreshTimeInfos()
        {
            if (m_HideTime) return;

            string SEPARATOR = " - ";
            TimeSpan ellapsed = DateTime.Now - m_StartTime;
            // The label text goes through Tools.CutStringBefore with the separator, and the fresh
            // time is appended after SEPARATOR.
            string text = Tools.CutStringBefore(labelTimePassed.Text, SEPARATOR);
            string ellapsedString = GetFormattedTime(ellapsed);
            labelTimePassed.Text = text + SEPARATOR + ellapsedString;
            RelocateLabelOnTheRight(labelTimePassed);
            
            // Skipped at value 0 to avoid dividing by zero. Example: 30 s elapsed at value 10 of
            // 40 projects 120 s in total, so 90 s remain.
            if (progressBar1.Value > 0)
            {
                double remainingMax = (ellapsed.TotalSeconds / progressBar1.Value) * progressBar1.Maximum;
                TimeSpan remaining = TimeSpan.FromSeconds(remainingMax - ellapsed.TotalSeconds);
                string textRem = Tools.CutStringBefore(labelTimeRemaining.Text, SEPARATOR);
                string remainString = GetFormattedTime(remaining);
                labelTimeRemaining.Text = textRem + SEPARATOR + remainString;
                RelocateLabelOnTheRight(labelTimeRemaining);
            }
        }

        private void RelocateLabelOnTheRight(Label label)
        {
            int right = progressBar1.Location.X + progressBar1.Width;
            // The labels autosize, so their width changes with the text. With the bar at X 18 and
            // 417 wide, a 120 px label is placed at X 315.
            label.Location = new System.Drawing.Point(right - label.Width, label.Location.Y);
        }

        private string GetFormattedTime(TimeSpan timeSpan)
        {
            // 3725 s gives "1 h 2 m 5 s" and 75 s gives "1 m 15 s". Fractions of a second are
            // dropped.
            if (timeSpan.TotalHours >= 1.0) return string.Format("{0} h {1} m {2} s", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
            else if (timeSpan.TotalMinutes >= 1.0) return string.Format("{0} m {1} s", timeSpan.Minutes, timeSpan.Seconds);
            else return string.Format("{0} s", timeSpan.Seconds);
        }


        public void SetValue(int value)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException for a value outside 0..Maximum.
            progressBar1.Value = value;
            RefreshDisplayedInfos();
        }

        public void Close()
        {
            m_ParentControl.Controls.Remove(this);
            m_ParentControl.UseWaitCursor = false;
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Méthode Dispose substituée pour nettoyer la liste de composants.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelTimeRemaining = new System.Windows.Forms.Label();
            this.labelTimePassed = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(18, 52);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(417, 19);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(16, 32);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(103, 16);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Info progression";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(16, 7);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(34, 16);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Titre";
            // 
            // labelTimeRemaining
            // 
            this.labelTimeRemaining.AutoSize = true;
            this.labelTimeRemaining.Location = new System.Drawing.Point(342, 32);
            this.labelTimeRemaining.Name = "labelTimeRemaning";
            this.labelTimeRemaining.Size = new System.Drawing.Size(93, 16);
            this.labelTimeRemaining.TabIndex = 3;
            this.labelTimeRemaining.Text = "Temps restant";
            // 
            // labelTimePassed
            // 
            this.labelTimePassed.AutoSize = true;
            this.labelTimePassed.Location = new System.Drawing.Point(342, 7);
            this.labelTimePassed.Name = "labelTimePassed";
            this.labelTimePassed.Size = new System.Drawing.Size(118, 20);
            this.labelTimePassed.TabIndex = 4;
            this.labelTimePassed.Text = "Temps écoulé";
            // 
            // UC_ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTimePassed);
            this.Controls.Add(this.labelTimeRemaining);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.progressBar1);
            this.Name = "UC_ProgressBar";
            this.Size = new System.Drawing.Size(453, 84);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ProgressBar progressBar1;
        private Label labelInfo;
        private Label labelTitle;
        private Label labelTimeRemaining;
        private Label labelTimePassed;
    }
}
