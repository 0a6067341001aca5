/*
 * Loads each product's total outgoing stock for a chosen date range into a grid and turns that
 * total into a proposed minimum using one arithmetic step the user picks. The user ticks rows by
 * hand or through a bulk rule, and the save writes ticked, changed values back to the products and
 * logs each success. The grid is the only shared state: every step reads and writes its cells
 * through the column-name fields. The steps must run in order. A search rebuilds the grid, a
 * calculation fills the proposal column, and ticks and the save act only on rows that have a
 * proposal. The text filter only hides rows, so calculation, bulk ticking and saving still cover
 * every loaded row.
 */
using TelneRo;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Screen that totals each product's outgoing stock over a period and proposes new minimums
    /// from that total. Ticked rows are written back to the product and logged.
    /// </summary>
    public class F_LogbookToolsMini : F_Mother
    {
        /// <summary>
        /// Supplied by the caller. FillDGV and SaveNewMinis open it before their calls and close it
        /// after.
        /// </summary>
        LibGSM m_GSM;
        private FendatraDGV DGV1;
        private FendatraRButton btnSearchOutputs;
        private Label labelCounter;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private Label labelBegin;
        private Label labelEnd;
        private GroupBox groupBoxPeriod;
        private FendatraRButton btnSave;
        private GroupBox groupBoxMiniCalcul;
        private FendatraRButton btnApplyCalcul;
        private FendatraRButton btnQuit;
        private TextBox textBoxSearch;
        private FendatraRButton btnRefresh;
        private Label labelCalculateInstructions;
        private NumericUpDown numericUpDownCalculate;
        private ComboBox comboBoxCalculate;
        private FendatraRButton btnCheckUncheck;

        /// <summary>
        /// These names are used both to create the grid columns and to read cells, so each lookup
        /// must use a name that InitDGV adds.
        /// </summary>
        string COL_REFERENCE = "reference";
        string COL_DESIGNATION = "designation";
        string COL_OUTPUTS = "outputs";
        string COL_OLDMINI = "oldMini";
        string COL_NEWMINI = "newMini";
        string COL_UPDATE = "update";

        string SUBSTRACT = Local.Text("Soustraire", "Substract");
        string ADD = Local.Text("Additionner", "Add");
        string MULTIPLY = Local.Text("Multiplier par", "Multiply by");
        string DIVIDE = Local.Text("Diviser par", "Divide by");

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only reaches the base class.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only the controls are built here. Grid columns, default dates and combo items are set up
        /// later by the Load handler.
        /// </summary>
        public F_LogbookToolsMini(LibGSM gsm)
        {
            InitializeComponent();
            m_GSM = gsm;
        }
        /// <summary>
        /// Drops and recreates all six columns, which also removes every row. Called on Load and at
        /// the start of each FillDGV.
        /// </summary>
        private void InitDGV()
        {
            DGV1.Rows.Clear();
            DGV1.Columns.Clear();

            DGV1.Columns.Add(COL_REFERENCE, "Reference");
            DGV1.Columns.Add(COL_DESIGNATION, "Designation");
            DGV1.Columns.Add(COL_OUTPUTS, "Cumul sorties");
            DGV1.Columns.Add(COL_OLDMINI, "Mini actuel");
            DGV1.Columns.Add(COL_NEWMINI, "Nouveau mini");

            // The tick column can be sorted like the others, so ticked rows can be grouped by
            // clicking its header.
            DataGridViewCheckBoxColumn col0 = new DataGridViewCheckBoxColumn
            {
                Name = COL_UPDATE,
                HeaderText = Local.Text("Mettre à jour", "Update"),
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            DGV1.Columns.Add(col0);

            DGV1.Columns[COL_REFERENCE].ReadOnly = true;
            DGV1.Columns[COL_DESIGNATION].ReadOnly = true;
            DGV1.Columns[COL_OUTPUTS].ReadOnly = true;
            DGV1.Columns[COL_OLDMINI].ReadOnly = true;
            // The new-mini and update columns stay editable, so the user can type a proposal or
            // tick a row directly.
            DGV1.AllowUserToAddRows = false;

            // Headers are created in French above and replaced here. This runs on each rebuild.
            if (!Local.IsFrench()) Translate();

            ProductGridTools.CustomizeDGV(DGV1, "MINIS", true);
        }
        /// <summary>
        /// Replaces the French texts set by InitializeComponent on the headers, buttons, group
        /// boxes and labels. InitDGV calls it, so each search sets the button texts again.
        /// </summary>
        private void Translate()
        {
            DGV1.Columns[COL_REFERENCE].HeaderText = "Reference";
            DGV1.Columns[COL_DESIGNATION].HeaderText = "Designation";
            DGV1.Columns[COL_OUTPUTS].HeaderText = "Total outputs";
            DGV1.Columns[COL_OLDMINI].HeaderText = "Actual mini";
            DGV1.Columns[COL_NEWMINI].HeaderText = "New mini";

            btnApplyCalcul.Text = "Apply";
            btnCheckUncheck.Text = "Check / Uncheck";
            btnQuit.Text = "Close";
            btnRefresh.Text = "Refresh";
            btnSave.Text = "Save";
            btnRefresh.Text = "Remove filter";
            btnSearchOutputs.Text = "Search";

            groupBoxPeriod.Text = "Output synthesis period";
            groupBoxMiniCalcul.Text = "New minis calcul";
            labelBegin.Text = "Begin";
            labelEnd.Text = "End";
            labelCalculateInstructions.Text = "Calculation will apply to total outputs";
        }
        private void InitDatePickers()
        {
            // Begin is the first day of the month three months back. From the 17th of month M it
            // is the 1st of month M-3.
            DateTime now = DateTime.Now.Date;
            DateTime monthAgo = now.AddMonths(-3);
            // AddMonths keeps the day or clamps it to the target month's last day. Forcing day 1
            // discards either result.
            monthAgo = new DateTime(monthAgo.Year, monthAgo.Month, 1);
            dateTimePickerBegin.Value = monthAgo;
            // End defaults to today. FillDGV moves it one day forward, so today's movements count.
            dateTimePickerEnd.Value = now;
        }
        private void InitComboBoxCalculate()
        {
            // DropDownList limits Text to the four items. InsertNewMinis compares Text with these
            // same localized strings, so items and comparisons must keep using the shared fields.
            comboBoxCalculate.DropDownStyle = ComboBoxStyle.DropDownList;

            comboBoxCalculate.Items.Add(DIVIDE);
            comboBoxCalculate.Items.Add(MULTIPLY);
            comboBoxCalculate.Items.Add(ADD);
            comboBoxCalculate.Items.Add(SUBSTRACT);

            // A default operation is preselected only for this configuration: divide by 4.
            // Otherwise nothing is selected and the value stays at its default of 0, so Apply does
            // nothing until both are set.
            if (CConfig.CUSTOM(CConfig.OEM.TALMERA_145))
            {
                comboBoxCalculate.Text = DIVIDE;
                numericUpDownCalculate.Value = 4;
            }
        }
        /// <summary>
        /// items must follow the SELECT order. A slice of the wrong length adds no row.
        /// </summary>
        private void AddRowToDGV(List<Object> items, int fields)
        {
            if (items.Count != fields) return;

            // Rows.Add returns the new row's index, which is used to fetch the row and fill its
            // cells by column name.
            int i = DGV1.Rows.Add();
            DataGridViewRow row = DGV1.Rows[i];
            row.Cells[COL_REFERENCE].Value = Tools.ConvToString(items[0]);
            row.Cells[COL_DESIGNATION].Value = Tools.ConvToString(items[1]);
            // Outputs and the current mini are stored as decimals. The calculation, the bulk-tick
            // comparisons and the save read them back.
            row.Cells[COL_OUTPUTS].Value = Tools.ConvToDecimal3(items[2]);
            row.Cells[COL_OLDMINI].Value = Tools.ConvToDecimal3(items[3]);
            // Left empty so that "check all" and the save skip the row until a calculation fills
            // it.
            row.Cells[COL_NEWMINI].Value = "";
            row.Cells[COL_UPDATE].Value = false;
        }

        /// <summary>
        /// Queries the output totals for the chosen period and loads one grid row per result row.
        /// </summary>
        private void FillDGV()
        {
            // Rebuilding the columns drops every proposed value and tick from a previous search.
            InitDGV();

            var beginDate = dateTimePickerBegin.Value.Date;
            // Moved to the day after the chosen end, so movements dated during the end day itself
            // fall inside the range.
            var endDate = dateTimePickerEnd.Value.Date.AddDays(1);

            // Only 'Sortie' movements inside the range count; every other journal row adds 0. The
            // sum is negated before it is shown as the output total.
            var sql0 = "-SUM(CASE";
            // The range fragment comes from SqlTools and is placed straight after tj.Dates, so it
            // must be a complete condition on that column.
            sql0 += $" WHEN tj.Dates {SqlTools.DateRangeSQL(beginDate, endDate)} AND tj.Type = 'Sortie'";
            sql0 += " THEN tj.Mouvement";
            sql0 += " ELSE 0 END)";

            // Access SQL has no CASE, so IIF builds the same conditional sum there.
            if (m_GSM.IsACCESS())
            {
                sql0 = "-SUM(IIF(";
                sql0 += $" tj.Dates {SqlTools.DateRangeSQL(beginDate, endDate)} AND tj.Type = 'Sortie'";
                sql0 += ", tj.Mouvement";
                sql0 += ", 0)) As CumulSorties";
            }

            // The output expression is the third SELECT column, which matches items[2] in
            // AddRowToDGV.
            var sql = "SELECT tp.Reference, tp.Designation, " + sql0 + ", tp.Mini";
            // LEFT JOIN keeps products with no journal rows. Their condition never holds, so they
            // get 0 outputs instead of disappearing.
            sql += " FROM t_produits AS tp LEFT JOIN t_journal AS tj ON tp.Reference = tj.Reference";
            // Grouping on all three product columns yields one result row per reference,
            // designation and mini combination.
            sql += " GROUP BY tp.Reference, tp.Designation, tp.Mini";

            // ExecuteReader returns one flat list with 4 values per product, in SELECT order:
            // reference, designation, outputs, mini. The loop slices it in steps of this size, so
            // this must match the SELECT.
            int fields = 4;
            // The connection is held only for the read and is closed before the grid is filled.
            m_GSM.Open();
            List<Object> list = m_GSM.ExecuteReader(sql);
            m_GSM.Close();

            // On an invalid result the grid keeps the empty columns created by InitDGV.
            if (!Tools.IsValidList(list))
            {
                MessageBox.Show("Erreur à la récupération des données");
                return;
            }

            // With 3 products the list holds 12 values. i takes 0, 4 and 8, and each GetRange(i,
            // 4) is one product.
            for (int i = 0; i < list.Count; i = i + fields)
            {
                List<Object> row = list.GetRange(i, fields);
                AddRowToDGV(row, fields);
            }

            DGV.UpdateVisibleRowsCount(DGV1, labelCounter, true);
        }
        
        private void SearchFilter(string searchValue)
        {
            // An empty search changes nothing, so clearing the text box does not show rows again.
            // btnRefresh restores them.
            if (!Tools.IsValidString(searchValue)) return;

            // Only the rows already loaded are filtered. Hidden rows keep their proposals and
            // ticks.
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if (row.IsNewRow) continue;
                bool visible = false;

                string reference = Tools.ConvToString(row.Cells[COL_REFERENCE].Value).ToLower();
                string designation = Tools.ConvToString(row.Cells[COL_DESIGNATION].Value).ToLower();
                // Callers pass a lowercased value, which makes the match case-insensitive.
                if (reference.Contains(searchValue) || designation.Contains(searchValue))
                {
                    visible = true;
                }

                // Every row is reassigned on each call, so a broader search term shows rows that a
                // narrower one hid.
                row.Visible = visible;
            }

            DGV.UpdateVisibleRowsCount(DGV1, labelCounter, true);
        }
        /// <summary>
        /// Fills the proposal column from each row's output total, overwriting typed or earlier
        /// values, including rows hidden by the filter. Ticks are not touched.
        /// </summary>
        private void InsertNewMinis()
        {
            // With DropDownList and nothing selected, Text is empty and the method returns.
            String operation = comboBoxCalculate.Text;
            if (!Tools.IsValidString(operation)) return;
            Decimal d1 = numericUpDownCalculate.Value;
            // A zero value does nothing for any operation, which also avoids dividing by zero.
            if (d1 == 0) return;

            foreach (DataGridViewRow row in DGV1.Rows)
            {
                Decimal outputs = Tools.ConvToDecimal3(row.Cells[COL_OUTPUTS].Value);
                // Products with no outputs get no proposal, so they can't be ticked or saved.
                if (outputs == 0)
                {
                    row.Cells[COL_NEWMINI].Value = null;
                    continue;
                }

                Decimal result;
                // Rounded up to a whole unit, then kept at least 1. Outputs 10 divided by 4 gives
                // 2.5, then 3. Outputs 10 minus 12 gives -2, then 1.
                if (operation == DIVIDE) result = Math.Ceiling(outputs / d1);
                else if (operation == MULTIPLY) result = Math.Ceiling(outputs * d1);
                else if (operation == ADD) result = Math.Ceiling(outputs + d1);
                else if (operation == SUBSTRACT) result = Math.Ceiling(outputs - d1);
                else
                {
                    continue;
                }
                // Negative totals also end here: -5 divided by 4 gives -1.25, the ceiling is -1,
                // and 1 is stored.
                if (result <= 0) result = 1;
                row.Cells[COL_NEWMINI].Value = result;
            }
        }
        /// <summary>
        /// Writes each ticked row whose proposal differs from the current mini back to its product,
        /// logs it, and reports the counts in a message box.
        /// </summary>
        private void SaveNewMinis()
        {
            int total = 0;
            int update = 0;
            int errors = 0;

            // One connection is opened for the whole loop, so every lookup, update and log entry
            // below runs before Close.
            m_GSM.Open();
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                // Counts every row, ticked or not, and rows hidden by the search filter are
                // processed like visible ones.
                total++;

                // The update cell always holds a bool, set in AddRowToDGV or by the check helper.
                bool aUpdate = (bool)row.Cells[COL_UPDATE].Value;
                if (!aUpdate) continue;

                // A ticked row with an empty proposal is skipped without being counted as an
                // update or an error.
                String newValue = Tools.ConvToString(row.Cells[COL_NEWMINI].Value);
                if (!Tools.IsValidString(newValue))
                {
                    continue;
                }

                Decimal oldMini = Tools.ConvToDecimal3(row.Cells[COL_OLDMINI].Value);
                Decimal newMini = Tools.ConvToDecimal3(row.Cells[COL_NEWMINI].Value);
                // An unchanged value is neither written nor logged, and it is not counted as an
                // update.
                if (oldMini == newMini)
                {
                    continue;
                }

                // Counted before the checks below, so errors are a subset of this count.
                update++;
                String reference = Tools.ConvToString(row.Cells[COL_REFERENCE].Value);
                if (!Tools.IsValidString(reference))
                {
                    errors++;
                    continue;
                }

                // The product is reloaded by reference, and only its Mini is changed before
                // UpdateProduct.
                CProduct product = m_GSM.GetProductByReference(reference);
                if (product == null)
                {
                    errors++;
                    continue;
                }

                product.Mini = newMini;
                int rr = m_GSM.UpdateProduct(product);
                // UpdateProduct is treated as successful only when it returns 0. The logbook entry
                // is written only after that.
                if (rr != 0)
                {
                    errors++;
                    continue;
                }

                // Logged with the product object that already holds the new mini.
                rr = m_GSM.InsertLogbook3("Modif", product, 0, "");
            }
            m_GSM.Close();

            // With 10 rows, 3 ticked and changed, and 1 failed lookup, this shows 10, 3 and 1.
            String info = Local.Msg("Total lignes : ", "Total lines : ") + total.ToString();
            info += "\r\n" + Local.Msg("A mettre à jour : ", "To update : ") + update.ToString();
            info += "\r\n" + Local.Msg("Erreurs : ", "Errors : ") + errors.ToString();
            MessageBox.Show(info);
        }

        /// <summary>
        /// Asks in a radio dialog for one of four bulk tick rules and applies the chosen rule to
        /// every row, including hidden ones.
        /// </summary>
        private void CheckOrUncheckMulti()
        {
            String cocher = Local.Text("Cocher tout", "Check all");
            String decocher = Local.Text("Décocher tout", "Uncheck all");
            String superieur = Local.Text("Nouveaux minis supérieurs", "Superior new minis");
            String inferieur = Local.Text("Nouveaux minis inférieurs", "Inferior new minis");

            List<String> texts = new List<String> { cocher, decocher, superieur, inferieur};
            FendatraSelectForm form = new FendatraSelectForm();
            form.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            form.SetRadio();
            form.Set(texts);
            form.ShowDialog(this);
            // Cancel leaves every tick as it was.
            if (form.DialogResult == DialogResult.Cancel) return;

            // The returned text is compared with the same localized strings that were passed to
            // the dialog.
            String selected = form.GetString();
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                bool check = false;

                // Unticks every row, including rows hidden by the filter.
                if (selected == decocher)
                {
                    row.Cells[COL_UPDATE].Value = check;
                    continue;
                }

                // The string form is used to test for an empty proposal, and the decimals are used
                // for the comparisons.
                String sNew = Tools.ConvToString(row.Cells[COL_NEWMINI].Value);
                Decimal dNew = Tools.ConvToDecimal3(row.Cells[COL_NEWMINI].Value);
                Decimal dOld = Tools.ConvToDecimal3(row.Cells[COL_OLDMINI].Value);

                // Check all ticks only rows that have a proposal. Since check starts false, rows
                // without one are unticked.
                if (selected == cocher)
                {
                    if (Tools.IsValidString(sNew)) check = true;
                }

                if (selected == superieur)
                {
                    // A new mini of 3 against a current 2 is ticked. Equal values stay unticked
                    // under both comparison rules.
                    if (dNew > dOld) check = true;
                    // The emptiness test wins over the comparison, so a row without a proposed
                    // value stays unticked.
                    if (!Tools.IsValidString(sNew)) check = false;
                }

                if (selected == inferieur)
                {
                    if (dNew < dOld) check = true;
                    if (!Tools.IsValidString(sNew)) check = false;
                }

                row.Cells[COL_UPDATE].Value = check;
            }
        }

        private void F_LogbookToolsMini_Load(object sender, EventArgs e)
        {
            FendatraDesign.ChangeAppearance2(this, CConfig.DesignColorWindow, CConfig.DesignColorButton, 0);
            // The grid starts with columns but no rows until a search is run.
            InitDGV();
            InitDatePickers();
            // Items.Add appends, so the combo items are added only here, once per form.
            InitComboBoxCalculate();

            // Sets the counter label for the still-empty grid.
            DGV.UpdateVisibleRowsCount(DGV1, labelCounter, true);
        }

        private void btnApplyCalcul_Click(object sender, EventArgs e)
        {
            InsertNewMinis();
        }

        /// <summary>
        /// Each search rebuilds the grid and discards unsaved proposals and ticks.
        /// </summary>
        private void btnSearchOutputs_Click(object sender, EventArgs e)
        {
            FillDGV();
        }
        /// <summary>
        /// Saves the grid as it stands, with no confirmation step.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveNewMinis();
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the text fires TextChanged. SearchFilter returns at once on the empty
            // string, and the loop below then shows every row.
            textBoxSearch.Text = "";

            foreach (DataGridViewRow row in  DGV1.Rows)
            {
                row.Visible = true;
            }
            DGV.UpdateVisibleRowsCount(DGV1, labelCounter, true);
        }

        /// <summary>
        /// Trimmed and lowercased here to match the lowercased cell texts in SearchFilter.
        /// </summary>
        private void btnSearchFilter_Click(object sender, EventArgs e)
        {
            String v1 = textBoxSearch.Text.Trim().ToLower();
            SearchFilter(v1);
        }

        /// <summary>
        /// Filters on every text change, so typing narrows the rows as each key is entered.
        /// </summary>
        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            btnSearchFilter_Click(sender, e);
        }

        /// <summary>
        /// Keeps the counter label in step whenever the grid selection changes.
        /// </summary>
        private void DGV1_SelectionChanged(object sender, EventArgs e)
        {
            DGV.UpdateVisibleRowsCount(DGV1, labelCounter, true);
        }
        private void btnCheckUncheck_Click(object sender, EventArgs e)
        {
            CheckOrUncheckMulti();
        }
        /// <summary>
        /// A right click on a data row opens a context menu built for that row.
        /// </summary>
        private void DGV1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A click on a header row has a negative index and gets no menu.
                if (e.RowIndex < 0) return;
                IxroZa.Other.GenericContextMenu menu = new IxroZa.Other.GenericContextMenu(DGV1.Rows[e.RowIndex]);
                menu.Show();
            }
        }

        /// <summary>
        /// Because components stays null, only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control with French texts, and wires the click, text-change,
        /// grid and Load handlers. The numeric box has a maximum of 10000 and the default minimum
        /// of 0.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.DGV1 = new FendatraDGV();
            this.btnSearchOutputs = new FendatraRButton();
            this.labelCounter = new Label();
            this.dateTimePickerBegin = new DateTimePicker();
            this.dateTimePickerEnd = new DateTimePicker();
            this.labelBegin = new Label();
            this.labelEnd = new Label();
            this.groupBoxPeriod = new GroupBox();
            this.btnSave = new FendatraRButton();
            this.groupBoxMiniCalcul = new GroupBox();
            this.numericUpDownCalculate = new NumericUpDown();
            this.comboBoxCalculate = new ComboBox();
            this.labelCalculateInstructions = new Label();
            this.btnApplyCalcul = new FendatraRButton();
            this.btnQuit = new FendatraRButton();
            this.textBoxSearch = new TextBox();
            this.btnRefresh = new FendatraRButton();
            this.btnCheckUncheck = new FendatraRButton();
            ((ISupportInitialize)(this.DGV1)).BeginInit();
            this.groupBoxPeriod.SuspendLayout();
            this.groupBoxMiniCalcul.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownCalculate)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            this.DGV1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new Point(37, 213);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowTemplate.Height = 30;
            this.DGV1.Size = new Size(821, 477);
            this.DGV1.TabIndex = 0;
            this.DGV1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.DGV1_CellMouseClick);
            this.DGV1.SelectionChanged += new EventHandler(this.DGV1_SelectionChanged);
            // 
            // btnSearchOutputs
            // 
            this.btnSearchOutputs.BorderRadius = 7;
            this.btnSearchOutputs.Font = new Font("Century Gothic", 9.75F);
            this.btnSearchOutputs.Location = new Point(318, 71);
            this.btnSearchOutputs.Name = "btnSearchOutputs";
            this.btnSearchOutputs.Size = new Size(136, 42);
            this.btnSearchOutputs.TabIndex = 1;
            this.btnSearchOutputs.Text = "Rechercher";
            this.btnSearchOutputs.UseVisualStyleBackColor = true;
            this.btnSearchOutputs.Click += new EventHandler(this.btnSearchOutputs_Click);
            // 
            // labelCounter
            // 
            this.labelCounter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelCounter.AutoSize = true;
            this.labelCounter.Font = new Font("Century Gothic", 9.75F);
            this.labelCounter.Location = new Point(783, 189);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new Size(75, 21);
            this.labelCounter.TabIndex = 2;
            this.labelCounter.Text = "counter";
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.Font = new Font("Century Gothic", 9.75F);
            this.dateTimePickerBegin.Format = DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Location = new Point(106, 36);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new Size(162, 27);
            this.dateTimePickerBegin.TabIndex = 3;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Font = new Font("Century Gothic", 9.75F);
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Location = new Point(106, 86);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new Size(162, 27);
            this.dateTimePickerEnd.TabIndex = 4;
            // 
            // labelBegin
            // 
            this.labelBegin.AutoSize = true;
            this.labelBegin.Font = new Font("Century Gothic", 9.75F);
            this.labelBegin.Location = new Point(11, 42);
            this.labelBegin.Name = "labelBegin";
            this.labelBegin.Size = new Size(63, 21);
            this.labelBegin.TabIndex = 5;
            this.labelBegin.Text = "Début";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Font = new Font("Century Gothic", 9.75F);
            this.labelEnd.Location = new Point(11, 92);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new Size(31, 21);
            this.labelEnd.TabIndex = 6;
            this.labelEnd.Text = "Fin";
            // 
            // groupBoxPeriod
            // 
            this.groupBoxPeriod.Controls.Add(this.dateTimePickerBegin);
            this.groupBoxPeriod.Controls.Add(this.labelEnd);
            this.groupBoxPeriod.Controls.Add(this.btnSearchOutputs);
            this.groupBoxPeriod.Controls.Add(this.labelBegin);
            this.groupBoxPeriod.Controls.Add(this.dateTimePickerEnd);
            this.groupBoxPeriod.Location = new Point(37, 27);
            this.groupBoxPeriod.Name = "groupBoxPeriod";
            this.groupBoxPeriod.Size = new Size(481, 135);
            this.groupBoxPeriod.TabIndex = 7;
            this.groupBoxPeriod.TabStop = false;
            this.groupBoxPeriod.Text = "Période de synthèse des sorties";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSave.BorderRadius = 7;
            this.btnSave.Font = new Font("Century Gothic", 9.75F);
            this.btnSave.Location = new Point(903, 527);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(152, 61);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Enregistrer";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // groupBoxMiniCalcul
            // 
            this.groupBoxMiniCalcul.Controls.Add(this.numericUpDownCalculate);
            this.groupBoxMiniCalcul.Controls.Add(this.comboBoxCalculate);
            this.groupBoxMiniCalcul.Controls.Add(this.labelCalculateInstructions);
            this.groupBoxMiniCalcul.Controls.Add(this.btnApplyCalcul);
            this.groupBoxMiniCalcul.Location = new Point(574, 27);
            this.groupBoxMiniCalcul.Name = "groupBoxMiniCalcul";
            this.groupBoxMiniCalcul.Size = new Size(481, 135);
            this.groupBoxMiniCalcul.TabIndex = 8;
            this.groupBoxMiniCalcul.TabStop = false;
            this.groupBoxMiniCalcul.Text = "Calcul des nouveaux minis";
            // 
            // numericUpDownCalculate
            // 
            this.numericUpDownCalculate.Location = new Point(209, 85);
            this.numericUpDownCalculate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownCalculate.Name = "numericUpDownCalculate";
            this.numericUpDownCalculate.Size = new Size(92, 28);
            this.numericUpDownCalculate.TabIndex = 4;
            // 
            // comboBoxCalculate
            // 
            this.comboBoxCalculate.FormattingEnabled = true;
            this.comboBoxCalculate.Location = new Point(15, 84);
            this.comboBoxCalculate.Name = "comboBoxCalculate";
            this.comboBoxCalculate.Size = new Size(167, 29);
            this.comboBoxCalculate.TabIndex = 3;
            // 
            // labelCalculateInstructions
            // 
            this.labelCalculateInstructions.AutoSize = true;
            this.labelCalculateInstructions.Font = new Font("Century Gothic", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.labelCalculateInstructions.Location = new Point(15, 36);
            this.labelCalculateInstructions.Name = "labelCalculateInstructions";
            this.labelCalculateInstructions.Size = new Size(437, 21);
            this.labelCalculateInstructions.TabIndex = 2;
            this.labelCalculateInstructions.Text = "Le calcul s'appliquera à partir des sorties cumulées";
            // 
            // btnApplyCalcul
            // 
            this.btnApplyCalcul.BorderRadius = 7;
            this.btnApplyCalcul.Font = new Font("Century Gothic", 9.75F);
            this.btnApplyCalcul.Location = new Point(329, 76);
            this.btnApplyCalcul.Name = "btnApplyCalcul";
            this.btnApplyCalcul.Size = new Size(136, 42);
            this.btnApplyCalcul.TabIndex = 1;
            this.btnApplyCalcul.Text = "Appliquer";
            this.btnApplyCalcul.UseVisualStyleBackColor = true;
            this.btnApplyCalcul.Click += new EventHandler(this.btnApplyCalcul_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnQuit.BorderRadius = 7;
            this.btnQuit.Font = new Font("Century Gothic", 9.75F);
            this.btnQuit.Location = new Point(903, 629);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(152, 61);
            this.btnQuit.TabIndex = 9;
            this.btnQuit.Text = "Quitter";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new EventHandler(this.btnQuit_Click);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new Point(37, 179);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new Size(227, 28);
            this.textBoxSearch.TabIndex = 10;
            this.textBoxSearch.TextChanged += new EventHandler(this.textBoxSearch_TextChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BorderRadius = 5;
            this.btnRefresh.Font = new Font("Century Gothic", 9.75F);
            this.btnRefresh.Location = new Point(304, 179);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(150, 28);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Effacer filtre";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnCheckUncheck
            // 
            this.btnCheckUncheck.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCheckUncheck.BorderRadius = 7;
            this.btnCheckUncheck.Font = new Font("Century Gothic", 9.75F);
            this.btnCheckUncheck.Location = new Point(903, 211);
            this.btnCheckUncheck.Name = "btnCheckUncheck";
            this.btnCheckUncheck.Size = new Size(152, 53);
            this.btnCheckUncheck.TabIndex = 11;
            this.btnCheckUncheck.Text = "Cocher / Décocher";
            this.btnCheckUncheck.UseVisualStyleBackColor = true;
            this.btnCheckUncheck.Click += new EventHandler(this.btnCheckUncheck_Click);
            // 
            // F_LogbookToolsMini
            // 
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1102, 723);
            this.Controls.Add(this.btnCheckUncheck);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.groupBoxMiniCalcul);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBoxPeriod);
            this.Controls.Add(this.labelCounter);
            this.Controls.Add(this.DGV1);
            this.Margin = new Padding(6, 8, 6, 8);
            this.MinimumSize = new Size(1120, 770);
            this.Name = "F_LogbookToolsMini";
            this.Text = "Edition de mini";
            this.Load += new EventHandler(this.F_LogbookToolsMini_Load);
            ((ISupportInitialize)(this.DGV1)).EndInit();
            this.groupBoxPeriod.ResumeLayout(false);
            this.groupBoxPeriod.PerformLayout();
            this.groupBoxMiniCalcul.ResumeLayout(false);
            this.groupBoxMiniCalcul.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownCalculate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
