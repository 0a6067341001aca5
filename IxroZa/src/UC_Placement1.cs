/*
 * A Windows Forms control for entering a storage location in one of two layouts: a single editable
 * combo box (comboBoxLocOut), or a column box and a row box side by side. SetOutput chooses the
 * layout by hiding or moving boxes, and GetPlacement reads whichever layout is visible.
 * SetPlacementLorvivel and GetPlacementLorvivel fill and read the column/row pair in a
 * "Tiroir_NN_NN" form. Leaving the single box can query m_GSM for a box already at that location.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxroZa
{
	public class UC_Placement1 : TelneRo.UC_Mother
	{
        public System.Windows.Forms.ComboBox comboBoxLocOut;
        public System.Windows.Forms.ComboBox comboBoxLocCol;
        public System.Windows.Forms.ComboBox comboBoxLocRow;
        /// <summary>
        /// Letters go into comboBoxLocRow and numbers into comboBoxLocCol in SetOutput's row/column
        /// layout, so GetPlacement returns values such as "C_04".
        /// </summary>
        string[] LocationX = new string[]{ "A", "B", "C", "D", "E", "F", "G" };
        string[] LocationY = new string[]{ "01", "02", "03", "04", "05", "06", "07" };
        /// <summary>
        /// Shared by SetLoadTALDATRO and the Leave handler; only the Leave handler wraps its call
        /// in Open and Close.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public UC_Placement1()  :base()
		{
			this.InitializeComponent();
        }

        public void SelectIndex(int val)
        {
            comboBoxLocOut.SelectedIndex = val;
        }

        public void SetLoadTALDATRO()
        {
            // Items are appended without clearing, so a second call lists each place twice.
            List<string> Places = m_GSM.GetCustomPlace();

            foreach (string pl in Places)
                this.comboBoxLocOut.Items.Add(pl);
        }

        public void SetWidth(int width)
        {
            comboBoxLocOut.Width = width;
        }

        public void SetPlace(string str)
        {
            this.comboBoxLocOut.Text = str;
        }

        public void ResetPlace()
        {
            this.comboBoxLocOut.Text = "";
        }

        public string GetPlacement()
        {
            if (comboBoxLocRow.Visible)
            {
                // Row comes first here, e.g. row "C" and column "04" give "C_04".
                return comboBoxLocRow.Text + "_" + comboBoxLocCol.Text;
            }
            else
            {
                string placement = comboBoxLocOut.Text;
                // Drops everything from the first '(' onward, so "A12 (libre)" becomes "A12 " with
                // its trailing space kept.
                if (placement.Contains("("))
                {
                    string[] plac = placement.Split(new char[] { '(' });
                    placement = plac[0];
                }

                return placement;
            }
        }

        public string GetPlacementLorvivel()
        {
            string res = "";

            // Column comes before row, the reverse of GetPlacement: "Tiroir_07" and "03" give
            // "Tiroir_07_03", which SetPlacementLorvivel can split back.
            res += comboBoxLocCol.Text;
            res += "_";
            res += comboBoxLocRow.Text;

            return res;
        }

        public void SetPlacementLorvivel(string emplacement = null)
        {
            // 50 colonnes et 10 rangées

            for (int i = 0; i < 50; i++)
            {
                // Lists are appended on every call and never cleared, so repeated calls add
                // duplicate entries.
                this.comboBoxLocCol.Items.Add("Tiroir_" + (i +1).ToString("00"));
            }

            for (int i = 0; i < 10; i++)
            {
                this.comboBoxLocRow.Items.Add((i + 1).ToString("00"));
            }

            string row;
            string co;

            row = "";
            co = "";
            if (emplacement != null && emplacement != "")
            {
                String[] plac = emplacement.Split(new char[] { '_' });
                // "Tiroir_07_03" splits into three parts, giving column "Tiroir_07" and row "03".
                // With fewer parts both boxes keep their text, and parts after the third are
                // ignored.
                if (plac.Length >= 3)
                {
                    co = plac[0] + "_" + plac[1];
                    row = plac[2];
                }
            }

            if (co != "")
                this.comboBoxLocCol.Text = co;

            if (row != "")
                this.comboBoxLocRow.Text = row;
        }

        public void FillOutputPlaces(List<object> Places)
        {
            if (Places == null)
            {
                // Only the text changes; items from an earlier call stay in the list.
                this.comboBoxLocOut.Text = "Aucun produit";
                return;
            }

            this.comboBoxLocOut.Items.Clear();

            // Each element is cast to string, so a non-string element throws InvalidCastException.
            foreach (string pl in Places)
                this.comboBoxLocOut.Items.Add(pl);
        }

        public void SetOutput(bool outp, bool RowCol)
        {
            base.Visible = true;

            if (outp == true)
            {
                comboBoxLocRow.Visible = false;
                comboBoxLocCol.Visible = false;
                // Moves the single box to the column box's position (1,0) so it sits at the left
                // edge.
                comboBoxLocOut.Location = comboBoxLocCol.Location;
                comboBoxLocOut.Visible = true;
            }
            else
            {
                if (RowCol == true)
                {
                    // This branch hides the single box and appends the letter and number lists on
                    // each call; it does not change the row and column boxes' visibility.
                    comboBoxLocOut.Visible = false;

                    for (int i = 0; i < LocationX.Length; i++)
                        comboBoxLocRow.Items.Add(LocationX[i]);

                    for (int i = 0; i < LocationY.Length; i++)
                        comboBoxLocCol.Items.Add(LocationY[i]);
                }
                else
                {
                    comboBoxLocRow.Visible = false;
                    comboBoxLocCol.Visible = false;
                    comboBoxLocOut.Location = comboBoxLocCol.Location;
                    comboBoxLocOut.Visible = true;
                }
            }
        }

        private void comboBoxLocOut_Leave(object sender, EventArgs e)
        {
            // The check runs only when the BRAROVAN_72 customization is active.
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRAROVAN_72) == false)
                return;

            m_GSM.Open(null);

            CBox box = m_GSM.GetBoxByLocationOnly(comboBoxLocOut.Text);
            // This is only a warning: focus still leaves the box and the typed text is kept.
            if (box != null)
                MessageBox.Show("L'emplacement '" + comboBoxLocOut.Text + "' contient déjà une palette");
           
            m_GSM.Close();
        }


        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary> 
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
        {
            this.comboBoxLocOut = new System.Windows.Forms.ComboBox();
            this.comboBoxLocRow = new System.Windows.Forms.ComboBox();
            this.comboBoxLocCol = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBoxLocOut
            // 
            this.comboBoxLocOut.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLocOut.FormattingEnabled = true;
            this.comboBoxLocOut.Location = new System.Drawing.Point(59, 0);
            this.comboBoxLocOut.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocOut.Name = "comboBoxLocOut";
            this.comboBoxLocOut.Size = new System.Drawing.Size(129, 21);
            this.comboBoxLocOut.TabIndex = 160;
            this.comboBoxLocOut.Leave += new System.EventHandler(this.comboBoxLocOut_Leave);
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
            // UC_Placement1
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
