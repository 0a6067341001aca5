/*
 * Lets the user rework a set of stock logbook entries: the entries are shown in a grid, selected
 * rows can be moved to a "deleted" grid, and new outgoing rows can be added to a third grid.
 * Saving applies the stock changes, optionally fills a spreadsheet document and then closes the
 * form. The caller must pass the database object through Set and the entry ids through
 * SetListIdLogbook before the form loads, because Load reads both. All three grids get the same
 * column layout from the CConfig flags, and every method that reads cells by position depends on
 * that shared order. On save, SaveNew and SaveRemove run first, then the affaire and client are
 * picked, the quantities are totalled by reference into m_Dict, and PrintDoc reads all three.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
    public class F_LogbookModif : Form
    {
        /// <summary>
        /// Database gateway given by Set. Each method that uses it wraps its queries between Open
        /// and Close.
        /// </summary>
        private LibGSM m_GSM = null;
        /// <summary>
        /// Maps each composition found in the current grid to a state. It starts at 1,
        /// CheckIfCompoIsFull raises it to 2 when every component of the composition is present,
        /// and buttonDelete sets it back to 0 when one of its rows is moved. It is only built when
        /// CConfig.Composition is nonzero.
        /// </summary>
        private Dictionary<string, int> copyOfDictCompo;

        private DataGridView dataGridViewDeleted;
        private Label label1;
        private Label label2;
        private DataGridView dataGridView1;
        private Button buttonAddProduct;
        private Button buttonDelete;
        private Button buttonSave;
        private Button buttonCancel;
        private Label label3;
        private DataGridView dataGridViewNew;
        /// <summary>
        /// Logbook ids shown by LoadDGVActual. UpdateLogDates also uses them, and so does PrintDoc,
        /// which stamps the document number on each one.
        /// </summary>
        private List<int> m_LstId = null;
        private GroupBox groupBoxDoc;
        private RadioButton radioButtonBL;
        private RadioButton radioButtonFA;
        /// <summary>
        /// Spreadsheet model for the "Bon" document; m_ModelBSCF below is both its counter-file
        /// prefix and its document-number prefix, so counter 7 gives "BS00007".
        /// </summary>
        public string m_ModelBS = "BS.xls";
        public string m_ModelBSCF = "BS";
        /// <summary>
        /// Spreadsheet model and prefix for the "Facture" document, used the same way as the BS
        /// pair.
        /// </summary>
        public string m_ModelFA = "FA.xls";
        public string m_ModelFACF = "FA";
        /// <summary>
        /// Affaire and client written into the document. GetAffaireAndClient sets them during Save
        /// from the last non-empty value found in the grids.
        /// </summary>
        public string m_Affaire = "";
        public string m_Client = "";
        public List<string> m_Lst = null;
        /// <summary>
        /// Total quantity per product reference, without sign. Dict2 builds it during Save and
        /// PrintDoc writes one document row per entry.
        /// </summary>
        public Dictionary<string, decimal> m_Dict = null;
        private System.ComponentModel.IContainer components = null;

        public F_LogbookModif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form loads; Load, Add and Save all dereference m_GSM.
        /// </summary>
        public void Set(LibGSM GSM)
        {
            m_GSM = GSM;
        }

        /// <summary>
        /// Must be called before the form loads; LoadDGVActual iterates this list without a null
        /// check.
        /// </summary>
        public void SetListIdLogbook(List<int> lst)
        {
            m_LstId = lst;
        }

        public void SetColors(Color backColor, Color button)
        {
            BackColor = backColor;
            buttonAddProduct.BackColor = button;
            buttonDelete.BackColor = button;
            buttonCancel.BackColor = button;
            buttonSave.BackColor = button;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string Sql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Fixed columns come first: type, reference, designation, movement. Affaire, Client and
        /// Composition follow in that order, each only when its flag is set. Readers that count
        /// cells with a running index (buttonDelete, SaveNew, SaveRemove) and writers that build
        /// rows (LoadDGVActual, AddNewProduct) assume this exact order.
        /// </summary>
        public void InitDGV()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("Type", "Type");
            dataGridView1.Columns.Add("Référence", "Référence");
            dataGridView1.Columns.Add("Designation", "Designation");
            dataGridView1.Columns.Add("Mouvement", "Mouvement");

            if (CConfig.Affaire)
                dataGridView1.Columns.Add("Affaire", "Affaire");

            if (CConfig.Client)
                dataGridView1.Columns.Add("Client", "Client");

            if (CConfig.Composition == 1)
                dataGridView1.Columns.Add("Composition", "Composition");
        }

        /// <summary>
        /// Same layout as the current grid, so that a removed row's cells can be copied across as
        /// they are.
        /// </summary>
        public void InitDGVDelete()
        {
            dataGridViewDeleted.Columns.Clear();
            dataGridViewDeleted.Columns.Add("Type", "Type");
            dataGridViewDeleted.Columns.Add("Référence", "Référence");
            dataGridViewDeleted.Columns.Add("Designation", "Designation");
            dataGridViewDeleted.Columns.Add("Mouvement", "Mouvement");

            if (CConfig.Affaire)
                dataGridViewDeleted.Columns.Add("Affaire", "Affaire");

            if (CConfig.Client)
                dataGridViewDeleted.Columns.Add("Client", "Client");

            if (CConfig.Composition == 1)
                dataGridViewDeleted.Columns.Add("Composition", "Composition");
        }

        /// <summary>
        /// Same layout again; AddNewProduct fills rows in this order.
        /// </summary>
        public void InitDGVNew()
        {
            dataGridViewNew.Columns.Clear();
            dataGridViewNew.Columns.Add("Type", "Type");
            dataGridViewNew.Columns.Add("Référence", "Référence");
            dataGridViewNew.Columns.Add("Designation", "Designation");
            dataGridViewNew.Columns.Add("Mouvement", "Mouvement");

            if (CConfig.Affaire)
                dataGridViewNew.Columns.Add("Affaire", "Affaire");

            if (CConfig.Client)
                dataGridViewNew.Columns.Add("Client", "Client");

            if (CConfig.Composition == 1)
                dataGridViewNew.Columns.Add("Composition", "Composition");
        }

        /// <summary>
        /// Appends one row per logbook id, building the cells in the same order as InitDGV. The
        /// grid is not cleared first, so the Load handler is the only place this should run.
        /// </summary>
        public void LoadDGVActual()
        {
            m_GSM.Open();
            foreach (int id in m_LstId)
            {
                List<string> lst = new List<string>();
                CLogbook log = m_GSM.GetLogbookById(id);
                lst.Add(log.Type);
                lst.Add(log.Reference);
                lst.Add(log.Designation);
                lst.Add(log.Mouvement.ToString());

                if (CConfig.Affaire)
                    lst.Add(log.Project);

                if (CConfig.Client)
                    lst.Add(log.Client);

                if (CConfig.Composition == 1)
                {
                    // Looks up the composition that lists this reference as a component. When the
                    // lookup returns null the cell is left empty, and the delete and completeness
                    // logic treat that row as standalone.
                    string query = "SELECT composition FROM t_compos WHERE composant = '" + Sql(log.Reference) + "'";
                    object o = m_GSM.GetValue(query, true);
                    if (o != null)
                        lst.Add(o.ToString());
                    else
                        lst.Add("");
                }

                object[] row = lst.ToArray();
                dataGridView1.Rows.Add(row);
            }
            m_GSM.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Columns must exist before LoadDGVActual adds rows, and CheckIfCompoIsFull reads the
        /// loaded rows, so this order matters.
        /// </summary>
        private void F_LogbookModif_Load(object sender, EventArgs e)
        {
            InitDGV();
            InitDGVDelete();
            InitDGVNew();
            LoadDGVActual();

            // The document choice is shown only when a bordereau type is configured. Neither radio
            // button is checked in the designer, so Save prints only after the user picks one.
            if (CConfig.Bordereau != CConfig.TYPE_BORDEREAU.NONE)
                groupBoxDoc.Visible = true;
            else
                groupBoxDoc.Visible = false;

            CheckIfCompoIsFull();
        }

        /// <summary>
        /// Moves the selected rows from the current grid to the deleted grid. A row that belongs to
        /// a composition triggers a question. If the user declines, only that row is moved. If the
        /// user accepts, the row is kept in place during the loop, and afterwards every row whose
        /// Composition cell equals the last composition read is moved together.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
                Local.MsgBox("Vous devez sélectionner une ligne", "You must select a line");
            else
            {
                bool isFullComposition = false;
                string type = "";
                string reference = "";
                string designation = "";
                string quantity = "";
                string project = "";
                string client = "";
                string compo = "";
                List<int> indexToRemove;
                List<object[]> lstOfRows;

                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    // The index is taken before any removal so RemoveAt targets this row.
                    int rowIndex = row.Index;
                    int z = 0;
                    // Cells are read by position, counting z up in the InitDGV column order, so
                    // optional columns are read only when their flag added them.
                    type = row.Cells[z++].Value.ToString();
                    reference = row.Cells[z++].Value.ToString();
                    designation = row.Cells[z++].Value.ToString();
                    quantity = row.Cells[z++].Value.ToString();
                    project = "";
                    client = "";
                    compo = "";

                    if (CConfig.Affaire)
                        project = row.Cells[z++].Value.ToString();

                    if (CConfig.Client)
                        client = row.Cells[z++].Value.ToString();

                    if (CConfig.Composition == 1)
                        compo = row.Cells[z++].Value.ToString();

                    if (compo != "")
                        if (Local.MyQuestion(this, "Voulez-supprimez tous les produits de la composition '" + compo + "' ?", false))
                            isFullComposition = true;

                    if (!isFullComposition)
                    {
                        List<string> lst1 = new List<string>();
                        lst1.Add(type);
                        lst1.Add(reference);
                        lst1.Add(designation);
                        lst1.Add(quantity);

                        if (CConfig.Affaire)
                            lst1.Add(project);

                        if (CConfig.Client)
                            lst1.Add(client);

                        if (CConfig.Composition == 1)
                            lst1.Add(compo);

                        object[] rowDeleted = lst1.ToArray();
                        dataGridViewDeleted.Rows.Add(rowDeleted);
                        // Marks the composition as no longer complete once one of its parts has
                        // been moved out.
                        if (CConfig.Composition > 0)
                            if (copyOfDictCompo.ContainsKey(compo))
                                copyOfDictCompo[compo] = 0;
                        dataGridView1.Rows.RemoveAt(rowIndex);
                    }
                }

                // Matching rows are collected first and removed afterwards, because removing rows
                // while enumerating dataGridView1.Rows would change the collection being
                // enumerated.
                indexToRemove = new List<int>();
                lstOfRows = new List<object[]>();
                if (isFullComposition)
                {
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        // The Composition column is present here, because isFullComposition can
                        // only become true when a non-empty composition was read, which requires
                        // Composition == 1.
                        if (r.Cells["Composition"].Value.ToString() == compo)
                        {
                            List<string> lst1 = new List<string>();
                            // Copies every cell in column order, which matches the deleted grid's
                            // identical layout.
                            foreach (DataGridViewCell cell in r.Cells)
                                lst1.Add(cell.Value.ToString());

                            object[] rowArray = lst1.ToArray();
                            lstOfRows.Add(rowArray);
                            indexToRemove.Add(r.Index);
                        }
                    }

                    if (indexToRemove.Count > 0)
                    {
                        // Removing in descending index order keeps the remaining indexes valid;
                        // for example, rows 2 and 5 are removed as 5, then 2.
                        indexToRemove.Reverse();
                        foreach (int index in indexToRemove)
                            dataGridView1.Rows.RemoveAt(index);
                    }

                    if (lstOfRows.Count > 0)
                    {
                        foreach (object[] row in lstOfRows)
                            dataGridViewDeleted.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a product and a quantity, then for an affaire and a client when those columns
        /// are enabled. It adds a row to the new grid only if a product was returned and the
        /// quantity is nonzero.
        /// </summary>
        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            F_ProductSimpleSelection f = new F_ProductSimpleSelection();
            f.SetAutoComplete(true);
            f.Init(m_GSM);
            f.ShowDialog();
            f.Dispose();

            CProduct prod = f.GetProd();
            // The chosen quantity is negated so that new rows are stored as outgoing movements;
            // choosing 3 stores -3.
            decimal qtyToAdd = -f.GetQuantity();
            string affaire = "";
            string client = "";

            if (CConfig.Affaire)
            {
                FendatraSelectCombo fc = new FendatraSelectCombo();
                m_GSM.Open();
                // The offered affaire choices are the distinct company names in t_affaires.
                List<string> lst = m_GSM.GetMyList("SELECT DISTINCT Societe FROM t_affaires");
                m_GSM.Close();
                fc.SetAutoComplete(true);
                fc.Set(lst, "Affaire ?", "Sélection");
                fc.ShowDialog();
                affaire = fc.GetString(false);
            }

            if (CConfig.Client)
            {
                // For the OBVONEX_86 customisation the client is not asked for; it is copied from
                // the first current row, which requires the current grid to hold at least one row.
                if (!CConfig.CUSTOM(CConfig.OEM.OBVONEX_86))
                {
                    FendatraSelectCombo fc = new FendatraSelectCombo();
                    m_GSM.Open();
                    List<string> lst = m_GSM.GetMyList("SELECT DISTINCT Societe FROM t_clients");
                    m_GSM.Close();
                    fc.SetAutoComplete(true);
                    fc.Set(lst, "Client ?", "Sélection");
                    fc.ShowDialog();
                    client = fc.GetString(false);
                }
                else
                {
                    client = dataGridView1.Rows[0].Cells["Client"].Value.ToString();
                }
            }


            if (prod != null)
            {
                if (qtyToAdd!=0)
                {
                    AddNewProduct(prod, qtyToAdd, affaire, client);
                }
            }
        }

        /// <summary>
        /// The type cell is always "Sortie" and qtyToAdd is stored already signed. The composition
        /// cell is only added when that column exists, and defaults to empty.
        /// </summary>
        private void AddNewProduct(CProduct prod, decimal qtyToAdd, string affaire, string client, string composition = "")
        {
            List<string> lst = new List<string>();
            lst.Add("Sortie");
            lst.Add(prod.Reference);
            lst.Add(prod.Designation);
            lst.Add(qtyToAdd.ToString());

            if (CConfig.Affaire)
                lst.Add(affaire);

            if (CConfig.Client)
                lst.Add(client);

            if (CConfig.Composition == 1)
                lst.Add(composition);

            object[] row = lst.ToArray();
            dataGridViewNew.Rows.Add(row);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Stock is written first (new rows, then reversals of deleted rows). GetAffaireAndClient
        /// and Dict2 then fill the fields that PrintDoc reads, so they must run before it. The
        /// radio buttons share one group box, so at most one document is produced.
        /// </summary>
        private void Save()
        {
            SaveNew();
            SaveRemove();
            GetAffaireAndClient();
            m_Dict = Dict2();
            if (radioButtonBL.Checked)
                PrintDoc(m_ModelBSCF, m_ModelBS, m_Affaire, m_Client);

            if (radioButtonFA.Checked)
                PrintDoc(m_ModelFACF, m_ModelFA, m_Affaire, m_Client);

            if (CConfig.CUSTOM(CConfig.OEM.OBVONEX_86))
                UpdateLogDates();

            Close();
        }

        /// <summary>
        /// Stamps each listed logbook entry with the current date and time as text. Ids that no
        /// longer resolve are skipped, and each update's return code is passed to Error.
        /// </summary>
        private void UpdateLogDates()
        {
            m_GSM.Open();
            foreach (int id in m_LstId)
            {
                CLogbook log = m_GSM.GetLogbookById(id);
                if (log != null)
                {
                    log.Dates = DateTime.Now.ToString();
                    int rtn = m_GSM.UpdateAllLogbook(log, false, false);
                    m_GSM.Error(rtn);
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Combines the current and the new grids; deleted rows are left out, so the document
        /// describes the state after the edit.
        /// </summary>
        private Dictionary<string, decimal> Dict2()
        {
            Dictionary<string, decimal> lst = new Dictionary<string, decimal>();
            FillDict(dataGridView1, lst);
            FillDict(dataGridViewNew, lst);
            return lst;
        }

        /// <summary>
        /// Reads the reference from column 1 and the quantity from column 3, then strips any minus
        /// sign through the string form, so both -3 and 3 add 3. For example, a current row A with
        /// -2 and a new row A with -3 give A = 5.
        /// </summary>
        private void FillDict(DataGridView DGV, Dictionary<string, decimal> Lst)
        {
            if (DGV.Rows.Count > 0)
            {

                foreach (DataGridViewRow row in DGV.Rows)
                {
                    string reference = row.Cells[1].Value.ToString();
                    decimal qty = 0;
                    qty = Tools.ConvToDecimal3(row.Cells[3].Value);
                    string qtytostore = qty.ToString();

                    if (qtytostore.Contains("-"))
                        qtytostore = qtytostore.Replace("-", "");

                    if (Lst.ContainsKey(reference))
                        Lst[reference] += Tools.ConvToDecimal3(qtytostore);
                    else
                        Lst.Add(reference, Tools.ConvToDecimal3(qtytostore));
                }
            }
        }

        /// <summary>
        /// For each new row, reads the reference and the signed quantity, skipping the designation
        /// cell. If t_compos lists components for the product, each component's stock is lowered
        /// directly by SQL and a single "Sortie" entry is logged for the composition itself.
        /// Otherwise the movement goes through Operation with the negative quantity.
        /// </summary>
        private void SaveNew()
        {
            if (dataGridViewNew.Rows.Count == 0) return;

            m_GSM.Open();
            foreach (DataGridViewRow row in dataGridViewNew.Rows)
            {
                int z = 1;
                string reference = row.Cells[z++].Value.ToString();
                z++;
                // Column 3 holds the quantity that AddNewProduct stored, for example "-3".
                string qty = row.Cells[z++].Value.ToString();
                string affaire = "";
                string client = "";

                if (CConfig.Affaire)
                    affaire = row.Cells[z++].Value.ToString();

                if (CConfig.Client)
                    client = row.Cells[z++].Value.ToString();

                CProduct prod = m_GSM.GetProductByReference(reference);
                string query = "SELECT composant FROM t_compos WHERE composition = '" + Sql(prod.Reference) + "'";
                List<object> lstOfCompo = m_GSM.ExecuteReader(query);
                decimal dec = Tools.ConvToDecimal3(qty);
                int errorCode = 0;
                if (lstOfCompo.Count > 0)
                {
                    foreach (object o in lstOfCompo)
                    {
                        prod = m_GSM.GetProductByReference(o.ToString());
                        prod.Client = client;
                        // dec is negative, so -dec is the amount removed; for dec = -3 this runs
                        // Quantite - 3. InvariantCulture keeps the decimal point a dot whatever
                        // the user's locale.
                        string qry = "UPDATE t_produits SET Quantite = Quantite - " + (-dec).ToString(CultureInfo.InvariantCulture) + " WHERE Reference = '" + Sql(prod.Reference) + "'";
                        m_GSM.NonQuery(qry);
                    }

                    prod = m_GSM.GetProductByReference(reference);
                    prod.Project = affaire;
                    prod.Client = client;
                    // The logged quantity is -dec, so for dec = -3 the composition's entry records
                    // 3.
                    errorCode = m_GSM.InsertLogbook3("Sortie", prod, -dec);
                    if (errorCode != 0)
                        m_GSM.Error();
                }
                else
                {
                    prod.Client = client;
                    errorCode = m_GSM.Operation(prod, dec, affaire);
                    if (errorCode != 0)
                        m_GSM.Error();
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Reverses each deleted row's movement by flipping its sign as text: "-3" becomes "3" and
        /// "5" becomes "-5". When compositions are enabled and the product has components, the
        /// reversal is applied to each component with the same quantity. Otherwise it is applied to
        /// the product itself.
        /// </summary>
        private void SaveRemove()
        {
            if (dataGridViewDeleted.Rows.Count == 0) return;
            m_GSM.Open();
            foreach (DataGridViewRow row in dataGridViewDeleted.Rows)
            {
                int z = 1;
                string reference = row.Cells[z++].Value.ToString();
                z++;
                string qty = row.Cells[z++].Value.ToString();
                string affaire = "";
                string client = "";

                if (CConfig.Affaire)
                    affaire = row.Cells[z++].Value.ToString();

                if (CConfig.Client)
                    client = row.Cells[z++].Value.ToString();

                if (qty.Contains("-"))
                    qty = qty.Replace("-", "");
                else
                    qty = "-" + qty;

                CProduct prod = m_GSM.GetProductByReference(reference);
                decimal quantity = Tools.ConvToDecimal3(qty);

                if (CConfig.Composition > 0)
                {
                    string query = "SELECT composant FROM t_compos WHERE composition = '" + Sql(prod.Reference) + "'";
                    List<object> lstOfCompo = m_GSM.ExecuteReader(query);
                    int rtn = 0;
                    if (lstOfCompo.Count > 0)
                    {
                        foreach (object o in lstOfCompo)
                        {
                            prod = m_GSM.GetProductByReference(o.ToString());
                            prod.Client = client;
                            rtn = m_GSM.Operation(prod, quantity, affaire);
                            if (rtn != 0)
                                m_GSM.Error();
                        }
                    }
                    else
                    {
                        prod.Client = client;
                        rtn = m_GSM.Operation(prod, quantity, affaire);
                        if (rtn != 0)
                            m_GSM.Error();
                    }
                }
                else
                {
                    prod.Client = client;
                    int rtn = m_GSM.Operation(prod, quantity, affaire);
                    if (rtn != 0)
                        m_GSM.Error();
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Scans the current, new and deleted grids in that order. Each non-empty value overwrites
        /// the previous one, so the last non-empty affaire or client found wins.
        /// </summary>
        private void GetAffaireAndClient()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                    FindClientAndAffaireInDGV(row);
            }

            if (dataGridViewNew.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dataGridViewNew.Rows)
                    FindClientAndAffaireInDGV(row);
            }

            if (dataGridViewDeleted.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dataGridViewDeleted.Rows)
                    FindClientAndAffaireInDGV(row);
            }
        }

        /// <summary>
        /// Reads the cells by column name. The Init methods create these columns whenever the
        /// matching flag is set.
        /// </summary>
        private void FindClientAndAffaireInDGV(DataGridViewRow row)
        {
            if (CConfig.Affaire)
            {
                string affaire = row.Cells["Affaire"].Value.ToString();
                if (affaire != "")
                    m_Affaire = affaire;
            }

            if (CConfig.Client)
            {
                string client = row.Cells["Client"].Value.ToString();
                if (client != "")
                    m_Client = client;
            }
        }

        /// <summary>
        /// Fills the project placeholders (suffix 3) from the company record matching the affaire.
        /// When no record is found, only the company-name placeholder is replaced, using the raw
        /// affaire text.
        /// </summary>
        private void ReplaceProject(string affaire, TelneRo.CExcelDoc xlDoc)
        {
            CContactGSM company = m_GSM.GetProjectByCompany(affaire);
            if (company == null)
            {
                xlDoc.Replace2("§SOCIETE3§", affaire);
            }
            else
            {
                xlDoc.Replace("§SOCIETE3§", company.Societe);
                xlDoc.Replace2("§SIGLE3§", company.Sigle);
                xlDoc.Replace2("§ADRESSE3§", company.Adresse);
                xlDoc.Replace2("§CP3§", company.Code);
                xlDoc.Replace2("§CODE3§", company.Code.ToString());
                xlDoc.Replace2("§VILLE3§", company.Ville);
                xlDoc.Replace2("§PAYS3§", company.Pays);
                xlDoc.Replace2("§NOM3§", company.Nom);
                xlDoc.Replace2("§PRENOM3§", company.Prenom);
                xlDoc.Replace2("§TEL13§", company.Tel1);
                xlDoc.Replace2("§TEL23§", company.Tel2);
                xlDoc.Replace2("§MAIL3§", company.Mail);
                xlDoc.Replace2("§POSTE3§", company.Poste);
                xlDoc.Replace2("§WEB3§", company.Web);
            }
        }

        /// <summary>
        /// Same as ReplaceProject but for the client placeholders (suffix 2), using the client
        /// company record.
        /// </summary>
        private void ReplaceCustomer(string client, TelneRo.CExcelDoc xlDoc)
        {
            CContactGSM company = m_GSM.GetClientByCompany(client);
            if (company == null)
            {
                xlDoc.Replace2("§SOCIETE2§", client);
            }
            else
            {
                xlDoc.Replace("§SOCIETE2§", company.Societe);
                xlDoc.Replace2("§SIGLE2§", company.Sigle);
                xlDoc.Replace2("§ADRESSE2§", company.Adresse);
                xlDoc.Replace2("§CP2§", company.Code);
                xlDoc.Replace2("§CODE2§", company.Code.ToString());
                xlDoc.Replace2("§VILLE2§", company.Ville);
                xlDoc.Replace2("§PAYS2§", company.Pays);
                xlDoc.Replace2("§NOM2§", company.Nom);
                xlDoc.Replace2("§PRENOM2§", company.Prenom);
                xlDoc.Replace2("§TEL12§", company.Tel1);
                xlDoc.Replace2("§TEL22§", company.Tel2);
                xlDoc.Replace2("§MAIL2§", company.Mail);
                xlDoc.Replace2("§POSTE2§", company.Poste);
                xlDoc.Replace2("§WEB2§", company.Web);
            }
        }

        /// <summary>
        /// Increments a persistent counter kept under "&lt;prefix&gt;.txt" and builds the number
        /// from it, for example counter 42 with prefix "BS" gives "BS00042". It creates the
        /// document from the model in the DOC folder under the current directory and fills the
        /// header. It then writes one row per m_Dict entry, optionally stamps the number on the
        /// logbook entries, closes the file and opens it.
        /// </summary>
        private void PrintDoc(string m_ModelCF, string m_Model, string affaire, string client)
        {
            int err = 0;
            Cursor.Current = Cursors.WaitCursor;
            m_GSM.Open();
            CPrintParams pr = new CPrintParams();
            pr.LoadParams("BORDEREAU");
            // Stores the counter file name in a static field of ExpeRecepPrintClass, which other
            // code sharing that class can also read.
            ExpeRecepPrintClass.m_CounterFile = m_ModelCF + ".txt";
            TelneRo.Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int c = TelneRo.Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // A counter that reads 0 still produces number 00001.
            if (c == 0)
                c = 1;
            string numdoc = m_ModelCF + c.ToString("00000");
            string path = Directory.GetCurrentDirectory() + @"\DOC\" + numdoc;
            CExcelDoc xlDoc = new CExcelDoc();
            err = xlDoc.StartExcelDocument2(m_Model, path, ".xls");
            xlDoc.ShowDocument(true);
            xlDoc.Replace("§DATE§", DateTime.Now.ToShortDateString());
            xlDoc.Replace("§NUMERO§", numdoc);
            // The parameters only gate these calls; Save passes m_Affaire and m_Client, so the
            // gated values and the values used are the same.
            if (affaire != "")
                ReplaceProject(m_Affaire, xlDoc);
            if (client != "")
                ReplaceCustomer(m_Client, xlDoc);

            int y = pr.Y_DATA;
            int x = pr.X_DATA;
            // Rows start at Y_DATA and each cell advances x from X_DATA. Optional columns shift
            // every later column one cell to the right, so the model's layout must match the
            // enabled CConfig options.
            foreach (KeyValuePair<string, decimal> pair in m_Dict)
            {
                string reference = pair.Key;
                decimal qtyTotal = pair.Value;

                CProduct prod = m_GSM.GetProductByReference(reference);
                // An unknown reference shows a message and writes no row; y is not advanced, so
                // the next product takes its place.
                if (prod == null)
                {
                    MessageBox.Show("Référence " + reference + " introuvable");
                    continue;
                }

                // FAMILLE
                xlDoc.Write2(y, x++, Tools.CutString(prod.Famille, pr.TXT1));

                if (CConfig.SousFamille)
                    xlDoc.Write2(y, x++, prod.SousFamille);

                // REFERENCE
                xlDoc.Write2(y, x++, Tools.CutString(prod.Reference, pr.TXT2));

                // Writes one extra reference cell for each configured option, from prod.Ref in
                // index order.
                for (int o = 0; o < CConfig.Option; o++)
                    xlDoc.Write2(y, x++, prod.Ref[o]);

                // DESIGNATION
                xlDoc.Write2(y, x++, Tools.CutString(prod.Designation, pr.TXT3));

                // QUANTITE
                if (qtyTotal<0)
                    qtyTotal = -qtyTotal;
                xlDoc.WriteDecimal(y, x++, qtyTotal);

                // FOURNISSEUR
                xlDoc.Write2(y, x++, prod.Fournisseur);

                // QTE MINI
                xlDoc.WriteDecimal(y, x++, prod.Mini);

                if (CConfig.Unit != 0)
                    xlDoc.Write2(y, x++, prod.Unit);

                // QTE MAXI
                if (CConfig.Maxi != 0)
                    xlDoc.WriteDecimal(y, x++, prod.Maxi);

                if (CConfig.ProprieteDate || CConfig.Lot != CConfig.TypLot.NONE)
                    xlDoc.Write2(y, x++, prod.ProprieteDate.ToString());

                // EMPLACEMENT
                xlDoc.Write2(y, x++, prod.Emplacement);

                // PUA
                xlDoc.WriteDecimal(y, x++, prod.PUA);

                // total PUA
                xlDoc.WriteDecimal(y, x++, qtyTotal * prod.PUA);

                // PUV
                xlDoc.WriteDecimal(y, x++, prod.PUV);

                // total PUV
                xlDoc.WriteDecimal(y, x++, qtyTotal * prod.PUV);

                // Moves to the next sheet row and returns to the first data column.
                y++;
                x = pr.X_DATA;
            }

            // When configured, writes the document number into User1 of each edited logbook entry.
            if (CConfig.DocNameLogbook != CConfig.TYPE_CONFIG.NONE)
            {
                foreach (int id in m_LstId)
                {
                    string query = "UPDATE t_journal SET User1 = '" + Sql(numdoc) + "' WHERE ID = " + id;
                    m_GSM.NonQuery(query);
                }
            }

            xlDoc.CloseExcelDocument(false);
            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName, true);
        }

        /// <summary>
        /// Collects the distinct non-empty compositions in the current grid with value 1 and copies
        /// them into copyOfDictCompo. For each composition it fetches the component references and
        /// removes those found in the grid's Référence column. If none are left, the composition is
        /// complete and its value becomes 2. For example, a composition with components A and B
        /// reaches 2 only when rows for both A and B are present.
        /// </summary>
        public void CheckIfCompoIsFull()
        {
            if (CConfig.Composition == 0) return;

            Dictionary<string, int> lstOfCompo = new Dictionary<string, int>();

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                string composition = row.Cells["Composition"].Value.ToString();
                if (composition != "")
                {
                    if (!lstOfCompo.ContainsKey(composition))
                        lstOfCompo.Add(composition, 1);
                }
            }

            copyOfDictCompo = new Dictionary<string, int>(lstOfCompo);

            m_GSM.Open();
            foreach (KeyValuePair<string,int> pair in lstOfCompo)
            {
                string query = "SELECT composant FROM t_compos WHERE composition = '" + Sql(pair.Key) + "'";
                List<object> lstOfRef = m_GSM.ExecuteReader(query);

                // check if all compo are in table
                List<object> listThatDoesntExist = new List<object>(lstOfRef);
                foreach (object o in listThatDoesntExist)
                {
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        if (row.Cells["Référence"].Value.ToString() == o.ToString())
                        {
                            if (lstOfRef.Contains(o))
                                lstOfRef.Remove(o);
                        }
                    }
                }

                // Only a composition whose every listed component appears in the grid is marked 2;
                // one with no components in t_compos also reaches 2, since its list starts empty.
                if (lstOfRef.Count == 0)
                {
                    copyOfDictCompo[pair.Key] += 1;
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Releases the designer components, then the form.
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
        /// Builds the layout. The three grids are read-only and block user row adds and deletes, so
        /// rows change only through the Add and Delete handlers. The button Click handlers and the
        /// Load handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridViewDeleted = new DataGridView();
            label1 = new Label();
            label2 = new Label();
            dataGridView1 = new DataGridView();
            buttonAddProduct = new Button();
            buttonDelete = new Button();
            buttonSave = new Button();
            buttonCancel = new Button();
            label3 = new Label();
            dataGridViewNew = new DataGridView();
            groupBoxDoc = new GroupBox();
            radioButtonBL = new RadioButton();
            radioButtonFA = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDeleted).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewNew).BeginInit();
            groupBoxDoc.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridViewDeleted
            // 
            dataGridViewDeleted.AllowUserToAddRows = false;
            dataGridViewDeleted.AllowUserToDeleteRows = false;
            dataGridViewDeleted.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewDeleted.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDeleted.Location = new Point(12, 508);
            dataGridViewDeleted.Name = "dataGridViewDeleted";
            dataGridViewDeleted.ReadOnly = true;
            dataGridViewDeleted.RowHeadersWidth = 51;
            dataGridViewDeleted.RowTemplate.Height = 24;
            dataGridViewDeleted.Size = new Size(1109, 199);
            dataGridViewDeleted.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(12, 489);
            label1.Name = "label1";
            label1.Size = new Size(135, 17);
            label1.TabIndex = 1;
            label1.Text = "Eléments supprimés";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(12, 9);
            label2.Name = "label2";
            label2.Size = new Size(115, 17);
            label2.TabIndex = 3;
            label2.Text = "Eléments actuels";
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(12, 29);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.Size = new Size(1109, 312);
            dataGridView1.TabIndex = 2;
            // 
            // buttonAddProduct
            // 
            buttonAddProduct.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddProduct.FlatAppearance.BorderSize = 0;
            buttonAddProduct.FlatStyle = FlatStyle.Flat;
            buttonAddProduct.Location = new Point(1127, 28);
            buttonAddProduct.Name = "buttonAddProduct";
            buttonAddProduct.Size = new Size(195, 51);
            buttonAddProduct.TabIndex = 4;
            buttonAddProduct.Text = "Ajouter";
            buttonAddProduct.UseVisualStyleBackColor = true;
            buttonAddProduct.Click += buttonAddProduct_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDelete.FlatAppearance.BorderSize = 0;
            buttonDelete.FlatStyle = FlatStyle.Flat;
            buttonDelete.Location = new Point(1127, 85);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(195, 51);
            buttonDelete.TabIndex = 5;
            buttonDelete.Text = "Supprimer";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // buttonSave
            // 
            buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSave.FlatAppearance.BorderSize = 0;
            buttonSave.FlatStyle = FlatStyle.Flat;
            buttonSave.Location = new Point(1127, 656);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(195, 51);
            buttonSave.TabIndex = 6;
            buttonSave.Text = "Enregistrer";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += buttonSave_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.FlatStyle = FlatStyle.Flat;
            buttonCancel.Location = new Point(1127, 599);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(195, 51);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Annuler";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(12, 343);
            label3.Name = "label3";
            label3.Size = new Size(126, 17);
            label3.TabIndex = 9;
            label3.Text = "Nouveau éléments";
            // 
            // dataGridViewNew
            // 
            dataGridViewNew.AllowUserToAddRows = false;
            dataGridViewNew.AllowUserToDeleteRows = false;
            dataGridViewNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewNew.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewNew.Location = new Point(12, 363);
            dataGridViewNew.Name = "dataGridViewNew";
            dataGridViewNew.ReadOnly = true;
            dataGridViewNew.RowHeadersWidth = 51;
            dataGridViewNew.RowTemplate.Height = 24;
            dataGridViewNew.Size = new Size(1109, 123);
            dataGridViewNew.TabIndex = 10;
            // 
            // groupBoxDoc
            // 
            groupBoxDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            groupBoxDoc.Controls.Add(radioButtonBL);
            groupBoxDoc.Controls.Add(radioButtonFA);
            groupBoxDoc.Location = new Point(1127, 517);
            groupBoxDoc.Name = "groupBoxDoc";
            groupBoxDoc.Size = new Size(195, 76);
            groupBoxDoc.TabIndex = 11;
            groupBoxDoc.TabStop = false;
            groupBoxDoc.Text = "Documents";
            // 
            // radioButtonBL
            // 
            radioButtonBL.AutoSize = true;
            radioButtonBL.Location = new Point(6, 21);
            radioButtonBL.Name = "radioButtonBL";
            radioButtonBL.Size = new Size(54, 21);
            radioButtonBL.TabIndex = 1;
            radioButtonBL.TabStop = true;
            radioButtonBL.Text = "Bon";
            radioButtonBL.UseVisualStyleBackColor = true;
            // 
            // radioButtonFA
            // 
            radioButtonFA.AutoSize = true;
            radioButtonFA.Location = new Point(6, 47);
            radioButtonFA.Name = "radioButtonFA";
            radioButtonFA.Size = new Size(77, 21);
            radioButtonFA.TabIndex = 0;
            radioButtonFA.TabStop = true;
            radioButtonFA.Text = "Facture";
            radioButtonFA.UseVisualStyleBackColor = true;
            // 
            // F_LogbookModif
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1334, 719);
            Controls.Add(groupBoxDoc);
            Controls.Add(dataGridViewNew);
            Controls.Add(label3);
            Controls.Add(buttonCancel);
            Controls.Add(buttonSave);
            Controls.Add(buttonDelete);
            Controls.Add(buttonAddProduct);
            Controls.Add(label2);
            Controls.Add(dataGridView1);
            Controls.Add(label1);
            Controls.Add(dataGridViewDeleted);
            Name = "F_LogbookModif";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modification journal / produits";
            Load += F_LogbookModif_Load;
            ((System.ComponentModel.ISupportInitialize)dataGridViewDeleted).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewNew).EndInit();
            groupBoxDoc.ResumeLayout(false);
            groupBoxDoc.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
