/*
 * Dialog that hosts a label design control and, on save, writes sixteen label settings (X, Y, F
 * and L for positions 1 to 4) from FenviRia.CConfBC into its ETIQUETTE section, then saves and
 * closes. The constructor builds the controls and then calls Set on the design control, and cancel
 * closes without writing anything.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace IxroZa {
	/// <summary>
	///	Gérer les options de configuration
	/// </summary>
	public class LabelEditForm : Form {
		private System.ComponentModel.IContainer components;
		private UC_LabelDesign userControlLabelDesign1;
		private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;

		public LabelEditForm() {
			// Obligatoire pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();
			// Set runs only after InitializeComponent, because the design control field is null
			// until then.
			userControlLabelDesign1.Set();
        }

        /// <summary>
        /// Wired to the save button despite its name. It copies whatever CConfBC currently holds,
        /// and this form never changes those values itself, so only values already placed in
        /// CConfBC are stored.
        /// </summary>
        private void buttonQuit_Click(object sender, System.EventArgs e) {
			FenviRia.CConfBC.SetValue("ETIQUETTE", "X1", FenviRia.CConfBC.X1);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "Y1", FenviRia.CConfBC.Y1);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "F1", FenviRia.CConfBC.F1);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "L1", FenviRia.CConfBC.L1);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "X2", FenviRia.CConfBC.X2);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "Y2", FenviRia.CConfBC.Y2);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "F2", FenviRia.CConfBC.F2);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "L2", FenviRia.CConfBC.L2);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "X3", FenviRia.CConfBC.X3);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "Y3", FenviRia.CConfBC.Y3);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "F3", FenviRia.CConfBC.F3);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "L3", FenviRia.CConfBC.L3);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "X4", FenviRia.CConfBC.X4);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "Y4", FenviRia.CConfBC.Y4);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "F4", FenviRia.CConfBC.F4);
			FenviRia.CConfBC.SetValue("ETIQUETTE", "L4", FenviRia.CConfBC.L4);
			// Save follows all sixteen SetValue calls, so every key is set before it runs.
			FenviRia.CConfBC.Save();
			Close();
		}

         /// <summary>
         /// Closes without calling SetValue or Save, so nothing is written.
         /// </summary>
         private void buttonCancel_Click(object sender, System.EventArgs e) {
			Close();
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Contained components are released only on explicit disposal, not when called from a
			// finalizer.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.buttonSave = new System.Windows.Forms.Button();
			this.userControlLabelDesign1 = new UC_LabelDesign();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(640, 188);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(119, 52);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "Enregistrer";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler( this.buttonQuit_Click);
			// 
			// userControlLabelDesign1
			// 
			this.userControlLabelDesign1.Location = new System.Drawing.Point(12, 30);
			this.userControlLabelDesign1.Name = "userControlLabelDesign1";
			this.userControlLabelDesign1.Size = new System.Drawing.Size(609, 216);
			this.userControlLabelDesign1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(640, 124);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(119, 52);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Abandonner";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// LabelEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(775, 258);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.userControlLabelDesign1);
			this.Name = "LabelEditForm";
			this.Text = "EditLabelForm";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
