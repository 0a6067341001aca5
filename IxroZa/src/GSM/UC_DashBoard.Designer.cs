namespace GSM
{
    partial class UC_DashBoard
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Nettoyage des ressources utilisées.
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.labelBegin = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.radioButtonPeriod = new System.Windows.Forms.RadioButton();
            this.radioButtonYear = new System.Windows.Forms.RadioButton();
            this.radioButtonMonth = new System.Windows.Forms.RadioButton();
            this.checkBoxPie = new System.Windows.Forms.CheckBox();
            this.checkBoxPUA = new System.Windows.Forms.CheckBox();
            this.checkBoxTop10 = new System.Windows.Forms.CheckBox();
            this.radioButtonWeek = new System.Windows.Forms.RadioButton();
            this.groupBoxPeriod = new System.Windows.Forms.GroupBox();
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonDay = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBoxPeriod.SuspendLayout();
            this.groupBoxType.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(35, 31);
            this.chart1.Margin = new System.Windows.Forms.Padding(4);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(833, 626);
            this.chart1.TabIndex = 1;
            this.chart1.Text = "chart1";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(54, 168);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(105, 23);
            this.dateTimePicker1.TabIndex = 4;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(54, 203);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(105, 23);
            this.dateTimePicker2.TabIndex = 5;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // labelBegin
            // 
            this.labelBegin.AutoSize = true;
            this.labelBegin.Location = new System.Drawing.Point(5, 174);
            this.labelBegin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBegin.Name = "labelBegin";
            this.labelBegin.Size = new System.Drawing.Size(48, 17);
            this.labelBegin.TabIndex = 6;
            this.labelBegin.Text = "Début";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(5, 209);
            this.labelEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(25, 17);
            this.labelEnd.TabIndex = 7;
            this.labelEnd.Text = "Fin";
            // 
            // radioButtonPeriod
            // 
            this.radioButtonPeriod.AutoSize = true;
            this.radioButtonPeriod.Location = new System.Drawing.Point(8, 139);
            this.radioButtonPeriod.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPeriod.Name = "radioButtonPeriod";
            this.radioButtonPeriod.Size = new System.Drawing.Size(60, 21);
            this.radioButtonPeriod.TabIndex = 8;
            this.radioButtonPeriod.TabStop = true;
            this.radioButtonPeriod.Text = "Autre";
            this.radioButtonPeriod.UseVisualStyleBackColor = true;
            this.radioButtonPeriod.CheckedChanged += new System.EventHandler(this.radioButtonPeriod_CheckedChanged);
            // 
            // radioButtonYear
            // 
            this.radioButtonYear.AutoSize = true;
            this.radioButtonYear.Location = new System.Drawing.Point(9, 23);
            this.radioButtonYear.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonYear.Name = "radioButtonYear";
            this.radioButtonYear.Size = new System.Drawing.Size(67, 21);
            this.radioButtonYear.TabIndex = 9;
            this.radioButtonYear.TabStop = true;
            this.radioButtonYear.Text = "Année";
            this.radioButtonYear.UseVisualStyleBackColor = true;
            this.radioButtonYear.CheckedChanged += new System.EventHandler(this.radioButtonYear_CheckedChanged);
            // 
            // radioButtonMonth
            // 
            this.radioButtonMonth.AutoSize = true;
            this.radioButtonMonth.Location = new System.Drawing.Point(9, 52);
            this.radioButtonMonth.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonMonth.Name = "radioButtonMonth";
            this.radioButtonMonth.Size = new System.Drawing.Size(54, 21);
            this.radioButtonMonth.TabIndex = 10;
            this.radioButtonMonth.TabStop = true;
            this.radioButtonMonth.Text = "Mois";
            this.radioButtonMonth.UseVisualStyleBackColor = true;
            this.radioButtonMonth.CheckedChanged += new System.EventHandler(this.radioButtonMonth_CheckedChanged);
            // 
            // checkBoxPie
            // 
            this.checkBoxPie.AutoSize = true;
            this.checkBoxPie.Location = new System.Drawing.Point(11, 62);
            this.checkBoxPie.Name = "checkBoxPie";
            this.checkBoxPie.Size = new System.Drawing.Size(150, 21);
            this.checkBoxPie.TabIndex = 11;
            this.checkBoxPie.Text = "Camembert/Barres";
            this.checkBoxPie.UseVisualStyleBackColor = true;
            this.checkBoxPie.CheckedChanged += new System.EventHandler(this.checkBoxPie_CheckedChanged);
            // 
            // checkBoxPUA
            // 
            this.checkBoxPUA.AutoSize = true;
            this.checkBoxPUA.Location = new System.Drawing.Point(10, 86);
            this.checkBoxPUA.Name = "checkBoxPUA";
            this.checkBoxPUA.Size = new System.Drawing.Size(119, 21);
            this.checkBoxPUA.TabIndex = 12;
            this.checkBoxPUA.Text = "Prix/Quantitiés";
            this.checkBoxPUA.UseVisualStyleBackColor = true;
            this.checkBoxPUA.CheckedChanged += new System.EventHandler(this.checkBoxPUA_CheckedChanged);
            // 
            // checkBoxTop10
            // 
            this.checkBoxTop10.AutoSize = true;
            this.checkBoxTop10.Location = new System.Drawing.Point(11, 35);
            this.checkBoxTop10.Name = "checkBoxTop10";
            this.checkBoxTop10.Size = new System.Drawing.Size(120, 21);
            this.checkBoxTop10.TabIndex = 13;
            this.checkBoxTop10.Text = "Top10/Familles";
            this.checkBoxTop10.UseVisualStyleBackColor = true;
            this.checkBoxTop10.CheckedChanged += new System.EventHandler(this.checkBoxTop10_CheckedChanged);
            // 
            // radioButtonWeek
            // 
            this.radioButtonWeek.AutoSize = true;
            this.radioButtonWeek.Location = new System.Drawing.Point(9, 81);
            this.radioButtonWeek.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonWeek.Name = "radioButtonWeek";
            this.radioButtonWeek.Size = new System.Drawing.Size(81, 21);
            this.radioButtonWeek.TabIndex = 14;
            this.radioButtonWeek.TabStop = true;
            this.radioButtonWeek.Text = "Semaine";
            this.radioButtonWeek.UseVisualStyleBackColor = true;
            this.radioButtonWeek.CheckedChanged += new System.EventHandler(this.radioButtonWeek_CheckedChanged);
            // 
            // groupBoxPeriod
            // 
            this.groupBoxPeriod.Controls.Add(this.radioButtonDay);
            this.groupBoxPeriod.Controls.Add(this.radioButtonWeek);
            this.groupBoxPeriod.Controls.Add(this.dateTimePicker2);
            this.groupBoxPeriod.Controls.Add(this.dateTimePicker1);
            this.groupBoxPeriod.Controls.Add(this.radioButtonMonth);
            this.groupBoxPeriod.Controls.Add(this.radioButtonYear);
            this.groupBoxPeriod.Controls.Add(this.radioButtonPeriod);
            this.groupBoxPeriod.Controls.Add(this.labelEnd);
            this.groupBoxPeriod.Controls.Add(this.labelBegin);
            this.groupBoxPeriod.Location = new System.Drawing.Point(882, 177);
            this.groupBoxPeriod.Name = "groupBoxPeriod";
            this.groupBoxPeriod.Size = new System.Drawing.Size(177, 247);
            this.groupBoxPeriod.TabIndex = 15;
            this.groupBoxPeriod.TabStop = false;
            this.groupBoxPeriod.Text = "Période";
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.checkBoxPUA);
            this.groupBoxType.Controls.Add(this.checkBoxPie);
            this.groupBoxType.Controls.Add(this.checkBoxTop10);
            this.groupBoxType.Location = new System.Drawing.Point(882, 31);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(177, 131);
            this.groupBoxType.TabIndex = 16;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "Type";
            // 
            // radioButtonDay
            // 
            this.radioButtonDay.AutoSize = true;
            this.radioButtonDay.Location = new System.Drawing.Point(7, 110);
            this.radioButtonDay.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonDay.Name = "radioButtonDay";
            this.radioButtonDay.Size = new System.Drawing.Size(53, 21);
            this.radioButtonDay.TabIndex = 15;
            this.radioButtonDay.TabStop = true;
            this.radioButtonDay.Text = "Jour";
            this.radioButtonDay.UseVisualStyleBackColor = true;
            this.radioButtonDay.CheckedChanged += new System.EventHandler(this.radioButtonDay_CheckedChanged);
            // 
            // UC_DashBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxType);
            this.Controls.Add(this.groupBoxPeriod);
            this.Controls.Add(this.chart1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UC_DashBoard";
            this.Size = new System.Drawing.Size(1090, 677);
            this.Load += new System.EventHandler(this.UC_Chart1_Load);
            this.Leave += new System.EventHandler(this.UC_DashBoard_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBoxPeriod.ResumeLayout(false);
            this.groupBoxPeriod.PerformLayout();
            this.groupBoxType.ResumeLayout(false);
            this.groupBoxType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label labelBegin;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.RadioButton radioButtonPeriod;
        private System.Windows.Forms.RadioButton radioButtonYear;
        private System.Windows.Forms.RadioButton radioButtonMonth;
        private System.Windows.Forms.CheckBox checkBoxPie;
        private System.Windows.Forms.CheckBox checkBoxPUA;
        private System.Windows.Forms.CheckBox checkBoxTop10;
        private System.Windows.Forms.RadioButton radioButtonWeek;
        private System.Windows.Forms.GroupBox groupBoxPeriod;
        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioButtonDay;
        IxroZa.LibGSM m_GSM = new IxroZa.LibGSM();
        bool m_PTA = false;
        bool m_Top10 = false;
        bool m_Pie = false;
    }
}
