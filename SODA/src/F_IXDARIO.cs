/*
 * Runs a barcode-entry window for t_data. Each code is submitted with Enter or OK, rewritten
 * character by character, and looked up in the database. Depending on the selected radio button,
 * the record is then either edited through an F_Modif dialog or switched from ACTIVE to DONE, and
 * the action is logged. Unknown codes can be created on the spot. SetDataGridView lets the caller
 * hand over its grid and binding source, which RefreshAll and GetRowFromID then work on.
 */
using TelneRo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace SODA
{
    public class F_IXDARIO : Form
    {
        private enum Operation
        {
            None,
            Modif,
            Input,
            Output
        }
        /// <summary>
        /// Set only by the constructor and passed to CKeyboard.UpperNumKeys for every character
        /// that FilterBC rewrites.
        /// </summary>
        bool m_Filter = false;
        /// <summary>
        /// Accumulator for FilterBC. Save resets it to "" before each filtering pass, so earlier
        /// scans do not carry over.
        /// </summary>
        string char_barre = null;
        Operation m_Operation = Operation.None;
        CSODALib m_SODA = new CSODALib();
        FendatraRButton buttonQuit;
        public DataGridView dataGridView1 = new DataGridView();
        public BindingSource bindingSource1 = new BindingSource();
        /// <summary>
        /// The default sets bits 0 to 27, so the bit 13 and bit 14 tests in FormSaisie_Load pass
        /// and both mode buttons stay visible unless SetRights clears them.
        /// </summary>
        public uint m_Rights = 0x0FFFFFFF;
        Label label2;
        RadioButton radioButtonModif;
        RadioButton radioButtonDone;
        Label labelCounter;
        /// <summary>
        /// Counts Save calls during this window's lifetime and is shown in labelCounter.
        /// </summary>
        int countWindow = 0;
        /// <summary>
        /// Updated only when SaveBarcode runs to its end; returning early from a declined or
        /// cancelled creation leaves the previous value.
        /// </summary>
        string m_LastBarcode = "";
        FendatraRButton buttonOK;
        TextBox textBoxCodeBarre;
        IContainer components = null;

        public F_IXDARIO()
        {
            InitializeComponent();
            // Caps Lock is read once here, so toggling it while the form is open does not change
            // the filtering.
            if (!Control.IsKeyLocked(Keys.CapsLock))
                m_Filter = true;

        }
        public void SetRights(uint R)
        {
            m_Rights = R;
        }
        public void Set(string CdeBar)
        {
            textBoxCodeBarre.Text = CdeBar;
        }
        public void SetColors(Color Col1,Color Col2)
        {
            BackColor = Col1;
            buttonOK.BackColor = Col2;
            buttonQuit.BackColor = Col2;
            buttonOK.FlatAppearance.BorderSize = 0;
            buttonQuit.FlatAppearance.BorderSize = 0;
            buttonQuit.FlatStyle = FlatStyle.Flat;
            buttonOK.FlatStyle = FlatStyle.Flat;
        }
        /// <summary>
        /// Replaces the form's own grid and binding source, so later refreshes and row lookups act
        /// on the caller's objects.
        /// </summary>
        public void SetDataGridView(DataGridView DGV, BindingSource BS)
        {
            dataGridView1 = DGV;
            bindingSource1 = BS;
        }
        public void SetLabel(string Label)
        {
            label2.Text = Label;
        }
        /// <summary>
        /// Reads the mode from radioButtonDone at save time, so m_Operation always matches the
        /// checked button when SaveBarcode uses it, whatever the CheckedChanged handlers stored
        /// before.
        /// </summary>
        void GetMode()
        {
            DialogResult = DialogResult.OK;
            if (radioButtonDone.Checked)
                m_Operation = Operation.Output;
            else
                m_Operation = Operation.Modif;
            Close();
        }
        /// <summary>
        /// Appends one converted character per input character to char_barre and returns that
        /// field. The input length is kept, and an empty string gives back whatever char_barre
        /// held.
        /// </summary>
        string FilterBC(string chaine)
        {
            string sbc = chaine;

            for (int i = 0; i < sbc.Length; i++)
            {
                char chr = sbc[i];
                char UpperKey = CKeyboard.UpperNumKeys(chr, m_Filter, !CConfig.CodeBarre_Tiret);
                char_barre += UpperKey.ToString();
            }
            return char_barre;
        }
        /// <summary>
        /// The filtered text is written back into the text box before SaveBarcode, because
        /// SaveBarcode reads the symbol from the box, not from a parameter.
        /// </summary>
        void Save()
        {
            GetMode();
            string brute = textBoxCodeBarre.Text;
            char_barre = "";
            countWindow++;
            labelCounter.Text = countWindow.ToString();
            textBoxCodeBarre.Text = FilterBC(brute);

            SaveBarcode();
        }

        private void textBoxCodeBarre_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Other keys return early and are typed into the box as usual; only Enter submits the
            // code.
            if (e.KeyChar != '\r') return;
            Save();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns null when the query yields no value, for example an unknown ID. ChangeStatus
        /// then shows "Incorrect status: " with nothing after it.
        /// </summary>
        string GetStatus(int ID)
        {
            object result = m_SODA.GetValue("SELECT status FROM t_data WHERE ID = " + ID.ToString(),true);
            if (result == null) return null;
            return result.ToString();
        }
        void ChangeStatus(int ID)
        {
            string read = GetStatus(ID);
            // Only ACTIVE records move to DONE; any other status, including none, stops here after
            // a message.
            if (read != "ACTIVE")
            {
                MessageBox.Show("Incorrect status: " + read);
                return;
            }
            int result = m_SODA.NonQuery("UPDATE t_data SET status = 'DONE' WHERE ID = " + ID.ToString());
            if (result != 0) m_SODA.Error();
        }
        int GetRowFromID(int ID)
        {
            // When no grid row has the ID in its first cell, -1 is returned and no row is
            // edited.
            int row = -1;
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                object v = dr.Cells[0].Value;
                if (v != null)
                    if ((int)v == ID)
                    {
                        row = dr.Index;
                        break;
                    }
            }
            return row;
        }
        /// <summary>
        /// The log entry and the grid reload do not depend on whether ChangeStatus changed the row,
        /// since ChangeStatus returns nothing.
        /// </summary>
        int Movement(int ID)
        {
                ChangeStatus(ID);
                RefreshAll("SELECT * FROM t_data");
                if (m_Operation == Operation.Input)
                    m_SODA.InsertLogBook(CSODALib.LogType.Input, ID);
                else
                    m_SODA.InsertLogBook(CSODALib.LogType.Output, ID);
            
            return 0;
        }
        /// <summary>
        /// Takes the connection open, lookup, close, then reopen for the branch that changes data.
        /// The early returns skip clearing the text box, so a declined code stays visible.
        /// </summary>
        void SaveBarcode()
        {
            int result = m_SODA.Open(null);
            m_SODA.Error(result);
            string symbol = textBoxCodeBarre.Text;
            // ItemCreate reads this shared value to prefill the barcode column of the new record.
            UC_SODA.m_SearchedString = symbol;
            // Single quotes are doubled so a code such as AB'1 becomes the literal 'AB''1'.
            string rq = "SELECT * FROM t_data WHERE " + Format.Barcode + " ='" + (symbol ?? "").Replace("'", "''") + "'";
            object output = m_SODA.GetValue(rq,true);
            int ID = m_SODA.GetID(symbol, Format.Barcode, false);
            m_SODA.Close();
            // No matching row: the item can be created, but no log entry is written on this path.
            if (output == null)
            {
                bool ok = Local.MyQuestion(this, "Créer " + symbol + "?", "Create " + symbol + "?");
                if (!ok) return;
                ItemCreate(symbol); 
            }
            else
            {
                m_SODA.Open(null);
                if (ID == 0)
                {
                    bool ok = Local.MyQuestion(this, "Voulez-vous créer cet article ?", "Would you like to create this article ?");
                    if(!ok)
                    {
                        m_SODA.Close();
                        return;
                    }

                   
                    result = ItemCreate(symbol);
                    // ItemCreate returns 1 when the creation dialog is cancelled; the connection
                    // is closed and the scan stops there.
                    if (result != 0) { m_SODA.Close(); return; }
                    // The newest ID in t_data is taken as the record that ItemCreate just added; 0
                    // is treated as a failed creation.
                    ID = m_SODA.GetMaxID("t_data");
                    if (ID == 0) 
                        MessageBox.Show( "Error creating " + symbol);
                    else
                        m_SODA.InsertLogBook(CSODALib.LogType.New, ID);
                }
                if (m_Operation == Operation.Modif)
                {
                    int row = GetRowFromID(ID);
                    // The row >= 0 test keeps ItemModif from indexing the grid when the ID is not
                    // among the loaded rows.
                    bool code = row >= 0 && ItemModif(row, UC_SODA.m_SelectedField);
                    if (code)
                    {
                        m_SODA.InsertLogBook(CSODALib.LogType.Change, ID);
                    }
                }
                else
                    result = Movement(ID);

                m_SODA.Close();
            }
            m_LastBarcode = symbol;
            textBoxCodeBarre.Text = "";
        }


        /// <summary>
        /// Returns 1 only when the dialog is cancelled. OK and any other result return 0.
        /// </summary>
        int ItemCreate(string Ref)
        {
            int ret = 0;
            F_Modif fm = new F_Modif();
            fm.SetRights(m_Rights);
            fm.m_Create = true;
            fm.m_CheckNew = true;
            fm.m_StringCodeBarre = Ref;
            DialogResult dr;
            for (int i = 0; i < Format.NbCol; i++)
            {
                // Column 0 is skipped because it holds the ID, which is assigned when the record
                // is created.
                if (i == 0) continue;
                string type = Format.m_Type[i];
                string prop = Format.NameCol(i, "t_data");
                if (i == Format.ColBarCode)
                    fm.Set(i, prop, UC_SODA.m_SearchedString, type);
                else
                    fm.Set(i, prop, null, type);
            }
            dr = fm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // For the PRITANO build, each confirmed creation increments the value stored in
                // Dossier.txt.
                if (CConfig.Custom == CConfig.OEM.PRITANO) Persistant.Increment("Dossier.txt");
            }
            if (dr == DialogResult.Cancel) ret = 1;

            return ret;
        }
        /// <summary>
        /// Returns true only when the edit dialog closes with OK. Its result decides whether
        /// SaveBarcode logs a Change.
        /// </summary>
        bool ItemModif(int row, int Col)
        {
            bool Midif = false;

            // In GALRONIX builds no dialog is shown, and the caller still logs a Change entry.
            if (CConfig.CUSTOM(CConfig.OEM.GALRONIX))
            {
                return true;
            }

            F_Modif fm = new F_Modif();
            fm.SetRights(m_Rights);
            fm.m_ID = (int)dataGridView1.Rows[row].Cells[0].Value;
            DialogResult dr;
            for (int i = 0; i < Format.NbCol; i++)
            {
                // Every column up to Format.NbCol is copied from the grid row with its header text
                // as the property name.
                string val = dataGridView1.Rows[row].Cells[i].Value.ToString();
                string prp = dataGridView1.Columns[i].HeaderCell.Value.ToString();
                // The column type comes from the COLUMN section of the configuration and falls
                // back to TEXT.
                string ty = CConfig.GetValue("COLUMN", i.ToString(), "TEXT");
                fm.Set(i, prp, val, ty);
                if(i==Format.ColBarCode)
                {
                    fm.SetBarcode(val);
                }
            }
            fm.SetFocus(Col);
            dr = fm.ShowDialog();
            if (dr == DialogResult.OK) Midif = true;
            if (dr == DialogResult.Cancel) Midif = false;
            return Midif;
        }

        /// <summary>
        /// The table is bound even when loading fails. A positive result shows the error; otherwise
        /// the saved "saisie" column widths are reapplied.
        /// </summary>
        void RefreshAll(string req)
        {
            DataTable m_table = new DataTable();

            int res = m_SODA.LoadTable(req, m_table);

            bindingSource1.DataSource = m_table; 
            if (res > 0)
            {
                Local.MsgBox(m_SODA.ErrorMsg);
            }
            else
                FendatraGrid.LoadColWidth3(dataGridView1, "saisie");
        }


        private void FormSaisie_Load(object sender, EventArgs e)
        {
            textBoxCodeBarre.Focus();
            labelCounter.Text = countWindow.ToString();
            string res = Persistant.Get(".\\ActionDefScan.txt");
            switch (res)
            {
                // Only the stored value "Sortie" selects Done; any other value, including an empty
                // file, falls back to Edit.
                case "Sortie":
                    radioButtonDone.Checked = true;
                    // Setting m_Operation explicitly here fixes the mode regardless of the
                    // CheckedChanged handlers fired by the Checked assignment.
                    m_Operation = Operation.Output;
                    break;
                default:
                    radioButtonModif.Checked = true;
                    m_Operation = Operation.Modif;
                    break;
            }
            // Bit 13 controls the Done button and bit 14 the Edit button. A hidden button stays in
            // its checked state from the switch above.
            if(!Tools.TestBit(m_Rights, 13)) radioButtonDone.Visible = false;
            if (!Tools.TestBit(m_Rights, 14)) radioButtonModif.Visible = false;
        }

        private void radioButtonSortie_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonDone.Checked) return;
            Persistant.Set(".\\ActionDefScan.txt", "Sortie");
            m_Operation = Operation.Output;
        }

        /// <summary>
        /// This handler does not test Checked, so it also runs when Edit is unchecked and writes
        /// "Modif" then too.
        /// </summary>
        private void radioButtonModif_CheckedChanged(object sender, EventArgs e)
        {
            Persistant.Set(".\\ActionDefScan.txt", "Modif");
            m_Operation = Operation.Modif;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Lets the caller read the last code processed to the end once the window has closed.
        /// </summary>
        public string GetBarcode()
        {
            return m_LastBarcode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Edit starts checked and the barcode box has TabIndex 0. The Enter key, OK, Cancel and
        /// both radio buttons are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonQuit = new FendatraRButton();
            this.label2 = new Label();
            this.radioButtonModif = new RadioButton();
            this.radioButtonDone = new RadioButton();
            this.labelCounter = new Label();
            this.buttonOK = new FendatraRButton();
            this.textBoxCodeBarre = new TextBox();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new Point(347, 9);
            this.buttonQuit.Margin = new Padding(2);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new Size(95, 41);
            this.buttonQuit.TabIndex = 1;
            this.buttonQuit.Text = "Cancel";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(118, 9);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(69, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Barcode";
            // 
            // radioButtonModif
            // 
            this.radioButtonModif.AutoSize = true;
            this.radioButtonModif.Checked = true;
            this.radioButtonModif.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonModif.Location = new Point(8, 19);
            this.radioButtonModif.Margin = new Padding(2);
            this.radioButtonModif.Name = "radioButtonModif";
            this.radioButtonModif.Size = new Size(58, 25);
            this.radioButtonModif.TabIndex = 3;
            this.radioButtonModif.TabStop = true;
            this.radioButtonModif.Text = "Edit";
            this.radioButtonModif.UseVisualStyleBackColor = true;
            this.radioButtonModif.CheckedChanged += new EventHandler(this.radioButtonModif_CheckedChanged);
            // 
            // radioButtonDone
            // 
            this.radioButtonDone.AutoSize = true;
            this.radioButtonDone.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDone.Location = new Point(8, 52);
            this.radioButtonDone.Margin = new Padding(2);
            this.radioButtonDone.Name = "radioButtonDone";
            this.radioButtonDone.Size = new Size(70, 25);
            this.radioButtonDone.TabIndex = 5;
            this.radioButtonDone.Text = "Done";
            this.radioButtonDone.UseVisualStyleBackColor = true;
            this.radioButtonDone.CheckedChanged += new EventHandler(this.radioButtonSortie_CheckedChanged);
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCounter.Location = new Point(118, 69);
            this.labelCounter.Margin = new Padding(2, 0, 2, 0);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new Size(51, 20);
            this.labelCounter.TabIndex = 6;
            this.labelCounter.Text = "label3";
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new Point(347, 69);
            this.buttonOK.Margin = new Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(95, 38);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // textBoxCodeBarre
            // 
            this.textBoxCodeBarre.Location = new Point(119, 39);
            this.textBoxCodeBarre.Margin = new Padding(2);
            this.textBoxCodeBarre.Name = "textBoxCodeBarre";
            this.textBoxCodeBarre.Size = new Size(193, 21);
            this.textBoxCodeBarre.TabIndex = 0;
            this.textBoxCodeBarre.KeyPress += new KeyPressEventHandler(this.textBoxCodeBarre_KeyPress);
            // 
            // F_IXDARIO
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(461, 128);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelCounter);
            this.Controls.Add(this.radioButtonDone);
            this.Controls.Add(this.radioButtonModif);
            this.Controls.Add(this.textBoxCodeBarre);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonQuit);
            this.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(2);
            this.Name = "F_IXDARIO";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Change";
            this.Load += new EventHandler(this.FormSaisie_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
