/*
 * Dialog that adds or removes one unit of stock for a barcode picked or typed in the combo box.
 * Set must run first: it stores the database helper, fills the combo with the distinct barcodes of
 * t_data, and sets the label whose text later chooses the direction. On OK, SaveBarcode opens the
 * connection, resolves the barcode to an ID, changes the quantity, writes a logbook entry and
 * closes the connection.
 */
namespace SODA
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using TelneRo;

   public class F_InOut : Form
   {
      private Label labelList;
      private ComboBox comboBox1;
      private FendatraRButton buttonCancel;
      private FendatraRButton buttonOK;
      private CSODALib m_SODA = null;
      private IContainer components = null;

      public F_InOut()
      {
         this.InitializeComponent();
      }

      public void SetColors(System.Drawing.Color Col1, System.Drawing.Color Col2)
      {
         this.BackColor = Col1;
         this.buttonOK.BackColor = Col2;
         this.buttonCancel.BackColor = Col2;
      }

      public void Set(CSODALib SODA, string txt)
      {
         this.m_SODA = SODA;
         this.labelList.Text = txt;
         this.m_SODA.Open();
         this.m_SODA.FillComboBox(this.comboBox1, "SELECT DISTINCT " + Format.Barcode + " from t_data");
         this.m_SODA.Close();
      }

      /// <summary>
      /// Read-modify-write on the connection opened by the caller: with a stored quantity of 5 and
      /// NQuantity -1, the UPDATE writes 4.
      /// </summary>
      private void ChangeQuantity(int ID, int NQuantity)
      {
         string QuantieName = Format.Quantite;
         if (QuantieName == null)
         {
            MessageBox.Show("Please define QUANTITY column");
            return;
         }
         int Quantite = this.m_SODA.GetQuantity(ID, QuantieName);
         Quantite = Quantite + NQuantity;
         string Requete = "UPDATE t_data SET " + QuantieName + " = " + Quantite.ToString() + " WHERE ID=" + ID.ToString();
         int err = this.m_SODA.NonQuery(Requete);
         if (err != 0)
            this.m_SODA.Error();
      }

      private void Movement(int ID)
      {
         // Only the exact text "Entrée" means input. Any other label text, including the designer
         // default, gives an output.
         if (this.labelList.Text == "Entrée")
         {
            this.ChangeQuantity(ID, 1);
            // The logbook entry is written even when ChangeQuantity returned early for want of a
            // quantity column.
            this.m_SODA.InsertLogBook(CSODALib.LogType.Input, ID);
         }
         else
         {
            this.ChangeQuantity(ID, -1);
            this.m_SODA.InsertLogBook(CSODALib.LogType.Output, ID);
         }
      }

      /// <summary>
      /// Enregistre les données GS1
      /// </summary>
      private void SaveBarcode()
      {
         int err = this.m_SODA.Open();
         if (err != 0)
            this.m_SODA.Error();
         int ID = this.m_SODA.GetID(this.comboBox1.Text, Format.Barcode, false);
         // GetID yields 0 when no row matches the barcode.
         if (ID == 0)
         {
            _ = MessageBox.Show("Inconnu");
            // Closes the connection before returning.
            this.m_SODA.Close();
            return;
         }
         this.Movement(ID);
         this.comboBox1.Text = "";
         this.m_SODA.Close();
      }

      private void buttonOK_Click(object sender, EventArgs e)
      {
         this.SaveBarcode();
         // OK is returned even when the barcode was unknown, since SaveBarcode reports nothing
         // back.
         this.DialogResult = DialogResult.OK;
         this.Close();
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
         this.Close();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.labelList = new Label();
         this.comboBox1 = new ComboBox();
         this.buttonCancel = new FendatraRButton();
         this.buttonOK = new FendatraRButton();
         this.SuspendLayout();
         // 
         // labelList
         // 
         this.labelList.AutoSize = true;
         this.labelList.Location = new Point(78, 69);
         this.labelList.Name = "labelList";
         this.labelList.Size = new Size(35, 13);
         this.labelList.TabIndex = 0;
         this.labelList.Text = "label1";
         // 
         // comboBox1
         // 
         this.comboBox1.FormattingEnabled = true;
         this.comboBox1.Location = new Point(198, 69);
         this.comboBox1.Name = "listBox1";
         this.comboBox1.Size = new Size(155, 17);
         this.comboBox1.TabIndex = 1;
         // 
         // buttonCancel
         // 
         this.buttonCancel.Location = new Point(81, 196);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new Size(154, 61);
         this.buttonCancel.TabIndex = 2;
         this.buttonCancel.Text = "Annuler";
         this.buttonCancel.UseVisualStyleBackColor = true;
         this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
         // 
         // buttonOK
         // 
         this.buttonOK.Location = new Point(259, 196);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new Size(120, 60);
         this.buttonOK.TabIndex = 3;
         this.buttonOK.Text = "Enregistrer";
         this.buttonOK.UseVisualStyleBackColor = true;
         this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
         // 
         // F_InOut
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(408, 288);
         this.ControlBox = false;
         this.Controls.Add(this.buttonOK);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.comboBox1);
         this.Controls.Add(this.labelList);
         this.Name = "FormInOut";
         this.Text = "FormInOut";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }

}
