namespace IxroZa
{
    partial class F_TaskRepetition
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioWeekly;
        private System.Windows.Forms.RadioButton radioMonthly;
        private System.Windows.Forms.RadioButton radioYearly;

        private System.Windows.Forms.GroupBox groupBoxWeekly;
        private System.Windows.Forms.Label labelDay;
        private System.Windows.Forms.ComboBox comboDayOfWeek;
        private System.Windows.Forms.Label labelWeekInterval;
        private System.Windows.Forms.NumericUpDown numWeekInterval;
        private System.Windows.Forms.Label labelWeeks;

        private System.Windows.Forms.GroupBox groupBoxMonthly;
        private System.Windows.Forms.Label labelDayOfMonth;
        private System.Windows.Forms.NumericUpDown numDayOfMonth;

        private System.Windows.Forms.GroupBox groupBoxYearly;
        private System.Windows.Forms.Label labelDayOfYear;
        private System.Windows.Forms.NumericUpDown numDayOfYear;
        private System.Windows.Forms.Label labelMonthOfYear;
        private System.Windows.Forms.ComboBox comboMonthOfYear;

        private System.Windows.Forms.Label labelEndDate;
        private System.Windows.Forms.DateTimePicker datePickerEnd;

        private System.Windows.Forms.CheckBox checkAddPrefix;
        private System.Windows.Forms.Label labelInfo;

        private TelneRo.FendatraRButton buttonOK;
        private TelneRo.FendatraRButton buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioWeekly = new System.Windows.Forms.RadioButton();
            this.radioMonthly = new System.Windows.Forms.RadioButton();
            this.radioYearly = new System.Windows.Forms.RadioButton();

            this.groupBoxWeekly = new System.Windows.Forms.GroupBox();
            this.labelDay = new System.Windows.Forms.Label();
            this.comboDayOfWeek = new System.Windows.Forms.ComboBox();
            this.labelWeekInterval = new System.Windows.Forms.Label();
            this.numWeekInterval = new System.Windows.Forms.NumericUpDown();
            this.labelWeeks = new System.Windows.Forms.Label();

            this.groupBoxMonthly = new System.Windows.Forms.GroupBox();
            this.labelDayOfMonth = new System.Windows.Forms.Label();
            this.numDayOfMonth = new System.Windows.Forms.NumericUpDown();

            this.groupBoxYearly = new System.Windows.Forms.GroupBox();
            this.labelDayOfYear = new System.Windows.Forms.Label();
            this.numDayOfYear = new System.Windows.Forms.NumericUpDown();
            this.labelMonthOfYear = new System.Windows.Forms.Label();
            this.comboMonthOfYear = new System.Windows.Forms.ComboBox();

            this.labelEndDate = new System.Windows.Forms.Label();
            this.datePickerEnd = new System.Windows.Forms.DateTimePicker();

            this.checkAddPrefix = new System.Windows.Forms.CheckBox();
            this.labelInfo = new System.Windows.Forms.Label();

            this.buttonOK = new TelneRo.FendatraRButton();
            this.buttonCancel = new TelneRo.FendatraRButton();

            this.groupBoxType.SuspendLayout();
            this.groupBoxWeekly.SuspendLayout();
            this.groupBoxMonthly.SuspendLayout();
            this.groupBoxYearly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeekInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDayOfYear)).BeginInit();
            this.SuspendLayout();

            // groupBoxType
            this.groupBoxType.Controls.Add(this.radioWeekly);
            this.groupBoxType.Controls.Add(this.radioMonthly);
            this.groupBoxType.Controls.Add(this.radioYearly);
            this.groupBoxType.Location = new System.Drawing.Point(12, 12);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(410, 100);
            this.groupBoxType.TabIndex = 0;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "Type de répétition";

            // radioWeekly
            this.radioWeekly.AutoSize = true;
            this.radioWeekly.Checked = true;
            this.radioWeekly.Location = new System.Drawing.Point(10, 25);
            this.radioWeekly.Name = "radioWeekly";
            this.radioWeekly.Size = new System.Drawing.Size(145, 23);
            this.radioWeekly.TabIndex = 0;
            this.radioWeekly.TabStop = true;
            this.radioWeekly.Text = "Chaque semaine";
            this.radioWeekly.UseVisualStyleBackColor = true;
            this.radioWeekly.CheckedChanged += new System.EventHandler(this.radioWeekly_CheckedChanged);

            // radioMonthly
            this.radioMonthly.AutoSize = true;
            this.radioMonthly.Location = new System.Drawing.Point(10, 50);
            this.radioMonthly.Name = "radioMonthly";
            this.radioMonthly.Size = new System.Drawing.Size(121, 23);
            this.radioMonthly.TabIndex = 1;
            this.radioMonthly.Text = "Chaque mois";
            this.radioMonthly.UseVisualStyleBackColor = true;
            this.radioMonthly.CheckedChanged += new System.EventHandler(this.radioMonthly_CheckedChanged);

            // radioYearly
            this.radioYearly.AutoSize = true;
            this.radioYearly.Location = new System.Drawing.Point(10, 75);
            this.radioYearly.Name = "radioYearly";
            this.radioYearly.Size = new System.Drawing.Size(130, 23);
            this.radioYearly.TabIndex = 2;
            this.radioYearly.Text = "Chaque année";
            this.radioYearly.UseVisualStyleBackColor = true;
            this.radioYearly.CheckedChanged += new System.EventHandler(this.radioYearly_CheckedChanged);

            // groupBoxWeekly
            this.groupBoxWeekly.Controls.Add(this.labelDay);
            this.groupBoxWeekly.Controls.Add(this.comboDayOfWeek);
            this.groupBoxWeekly.Controls.Add(this.labelWeekInterval);
            this.groupBoxWeekly.Controls.Add(this.numWeekInterval);
            this.groupBoxWeekly.Controls.Add(this.labelWeeks);
            this.groupBoxWeekly.Location = new System.Drawing.Point(12, 118);
            this.groupBoxWeekly.Name = "groupBoxWeekly";
            this.groupBoxWeekly.Size = new System.Drawing.Size(410, 90);
            this.groupBoxWeekly.TabIndex = 1;
            this.groupBoxWeekly.TabStop = false;
            this.groupBoxWeekly.Text = "Configuration hebdomadaire";

            // labelDay
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new System.Drawing.Point(10, 30);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new System.Drawing.Size(140, 19);
            this.labelDay.TabIndex = 0;
            this.labelDay.Text = "Jour de la semaine :";

            // comboDayOfWeek
            this.comboDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDayOfWeek.FormattingEnabled = true;
            this.comboDayOfWeek.Location = new System.Drawing.Point(165, 27);
            this.comboDayOfWeek.Name = "comboDayOfWeek";
            this.comboDayOfWeek.Size = new System.Drawing.Size(130, 25);
            this.comboDayOfWeek.TabIndex = 1;
            this.comboDayOfWeek.SelectedIndexChanged += new System.EventHandler(this.comboDayOfWeek_SelectedIndexChanged);

            // labelWeekInterval
            this.labelWeekInterval.AutoSize = true;
            this.labelWeekInterval.Location = new System.Drawing.Point(10, 60);
            this.labelWeekInterval.Name = "labelWeekInterval";
            this.labelWeekInterval.Size = new System.Drawing.Size(81, 19);
            this.labelWeekInterval.TabIndex = 2;
            this.labelWeekInterval.Text = "Toutes les";

            // numWeekInterval
            this.numWeekInterval.Location = new System.Drawing.Point(95, 58);
            this.numWeekInterval.Maximum = new decimal(new int[] { 52, 0, 0, 0 });
            this.numWeekInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWeekInterval.Name = "numWeekInterval";
            this.numWeekInterval.Size = new System.Drawing.Size(60, 24);
            this.numWeekInterval.TabIndex = 3;
            this.numWeekInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWeekInterval.ValueChanged += new System.EventHandler(this.numWeekInterval_ValueChanged);

            // labelWeeks
            this.labelWeeks.AutoSize = true;
            this.labelWeeks.Location = new System.Drawing.Point(160, 60);
            this.labelWeeks.Name = "labelWeeks";
            this.labelWeeks.Size = new System.Drawing.Size(71, 19);
            this.labelWeeks.TabIndex = 4;
            this.labelWeeks.Text = "semaines";

            // groupBoxMonthly
            this.groupBoxMonthly.Controls.Add(this.labelDayOfMonth);
            this.groupBoxMonthly.Controls.Add(this.numDayOfMonth);
            this.groupBoxMonthly.Location = new System.Drawing.Point(12, 118);
            this.groupBoxMonthly.Name = "groupBoxMonthly";
            this.groupBoxMonthly.Size = new System.Drawing.Size(410, 90);
            this.groupBoxMonthly.TabIndex = 8;
            this.groupBoxMonthly.TabStop = false;
            this.groupBoxMonthly.Text = "Configuration mensuelle";
            this.groupBoxMonthly.Visible = false;

            // labelDayOfMonth
            this.labelDayOfMonth.AutoSize = true;
            this.labelDayOfMonth.Location = new System.Drawing.Point(10, 35);
            this.labelDayOfMonth.Name = "labelDayOfMonth";
            this.labelDayOfMonth.Size = new System.Drawing.Size(100, 19);
            this.labelDayOfMonth.TabIndex = 0;
            this.labelDayOfMonth.Text = "Jour du mois :";

            // numDayOfMonth
            this.numDayOfMonth.Location = new System.Drawing.Point(115, 33);
            this.numDayOfMonth.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numDayOfMonth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDayOfMonth.Name = "numDayOfMonth";
            this.numDayOfMonth.Size = new System.Drawing.Size(60, 24);
            this.numDayOfMonth.TabIndex = 1;
            this.numDayOfMonth.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // groupBoxYearly
            this.groupBoxYearly.Controls.Add(this.labelDayOfYear);
            this.groupBoxYearly.Controls.Add(this.numDayOfYear);
            this.groupBoxYearly.Controls.Add(this.labelMonthOfYear);
            this.groupBoxYearly.Controls.Add(this.comboMonthOfYear);
            this.groupBoxYearly.Location = new System.Drawing.Point(12, 118);
            this.groupBoxYearly.Name = "groupBoxYearly";
            this.groupBoxYearly.Size = new System.Drawing.Size(410, 90);
            this.groupBoxYearly.TabIndex = 9;
            this.groupBoxYearly.TabStop = false;
            this.groupBoxYearly.Text = "Configuration annuelle";
            this.groupBoxYearly.Visible = false;

            // labelDayOfYear
            this.labelDayOfYear.AutoSize = true;
            this.labelDayOfYear.Location = new System.Drawing.Point(10, 35);
            this.labelDayOfYear.Name = "labelDayOfYear";
            this.labelDayOfYear.Size = new System.Drawing.Size(44, 19);
            this.labelDayOfYear.TabIndex = 0;
            this.labelDayOfYear.Text = "Jour :";

            // numDayOfYear
            this.numDayOfYear.Location = new System.Drawing.Point(60, 33);
            this.numDayOfYear.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numDayOfYear.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDayOfYear.Name = "numDayOfYear";
            this.numDayOfYear.Size = new System.Drawing.Size(60, 24);
            this.numDayOfYear.TabIndex = 1;
            this.numDayOfYear.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // labelMonthOfYear
            this.labelMonthOfYear.AutoSize = true;
            this.labelMonthOfYear.Location = new System.Drawing.Point(130, 35);
            this.labelMonthOfYear.Name = "labelMonthOfYear";
            this.labelMonthOfYear.Size = new System.Drawing.Size(51, 19);
            this.labelMonthOfYear.TabIndex = 2;
            this.labelMonthOfYear.Text = "Mois :";

            // comboMonthOfYear
            this.comboMonthOfYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMonthOfYear.FormattingEnabled = true;
            this.comboMonthOfYear.Location = new System.Drawing.Point(185, 32);
            this.comboMonthOfYear.Name = "comboMonthOfYear";
            this.comboMonthOfYear.Size = new System.Drawing.Size(130, 25);
            this.comboMonthOfYear.TabIndex = 3;

            // labelEndDate
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(22, 220);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(134, 19);
            this.labelEndDate.TabIndex = 2;
            this.labelEndDate.Text = "Répéter jusqu'au :";

            // datePickerEnd
            this.datePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerEnd.Location = new System.Drawing.Point(162, 217);
            this.datePickerEnd.Name = "datePickerEnd";
            this.datePickerEnd.Size = new System.Drawing.Size(150, 24);
            this.datePickerEnd.TabIndex = 3;
            this.datePickerEnd.ValueChanged += new System.EventHandler(this.datePickerEnd_ValueChanged);

            // checkAddPrefix
            this.checkAddPrefix.AutoSize = true;
            this.checkAddPrefix.Checked = true;
            this.checkAddPrefix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAddPrefix.Location = new System.Drawing.Point(22, 252);
            this.checkAddPrefix.Name = "checkAddPrefix";
            this.checkAddPrefix.Size = new System.Drawing.Size(364, 23);
            this.checkAddPrefix.TabIndex = 4;
            this.checkAddPrefix.Text = "Ajouter le préfixe -R- au nom des tâches répétées";
            this.checkAddPrefix.UseVisualStyleBackColor = true;

            // labelInfo
            this.labelInfo.AutoSize = true;
            this.labelInfo.ForeColor = System.Drawing.Color.Blue;
            this.labelInfo.Location = new System.Drawing.Point(22, 285);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(76, 19);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "Info: 0 occ";

            // buttonOK
            this.buttonOK.Location = new System.Drawing.Point(246, 320);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 35);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            // buttonCancel
            this.buttonCancel.Location = new System.Drawing.Point(337, 320);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 35);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            // F_TaskRepetition
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 367);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.checkAddPrefix);
            this.Controls.Add(this.datePickerEnd);
            this.Controls.Add(this.labelEndDate);
            this.Controls.Add(this.groupBoxWeekly);
            this.Controls.Add(this.groupBoxMonthly);
            this.Controls.Add(this.groupBoxYearly);
            this.Controls.Add(this.groupBoxType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_TaskRepetition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration de répétition";
            this.Load += new System.EventHandler(this.F_TaskRepetition_Load);

            this.groupBoxType.ResumeLayout(false);
            this.groupBoxType.PerformLayout();
            this.groupBoxWeekly.ResumeLayout(false);
            this.groupBoxWeekly.PerformLayout();
            this.groupBoxMonthly.ResumeLayout(false);
            this.groupBoxMonthly.PerformLayout();
            this.groupBoxYearly.ResumeLayout(false);
            this.groupBoxYearly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeekInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDayOfYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
