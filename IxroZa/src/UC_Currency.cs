/*
 * A WinForms user control that rescales the price columns of an attached DataGridView by a
 * currency rate picked from a combo box. Rates come from a text file of NAME=rate lines, created
 * with one sample entry if absent, plus a default entry at rate 1. SetDGV snapshots each row's
 * original prices keyed by the id column, then clicks the apply button so the grid is converted at
 * once. Each conversion multiplies the snapshot and not the current cell, so switching currencies
 * never compounds. Holding Control while clicking opens the rate file instead of converting.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
    public class UC_Currency : UserControl
    {
        private DataGridView m_DGV = null;
        private string CURRENCY_FILE_NAME = "Currencies.txt";
        /// <summary>
        /// Snapshot prices keyed by row id, filled once by LoadOriginPrices; set to null when the
        /// column is missing, in which case the matching flag is false and guards every access.
        /// </summary>
        private Dictionary<int, decimal> m_OriginMainPrice = new Dictionary<int, decimal>();
        private Dictionary<int, decimal> m_OriginSecondPrice = new Dictionary<int, decimal>();
        private Dictionary<int, decimal> m_OriginThirdPrice = new Dictionary<int, decimal>();

        /// <summary>
        /// Rate per currency name; the default name is added first with rate 1, so choosing it
        /// restores the snapshot prices unchanged.
        /// </summary>
        private Dictionary<string, decimal> m_ConversionRates;

        /// <summary>
        /// Flags choosing which price columns are converted; LoadOriginPrices clears them when a
        /// column is missing, and turns the third on only under the MELRANIA_138 config when the
        /// parent's name contains "Products".
        /// </summary>
        private bool m_WithMainPrice = true;
        private bool m_WithSecondPrice = true;
        private bool m_WithThirdPrice = false;
        /// <summary>
        /// Remembered selection, restored after LoadCurrencies rebuilds the combo items.
        /// </summary>
        private string m_LastSelectedCurrency;

        private string COL_ID = "id";
        private string m_MainPriceColName = "pua";
        private string m_SecondPriceColName = "puv";
        private string m_ThirdPriceColName = "puv2";

        private ComboBox comboBoxCurrency;
        private FendatraRButton buttonApplyChange;
        private GroupBox groupBoxCurrency;
        private IContainer components = null;

        #region Private parameters
        private string m_DefaultCurrency = Local.Text("DEFAUT", "DEFAULT");
        #endregion

        public UC_Currency()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: prices must be snapshotted before the click converts them. With the
        /// MELRANIA_138 config on, the control must already have a parent, since LoadOriginPrices
        /// reads Parent.Name.
        /// </summary>
        public void SetDGV(DataGridView DGV)
        {
            m_DGV = DGV;
            LoadOriginPrices();
            buttonApplyChange.Enabled = true;
            this.buttonApplyChange.PerformClick();
            Height = this.groupBoxCurrency.Height + 5;
        }

        /// <summary>
        /// Column names are read only at snapshot time, so call the setters before SetDGV.
        /// </summary>
        public void SetMainPriceColumn(string priceColName)
        {
            m_MainPriceColName = priceColName;
        }

        public void SetSecondPriceColumn(string priceColName)
        {
            m_SecondPriceColName = priceColName;
        }

        /// <summary>
        /// The path is relative, so it resolves against the process working directory.
        /// </summary>
        private void CheckCurrencyFile()
        {
            if (File.Exists(CURRENCY_FILE_NAME))
                return;
            FendatraFile.CreateFileIfNotExists(CURRENCY_FILE_NAME, "");
            StreamWriter sw = new StreamWriter(CURRENCY_FILE_NAME);
            sw.WriteLine("CURRENCY=1.3");
            sw.Close();
        }

        /// <summary>
        /// Lines without '=' or with more than one '=' are skipped; "USD=1.1" adds key USD with
        /// rate 1.1, a repeated name keeps its last rate, and a line naming the default key
        /// replaces its rate of 1. If the file yields no valid list, the previous rates and combo
        /// items stay as they were.
        /// </summary>
        private void LoadCurrencies()
        {
            CheckCurrencyFile();

            List<string> currLines = FendatraFile.FileToList(CURRENCY_FILE_NAME);
            if (!Tools.IsValidList(currLines))
                return;

            m_ConversionRates = new Dictionary<string, decimal>();

            m_ConversionRates.Add(m_DefaultCurrency, 1);
            foreach (string currLine in currLines)
            {
                if (!currLine.Contains("="))
                    continue;
                string[] spl = currLine.Split('=');
                if (spl.Length != 2)
                    continue;

                string c = spl[0];
                decimal d = Tools.ConvToDecimal3(spl[1]);
                m_ConversionRates[c] = d;
            }

            comboBoxCurrency.Items.Clear();
            foreach (var rate in m_ConversionRates)
            {
                comboBoxCurrency.Items.Add(rate.Key);
            }
            // With nothing remembered yet, the first item becomes the selection.
            if (!Tools.IsValidString(m_LastSelectedCurrency))
                m_LastSelectedCurrency = comboBoxCurrency.Items[0].ToString();

            // A remembered name that vanished from the file falls back to the default.
            if (comboBoxCurrency.Items.Contains(m_LastSelectedCurrency))
                comboBoxCurrency.SelectedItem = m_LastSelectedCurrency;
            else
                comboBoxCurrency.SelectedItem = m_DefaultCurrency;
        }

        /// <summary>
        /// A missing id column only warns and returns, leaving the dictionaries empty, so
        /// ConvertDGVPrices later skips every row.
        /// </summary>
        private void LoadOriginPrices()
        {
            if (CConfig.CUSTOM(CConfig.OEM.MELRANIA_138) && this.Parent.Name.ContainsIgnoreCase("Products"))
                m_WithThirdPrice = true;


            if (!m_DGV.Columns.Contains(COL_ID))
            {
                Local.MsgBox("Manque une colonne " + COL_ID + " dans le tableau", "Column " + COL_ID + " missing in your datagrid");
                return;
            }

            if (!m_DGV.Columns.Contains(m_MainPriceColName))
            {
                Local.MsgBox("Manque une colonne " + m_MainPriceColName + " dans le tableau", "Column " + m_MainPriceColName + " missing in your datagrid");
                m_OriginMainPrice = null;
                m_WithMainPrice = false;
            }

            if (!m_DGV.Columns.Contains(m_SecondPriceColName))
            {
                Local.MsgBox("Manque une colonne " + m_SecondPriceColName + " dans le tableau", "Column " + m_SecondPriceColName + " missing in your datagrid");
                m_OriginSecondPrice = null;
                m_WithSecondPrice = false;
            }

            if (m_WithThirdPrice && !m_DGV.Columns.Contains(m_ThirdPriceColName))
            {
                Local.MsgBox("Manque une colonne " + m_ThirdPriceColName + " dans le tableau", "Column " + m_ThirdPriceColName + " missing in your datagrid");
                m_OriginThirdPrice = null;
                m_WithThirdPrice = false;
            }

            foreach (DataGridViewRow row in m_DGV.Rows)
            {
                // Rows sharing an id share one stored price; the last such row wins.
                int rowId = Tools.ConvToInt(row.Cells[COL_ID].Value);

                if (m_WithMainPrice)
                {
                    decimal mainOriginPrice = Tools.ConvToDecimal3(row.Cells[m_MainPriceColName].Value);
                    m_OriginMainPrice[rowId] = mainOriginPrice;
                }

                if (m_WithSecondPrice)
                {
                    decimal secondOriginPrice = Tools.ConvToDecimal3(row.Cells[m_SecondPriceColName].Value);
                    m_OriginSecondPrice[rowId] = secondOriginPrice;
                }
                if (m_WithThirdPrice)
                {
                    decimal thirdOriginPrice = Tools.ConvToDecimal3(row.Cells[m_ThirdPriceColName].Value);
                    m_OriginThirdPrice[rowId] = thirdOriginPrice;
                }
            }
        }

        private void ConvertDGVPrices()
        {
            string selectedCurrency = comboBoxCurrency.Text;
            if (!Tools.IsValidString(selectedCurrency))
                return;
            m_LastSelectedCurrency = selectedCurrency;

            if (!Tools.IsValidDictionary(m_ConversionRates))
                return;

            // An unknown selection reloads the rates and returns without converting.
            if (!m_ConversionRates.ContainsKey(selectedCurrency))
            {
                LoadCurrencies();
                return;
            }

            decimal rate = m_ConversionRates[selectedCurrency];

            string totHTCol = "pta";
            string totTTCCol = "ptv";

            bool withTotHTCol = m_DGV.Columns.Contains(totHTCol);
            bool withTotTTCCol = m_DGV.Columns.Contains(totTTCCol);

            if (!m_DGV.Columns.Contains(COL_ID))
                return;

            string quantityColName = "";
            if (m_DGV.Columns.Contains("quantite"))
                quantityColName = "quantite";

            foreach (DataGridViewRow row in m_DGV.Rows)
            {
                int rowId = Tools.ConvToInt(row.Cells[COL_ID].Value);
                // Skips rows absent from the snapshot, such as rows added after SetDGV; the check
                // uses the main dictionary when main is enabled, otherwise the second.
                if (m_WithMainPrice ? !m_OriginMainPrice.ContainsKey(rowId) : !(m_WithSecondPrice && m_OriginSecondPrice.ContainsKey(rowId)))
                    continue;

                // Example: rate 1.3 on a snapshot of 10 writes 13; picking the default later
                // writes 10 back.
                if (m_WithMainPrice)
                    row.Cells[m_MainPriceColName].Value = rate * m_OriginMainPrice[rowId];
                if (m_WithSecondPrice)
                    row.Cells[m_SecondPriceColName].Value = rate * m_OriginSecondPrice[rowId];
                if (m_WithThirdPrice)
                    row.Cells[m_ThirdPriceColName].Value = rate * m_OriginThirdPrice[rowId];


                // Totals are recomputed only when a "quantite" column exists; with rate 1.3, price
                // 10 and quantity 2, pta becomes 26.
                if (Tools.IsValidString(quantityColName))
                {
                    decimal articleQuantity = Tools.ConvToDecimal3(row.Cells[quantityColName].Value);

                    if (withTotHTCol && m_WithMainPrice)
                        row.Cells[totHTCol].Value = rate * m_OriginMainPrice[rowId] * articleQuantity;

                    if (withTotTTCCol)
                    {
                        // Under the MELRANIA_138 config ptv follows the third price, otherwise the
                        // second.
                        if (CConfig.CUSTOM(CConfig.OEM.MELRANIA_138) && m_WithThirdPrice)
                        {
                            row.Cells[totTTCCol].Value = rate * m_OriginThirdPrice[rowId] * articleQuantity;
                        }
                        else if (m_WithSecondPrice)
                            row.Cells[totTTCCol].Value = rate * m_OriginSecondPrice[rowId] * articleQuantity;
                    }
                }
            }
        }

        /// <summary>
        /// Leaves the button disabled while no grid is attached; SetDGV enables it.
        /// </summary>
        private void UC_Currency_Load(object sender, EventArgs e)
        {
            if (!Local.French())
            {
                groupBoxCurrency.Text = "Currency";
            }
            LoadCurrencies();
            comboBoxCurrency.SelectedIndex = 0;
            if (m_DGV == null)
            {
                buttonApplyChange.Enabled = false;
            }
        }

        private void ApplyChange()
        {
            // Rates are re-read on every apply, so edits to the file take effect without
            // restarting.
            LoadCurrencies();

            if (!Tools.IsValidDictionary(m_ConversionRates))
                return;

            ConvertDGVPrices();
        }

        private void EditCurrenciesFile()
        {
            // After launching the file, the remembered currency resets to the default, so the next
            // reload selects it.
            bool edit = Local.MyQuestion(this, "Modifier le fichier de devises", "Modify currencies file", false);
            if (edit)
            {
                Tools.Launcher(CURRENCY_FILE_NAME, true);
                m_LastSelectedCurrency = m_DefaultCurrency;
            }
        }

        private void buttonApplyChange_Click(object sender, EventArgs e)
        {
            // Recorded first so LoadCurrencies can restore this choice after rebuilding the combo
            // items.
            m_LastSelectedCurrency = comboBoxCurrency.Text;
            if (Tools.ControlKeyPressed())
            {
                EditCurrenciesFile();
            }
            else
                ApplyChange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo uses DropDownList, so only names loaded from the rate file can be selected.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_Currency));
            this.comboBoxCurrency = new ComboBox();
            this.buttonApplyChange = new FendatraRButton();
            this.groupBoxCurrency = new GroupBox();
            this.groupBoxCurrency.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxCurrency
            // 
            this.comboBoxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCurrency.FormattingEnabled = true;
            this.comboBoxCurrency.Location = new Point(6, 18);
            this.comboBoxCurrency.Name = "comboBoxCurrency";
            this.comboBoxCurrency.Size = new Size(120, 24);
            this.comboBoxCurrency.TabIndex = 1;
            // 
            // buttonApplyChange
            // 
            this.buttonApplyChange.BackgroundImage = (Image)resources.GetObject("buttonApplyChange.BackgroundImage");
            this.buttonApplyChange.BackgroundImageLayout = ImageLayout.Center;
            this.buttonApplyChange.BorderRadius = 5;
            this.buttonApplyChange.Font = new Font("Century Gothic", 16F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.buttonApplyChange.Location = new Point(132, 17);
            this.buttonApplyChange.Name = "buttonApplyChange";
            this.buttonApplyChange.Padding = new Padding(3);
            this.buttonApplyChange.Size = new Size(42, 24);
            this.buttonApplyChange.TabIndex = 0;
            this.buttonApplyChange.UseVisualStyleBackColor = true;
            this.buttonApplyChange.Click += new EventHandler(this.buttonApplyChange_Click);
            // 
            // groupBoxCurrency
            // 
            this.groupBoxCurrency.Controls.Add(this.comboBoxCurrency);
            this.groupBoxCurrency.Controls.Add(this.buttonApplyChange);
            this.groupBoxCurrency.Location = new Point(3, 3);
            this.groupBoxCurrency.Name = "groupBoxCurrency";
            this.groupBoxCurrency.Size = new Size(179, 50);
            this.groupBoxCurrency.TabIndex = 2;
            this.groupBoxCurrency.TabStop = false;
            this.groupBoxCurrency.Text = "Devise";
            // 
            // UC_Currency
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxCurrency);
            this.Name = "UC_Currency";
            this.Size = new Size(197, 57);
            this.Load += new EventHandler(this.UC_Currency_Load);
            this.groupBoxCurrency.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
