using System.Collections.Generic;

namespace IxroZa
{
    public class UserControlPlacement1 : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ComboBox comboBoxLocOut;
        public System.Windows.Forms.ComboBox comboBoxLocCol;
        public System.Windows.Forms.ComboBox comboBoxLocRow;
        private string[] LocationX = { "A", "B", "C", "D", "E", "F", "G" };
        private string[] LocationY = { "01", "02", "03", "04", "05", "06", "07" };

        public UserControlPlacement1()
        {
            InitializeComponent();
        }

        public void SelectIndex(int val)
        {
            this.comboBoxLocOut.SelectedIndex = val;
        }
        public void SetPlace(string str)
        {
            this.comboBoxLocOut.Text = str;
        }

        public string GetPlacement()
        {
            if (this.comboBoxLocRow.Visible)
            {
                return this.comboBoxLocRow.Text + "_" + comboBoxLocCol.Text;
            }
            else
            {
                string str = this.comboBoxLocOut.Text; 
                if (str.Contains("("))
                {
                    string[] strA = str.Split('(');
                    str = strA[0];
                }
                return str;
            }
        }
        public void FillOutputPlaces(List<object> Places)
        {
            if (Places == null) { this.comboBoxLocOut.Text = "Aucun produit"; return; }
            this.comboBoxLocOut.Items.Clear();
            foreach (object Place in Places)
            {
                this.comboBoxLocOut.Items.Add((string)Place);
            }
        }

        public void SetOutput(bool outp, bool RowCol)
        {
            if (outp)
            {
                this.comboBoxLocRow.Visible = false;
                this.comboBoxLocCol.Visible = false;
                this.comboBoxLocOut.Location = this.comboBoxLocCol.Location;
                this.comboBoxLocOut.Visible = true;
            }
            else
            {
                if (RowCol)
                {
                    this.comboBoxLocOut.Visible = false;
                    this.comboBoxLocRow.Visible = true;
                    this.comboBoxLocCol.Visible = true;
                    this.comboBoxLocRow.Items.Clear();
                    this.comboBoxLocCol.Items.Clear();
                    for (int i = 0; i < LocationX.Length; i++)
                    {
                        this.comboBoxLocRow.Items.Add(LocationX[i]);
                    }
                    for (int i = 0; i < LocationY.Length; i++)
                    {
                        this.comboBoxLocCol.Items.Add(LocationY[i]);
                    }
                }
                else
                {
                    this.comboBoxLocRow.Visible = false;
                    this.comboBoxLocCol.Visible = false;
                    this.comboBoxLocOut.Location = this.comboBoxLocCol.Location;
                    this.comboBoxLocOut.Visible = true;
                }
            }
        }
        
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


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxLocOut = new System.Windows.Forms.ComboBox();
            this.comboBoxLocRow = new System.Windows.Forms.ComboBox();
            this.comboBoxLocCol = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            this.comboBoxLocOut.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLocOut.FormattingEnabled = true;
            this.comboBoxLocOut.Location = new System.Drawing.Point(59, 0);
            this.comboBoxLocOut.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocOut.Name = "comboBoxLocOut";
            this.comboBoxLocOut.Size = new System.Drawing.Size(129, 21);
            this.comboBoxLocOut.TabIndex = 160;
            // 
            // comboBoxLocRow
            // 
            this.comboBoxLocRow.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLocRow.FormattingEnabled = true;
            this.comboBoxLocRow.Location = new System.Drawing.Point(60, 0);
            this.comboBoxLocRow.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocRow.Name = "comboBoxLocRow";
            this.comboBoxLocRow.Size = new System.Drawing.Size(56, 21);
            this.comboBoxLocRow.TabIndex = 159;
            // 
            // comboBoxLocCol
            // 
            this.comboBoxLocCol.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLocCol.FormattingEnabled = true;
            this.comboBoxLocCol.Location = new System.Drawing.Point(1, 0);
            this.comboBoxLocCol.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocCol.Name = "comboBoxLocCol";
            this.comboBoxLocCol.Size = new System.Drawing.Size(57, 21);
            this.comboBoxLocCol.TabIndex = 158;
            // 
            // UserControlPlacement1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.comboBoxLocRow);
            this.Controls.Add(this.comboBoxLocCol);
            this.Controls.Add(this.comboBoxLocOut);
            this.Name = "UserControlPlacement1";
            this.Size = new System.Drawing.Size(267, 22);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
