/*
 * Edits one stored cart (panier): its lines sit in a grid copied from another form's grid, and its
 * name, date and optional sub-stock come from the database. Set must run before the form is shown,
 * because Load reads the cart id and database handle it stores and fills the header through
 * RefreshAll. Saving deletes the cart's moves (and pickings, when enabled) and re-inserts one move
 * per grid row, then updates the cart header row; for the BRALELOR17 import format it also
 * rewrites a quantity text file under DOC. Printing picks a document prefix and type from the
 * radio buttons and configuration and hands the grid to ExpeRecepPrintClass to produce an Excel
 * file. Radio choices and column widths are persisted between sessions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TelneRo;
using ZentaLin;
using BeldaTro;
using System.Data;
using System.Drawing;

namespace IxroZa
{
    /// <summary>
    /// Description résumée de CartModifForm.
    /// </summary>
    public class F_CartModif : IxroZa.F_Mother
    {
        private Button buttonSave;
        private Button buttonCancel;
        private DataGridView DGV2;
        private Label labelCart;
        private Label labelProduct;
        private Button buttonRefresh;
        private Button buttonPrint;
        protected RadioButton radioButtonReception;
        protected RadioButton radioButtonNoPrint;
        protected RadioButton radioButtonBill;
        protected RadioButton radioButtonProFormat;
        protected RadioButton radioButtonDelivery;
        private GroupBox groupBox1;
        private Button buttonDelete;
        private TextBox textBoxNom;
        private Label labelNom;
        private DateTimePicker dateTimePicker1;
        private Label labelDate;
        private ComboBox comboBoxSST;
        private Label labelSST;
        private Button buttonAddProduct;

        /// <summary>
        /// Id of the edited cart, used as the key for every database call and in the names of
        /// generated files; it stays 0 until Set is called.
        /// </summary>
        private int m_PanierID = 0;
        /// <summary>
        /// Database access shared by all methods; each use is bracketed by Open and Close, and
        /// Error is called after a failure.
        /// </summary>
        private LibGSM m_GSM = null;
        /// <summary>
        /// When true, Load prints at once and closes the form.
        /// </summary>
        bool m_AutoPrint = false;
        /// <summary>
        /// Flat list of grid values alternating reference, then quantity text, two entries per row;
        /// read pairwise when the import file is rewritten.
        /// </summary>
        List<string> lstMCDISTRIB = new List<string>();
        /// <summary>
        /// True when the first grid row's quantity has no minus sign; products added by hand are
        /// negated when this is false.
        /// </summary>
        bool m_IsCartInput = false;

        /// <summary>
        /// Set while saved widths are applied so that the ColumnWidthChanged handler does not write
        /// them back.
        /// </summary>
        private bool m_LoadingColWidth = false;
        private IContainer components = null;

        #region Constructor
        public F_CartModif()
        {
            //
            // Requis pour la prise en charge du concepteur Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Lors de la création du panier affiche les données contenue dans un datagridview
        /// </summary>
        /// <param name="GSM">Accès à la base</param>
        /// <param name="P">ID panier</param>
        /// <param name="DG">DGV from cartform</param>
        /// <param name="Name">nom</param>
        /// <param name="AutoPrint">Impression automatique à l'ouverture</param>
        public void Set(LibGSM GSM, int P, DataGridView DG, string Name,bool AutoPrint)
        {
            // Copies every column of the caller's grid, then drops the first one, so the column
            // indexes used elsewhere (0 reference, 2 quantity) count from the column that follows
            // it. The form title becomes the given name, which SpecialAHI later splits on '#'.
            m_PanierID = P;
            m_GSM = GSM;
            DGV.DGV_CopyAll(DG, DGV2);
            if (DGV2.Columns.Count > 0)
                DGV2.Columns.RemoveAt(0);
            this.Text = Name;
            m_AutoPrint = AutoPrint;
        }

        /// <summary>
        /// Reloads only the header fields (name, date, sub-stock) from the database; the grid lines
        /// are left as they are.
        /// </summary>
        void RefreshAll()
        {
            m_GSM.Open();
            CPanier P = m_GSM.GetPanier(m_PanierID);
            m_GSM.Close();
            // A missing cart shows a message and reports the error, leaving the controls
            // unchanged.
            if (P == null)
            {
                MessageBox.Show("Aucun panier " + m_PanierID);
                m_GSM.Error();
                return;
            }

            // The two branches differ only in the sub-stock combo, which is filled only when
            // sub-stocks are configured.
            if (TelneRo.CConfig.SousStock != 0)
            {
                textBoxNom.Text = P.name;
                dateTimePicker1.Value = P.jour;
                comboBoxSST.Text = P.sstock;
            }
            else
            {
                textBoxNom.Text = P.name;
                dateTimePicker1.Value = P.jour;
            }
        }
        #endregion

        #region GUI Events
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // Donne un CMouvement correspondant a la ligne donnée
        CMouvement GetMoveFromDGV(DataGridViewRow row)
        {
            // Turns one grid row into a move; the caller skips rows for which this returns null.
            CMouvement mvt = new CMouvement();
            // A row whose second cell is null counts as empty and yields no move.
            if (row.Cells[1].Value == null)
                return null;
            mvt.bac.reference = (string)row.Cells["reference"].Value;
            mvt.bac.quantite = Tools.ConvToDecimal3(row.Cells["quantite"].Value);
            // Initial quantity, price and type are read only when the grid has those columns;
            // otherwise they keep their defaults.
            if (DGV2.Columns.Contains("Initial"))
                mvt.bac.initialQty = Tools.ConvToDecimal3(row.Cells["Initial"].Value);
            if (DGV2.Columns.Contains("prix"))
                mvt.price = Tools.ConvToDecimal3(row.Cells["prix"].Value);
            if (DGV2.Columns.Contains("Type"))
                mvt.bac.type = Tools.ConvToString(row.Cells["Type"].Value);
            return mvt;
        }

        /// <summary>
        /// Rewrites the cart in full: existing moves are removed, every grid row is inserted again,
        /// then the header row is updated. On success the dialog returns OK.
        /// </summary>
        void buttonSave_Click(object sender, EventArgs e)
        {
            // For the BRALELOR17 import, a cart whose name contains "-LIVRER" cannot be changed.
            if (CConfig.ImportCart == CConfig.ImportCartFormat.BRALELOR17)
            {
                if (textBoxNom.Text.Contains("-LIVRER"))
                {
                    MessageBox.Show("Vous ne pouvez pas modifier un panier livrer");
                    return;
                }
            }

            int ret = 0;
            m_GSM.Open();
            // With picking enabled, pickings are removed along with the moves, since both are
            // inserted again below.
            if (CConfig.CartPicking)
                ret = m_GSM.DeletePickingsAndMovesFromCartId(m_PanierID);
            else
                ret = m_GSM.DeleteMoves(m_PanierID);
            if (ret != 0)
            {
                m_GSM.Close();
                m_GSM.Error();
                return;
            }

            int rowcount = DGV2.Rows.Count;
            for (int i = 0; i < rowcount; i++)
            {
                DataGridViewRow row = DGV2.Rows[i];
                CMouvement mvt = GetMoveFromDGV(row);
                if (mvt != null)
                {
                    // An unknown reference shows a message and skips that row; ret keeps its
                    // earlier value, so the loop goes on.
                    CProduct p = m_GSM.GetProductByReference(mvt.bac.reference);
                    if (p == null)
                    {
                        MessageBox.Show("Référence " + mvt.bac.reference + " inconnue");
                        continue;
                    }
                    mvt.id_cart = m_PanierID;
                    mvt.jour = dateTimePicker1.Value;
                    ret = m_GSM.InsertEntreeSortie(mvt);

                    // The picking location is read from the "emplacement" column, and the picking
                    // and the price are each written only if the step before succeeded.
                    if (CConfig.CartPicking && ret == 0)
                    {
                        mvt.place = DGV2.Rows[i].Cells["emplacement"].Value.ToString();
                        ret = m_GSM.InsertPicking(mvt);
                    }
                    if (CConfig.CartWithPrice && ret == 0)
                    {
                        ret = m_GSM.InsertMovementPrice(mvt);
                    }
                }
                // Any nonzero return stops the loop, and the check after it reports the error
                // without updating the header.
                if (ret != 0)
                {
                    break;
                }
            }
            if (ret != 0)
            {
                m_GSM.Close();
                m_GSM.Error();
                return;
            }

            string name = textBoxNom.Text;
            string j = LibSQL.DateToSQL(dateTimePicker1.Value, 'X');
            int id = m_PanierID;

            // Single quotes are doubled for the SQL literal, for example a name typed as O'K is
            // stored as O''K; the sub-stock text is treated the same way.
            string s_qry = "UPDATE t_paniers SET jour = " + j + ",nom = '" + name.Replace("'", "''") + "'";
            if (CConfig.SousStock != 0)
                s_qry += ",sstock = '" + comboBoxSST.Text.Replace("'", "''") + "'";
            s_qry += " WHERE id = " + id;
            m_GSM.ExecuteReader(s_qry);
            m_GSM.Close();
            // The pair list is cleared and rebuilt from the grid as it is now, so the file rewrite
            // uses the saved quantities.
            if (CConfig.ImportCart == TelneRo.CConfig.ImportCartFormat.BRALELOR17)
            {
                lstMCDISTRIB.Clear();
                loadListMCDistrib();
                ModifFileMcDistrib();
            }              
            DialogResult = DialogResult.OK;
            Close();
        }
        // modifie le fichier dans doc contenant le carton avec les quantité modiffié du panier
        void ModifFileMcDistrib()
        {
            // Liste toute les fichiers dans Doc
            string name = textBoxNom.Text;
            // Both names follow the pattern id§name with a suffix, for example id 12 and name
            // "ABC" give 12§ABC_IMPORT.txt.
            string filename= m_PanierID.ToString() + "§" + name + "_IMPORT.txt";
            string filename2 = m_PanierID.ToString() + "§" + name + "_EN_COURS.txt";
            string dir = Environment.CurrentDirectory + "\\DOC\\";
            string[] files = Directory.GetFiles(Environment.CurrentDirectory + "\\DOC\\", "*.txt");
            string[] pname = filename.Split('_');
            string id = pname[0];
            string file_name_find = "";
            string file_name_find2 = "";

            // Copie ligne à ligne le fichier avant l'update pour le reecrire après l'update

            if (filename.Contains("-EN_COURS"))
            {
                // Only a name containing "-EN_COURS" goes on. For id 12 and name "ABC-EN_COURS",
                // filename is "12§ABC-EN_COURS_IMPORT.txt", root_name is "12§ABC", the file read
                // is 12§ABC_IMPORT.txt and the file written is 12§ABC_EN_COURS.txt.
                int index_prslash = filename.IndexOf("-EN_COURS");
                string root_name = filename.Substring(0, index_prslash);
                file_name_find = root_name + "_IMPORT.txt";
                file_name_find2 = root_name + "_EN_COURS.txt";
            }
            else
            {
                MessageBox.Show("La panier n'est pas chargé sur un lecteur, importer un nouveau BL pour modifier les quantités");
                return;
            }


            string readpath =dir+ file_name_find;
            string writepath = dir+ file_name_find2;
            // Any existing output file is deleted first, so it holds only what this pass writes.
            if (File.Exists(writepath))
            {
                File.Delete(writepath);
            }
            // Each input line is "reference;quantity" and is matched against the
            // reference/quantity pairs of the grid.
            using (StreamReader sr = new StreamReader(readpath))
            using (StreamWriter sw = new StreamWriter(writepath))
            {
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] values = line.Split(';');
                string ref_prod = values[0];
                decimal qte = Tools.ConvToDecimal3(values[1]);
                int i = 0;
                bool reffind = false;
                string newln = ref_prod;
                string ref_prod_tofind = "";
                // i alternates 0 and 1 to walk the list in pairs: at 0 it compares the reference
                // and writes it on a match, and at 1 it writes the quantity only for the pair
                // whose reference matched. A file line whose reference matches no pair writes
                // nothing.
                foreach (string lin in lstMCDISTRIB)
                {
                    switch (i)
                    {
                        case 0:
                            if (lin == ref_prod)
                            {
                                ref_prod_tofind = lin;
                                sw.Write(ref_prod + ";");
                                reffind = true;
                            }                              
                            i++;
                            break;
                        case 1:
                            if (newln == ref_prod_tofind)
                            {
                                // A grid quantity of zero keeps the file quantity; otherwise the
                                // grid quantity is subtracted, for example file 10 and grid 4 give
                                // 6, and file 10 and grid -3 give 13.
                                if (Tools.ConvToDecimal3(lin)== 0)
                                {
                                    sw.Write(qte.ToString() + "\r\n");
                                }
                                else
                                {
                                    decimal newqte = qte - Tools.ConvToDecimal3(lin);
                                    sw.Write(newqte.ToString() + "\r\n");
                                }                                
                                newln = "";
                            }
                            i = 0;
                            break;
                    }
                }
            }
            sw.Close();
            }
        }
        // interface
        void SetLocalTexts()
        {
           // The designer texts are French, so in French only tooltips are set. Other languages
           // also get button and label texts and English grid headers.
           System. Windows.Forms.ToolTip tp = FendatraDesign.MyToolTip();

           if (Local.IsFrench())
            {
                tp.SetToolTip(this.buttonRefresh, "Met à jour les données affichées");
                tp.SetToolTip(this.buttonSave, "Enregistre les modifications");
                tp.SetToolTip(this.buttonCancel, "Quitte sans enregistrer");
            }
            else
            {
                buttonRefresh.Text = Local.Text(508);
                buttonSave.Text = Local.Text(509);
                buttonCancel.Text = Local.Text(49);
                labelCart.Text = Local.Text(220);
                labelProduct.Text = Local.Text(311);

                // Headers are renamed only for the columns this grid actually has.
                if (DGV2.Columns["Reference"] != null)
                    DGV2.Columns["Reference"].HeaderText = "Product";
                if (DGV2.Columns["nombre"] != null)
                    DGV2.Columns["nombre"].HeaderText = "Quantity";
                if (DGV2.Columns["quantite"] != null)
                    DGV2.Columns["quantite"].HeaderText = "Quantity";

                tp.SetToolTip(this.buttonRefresh, "Refresh display");
                tp.SetToolTip(this.buttonSave, "Save modifications");
                tp.SetToolTip(this.buttonCancel, "Do not save modifications");
            }
        }

        /// <summary>
        /// Builds the print document for the cart and returns 0 when nothing is printed or when the
        /// print succeeds, 1 for an empty grid, and otherwise the result of Execute. On success the
        /// text name of the prefix is recorded in Persistant.
        /// </summary>
        int PrintDocument()
        {
            // An unset form type defaults to 1, or to 50 when PC.xls exists in the working
            // directory; the enum copy is kept in step with the number.
            if (TelneRo.CConfig.Bordereau == 0)
            {
                CConfig.Bordereau = 1;
                if (System.IO.File.Exists("PC.xls")) CConfig.Bordereau = 50;
                CConfig.BORDEREAU = (CConfig.EBORDEREAU)CConfig.Bordereau;
            }

            // "No print" returns before any database access or file work.
            if (radioButtonNoPrint.Checked)
                return 0;
            ExpeRecepPrintClass EP = new ExpeRecepPrintClass();
            ExpeRecepPrintClass.TypeIO typeio = ExpeRecepPrintClass.TypeIO.Cart;
            string p = "PC";   // Classic
            string login = "";
            string client = "";
            string aff = "";

            // The cart name is split on '_' and the parts are taken in order by the enabled
            // fields. For example, with Login off and Client and Affaire on, "u1_C1_P7" gives
            // client "u1" and affaire "C1".
            client = textBoxNom.Text;
            // client designate the text in panier text box
            string[] lstname = client.Split('_');
            int j = 0;
            if (CConfig.Login && lstname.Length > j)
            {
                login = lstname[j];
                j++;
            }
            if (CConfig.Client && lstname.Length > j)
            {
                client = lstname[j];
                j++;
            }
            if (CConfig.Affaire && lstname.Length > j)
            {
                aff = lstname[j];
                j++;
            }
            // Later checks override earlier ones. With form type 55 the prefix is always BS, or
            // BLP for delivery, which replaces any bill or pro-forma choice.
            if (radioButtonBill.Checked)
            {
                p = "FA";
            }
            if (radioButtonProFormat.Checked)
            {
                p = "PF";
            }
            // Special Cases
            if (CConfig.Bordereau == 55)
            {
                p = "BS";
                typeio = ExpeRecepPrintClass.TypeIO.Cart;
                if (radioButtonDelivery.Checked)
                    p = "BLP";
            }
            else
            {
                if (radioButtonDelivery.Checked)
                {
                    p = "BS";
                }
                if (radioButtonReception.Checked)
                {
                    p = "BE";
                }
            }

            // This case takes the project from the first name part and the number from the third,
            // so the name is expected to have at least three '_'-separated parts.
            if ((CConfig.Custom == CConfig.OEM.MELLALOR_53))
            {
                m_GSM.Open();
                CContactGSM Project = m_GSM.GetProjectByName(lstname[0]);
                if (Project != null)
                    ExpeRecepPrintClass.m_Ref = Project.Sigle;
                ExpeRecepPrintClass.m_DINUM = lstname[2];
                m_GSM.Close();
            }

            // The user picks a client source. "Autres" takes the customer from the form title
            // through SpecialAHI. "SUN" reads the client id after the '#' in the stored cart name
            // and looks it up in t_clients. Any other result leaves client unchanged.
            if (CConfig.ImportCart == TelneRo.CConfig.ImportCartFormat.SYSABEX4)
            {
                List<string> c = new List<string>();
                c.Add("Autres");
                c.Add("SUN");
                FendatraSelectForm sl = new TelneRo.FendatraSelectForm();
                sl.Set(c);
                sl.ShowDialog();
                string str = sl.GetString();
                switch (str)
                {
                    case "Autres":
                        client = SpecialAHI();
                        break;
                    case "SUN":

                        m_GSM.Open();
                        CPanier panier = m_GSM.GetPanier(m_PanierID);
                        string[] pname = panier.name.Split('#');
                        ExpeRecepPrintClass.m_Sysabex_Client = new CContactGSM();
                        CContactGSM lstctc = m_GSM.GetContactByTableAndId("t_clients", Tools.ConvToInt(pname[1]));
                        if (lstctc != null)
                            ExpeRecepPrintClass.m_Sysabex_Client = lstctc;
                        ExpeRecepPrintClass.m_DINUM = lstname[0];
                        m_GSM.Close();
                        break;
                }
            }
            // The stored cart date, in short date format, is used as the document number.
            if (CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102))
            {
                m_GSM.Open();
                CPanier panier = m_GSM.GetPanier(m_PanierID);
                ExpeRecepPrintClass.m_DINUM = panier.jour.ToShortDateString();
                m_GSM.Close();
            }
            /*-----------------------------*/
            if (CConfig.BORDEREAU == CConfig.EBORDEREAU.OMEGA_61)
            {
                // With OMEGA_61 the first two name parts become client and affaire, replacing the
                // flag-based values above.
                client = lstname[0];
                aff = lstname[1];
            }  
            string journame = "";
            string bodytext = this.Text;
            // The cart date is loaded for this custom case only; it is passed to Init below.
            if (CConfig.CUSTOM(CConfig.OEM.ZALTADOR_133))
            {
                m_GSM.Open();
                CPanier panier = m_GSM.GetPanier(m_PanierID);
                m_GSM.Close();
                if (panier != null)
                    journame = panier.jour.Date.ToString("d");
            }


            // An empty grid stops here with a message and returns 1, after the custom lookups
            // above have already run.
            if (DGV2.Rows.Count < 1)
            {
                Local.MsgBox("Affichez un panier","No open CART");
                return 1;
            }
            // Each custom case gives Init a different set of login, extra text and title. The
            // default passes neither the cart name nor the login.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.BELVORIO_59:
                    EP.Init(m_GSM, typeio, client, "", "", DGV2, textBoxNom.Text, this.Text, aff,"");
                    break;
                case CConfig.OEM.MELLALOR_53:
                    EP.Init(m_GSM, typeio, client , "", lstname[0], DGV2, textBoxNom.Text, this.Text, aff, "");
                    break;
                case CConfig.OEM.ZALTADOR_133:
                    EP.Init(m_GSM, typeio, client, login , journame, DGV2, textBoxNom.Text, DateTime.Now.ToString("HH:mm"), aff, "");
                    break;
                default:
                    EP.Init(m_GSM, typeio, client, "", "", DGV2, "", this.Text, aff,"");
                    break;
            }
            // The prefix p names both the template (.xls) and the key recorded after a successful
            // print (.txt).
            string fn = p + ".txt";
            string fxls = p + ".xls";
            string fname;
            string nfile = F_ExpeRecep.PrepareExcel(p, out fname, ".xls");

            // The output name is the prefix plus the cart id padded to five digits, for example BS
            // with id 42 gives DOC\BS00042.xls.
            if (CConfig.CartPrintWithId || CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
            { 
                fname = p+m_PanierID.ToString("00000");
                nfile = System.Environment.CurrentDirectory + "\\DOC\\" + fname + ".xls";
            }
            // The document type follows the same precedence: auto print sets Cart, and any checked
            // radio button overrides it, the last check in this order winning.
            if (m_AutoPrint)
                EP.m_Type = ExpeRecepPrintClass.TypeDoc.Cart;
            if (radioButtonReception.Checked)
                EP.m_Type = ExpeRecepPrintClass.TypeDoc.BonRecep;
            if (radioButtonProFormat.Checked)
                EP.m_Type = ExpeRecepPrintClass.TypeDoc.ProFormat;
            if (radioButtonDelivery.Checked)
                EP.m_Type = ExpeRecepPrintClass.TypeDoc.BonLivr;
            if (radioButtonBill.Checked)
                EP.m_Type = ExpeRecepPrintClass.TypeDoc.Facture;
            // The client is appended to the file name, for example BS00042 becomes BS00042_C1 in
            // both the path and the name.
            if (CConfig.CUSTOM(CConfig.OEM.ZALTADOR_133))
            {
                string jn = fname+"_"+client;
                nfile = nfile.Replace(fname, jn);
                fname = jn;
            }
            int ret = 1;
            ret = EP.Execute(fxls, nfile, fname);
            if (ret == 0)
                Persistant.Add(fn, 1);
            return ret;
        }

        public string SpecialAHI()
        {
            // Splits the form title on '#': the first part becomes the document number and the
            // second is read as a customer id. It returns the customer's company name, or an empty
            // string when that customer is not found.
            string bodytext = this.Text;
            string[] lstname = bodytext.Split('#');
            int idclient = Tools.ConvToInt(lstname[1]);
            m_GSM.Open();
            CContactGSM lstctc = m_GSM.GetCustomerById(idclient);
            if (lstctc != null)
                ExpeRecepPrintClass.m_Sysabex_Client = lstctc;

            ExpeRecepPrintClass.m_DINUM = lstname[0];
            m_GSM.Close();

            return lstctc != null ? lstctc.Societe : "";
        }

        // Imprime un panier sous format excel
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            PrintDocument();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Exactly one selected row is needed; it removes the grid's current row.
            if(DGV2.SelectedRows.Count > 1)
            {
                MessageBox.Show("Vous pouvez supprimer un article à la fois");               
            }
            else if(DGV2.SelectedRows.Count < 1)
            {
                MessageBox.Show("Vous devez sélectionner au moins un article");
            }
            else
                DGV2.Rows.RemoveAt(DGV2.CurrentRow.Index);
        }
        /// <summary>
        /// Appends without clearing, so callers that reload must clear first. It reads the
        /// reference from column 0 and the quantity from column 2 by index.
        /// </summary>
        void loadListMCDistrib()
        {
            foreach (DataGridViewRow row in DGV2.Rows)
            {
                string ref_prod = row.Cells[0].Value.ToString();
                string qte = row.Cells[2].Value.ToString();
                lstMCDISTRIB.Add(ref_prod);
                lstMCDISTRIB.Add(qte);
            }
        }
        #endregion

        #region Infrastructure ~ GUI Events

        /// <summary>
        /// Sets up the form in order: appearance, texts, header from the database, print controls,
        /// then the optional auto print.
        /// </summary>
        private void CartModifForm_Load(object sender, EventArgs e)
        {
            TelneRo.CConfig.ChangeAppearance(this);

            SetLocalTexts();
            RefreshAll();
            buttonPrint.Visible = CConfig.GetBoolValue("CARTS", "PRINT", 0);
            groupBox1.Visible = buttonPrint.Visible;
            buttonAddProduct.Visible = CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97) ||CConfig.CartAddProduct;
            // With RenameBordereau at 2, the cart id becomes the document number.
            if (CConfig.RenameBordereau == 2)
                ExpeRecepPrintClass.m_DINUM = m_PanierID.ToString();
            if (m_AutoPrint)
            {
                // The rest of this handler still runs after Close returns.
                PrintDocument();
                Close();
            }
            // The combo gets one entry per configured sub-stock, from the first SousStock names.
            if(TelneRo.CConfig.SousStock != 0)
            {
                for (int i=0;i< TelneRo.CConfig.SousStock;i++)
                {
                    comboBoxSST.Items.Add(TelneRo.CConfig.SousStockNames[i]);
                }
            }
            else
            {
                comboBoxSST.Visible = false;
                labelSST.Visible = false;
            }
            // Records the initial pairs; the list is cleared and rebuilt on save.
            loadListMCDistrib();
            // Saved widths are applied with the flag raised so that they are not saved again.
            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth4(DGV2);
            m_LoadingColWidth = false;
            // Restores the last radio choices saved by the CheckedChanged handlers.
            radioButtonNoPrint.Checked = Persistant2.GetBool("Card_Noprint.txt");
            radioButtonBill.Checked = Persistant2.GetBool("Card_Bill.txt");
            // Types 50 and 55 restore every choice. Type 61 forces printing on and shows only
            // delivery. Other types hide delivery, reception and pro forma.
            switch (CConfig.Bordereau)
            {
                case 50:
                case 55:
                    radioButtonDelivery.Checked = Persistant2.GetBool("Card_Delivery.txt");
                    radioButtonReception.Checked = Persistant2.GetBool("Card_Reception.txt");
                    radioButtonProFormat.Checked = Persistant2.GetBool("Card_ProForma.txt");
                    break;
                case 61:
                    buttonPrint.Visible = true;
                    groupBox1.Visible = true;
                    radioButtonDelivery.Visible = true;
                    radioButtonReception.Visible = false;
                    radioButtonProFormat.Visible = false;
                    break;
                 default:
                    radioButtonDelivery.Visible = false;
                    radioButtonReception.Visible = false;
                    radioButtonProFormat.Visible = false;
                    break;
            }
           // This custom case shows delivery and pro forma whatever the form type.
           if( CConfig.CUSTOM(CConfig.OEM.DRAREDOR_100))
            {
                radioButtonDelivery.Visible = true;
                radioButtonProFormat.Visible = true;
            }
            CheckTypeOfCart();
        }
        /// <summary>
        /// Treats the cart as an input cart unless the first row's quantity (column 2) contains
        /// '-', for example "-5" gives output and "5" gives input. An empty grid leaves the flag
        /// unchanged.
        /// </summary>
        void CheckTypeOfCart()
        {
            if (DGV2.Rows.Count < 1)
                return;
            string cmpt = DGV2.Rows[0].Cells[2].Value.ToString();
            if (cmpt.Contains("-"))
                m_IsCartInput = false;
            else
                m_IsCartInput = true;
        }
        /// <summary>
        /// Each handler stores its own button's state. Unchecking one radio button also raises
        /// CheckedChanged, so both the old and the new choice are written.
        /// </summary>
        private void RadioButtonNoPrint_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("Card_Noprint.txt", radioButtonNoPrint.Checked);
        }

        private void RadioButtonDelivery_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("Card_Delivery.txt", radioButtonDelivery.Checked);
        }
        private void RadioButtonReception_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("Card_Reception.txt", radioButtonReception.Checked);
        }

        private void RadioButtonProFormat_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("Card_ProForma.txt", radioButtonProFormat.Checked);
        }

        private void RadioButtonBill_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("Card_Bill.txt", radioButtonBill.Checked);
        }

        /// <summary>
        /// Asks for a product and a quantity, then appends a grid row; a missing product or zero
        /// quantity adds nothing.
        /// </summary>
        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            F_ProductSimpleSelection F = new F_ProductSimpleSelection();
            F.Init(m_GSM);
            F.ShowDialog();

            CProduct prod = F.GetProd();
            decimal qty = F.GetQuantity();
            F.Dispose();
            if (prod == null || qty == 0)
                return;
            // In an output cart the quantity is negated, for example 3 becomes -3, to match the
            // sign of the existing rows.
            if (!m_IsCartInput)
                qty = -qty;

            // The values must follow the grid's column order: reference, designation, quantity,
            // then location when picking is enabled and unit price when prices are enabled.
            List<object> lst = new List<object>();
            lst.Add(prod.Reference);
            lst.Add(prod.Designation);
            lst.Add(qty);
            if (CConfig.CartPicking)
                lst.Add(prod.Emplacement);
            if (CConfig.CartWithPrice)
                lst.Add(prod.PUV);
            DGV2.Rows.Add(lst.ToArray());
        }

        private void dataGridView2_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Widths are saved only for changes made by the user, not while saved widths are being
            // applied.
            if (!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(DGV2);
        }


        #endregion

        #region Dispose
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, then lets the base form release its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonAddProduct = new System.Windows.Forms.Button();
            this.labelSST = new System.Windows.Forms.Label();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelNom = new System.Windows.Forms.Label();
            this.textBoxNom = new System.Windows.Forms.TextBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonBill = new System.Windows.Forms.RadioButton();
            this.radioButtonNoPrint = new System.Windows.Forms.RadioButton();
            this.radioButtonReception = new System.Windows.Forms.RadioButton();
            this.radioButtonDelivery = new System.Windows.Forms.RadioButton();
            this.radioButtonProFormat = new System.Windows.Forms.RadioButton();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelCart = new System.Windows.Forms.Label();
            this.DGV2 = new System.Windows.Forms.DataGridView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAddProduct
            // 
            this.buttonAddProduct.Location = new System.Drawing.Point(1000, 127);
            this.buttonAddProduct.Name = "buttonAddProduct";
            this.buttonAddProduct.Size = new System.Drawing.Size(187, 51);
            this.buttonAddProduct.TabIndex = 103;
            this.buttonAddProduct.Text = "Ajouter";
            this.buttonAddProduct.UseVisualStyleBackColor = true;
            this.buttonAddProduct.Click += new System.EventHandler(this.buttonAddProduct_Click);
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Location = new System.Drawing.Point(610, 4);
            this.labelSST.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSST.Name = "labelSST";
            this.labelSST.Size = new System.Drawing.Size(96, 21);
            this.labelSST.TabIndex = 102;
            this.labelSST.Text = "Sous stock";
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Location = new System.Drawing.Point(605, 32);
            this.comboBoxSST.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSST.Name = "comboBoxSST";
            this.comboBoxSST.Size = new System.Drawing.Size(180, 29);
            this.comboBoxSST.TabIndex = 101;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(117, 3);
            this.labelDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(53, 21);
            this.labelDate.TabIndex = 100;
            this.labelDate.Text = "Date";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(109, 30);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(146, 28);
            this.dateTimePicker1.TabIndex = 99;
            // 
            // labelNom
            // 
            this.labelNom.AutoSize = true;
            this.labelNom.Location = new System.Drawing.Point(270, 1);
            this.labelNom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNom.Name = "labelNom";
            this.labelNom.Size = new System.Drawing.Size(49, 21);
            this.labelNom.TabIndex = 98;
            this.labelNom.Text = "Nom";
            // 
            // textBoxNom
            // 
            this.textBoxNom.Location = new System.Drawing.Point(269, 31);
            this.textBoxNom.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNom.Name = "textBoxNom";
            this.textBoxNom.Size = new System.Drawing.Size(324, 28);
            this.textBoxNom.TabIndex = 97;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Location = new System.Drawing.Point(1000, 69);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(187, 51);
            this.buttonDelete.TabIndex = 96;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonBill);
            this.groupBox1.Controls.Add(this.radioButtonNoPrint);
            this.groupBox1.Controls.Add(this.radioButtonReception);
            this.groupBox1.Controls.Add(this.radioButtonDelivery);
            this.groupBox1.Controls.Add(this.radioButtonProFormat);
            this.groupBox1.Location = new System.Drawing.Point(1000, 184);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(198, 202);
            this.groupBox1.TabIndex = 95;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impression";
            // 
            // radioButtonBill
            // 
            this.radioButtonBill.AutoSize = true;
            this.radioButtonBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonBill.Location = new System.Drawing.Point(8, 58);
            this.radioButtonBill.Name = "radioButtonBill";
            this.radioButtonBill.Size = new System.Drawing.Size(87, 24);
            this.radioButtonBill.TabIndex = 92;
            this.radioButtonBill.Text = "Facture";
            this.radioButtonBill.UseVisualStyleBackColor = true;
            this.radioButtonBill.CheckedChanged += new System.EventHandler(this.RadioButtonBill_CheckedChanged);
            // 
            // radioButtonNoPrint
            // 
            this.radioButtonNoPrint.AutoSize = true;
            this.radioButtonNoPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNoPrint.Location = new System.Drawing.Point(8, 27);
            this.radioButtonNoPrint.Name = "radioButtonNoPrint";
            this.radioButtonNoPrint.Size = new System.Drawing.Size(159, 24);
            this.radioButtonNoPrint.TabIndex = 93;
            this.radioButtonNoPrint.Text = "Pas d\'impression";
            this.radioButtonNoPrint.UseVisualStyleBackColor = true;
            this.radioButtonNoPrint.CheckedChanged += new System.EventHandler(this.RadioButtonNoPrint_CheckedChanged);
            // 
            // radioButtonReception
            // 
            this.radioButtonReception.AutoSize = true;
            this.radioButtonReception.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonReception.Location = new System.Drawing.Point(8, 92);
            this.radioButtonReception.Name = "radioButtonReception";
            this.radioButtonReception.Size = new System.Drawing.Size(125, 24);
            this.radioButtonReception.TabIndex = 94;
            this.radioButtonReception.Text = "Bon d\'entrée";
            this.radioButtonReception.UseVisualStyleBackColor = true;
            this.radioButtonReception.CheckedChanged += new System.EventHandler(this.RadioButtonReception_CheckedChanged);
            // 
            // radioButtonDelivery
            // 
            this.radioButtonDelivery.AutoSize = true;
            this.radioButtonDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDelivery.Location = new System.Drawing.Point(8, 163);
            this.radioButtonDelivery.Name = "radioButtonDelivery";
            this.radioButtonDelivery.Size = new System.Drawing.Size(130, 24);
            this.radioButtonDelivery.TabIndex = 90;
            this.radioButtonDelivery.Text = "Bon de sortie";
            this.radioButtonDelivery.UseVisualStyleBackColor = true;
            this.radioButtonDelivery.CheckedChanged += new System.EventHandler(this.RadioButtonDelivery_CheckedChanged);
            // 
            // radioButtonProFormat
            // 
            this.radioButtonProFormat.AutoSize = true;
            this.radioButtonProFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProFormat.Location = new System.Drawing.Point(8, 128);
            this.radioButtonProFormat.Name = "radioButtonProFormat";
            this.radioButtonProFormat.Size = new System.Drawing.Size(109, 24);
            this.radioButtonProFormat.TabIndex = 91;
            this.radioButtonProFormat.Text = "Pro Forma";
            this.radioButtonProFormat.UseVisualStyleBackColor = true;
            this.radioButtonProFormat.CheckedChanged += new System.EventHandler(this.RadioButtonProFormat_CheckedChanged);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrint.Location = new System.Drawing.Point(999, 393);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(185, 51);
            this.buttonPrint.TabIndex = 7;
            this.buttonPrint.Text = "Imprimer";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefresh.Location = new System.Drawing.Point(1000, 13);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(187, 48);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.Location = new System.Drawing.Point(18, 81);
            this.labelProduct.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(71, 20);
            this.labelProduct.TabIndex = 5;
            this.labelProduct.Text = "Produits";
            // 
            // labelCart
            // 
            this.labelCart.AutoSize = true;
            this.labelCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCart.Location = new System.Drawing.Point(21, 33);
            this.labelCart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCart.Name = "labelCart";
            this.labelCart.Size = new System.Drawing.Size(57, 20);
            this.labelCart.TabIndex = 4;
            this.labelCart.Text = "Panier";
            // 
            // DGV2
            // 
            this.DGV2.AllowUserToAddRows = false;
            this.DGV2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV2.Location = new System.Drawing.Point(109, 81);
            this.DGV2.Margin = new System.Windows.Forms.Padding(4);
            this.DGV2.Name = "dataGridView2";
            this.DGV2.RowHeadersWidth = 62;
            this.DGV2.Size = new System.Drawing.Size(856, 484);
            this.DGV2.TabIndex = 3;
            this.DGV2.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView2_ColumnWidthChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(999, 452);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(184, 50);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(998, 510);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(185, 55);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // F_CartModif
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1218, 604);
            this.Controls.Add(this.buttonAddProduct);
            this.Controls.Add(this.labelSST);
            this.Controls.Add(this.comboBoxSST);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.labelNom);
            this.Controls.Add(this.textBoxNom);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelCart);
            this.Controls.Add(this.DGV2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(1240, 660);
            this.Name = "F_CartModif";
            this.Text = "CartModifForm";
            this.Load += new System.EventHandler(this.CartModifForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
