namespace IxroZa
{
   partial class F_JobListPreview
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.listBoxJobs = new System.Windows.Forms.ListBox();
         this.btnOpenJob = new TelneRo.FendatraRButton();
         this.SuspendLayout();
         // 
         // listBoxJobs
         // 
         this.listBoxJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.listBoxJobs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
         this.listBoxJobs.Font = new System.Drawing.Font("Century Gothic", 9F);
         this.listBoxJobs.FormattingEnabled = true;
         this.listBoxJobs.ItemHeight = 50;
         this.listBoxJobs.Location = new System.Drawing.Point(26, 26);
         this.listBoxJobs.Name = "listBoxJobs";
         this.listBoxJobs.Size = new System.Drawing.Size(359, 324);
         this.listBoxJobs.TabIndex = 0;
         this.listBoxJobs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxJobs_DrawItem);
         this.listBoxJobs.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxJobs_MeasureItem);
         // 
         // btnOpenJob
         // 
         this.btnOpenJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOpenJob.BorderRadius = 7;
         this.btnOpenJob.Font = new System.Drawing.Font("Century Gothic", 9F);
         this.btnOpenJob.Location = new System.Drawing.Point(425, 286);
         this.btnOpenJob.Name = "btnOpenJob";
         this.btnOpenJob.Size = new System.Drawing.Size(118, 64);
         this.btnOpenJob.TabIndex = 1;
         this.btnOpenJob.Text = "Ouvrir";
         this.btnOpenJob.UseVisualStyleBackColor = true;
         this.btnOpenJob.Click += new System.EventHandler(this.btnOpenJob_Click);
         // 
         // F_JobListPreview
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(578, 378);
         this.Controls.Add(this.btnOpenJob);
         this.Controls.Add(this.listBoxJobs);
         this.Name = "F_JobListPreview";
         this.ShowIcon = false;
         this.Text = "Jobs";
         this.Load += new System.EventHandler(this.F_JobListPreview_Load);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.ListBox listBoxJobs;
      private TelneRo.FendatraRButton btnOpenJob;
   }
}
