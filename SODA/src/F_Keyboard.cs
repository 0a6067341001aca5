/*
 * Barcode entry form: a scan is confirmed with Enter or OK, and the selected radio button decides
 * whether the item's quantity goes up or down by one or the item opens in an edit dialog; unknown
 * codes are offered for creation. The chosen mode is saved to ActionDefScan.txt and restored on
 * load, and rights bits 12 to 14 hide modes. SetDataGridView supplies the grid that is searched
 * for the row to edit and the binding source reloaded after each movement. The DRAREREL_36
 * configuration bypasses all of this and only launches an external program for known codes.
 */
namespace SODA
{
   using System;
   using System.ComponentModel;
   using System.Data;
   using System.Data.Odbc;
   using System.Drawing;
   using System.IO;
   using System.Windows.Forms;
   using TelneRo;

   public class F_Keyboard : Form
   {
      /// <summary>
      /// Set in the constructor when Caps Lock is off, and passed to CKeyboard.UpperNumKeys for
      /// every character of a scan.
      /// </summary>
      private bool m_Filter = false;
      /// <summary>
      /// Accumulator for FilterBC. Save resets it to "" before each call; without that, the
      /// previous scan would prefix the new one.
      /// </summary>
      private string char_barre = null;
      private Operation m_Operation = Operation.None;
      private FendatraRButton buttonQuit;
      private Label label2;
      private RadioButton radioButtonModif;
      private RadioButton radioButtonEntree;
      private RadioButton radioButtonSortie;
      private Label labelCounter;
      private FendatraRButton buttonOK;
      private TextBox textBoxCodeBarre;
      private CSODALib m_SODA = new CSODALib();
      public DataGridView dataGridView1 = new DataGridView();
      public BindingSource bindingSource1 = new BindingSource();
      private int[] m_ColWidth =
          { 40, 120, 130, 290, 80, 60, 40, 100, 60, 80, 80, 80, 80, 50, 50, 50, 50, 50, 50,
                50, 50, 50, 50, 50, 50, 50 };
      /// <summary>
      /// 0x0FFFFFFF sets bits 0 to 27, so bits 12, 13 and 14 tested on load are all set. Every mode
      /// button stays visible unless SetRights narrows them.
      /// </summary>
      public uint m_Rights = 0x0FFFFFFF;
      /// <summary>
      /// Number of saves made through this form instance, shown in labelCounter.
      /// </summary>
      private int countWindow = 0;
      /// <summary>
      /// Kept after the text box is cleared, so GetBarcode can still return the last code.
      /// </summary>
      private string m_LastBarcode = "";
      private IContainer components = null;

      public F_Keyboard()
      {
         this.InitializeComponent();
         if (!Control.IsKeyLocked(Keys.Capital))
            this.m_Filter = true;
      }

      public void SetRights(uint R)
      {
         this.m_Rights = R;
      }

      /// <summary>
      /// Permet de pré-positionner le code barre. Par exemple si la saisie est déclenché
      /// par un code barres associé à un email.
      /// </summary>
      /// <param name="CdeBar"></param>
      public void Set(string CdeBar)
      {
         this.textBoxCodeBarre.Text = CdeBar;
      }

      public void SetColors(Color Col1, Color Col2)
      {
         this.BackColor = Col1;
         this.buttonOK.BackColor = Col2;
         this.buttonQuit.BackColor = Col2;
         this.buttonOK.FlatAppearance.BorderSize = 0;
         this.buttonQuit.FlatAppearance.BorderSize = 0;
         this.buttonQuit.FlatStyle = FlatStyle.Flat;
         this.buttonOK.FlatStyle = FlatStyle.Flat;
      }

      /// <summary>
      /// Replaces the form's own empty grid. GetRowFromID and ItemModif read this grid and
      /// RefreshAll rebinds this source, so without this call no row is ever found in Modif mode.
      /// </summary>
      public void SetDataGridView(DataGridView DGV, BindingSource BS)
      {
         this.dataGridView1 = DGV;
         this.bindingSource1 = BS;
      }

      public void SetLabel(string Label)
      {
         this.label2.Text = Label;
      }

      /// <summary>
      /// Permet de savor comment  doit etre trairé l'article. Sortie, Entrée ou modif
      /// </summary>
      private void GetMode()
      {
         // The mode is read from the radio buttons, falling back to Modif when neither Sortie nor
         // Entrée is checked. Close is called here, but Save still carries on with the scan after
         // this returns.
         this.DialogResult = DialogResult.OK;
         if (this.radioButtonSortie.Checked)
            this.m_Operation = Operation.Output;
         else if (this.radioButtonEntree.Checked)
            this.m_Operation = Operation.Input;
         else
            this.m_Operation = Operation.Modif;
         this.Close();
      }

      /// <summary>
      /// Maps each character through UpperNumKeys, appends it to char_barre, then returns the whole
      /// accumulator, so the caller must reset it first. For "" input it returns the reset value.
      /// </summary>
      private string FilterBC(string chaine)
      {
         string s = chaine;
         for (int i = 0; i < s.Length; ++i)
         {
            char c = s[i];
            char nc = CKeyboard.UpperNumKeys(c, this.m_Filter, !CConfig.CodeBarre_Tiret);
            this.char_barre += nc.ToString();
         }

         return this.char_barre;
      }

      /// <summary>
      /// Only checks that some row has this barcode, then starts Drarerel.exe from the working
      /// directory. No quantity or logbook change is made.
      /// </summary>
      private void Drarerel()
      {
         string cb = this.textBoxCodeBarre.Text;
         UC_SODA.m_SearchedString = cb;

         string requete = "SELECT * FROM t_data WHERE " + Format.Barcode + " ='" + cb.Replace("'", "''") + "'";
         this.m_SODA.Open();
         object gst = this.m_SODA.GetValue(requete, true);
         int ID = this.m_SODA.GetID(cb, Format.Barcode, false);
         this.m_SODA.Close();

         if (gst == null)
         {
            _ = MessageBox.Show("Code inconnu");
         }
         else
         {
            if (!File.Exists("Drarerel.exe"))
               _ = MessageBox.Show("Code connu, mais Drarerel.exe manquant!");
            else
               Tools.Launcher("Drarerel.exe", true);
         }
      }

      /// <summary>
      /// Gestion de l'enregistrement issu du KeyBoard
      /// </summary>
      private void Save()
      {
         // The DRAREREL_36 configuration skips the mode, the counter and the filtering entirely.
         if (CConfig.Custom == CConfig.OEM.DRAREREL_36)
         {
            this.Drarerel();
         }
         else
         {
            this.GetMode();
            string cb = this.textBoxCodeBarre.Text;
            this.char_barre = "";
            // The counter rises before SaveBarcode runs, so a cancelled creation still counts.
            this.countWindow++;
            this.labelCounter.Text = this.countWindow.ToString();
            // The filtered code is written back to the text box because SaveBarcode reads the text
            // box, not an argument.
            this.textBoxCodeBarre.Text = this.FilterBC(cb);
            this.SaveBarcode();
         }
      }

      private void textBoxCodeBarre_KeyPress(object sender, KeyPressEventArgs e)
      {
         // Only Enter saves; other keys go into the text box unchanged.
         if (e.KeyChar != '\r')
            return;
         this.Save();
      }

      private void buttonQuit_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
         this.Close();
      }

      /// <summary>
      /// Action "+" adds NQuantity and "-" subtracts it; any other string writes the quantity back
      /// unchanged. With a stored 3 and ("-", 1), the UPDATE sets 2.
      /// </summary>
      private void ChangeQuantity(int ID, int NQuantity, string Action = "+")
      {
         string QuantieName = Format.Quantite;
         if (QuantieName == null)
         {
            MessageBox.Show("Please define QUANTITY column");
            return;
         }
         int Quantite = this.m_SODA.GetQuantity(ID, QuantieName);
         if (Action == "+")
            Quantite += NQuantity;
         if (Action == "-")
            Quantite -= NQuantity;
         string Requete = "UPDATE t_data SET " + QuantieName + " = " + Quantite.ToString() + " WHERE ID=" + ID.ToString();
         int err = this.m_SODA.NonQuery(Requete);
         if (err != 0)
            this.m_SODA.Error();
      }

      /// <summary>
      /// Returns -1 when the ID is not in the grid, so no row is edited.
      /// </summary>
      private int GetRowFromID(int ID)
      {
         // Cell 0 is cast to int and compared with ID. The first matching row wins, and rows with
         // a null first cell are skipped.
         int id = -1;
         foreach (DataGridViewRow row in this.dataGridView1.Rows)
         {
            object obj = row.Cells[0].Value;
            if (obj != null)
               if ((int)obj == ID)
               {
                  id = row.Index;
                  break;
               }
         }

         return id;
      }

      private int Movement(int ID)
      {
         // Always moves one unit. The grid is reloaded from all of t_data before the logbook
         // entry, and the method always returns 0.
         CLog.Trace("Movement " + ID.ToString());
         if (this.m_Operation == Operation.Input)
            this.ChangeQuantity(ID, 1, "+");
         else
            this.ChangeQuantity(ID, 1, "-");
         this.RefreshAll("SELECT * FROM t_data");
         if (this.m_Operation == Operation.Input)
            this.m_SODA.InsertLogBook(CSODALib.LogType.Input, ID);
         else
            this.m_SODA.InsertLogBook(CSODALib.LogType.Output, ID);
         return 0;
      }

      /// <summary>
      /// Enregistre les données GS1
      /// </summary>
      private void SaveBarcode()
      {
         int err = this.m_SODA.Open();
         this.m_SODA.Error(err);
         string requete = "";
         string cb = this.textBoxCodeBarre.Text;
         UC_SODA.m_SearchedString = cb;
         if (CConfig.CUSTOM(CConfig.OEM.RENTAVAN))
         {
            // Format.Barcode is changed here for everything that reads it afterwards. Text that is
            // not a number parses to 0, so the query looks for ID 0.
            Format.Barcode = "ID";
            int idValue;
            int.TryParse(cb, out idValue);
            requete = "SELECT * FROM t_data WHERE " + Format.Barcode + " =" + idValue.ToString();
         }
         else
         {
            requete = "SELECT * FROM t_data WHERE " + Format.Barcode + " ='" + cb.Replace("'", "''") + "'";
         }

         object gst = this.m_SODA.GetValue(requete, true);
         int ID;
         if (CConfig.CUSTOM(CConfig.OEM.RENTAVAN))
            ID = this.m_SODA.GetID(cb, Format.Barcode, true);
         else
            ID = this.m_SODA.GetID(cb, Format.Barcode, false);
         this.m_SODA.Close();

         // No row has the code: the creation dialog opens directly, its result is ignored, and the
         // connection is already closed.
         if (gst == null)
         {
            this.ItemCreate(cb);
         }
         else
         {
            // Reopened because it was closed after the lookups. If a row exists but GetID still
            // returned 0, the user is asked before creation.
            this.m_SODA.Open();
            if (ID == 0)
            {
               bool yn = Local.MyQuestion(this, "Voulez-vous créer cet article ?", "Would you like to create this article ?");
               if (!yn)
               {
                  // Closes the connection and clears the text box before returning.
                  this.m_SODA.Close();
                  this.textBoxCodeBarre.Text = "";
                  return;
               }

               // ItemCreate returns 1 only when its dialog is cancelled, which ends the scan with
               // no movement.
               err = this.ItemCreate(cb);
               if (err != 0)
               {
                  this.m_SODA.Close();
                  return;
               }
               else
               {
                  // The new item's ID is taken as the largest ID in t_data.
                  ID = this.m_SODA.GetMaxID("t_data");
                  if (ID == 0)
                     _ = MessageBox.Show("Error creating " + cb);
                  else
                     this.m_SODA.InsertLogBook(CSODALib.LogType.New, ID);
               }
            }
            if (this.m_Operation == Operation.Modif)
            {
               int row = this.GetRowFromID(ID);
               // The && keeps ItemModif from running when GetRowFromID returned -1.
               bool yn = row >= 0 && this.ItemModif(row, UC_SODA.m_SelectedField);
               if (yn)
               {
                  this.m_SODA.InsertLogBook(CSODALib.LogType.Change, ID);
               }
            }
            else
               err = this.Movement(ID);

            this.m_SODA.Close();
         }
         // Stored before the text box is cleared, for GetBarcode.
         this.m_LastBarcode = cb;
         this.textBoxCodeBarre.Text = "";
      }

      /// <summary>
      /// Creation d'un item
      /// </summary>
      /// <param name="Ref"></param>
      /// <returns></returns>
      private int ItemCreate(string Ref)
      {
         // Fills an F_Modif in create mode with one Set per column, starting from column 1 (column
         // 0 is skipped). The barcode column is seeded from UC_SODA.m_SearchedString, which
         // SaveBarcode set to the scanned code. Returns 1 when the dialog is cancelled and 0
         // otherwise.
         int Ret = 0;
         F_Modif f3 = new F_Modif();
         f3.SetRights(this.m_Rights);
         f3.m_Create = true; // Item has not been created
         f3.m_CheckNew = true;
         f3.m_StringCodeBarre = Ref;
         for (int j = 0; j < Format.NbCol; j++)
         {
            if (j == 0)
            {
               continue;
            }
            else
            {
               string format = Format.m_Type[j];
               string FieldName = Format.NameCol(j, "t_data");
               if (j == Format.ColBarCode)
                  f3.Set(j, FieldName, UC_SODA.m_SearchedString, format);
               else
                  f3.Set(j, FieldName, null, format);
            }
         }
         DialogResult DR = f3.ShowDialog();
         // For IXNEREX, a confirmed creation also increments the counter kept in Dossier.txt.
         if (CConfig.Custom == CConfig.OEM.IXNEREX)
            if (DR == DialogResult.OK)
               Persistant.Increment("Dossier.txt");
         if (DR == DialogResult.Cancel)
            Ret = 1;
         return Ret;
      }

      /// <summary>
      /// Cette fonction permet de  modifier un item dans la base de donnée
      /// en fonction de la ligne de la dataGrid.
      /// </summary>
      /// <param name="row"></param>
      /// <returns></returns>
      private bool ItemModif(int row, int Col)
      {
         // Copies every cell of the given grid row into an F_Modif, using the header text as field
         // name and the COLUMN config entry, defaulting to TEXT, as type. The dialog opens focused
         // on column Col. Returns true only when it is closed with OK.
         bool Ret = false;
         F_Modif f3 = new F_Modif();
         f3.SetRights(this.m_Rights);
         f3.m_ID = (int)this.dataGridView1.Rows[row].Cells[0].Value;
         for (int j = 0; j < Format.NbCol; j++)
         {
            string s = this.dataGridView1.Rows[row].Cells[j].Value.ToString();
            string t = this.dataGridView1.Columns[j].HeaderCell.Value.ToString();
            string q = CConfig.GetValue("COLUMN", j.ToString(), "TEXT");
            f3.Set(j, t, s, q);
            if (j == Format.ColBarCode)
            {
               f3.SetBarcode(s);
            }
         }
         f3.SetFocus(Col);
         DialogResult DR = f3.ShowDialog();
         if (DR == DialogResult.OK)
            Ret = true;
         if (DR == DialogResult.Cancel)
            Ret = false;
         return Ret;
      }

      /// <summary>
      /// Chargement global des données dans les DataGrid
      /// </summary>
      /// <param name="req"></param>
      private void RefreshAll(string req)
      {
         DataTable tbl = new DataTable();
         int err = this.m_SODA.LoadTable(req, tbl);
         // The source is rebound even when loading fails; column widths are restored only on
         // success.
         this.bindingSource1.DataSource = tbl;
         if (err > 0)
            Local.MsgBox(this.m_SODA.ErrorMsg);
         else
            FendatraGrid.LoadColWidth3(this.dataGridView1, "saisie");
      }

      /// <summary>
      /// Chargement de la page et focus clavier sur la zone d'édition
      /// </summary>
      private void FormSaisie_Load(object sender, EventArgs e)
      {
         this.textBoxCodeBarre.Focus();
         this.labelCounter.Text = this.countWindow.ToString();
         // Any stored value other than "Entrée" or "Sortie" restores Modif. m_Operation is set
         // after Checked, so it holds the restored mode whatever the CheckedChanged handlers did.
         string q = Persistant.Get(".\\ActionDefScan.txt");
         switch (q)
         {
            case "Entrée":
               this.radioButtonEntree.Checked = true;
               this.m_Operation = Operation.Input;
               break;
            case "Sortie":
               this.radioButtonSortie.Checked = true;
               this.m_Operation = Operation.Output;
               break;
            default:
               this.radioButtonModif.Checked = true;
               this.m_Operation = Operation.Modif;
               break;
         }
         if (CConfig.Custom == CConfig.OEM.DRAREREL_36)
         {
            this.radioButtonEntree.Visible = false;
            this.radioButtonModif.Visible = false;
            this.radioButtonSortie.Visible = false;
         }
         if (!Local.IsFrench())
         {
            this.Text = "Scan";
            this.radioButtonEntree.Text = "Input";
            this.radioButtonSortie.Text = "Output";
            this.radioButtonModif.Text = "Edit";
            this.buttonQuit.Text = "Quit";
         }
         // Hiding a button leaves its Checked state and m_Operation as restored above.
         if (!Tools.TestBit(m_Rights, 12))
            this.radioButtonEntree.Visible = false;
         if (!Tools.TestBit(m_Rights, 13))
            this.radioButtonSortie.Visible = false;
         if (!Tools.TestBit(m_Rights, 14))
            this.radioButtonModif.Visible = false;
      }

      private void radioButtonEntrée_CheckedChanged(object sender, EventArgs e)
      {
         if (this.radioButtonEntree.Checked != true)
            return;
         Persistant.Set(".\\ActionDefScan.txt", "Entrée");
         this.m_Operation = Operation.Input;
      }

      private void radioButtonSortie_CheckedChanged(object sender, EventArgs e)
      {
         if (this.radioButtonSortie.Checked != true)
            return;
         Persistant.Set(".\\ActionDefScan.txt", "Sortie");
         this.m_Operation = Operation.Output;
      }

      /// <summary>
      /// Unlike the other two handlers, this one has no Checked test, so it also runs when Modif
      /// becomes unchecked.
      /// </summary>
      private void radioButtonModif_CheckedChanged(object sender, EventArgs e)
      {
         Persistant.Set(".\\ActionDefScan.txt", "Modif");
         this.m_Operation = Operation.Modif;
      }

      /// <summary>
      /// Click sur le bouton positif .
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonOK_Click(object sender, EventArgs e)
      {
         this.Save();
      }

      /// <summary>
      /// Returns "" until a scan has gone through SaveBarcode.
      /// </summary>
      public string GetBarcode()
      {
         return this.m_LastBarcode;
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
         this.buttonQuit = new FendatraRButton();
         this.label2 = new Label();
         this.radioButtonModif = new RadioButton();
         this.radioButtonEntree = new RadioButton();
         this.radioButtonSortie = new RadioButton();
         this.labelCounter = new Label();
         this.buttonOK = new FendatraRButton();
         this.textBoxCodeBarre = new TextBox();
         this.SuspendLayout();
         // 
         // buttonQuit
         // 
         this.buttonQuit.Location = new Point(521, 14);
         this.buttonQuit.Name = "buttonQuit";
         this.buttonQuit.Size = new Size(143, 61);
         this.buttonQuit.TabIndex = 1;
         this.buttonQuit.Text = "Quitter";
         this.buttonQuit.UseVisualStyleBackColor = true;
         this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.label2.Location = new Point(177, 14);
         this.label2.Name = "label2";
         this.label2.Size = new Size(125, 29);
         this.label2.TabIndex = 2;
         this.label2.Text = "Reference";
         // 
         // radioButtonModif
         // 
         this.radioButtonModif.AutoSize = true;
         this.radioButtonModif.Checked = true;
         this.radioButtonModif.Location = new Point(12, 12);
         this.radioButtonModif.Name = "radioButtonModif";
         this.radioButtonModif.Size = new Size(140, 25);
         this.radioButtonModif.TabIndex = 3;
         this.radioButtonModif.TabStop = true;
         this.radioButtonModif.Text = "Modification";
         this.radioButtonModif.UseVisualStyleBackColor = true;
         this.radioButtonModif.CheckedChanged += new EventHandler(this.radioButtonModif_CheckedChanged);
         // 
         // radioButtonEntree
         // 
         this.radioButtonEntree.AutoSize = true;
         this.radioButtonEntree.Location = new Point(12, 44);
         this.radioButtonEntree.Name = "radioButtonEntree";
         this.radioButtonEntree.Size = new Size(88, 25);
         this.radioButtonEntree.TabIndex = 4;
         this.radioButtonEntree.Text = "Entrée";
         this.radioButtonEntree.UseVisualStyleBackColor = true;
         this.radioButtonEntree.CheckedChanged += new EventHandler(this.radioButtonEntrée_CheckedChanged);
         // 
         // radioButtonSortie
         // 
         this.radioButtonSortie.AutoSize = true;
         this.radioButtonSortie.Location = new Point(12, 78);
         this.radioButtonSortie.Name = "radioButtonSortie";
         this.radioButtonSortie.Size = new Size(80, 25);
         this.radioButtonSortie.TabIndex = 5;
         this.radioButtonSortie.Text = "Sortie";
         this.radioButtonSortie.UseVisualStyleBackColor = true;
         this.radioButtonSortie.CheckedChanged += new EventHandler(this.radioButtonSortie_CheckedChanged);
         // 
         // labelCounter
         // 
         this.labelCounter.AutoSize = true;
         this.labelCounter.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.labelCounter.Location = new Point(177, 104);
         this.labelCounter.Name = "labelCounter";
         this.labelCounter.Size = new Size(79, 29);
         this.labelCounter.TabIndex = 6;
         this.labelCounter.Text = "label3";
         // 
         // buttonOK
         // 
         this.buttonOK.Location = new Point(521, 104);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new Size(143, 57);
         this.buttonOK.TabIndex = 7;
         this.buttonOK.Text = "OK";
         this.buttonOK.UseVisualStyleBackColor = true;
         this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
         // 
         // textBoxCodeBarre
         // 
         this.textBoxCodeBarre.Location = new Point(179, 59);
         this.textBoxCodeBarre.Name = "textBoxCodeBarre";
         this.textBoxCodeBarre.Size = new Size(287, 28);
         this.textBoxCodeBarre.TabIndex = 0;
         this.textBoxCodeBarre.KeyPress += new KeyPressEventHandler(this.textBoxCodeBarre_KeyPress);
         // 
         // F_Keyboard
         // 
         this.AutoScaleDimensions = new SizeF(144F, 144F);
         this.AutoScaleMode = AutoScaleMode.Dpi;
         this.ClientSize = new Size(692, 192);
         this.ControlBox = false;
         this.Controls.Add(this.buttonOK);
         this.Controls.Add(this.labelCounter);
         this.Controls.Add(this.radioButtonSortie);
         this.Controls.Add(this.radioButtonEntree);
         this.Controls.Add(this.radioButtonModif);
         this.Controls.Add(this.textBoxCodeBarre);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.buttonQuit);
         this.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.Name = "FormKeyboard";
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "Saisie";
         this.Load += new EventHandler(this.FormSaisie_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private enum Operation
      {
         /// <summary>
         /// Only the initial value; GetMode and the load handler always replace it.
         /// </summary>
         None,
         Modif,
         Input,
         Output,
      }
   }
}
