/*
 * Marks arrival for a pasted list of barcodes: each non-blank line of the text box is looked up in
 * t_data, and the matching row's Arrivee column is set by an UPDATE built from the prefix prepared
 * in the constructor. Set must supply the database helper before the save button is clicked,
 * because the handler uses it without a null check. Failed lines are listed in listBox1, and the
 * two labels show the counts.
 */
namespace SODA
{
   using System;
   using System.ComponentModel;
   using System.Data.OleDb;
   using System.Drawing;
   using System.Windows.Forms;
   using TelneRo;

   public class F_ImportTextAJ : Form
   {
      private FendatraRButton buttonCancel;
      private FendatraRButton buttonSave;
      private TextBox textBox1;
      private ListBox listBox1;
      private CSODALib m_SODA = null;
      private Label label1;
      private Label label2;
      private string m_Req = "";
      private IContainer components = null;

      public F_ImportTextAJ()
      {
         this.InitializeComponent();
         string date2 = Tools.DateSharpToSQL3(DateTime.Now);
         // The date is taken once here, so every row this form updates gets the form's creation
         // time, not the click time. The statement ends in "WHERE " and the save handler appends
         // the condition.
         this.m_Req = "UPDATE t_data SET Arrivee = '" + date2 + "' WHERE ";
      }

      // Fonction Load dans connexion gérée par Soda
      public void Set(CSODALib SODA)
      {
         this.m_SODA = SODA;
      }

      /// <summary>
      /// Gère l'appui du bouton cancel
      /// </summary>
      private void buttonCancel_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      private void buttonSave_Click(object sender, EventArgs e)
      {
         int ok = 0;

         int err = 0;
         this.m_SODA.Open();
         // One code a line, whether lines end in CRLF or LF (Mono); blank lines are skipped.
         string[] arr = this.textBox1.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
         foreach (string s in arr)
         {
            // Set to 1 first so that a line whose lookup returns null or an empty list still
            // counts as an error and is listed.
            err = 1;
            System.Collections.Generic.List<object> list = this.m_SODA.GetListFromLabel("t_data", s.Replace("\n", ""), Format.Barcode);
            if (list != null)
               if (list.Count > 0)
               {
                  // The second element of the lookup result is the value matched. Doubling quotes
                  // keeps an apostrophe inside the SQL literal.
                  string where = " CodeBarres='" + list[1].ToString().Replace("'", "''") + "'";
                  err = this.m_SODA.NonQuery(this.m_Req + where);
                  if (err == 0)
                     ok++;
               }
            if (err != 0)
               this.listBox1.Items.Add(s);
         }
         this.m_SODA.Close();

         // Only the last line's status reaches Error. With no lines at all, err stays 0.
         this.m_SODA.Error(err);

         this.label1.Text = "OK: " + ok.ToString ();
         this.label2.Text = "Erreurs: " + this.listBox1.Items.Count.ToString();
         this.buttonSave.Enabled = false;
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
         this.buttonCancel = new FendatraRButton();
         this.buttonSave = new FendatraRButton();
         this.textBox1 = new TextBox();
         this.listBox1 = new ListBox();
         this.label1 = new Label();
         this.label2 = new Label();
         this.SuspendLayout();
         // 
         // buttonCancel
         // 
         this.buttonCancel.Location = new Point(326, 510);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new Size(154, 54);
         this.buttonCancel.TabIndex = 3;
         this.buttonCancel.Text = "Quitter";
         this.buttonCancel.UseVisualStyleBackColor = true;
         this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
         // 
         // buttonSave
         // 
         this.buttonSave.Location = new Point(326, 446);
         this.buttonSave.Name = "buttonSave";
         this.buttonSave.Size = new Size(154, 54);
         this.buttonSave.TabIndex = 2;
         this.buttonSave.Text = "Enregistrer";
         this.buttonSave.UseVisualStyleBackColor = true;
         this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
         // 
         // textBox1
         // 
         this.textBox1.Location = new Point(31, 28);
         this.textBox1.Multiline = true;
         this.textBox1.Name = "textBox1";
         this.textBox1.Size = new Size(263, 383);
         this.textBox1.TabIndex = 4;
         // 
         // listBox1
         // 
         this.listBox1.FormattingEnabled = true;
         this.listBox1.Location = new Point(31, 436);
         this.listBox1.Name = "listBox1";
         this.listBox1.Size = new Size(259, 134);
         this.listBox1.TabIndex = 5;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new Point(34, 6);
         this.label1.Name = "label1";
         this.label1.Size = new Size(35, 13);
         this.label1.TabIndex = 6;
         this.label1.Text = "label1";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new Point(34, 420);
         this.label2.Name = "label2";
         this.label2.Size = new Size(35, 13);
         this.label2.TabIndex = 7;
         this.label2.Text = "label2";
         // 
         // F_ImportTextAJ
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(506, 582);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.listBox1);
         this.Controls.Add(this.textBox1);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.buttonSave);
         this.Name = "F_ImportTextAJ";
         this.Text = "F_ImportText";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }

}
