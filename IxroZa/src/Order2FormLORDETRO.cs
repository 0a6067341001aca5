/*
 * Loads the article lines of one demand, dotation or reception from the table named by the caller
 * into a grid, lets the user enter an extra quantity per line, then writes the new totals back and
 * moves the stock. Set2 must run first: it picks the column names through SetMyColumnNames, builds
 * the grid and fills it, and those names and m_TableSource are shared by every later query. Saving
 * goes from buttonExit_Click through SaveData, FormToData and UpdateOrder. That path checks every
 * line, then per line updates the source table, the product stock, the logbook and the supply
 * totals, and finally the order status and processing date. Each database call opens and closes
 * the shared m_GSM connection around itself.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BarcodeLib;
using IxroZa;
using TelneRo;
using Tools = TelneRo.Tools;

#endregion

namespace IxroZa
{
    public partial class Order2FormLORDETRO : Form
    {
        #region Private vars

        /// <summary>
        /// Column names of the current source table, filled by SetMyColumnNames and concatenated
        /// into every SQL string of this form; an empty value means that table has no such column
        /// here.
        /// </summary>
        private string opType    = "";
        private string opNumber  = "";
        private string opRefArticle = "";
        private string opLibArticle = "";
        private string opQteDemandee  = "";
        private string opQtePreparee  = "";
        private string opQteRecue     = "";
        private string opQteRestante  = "";
        private string opAffaire      = "";
        private string opSemaine      = "";
        private string opDesignation  = "";
        private string opFamille      = "";
        private string opRefFournisseur = "";
        

        /// <summary>
        /// Maps a source table name to its column names, operation label and caption texts; it has
        /// to run before any query, since every SQL string is built from the fields it sets.
        /// </summary>
        private void SetMyColumnNames(string TableSource)
        {
            switch (TableSource)
            {
                case "t_demandes":
                    m_TypeOperation = "Demande";
                    opType          = "demande";
                    opNumber        = "numero";
                    opRefArticle    = "article";
                    opLibArticle    = "lib";
                    opQteDemandee   = "QteDemand";
                    opQtePreparee   = "QtePreparee";
                    opQteRestante   = "";
                    // For demands the received column is the same one as the prepared column, so
                    // the UPDATE in UpdateOrder, which always writes opQteRecue, writes the
                    // prepared quantity for this table.
                    opQteRecue      = "QtePreparee";
                    RefOperation    = "N° demande";
                    // With CConfig.Demands equal to 6 the demand table uses another set of column
                    // names; values 1 to 5 and any other value keep the names set just above.
                    switch (TelneRo.CConfig.Demands)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            break;
                        case 6:
                            opNumber = "Numero_Demande";
                            opRefArticle = "Article";
                            opLibArticle = "Designation";
                            // opAffaire, opSemaine, opDesignation, opFamille and opRefFournisseur
                            // are only given a value in this branch.
                            opAffaire = "Affaire";
                            opSemaine = "Semaine";
                            opDesignation = "Designation";
                            opFamille = "Famille";
                            opRefFournisseur = "Ref_fournisseur";
                            break;
                        default:
                            break;
                    }
                break;
                case "t_dotations":
                    m_TypeOperation = "Dotation";
                    opType          = "dotation";
                    // Dotations are keyed by the Intervention column and identify articles through
                    // the SIMPAC column.
                    opNumber        = "Intervention";
                    opRefArticle    = "SIMPAC";
                    opLibArticle    = "Libellé";
                    opQteDemandee = "Quantité";
                    opQtePreparee = "Quantité_preparee";
                    // opQteRestante stays empty here as well; only the reception branches of the
                    // queries read it.
                    opQteRestante = "";
                    // As with demands, the received and prepared names point to the same column.
                    opQteRecue = "Quantité_preparee";
                    RefOperation = "N° dotation";
                    break;
                case "t_receptions":
                    m_TypeOperation = "Réception";
                    opType          = "réception";
                    opNumber        = "NoCommandetouttype_CDE";
                    opRefArticle = "CodearticleLyonnaise_ART";
                    opLibArticle    = "LibelléArticleCommande_ART";
                    opQteDemandee   = "QtéCdée_CDE";
                    opQtePreparee   = "Qtéréceptionnée_CDE";
                    opQteRecue      = "Qtéréceptionnée_CDE";
                    
                    
                    // Only receptions store the remaining quantity in a column of its own, which
                    // UpdateOrder writes along with the received total.
                    opQteRestante   = "Quantitérestante";
                    RefOperation = "N° reception";
                    break;
                // An unknown table name changes nothing, so the names stay as they were before the
                // call, which is empty strings on a fresh form.
                default:
                    break;
            }
        }

        /// <summary>
        /// One database helper shared by all methods; the callers open it right before each query
        /// and close it right after.
        /// </summary>
        private readonly LibGSM m_GSM = new LibGSM();
        private Color m_BackCol = Color.White;
        private int[] m_ColWidth = new[]
                                       {
                                           40, 120, 130, 290, 80, 60, 40, 100, 60, 80, 80, 80, 80, 50, 50, 50, 50, 50, 50,
                                           50, 50, 50, 50, 50, 50, 50
                                       };
        /// <summary>
        /// Label shown in the caption and written into the product comment, set by
        /// SetMyColumnNames.
        /// </summary>
        public String m_TypeOperation = "";
        public String m_OrderNumber   = "";
        public String m_TableSource   = "";
        /// <summary>
        /// Name of the status column passed to UpdateCustomDemand2 when the order is saved.
        /// </summary>
        private String opStatus = "SUIVI";

        /// <summary>
        /// Grid column indexes in the order InitDGV adds the columns: 0 reference, 1 designation, 2
        /// requested, 3 already done, 4 quantity to add, 5 available or remaining.
        /// </summary>
        private int m_ColRef            = 0;
        private int m_ColDesignation    = 1;

        private int m_ColQteDem         = 2;
        private int m_ColQteAlreadyPrep = 3;
        private int m_ColNewQtePrep     = 4;
        private int m_ColDispo          = 5;

        private String RefArticle = "Reference";
        private String RefOperation = "Numero";

        private static Color m_CellColor = Color.Gray;

        #endregion

        /// <summary>
        /// initialisation
        /// </summary>
        public Order2FormLORDETRO()
        {
            // The connection defaults are set once here, before Set2 or Load run any query.
            InitializeComponent();
            m_GSM.SetDefaultConnection();
        }

        /// <summary>
        /// initialisation
        /// </summary>
        void Init()
        {
            // Builds the caption from fields that Set2 fills, so Set2 has to be called before the
            // form is shown for the title to carry the type and number.
            Text = m_TypeOperation + " numéro " + m_OrderNumber;
        }

        /// <summary>
        /// Builds the six grid columns. Only the quantity-to-add column stays editable, and the
        /// already-done column is hidden.
        /// </summary>
        private void InitDGV()
        {
            // Six columns means the grid is already built; this keeps Load from adding a second
            // set after Set2 has built the grid.
            if (dataGridView1.Columns.Count == 6) return;
            // Runs only on the first build, so the colour passed to Set2 is not reset to white
            // when Load finds the columns already there.
            BackColor = m_BackCol;
            dataGridView1.Columns.Add("Réference", "Référence");
            dataGridView1.Columns.Add("Désignation", "Désignation");
            dataGridView1.Columns.Add("Quantité demandée", "Quantité demandée");
            dataGridView1.Columns.Add("Déja préparé", "Déjà préparé");
            dataGridView1.Columns.Add("Ajouter à la préparation", "Ajouter à la préparation");
            dataGridView1.Columns.Add("Disponible", "Disponible");
            dataGridView1.Columns[1].Width = 300;
            // m_TableSource has to be set before this runs; Set2 sets it just before calling
            // InitDGV.
            if (m_TableSource == "t_receptions")
            {
                dataGridView1.Columns[m_ColQteDem].HeaderText         = "Quantité commandée";
                dataGridView1.Columns[m_ColQteAlreadyPrep].HeaderText = "Déjà reçu";
                dataGridView1.Columns[m_ColNewQtePrep].HeaderText     = "Ajouter à la réception";
                dataGridView1.Columns[m_ColDispo].HeaderText          = "Reste à recevoir";
            }
            dataGridView1.Columns[m_ColRef].ReadOnly                 = true;
            dataGridView1.Columns[m_ColDesignation].ReadOnly         = true;
            dataGridView1.Columns[m_ColQteDem].ReadOnly              = true;
            dataGridView1.Columns[m_ColQteAlreadyPrep].ReadOnly      = true;
            dataGridView1.Columns[m_ColDispo].ReadOnly               = true;
            // The column is hidden but still read by the colouring and the checks on save.
            dataGridView1.Columns[m_ColQteAlreadyPrep].Visible       = false;
        }

        /// <summary>
        /// Init and InitDGV also run on show; the column-count guard turns the second build into a
        /// no-op when Set2 already built the grid.
        /// </summary>
        private void OperationForm_Load(object sender, EventArgs e)
        {
            Init();
            InitDGV();
        }

        /// <summary>
        /// Entry point for the caller. The order of steps matters: column names, then table name,
        /// then grid, then the rows, and the rows are coloured only after they are all loaded.
        /// </summary>
        public void Set2(String orderRef, bool PrintOnly, Color Col, String myTableName)
        {
            SetMyColumnNames(myTableName);
            m_TableSource = myTableName;
            if ((dataGridView1.Columns.Count != 6)) InitDGV();
            m_OrderNumber = orderRef;
            // m_OrderNumber is set first because UpdateOrder later uses it in its WHERE clauses
            // and product comments.
            GetDataFromOrderRef(orderRef);
            ConditionnalFormattingDGV();
            BackColor = Col;
        }

        /// <summary>
        /// Mettre à jour les données de edit / impression - read Db Order
        /// </summary>
        /// <param name="orderRef"></param>
        void GetDataFromOrderRef(String orderRef)
        {
            // Reads the order in two stages. It first lists the article references of the order,
            // then for each reference it reads that line's quantities and the product's stock, and
            // adds a grid row.
            m_GSM.Open();
            String SQL1 = "SELECT " + opRefArticle + " FROM " + m_TableSource
                    + " WHERE " + opNumber + "  = '" + EscapeSql(orderRef) + "'";
            List<Object> MyReader = m_GSM.ExecuteReader(SQL1);
            // With an empty result the user is told, the connection is closed and the grid stays
            // empty.
            if (MyReader.Count == 0 || MyReader == null)
            {
                MessageBox.Show("L'article " + opRefArticle + " et / ou la " + opType + " n'ont pas été trouvés dans la base.");
                m_GSM.Close();
                return;
            }

            // Each reference costs two more queries, one on the source table and one on
            // t_produits.
            foreach (Object obj in MyReader)
            {
                String ItemNo = obj.ToString();
                String SQL = "SELECT";
                SQL += " " + opRefArticle;
                SQL += ", " + opLibArticle;
                SQL += ", " + opQteDemandee;
                // Receptions read the received and remaining columns, so index 3 is the received
                // quantity; the other tables read the prepared quantity at index 3.
                if (m_TableSource == "t_receptions")
                {
                    SQL += ", " + opQteRecue;
                    SQL += ", " + opQteRestante;
                }
                else
                    SQL += ", " + opQtePreparee;
                
                SQL += " FROM " + m_TableSource;
                SQL += " WHERE";
                SQL += " " + opNumber + " = '" + EscapeSql(orderRef) + "'";
                SQL += " AND";
                SQL += " " + opRefArticle + " = '" + EscapeSql(ItemNo) + "'";
                List<Object> myReader = m_GSM.ExecReadLine(SQL);
                // The product's stock quantity, which becomes the Available column for demands and
                // dotations.
                List<Object> Qte = m_GSM.ExecReadLine("SELECT Quantite FROM t_produits WHERE Reference = '"+EscapeSql(ItemNo)+"'");
                // A null line result skips the reference with no row and no message.
                if (myReader == null)
                {
                }
                else if (Qte == null)
                {
                    MessageBox.Show("Reference " + ItemNo + " inconnue");                    
                }
                else
                {
                    if (m_TableSource == "t_receptions")
                    {
                        // Remaining to receive is ordered minus received; for example 12 ordered
                        // and 5 received shows 7 in column 5.
                        decimal Disponible = Tools.ConvToDecimal(myReader[2]) - Tools.ConvToDecimal(myReader[3]);
                        dataGridView1.Rows.Add(myReader[0], myReader[1],
                                                      myReader[2], myReader[3], "0.000", Disponible);
                    }
                    
                    else dataGridView1.Rows.Add(myReader[0], myReader[1],
                                                    myReader[2], myReader[3], "0", Qte[0]);
                }
            }

            m_GSM.Close();
        }

        /// <summary>
        /// Colours every row from its quantities, using the same rules as PaintMyRow. qte4 is what
        /// is still missing after this entry and qte5 is the available or remaining value, and
        /// later tests overwrite the colour set by earlier ones.
        /// </summary>
        void ConditionnalFormattingDGV()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.DefaultCellStyle.BackColor = Color.Orange;
                decimal qte1 = TelneRo.Tools.ConvToDecimal(row.Cells[m_ColQteDem].Value); 
                decimal qte2 = TelneRo.Tools.ConvToDecimal(row.Cells[m_ColQteAlreadyPrep].Value);
                decimal qte3 = TelneRo.Tools.ConvToDecimal(row.Cells[m_ColNewQtePrep].Value);
                decimal qte4 = qte1 - qte2 - qte3;
                decimal qte5 = TelneRo.Tools.ConvToDecimal(row.Cells[m_ColDispo].Value);

                // Green when the entry completes the line or the line was already complete.
                if (qte4 == 0 || qte2 == qte1)
                {
                    row.DefaultCellStyle.BackColor = Color.LightSeaGreen;
                }
                // For example with 10 requested, 4 done, 3 added and 5 available, qte4 is 3, which
                // is below 5, so the row is orange.
                if (qte4 != 0 && qte2 < qte1 && qte4 < qte5)
                {
                    row.DefaultCellStyle.BackColor = Color.Orange;
                }
                if (qte4 != 0 && qte4 > qte5)
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                }
                // Entry errors win over all other tests: with 10 requested, 4 done and 8 added, 8
                // is above 5 available, so the row turns red.
                if (qte3 > qte5 || qte3 + qte2 > qte1)
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Reads the prepared quantity stored for one order line, or the received quantity for
        /// receptions, and returns 0 when no row comes back.
        /// </summary>
        int SetMyQtePrepared(String orderRef, String myReference)
        {
            List<Object> res = new List<Object>(); 
            String SQL = "SELECT " + opQtePreparee;
            if (m_TableSource == "t_receptions") SQL = "SELECT " + opQteRecue;
            SQL += " FROM " + m_TableSource;
            SQL += " WHERE " + opNumber + " = '" + EscapeSql(orderRef) + "'";
            SQL += " AND " + opRefArticle + " = '" + EscapeSql(myReference) + "'";
            m_GSM.Open();
            res = m_GSM.ExecReadLine(SQL);
            m_GSM.Close();
            if (res == null || res.Count == 0) return 0;
            return Tools.ConvToInt(res[0]);
        }

        void SaveData ()
        {
            // Only reached from the save button; the work is done in FormToData.
            FormToData();
        }

        void FormToData()
        {
            // The status is derived from the grid only, before any write.
            String newOrderStatus = SetMyOrderStatus();
            if (newOrderStatus == "Traité GSM" )
            {
                bool ok = Tools.MyQuestion(this, "Votre " + opType +
                                            " semble être prête à passer en statut 'Traitée GSM'. Voulez-vous lui attribuer ce statut ?");
                // If the user declines, the order is saved as still in progress even though every
                // line is complete.
                if (!ok) newOrderStatus = "En cours";
            }
            // UpdateOrder closes the form itself when it completes.
            UpdateOrder(newOrderStatus);
        }

        /// <summary>
        /// Mise à jour d'une demande
        /// </summary>
        /// <param name="myStatus"></param>
        void UpdateOrder(String myStatus)
        {
            // Writes the grid back in two passes. The first pass checks every row, and the second
            // writes each changed row: line quantity, product stock and logbook, then supply
            // totals. The order status and date come last.
            int res = 0;
            int nbRows = dataGridView1.Rows.Count;
            // An empty grid returns at once, writing nothing and leaving the form open.
            if (nbRows == 0) return; 
            //autres infos
            int colRef  = 0;
            int colQteDem   = 2;
            int colQteAlreadyPrep = 3;
            int colNewQtePrep     = 4;
            // Every row is checked before anything is written, so one over-quantity line stops the
            // save with no row updated.
            for (int row = 0; row < nbRows; row++)
            {
                decimal checkTotal = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colQteAlreadyPrep].Value)
                                     + TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colNewQtePrep].Value);
                if (m_TableSource == "t_receptions")
                    checkTotal = TelneRo.Tools.ConvToDecimal(checkTotal.ToString("0.000"));
                if (checkTotal > TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colQteDem].Value))
                {
                    MessageBox.Show("La quantité pour l'article " + dataGridView1.Rows[row].Cells[colRef].Value + " est supérieure à celle de la " + opType + " ! Veuillez corriger la quantité.");
                    return;
                }
            }
            for (int row = 0; row < nbRows; row++)
            {
                // The same limit is checked again per row during writing, after the reception
                // rounding.
                String myRef = dataGridView1.Rows[row].Cells[colRef].Value.ToString();
                decimal myQteDemand     = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colQteDem].Value);
                decimal myQteAlreadyPrep  = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colQteAlreadyPrep].Value);
                decimal myNewQtePrepa = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[row].Cells[colNewQtePrep].Value);
                decimal myNewTotalQte = myQteAlreadyPrep + myNewQtePrepa;
                if (m_TableSource == "t_receptions")
                {
                    if (!myNewTotalQte.ToString().Contains(".") || !myNewTotalQte.ToString().Contains(","))
                    {
                        myNewTotalQte = TelneRo.Tools.ConvToDecimal(myNewTotalQte.ToString("0.000"));
                    }
                }
                if (myNewTotalQte > myQteDemand)
                {
                    MessageBox.Show("La quantité pour l'article " + myRef + " est supérieure à celle de la " + opType + " ! Veuillez corriger la quantité.");
                    return;
                }

                // Rows with nothing added are skipped, so their source line, stock and supplies
                // stay untouched.
                if (myNewQtePrepa == 0) continue;

                // Remainder for receptions, for example 12 ordered minus a new total of 9 gives 3.
                decimal remains = myQteDemand - myNewTotalQte;
                decimal approsQteDemandes = 0;

                m_GSM.Open();

                // Reads the current supply figure of the article: the expected quantity for
                // receptions, or the requested quantity for demands and dotations when Demands is
                // 5 or less; otherwise it stays 0.
                switch (m_TableSource)
                {
                    case "t_receptions":
                        approsQteDemandes = m_GSM.GetMyQteAttendue(myRef);
                        break;
                    case "t_dotations":
                    case "t_demandes" :
                        if (TelneRo.CConfig.Demands <= 5)
                            approsQteDemandes = m_GSM.GetMyQteDemandee(myRef);
                        break;
                    default:
                        MessageBox.Show("Erreur de table source : " + m_TableSource + " inconnue.");
                        m_GSM.Close();
                        // An unknown table stops the save here, after rows before this one were
                        // already written.
                        return;
                }
                m_GSM.Close();

                // Computed while the added quantity is still positive, before the demand and
                // dotation branch below flips its sign; for example 20 expected and 5 received
                // gives 15.
                decimal tot = approsQteDemandes - myNewQtePrepa;
                    String SQL = "UPDATE " + m_TableSource;
                    // The new total replaces the stored line quantity instead of adding to it.
                    SQL += " SET " + opQteRecue + " = '" + myNewTotalQte + "'";
                    if (m_TableSource == "t_receptions") SQL += ", " + opQteRestante + " = '" + remains + "'";
                    SQL += " WHERE " + opNumber + " = '" + EscapeSql(m_OrderNumber) + "'";
                    SQL += " AND " + opRefArticle + " = '" + EscapeSql(myRef) + "'";
                m_GSM.Open();
                    m_GSM.ExecuteReader(SQL);
                m_GSM.Close();
                    m_GSM.Open();
                // The product is read after the line update, so a missing product returns with
                // that line already changed and skips the order status step and the close.
                CProduct myProduct = m_GSM.GetProductByReference(myRef);
                m_GSM.Close();
                    if (myProduct == null)
                    {
                    MessageBox.Show("Cette référence : " + myRef + " n'existe pas");
                        return;
                    }
                // The comment carries the operation label and number into the logbook entry.
                myProduct.Comment = m_TypeOperation + " numéro : " + m_OrderNumber;
                String txt = "Sortie";
                switch (m_TableSource)
                {
                    case "t_receptions":
                        // Receptions add the quantity to stock and log an entry; demands and
                        // dotations subtract it and log a negative quantity under the default exit
                        // label.
                        myProduct.Quantite = myProduct.Quantite + myNewQtePrepa;
                        txt = "Entrée";
                        break;
                    case "t_demandes":
                    case "t_dotations":
                        myProduct.Quantite = myProduct.Quantite - myNewQtePrepa;
                        myNewQtePrepa = -myNewQtePrepa;
                        break;
                }
                    m_GSM.Open();

                    // Logbook and stock errors only show a message; the loop goes on with the next
                    // row.
                    res = m_GSM.InsertLogbook3(txt, myProduct, myNewQtePrepa, "", null, null, null, null);
                    if (res != 0) MessageBox.Show("Erreur à la mise à jour du journal pour : " + myProduct.Comment);
                    res = m_GSM.UpdateProduct(myProduct);
                    if (res != 0) MessageBox.Show("Erreur à la mise à jour des quantités pour : la référence " + myProduct.Reference);
                    m_GSM.Close();
                    //update des approvisionnements
                    m_GSM.Open();
                // Writes back the supply figure computed above; for demands and dotations this
                // happens only when Demands is 5 or less, matching the read.
                switch (m_TableSource)
                {
                    case "t_receptions":
                        res = m_GSM.UpdateApprosQteAttendues(myRef, tot);
                        break;
                    case "t_demandes":
                    case "t_dotations":
                        if (TelneRo.CConfig.Demands <= 5)
                            res = m_GSM.UpdateApprosQteDemandes(myRef, tot);
                        break;
                    default:
                        break;
                }
                    m_GSM.Close();
                    // res can still hold a nonzero result from the stock update when no supply
                    // update ran.
                    if (res != 0)
                    {
                    MessageBox.Show("Erreur à la mise à jour des approvisionnements pour l'article : " + myRef + ".");
                    }
            }
            //et order 
            m_GSM.Open();
            // Sets the status column and then the processing date; the status error is reported
            // first, and the date error only when the status update succeeded.
            res = m_GSM.UpdateCustomDemand2(m_TableSource, opStatus, myStatus, opNumber, m_OrderNumber);
            int resDate = m_GSM.UpdateCustomDemand2(m_TableSource, "DateTraitementGSM", DateTime.Now.ToShortDateString(), opNumber, m_OrderNumber);
            if (res == 0) res = resDate;
            m_GSM.Close();
            if (res != 0) m_GSM.Error();
            // Grid column widths are saved under the edit_commandes key before the form closes.
            TelneRo.FendatraGrid.SaveColWidth(dataGridView1, ".\\TEMP\\grids.txt", "edit_commandes");
            Close();
        }

        /// <summary>
        /// Returns "En cours" at the first row whose done plus added quantity differs from the
        /// requested one, and "Traité GSM" when every row matches, which includes an empty grid.
        /// </summary>
        String SetMyOrderStatus()
        {
            int lenGrid = dataGridView1.Rows.Count;
            for (int i = 0; i < lenGrid; i++)
            {
                decimal qteDemand   = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[m_ColQteDem].Value);
                decimal qteAlready  = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[m_ColQteAlreadyPrep].Value);
                decimal qteMore     = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[m_ColNewQtePrep].Value);
                decimal qteTotal    = qteAlready + qteMore;
                if (qteDemand != qteTotal)
                    return "En cours";
            }
            return "Traité GSM";
        }

        void UpdateFullOrder() 
        {
            // Only shows a message.
            MessageBox.Show("En cours de développement");
        }

        /// <summary>
        /// Per row, compares the grid's column 3 with the prepared quantity stored in the database
        /// and applies the difference to the line, the stock and the logbook, then offers to close
        /// the demand.
        /// </summary>
        void UpdateDemandsOBSOLETE()
        {
            int lenGrid = dataGridView1.Rows.Count;
            if (lenGrid == 0) return;
            int colRef = 0;
            int colQte = 2;
            int colQtePrep = 3;
            for (int row = 0; row < lenGrid; row++)
            {
                String itemmm = dataGridView1.Rows[row].Cells[colRef].Value.ToString();
                int qteAdd = TelneRo.Tools.ConvToInt(dataGridView1.Rows[row].Cells[colQte].Value);
                // The stored quantity is read through SetMyQtePrepared, and the difference is the
                // grid value minus it; for example 7 in the grid and 4 stored gives 3 taken from
                // stock.
                int currentQte = SetMyQtePrepared(m_OrderNumber, itemmm);
                int qte = TelneRo.Tools.ConvToInt(dataGridView1.Rows[row].Cells[colQtePrep].Value);
                if (currentQte == qte) continue;
                int qtePrep = qte-currentQte;
                if (qtePrep == 0) continue;
                m_GSM.Open();
                List<Object> obj = m_GSM.ExecuteReader("SELECT Demandes FROM t_appros WHERE reference = '"+EscapeSql(itemmm)+"'");
                m_GSM.Close();
                // obj[0] is read with no check on the result count.
                decimal qteDemandes = TelneRo.Tools.ConvToDecimal(obj[0]);
                m_GSM.Open();
                m_GSM.ExecuteReader("UPDATE " + m_TableSource + " SET " + opQtePreparee + " = '" + qte + "' WHERE " + opNumber + " = '" + EscapeSql(m_OrderNumber) + "' AND " + opRefArticle + " = '" + EscapeSql(itemmm) + "'");
                m_GSM.Close();
                m_GSM.Open();
                CProduct myProduct = m_GSM.GetProductByReference(itemmm);
                m_GSM.Close();
                    if (myProduct == null)
                    {
                    MessageBox.Show("Cette référence : "+itemmm+" n'existe pas");
                        return;
                    }
                    // The difference is subtracted from stock and logged as a negative quantity.
                    myProduct.Quantite = myProduct.Quantite - qtePrep;
                    myProduct.Comment = "Demande numéro : " + m_OrderNumber;
                    m_GSM.Open();
                    int res = m_GSM.InsertLogbook3("Sortie", myProduct, -qtePrep, "", null, null, null, null);
                    if (res != 0) MessageBox.Show("Erreur à la mise à jour du journal pour : " + myProduct.Comment);
                    res = m_GSM.UpdateProduct(myProduct);
                    if (res != 0) MessageBox.Show("Erreur à la mise à jour des quantités pour : " + myProduct.Comment);
                    m_GSM.Close();
            }

            //Mise ou non à jour de la ligne "traité gsm"
            String isTotallyTreated = "En cours";
            bool totally = false;
            // totally only becomes true when the loop reaches the last row, which needs every
            // earlier row to match, and the last row itself matches too.
            for (int i = 0; i < lenGrid; i++)
            {
                decimal q1a      = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[colQte].Value);
                decimal q1b      = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[colQtePrep].Value);
                if (i == lenGrid - 1)
                {
                    if (q1a == q1b) totally = true;
                }
                else
                {
                    if (q1a != q1b)
                        break;
                }
            }
            if (totally)
            {
                bool ok = Tools.MyQuestion(this, "Toutes les quantités de la demande ont été préparées. Voulez-vous la solder totalement ?");
                if(ok) isTotallyTreated = "Traité GSM";
            }
            m_GSM.Open();
            // The status is written even when the user declines, as "En cours".
            int ret = m_GSM.UpdateDemandStatutGSM(m_OrderNumber, isTotallyTreated);
            m_GSM.Close();
            if (ret != 0) m_GSM.Error();
        }

        /// <summary>
        /// Same steps as UpdateDemandsOBSOLETE, but with the dotation table and its column names
        /// written into the UPDATE, and the dotation status call at the end.
        /// </summary>
        void UpdateDotationsOBSOLETE()
        {
            int lenGrid = dataGridView1.Rows.Count;
            if (lenGrid == 0) return;
            int colRef = 0;
            int colQte = 2;
            int colQtePrep = 3;
            for (int row = 0; row < lenGrid; row++)
            {
                String itemmm = dataGridView1.Rows[row].Cells[colRef].Value.ToString();
                int qteAdd = TelneRo.Tools.ConvToInt(dataGridView1.Rows[row].Cells[colQte].Value);
                int currentQte = SetMyQtePrepared(m_OrderNumber, itemmm);
                int qte = TelneRo.Tools.ConvToInt(dataGridView1.Rows[row].Cells[colQtePrep].Value);
                if (currentQte == qte) continue;
                int qtePrep = qte - currentQte;
                if (qtePrep == 0) continue;
                m_GSM.Open();
                List<Object> obj = m_GSM.ExecuteReader("SELECT Demandes FROM t_appros WHERE reference = '" + EscapeSql(itemmm) + "'");
                m_GSM.Close();
                int qteDemandes = TelneRo.Tools.ConvToInt(obj[0]);
                m_GSM.Open();
                // Table and column names are fixed here instead of coming from the op fields.
                m_GSM.ExecuteReader("UPDATE t_dotations SET Quantité_preparee = '" + qte + "' WHERE intervention = '" + EscapeSql(m_OrderNumber) + "' AND SIMPAC = '" + EscapeSql(itemmm) + "'");
                m_GSM.Close();
                m_GSM.Open();
                CProduct myProduct = m_GSM.GetProductByReference(itemmm);
                m_GSM.Close();
                if (myProduct == null)
                {
                    MessageBox.Show("Cette référence : " + itemmm + " n'existe pas");
                    return;
                }
                myProduct.Quantite = myProduct.Quantite - qtePrep;
                myProduct.Comment = "Dotation numéro : " + m_OrderNumber;
                m_GSM.Open();
                int res = m_GSM.InsertLogbook3("Sortie", myProduct, -qtePrep, "", null, null, null, null);
                if (res != 0) MessageBox.Show("Erreur à la mise à jour du journal pour : " + myProduct.Comment);
                res = m_GSM.UpdateProduct(myProduct);
                if (res != 0) MessageBox.Show("Erreur à la mise à jour des quantités pour : " + myProduct.Comment);
                m_GSM.Close();
            }

            //Mise ou non à jour de la ligne "traité gsm"
            String isTotallyTreated = "En cours";
            bool totally = false;
            for (int i = 0; i < lenGrid; i++)
            {
                decimal q1a = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[colQte].Value);
                decimal q1b = TelneRo.Tools.ConvToDecimal(dataGridView1.Rows[i].Cells[colQtePrep].Value);
                if (i == lenGrid - 1)
                {
                    if (q1a == q1b) totally = true;
                }
                else
                {
                    if (q1a != q1b)
                        break;
                }
            }
            if (totally)
            {
                bool ok = Tools.MyQuestion(this, "Toutes les quantités de la demande ont été préparées. Voulez-vous la solder totalement ?");
                if (ok) isTotallyTreated = "Traité GSM";
            }
            m_GSM.Open();
            // Writes the dotation status, "Traité GSM" only when all rows matched and the user
            // agreed.
            int ret = m_GSM.UpdateDotationStatutGSM(m_OrderNumber, isTotallyTreated);
            m_GSM.Close();
            if (ret != 0) m_GSM.Error();
        }
        #region buttons

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing after confirmation writes nothing; the database is only changed through the
            // Enregistrer button.
            bool ok = Tools.MyQuestion(this, "Vous allez perdre les modifications. Continuer ?");
            if (!ok) return;
            Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // The form stays open if the save stops on a check or an error.
            SaveData();
        }

        #endregion

        /// <summary>
        /// Mettre à jour les données de edit / impression - read Db items
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="orderNumber"></param>
        public void SetRefList(String TableName, String orderNumber)
        {
            // Lists the rows of the given order from TableName, using whichever opNumber the last
            // SetMyColumnNames call chose, and then clears the grid.
            String SQL = "Select * from " + TableName;
            SQL += " WHERE " + opNumber + " = '" + EscapeSql(orderNumber) + "'";
            m_GSM.Open();
            List<Object> MyReader = m_GSM.ExecuteReader(SQL);
            m_GSM.Close();
            if (dataGridView1.Rows.Count != 0) dataGridView1.Rows.Clear();
            foreach (Object obj in MyReader)
            {
                // Each returned record adds one row of fixed header texts.
                dataGridView1.Rows.Add("ID", "Designation", "Ref", "QTE", "PRIX");
            }
        }

        /// <summary>
        /// Recolours the row of the current cell after any cell change, so a new quantity shows its
        /// status at once.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                // Uses the current cell's row rather than the event's row index; a negative index
                // is replaced by 1.
                int row = TelneRo.Tools.ConvToInt(dataGridView1.CurrentCell.RowIndex);
                if (row < 0)
                    row = 1; //pb de colonnes 
                PaintMyRow(row);
            }
        }

        /// <summary>
        /// Applies the colour rules of ConditionnalFormattingDGV to one row; the column-count guard
        /// keeps it from reading cells while the grid is not yet fully built.
        /// </summary>
        void PaintMyRow(int row)
        {
            if (dataGridView1.Columns.Count != 6) return;
            DataGridViewRow myRow = dataGridView1.Rows[row];
            decimal qte1 = TelneRo.Tools.ConvToDecimal(myRow.Cells[m_ColQteDem].Value);
            decimal qte2 = TelneRo.Tools.ConvToDecimal(myRow.Cells[m_ColQteAlreadyPrep].Value);
            decimal qte3 = TelneRo.Tools.ConvToDecimal(myRow.Cells[m_ColNewQtePrep].Value);
            decimal qte4 = qte1 - qte2 - qte3;
            decimal qte5 = TelneRo.Tools.ConvToDecimal(myRow.Cells[m_ColDispo].Value);
            // ok 
            if (qte4 == 0 || qte2 == qte1)
            {
                myRow.DefaultCellStyle.BackColor = Color.LightSeaGreen;
            }
            // ok mais pas totalité
            if (qte4 != 0 && qte2 < qte1 && qte4 < qte5)
            {
                myRow.DefaultCellStyle.BackColor = Color.Orange;
            }
            // pas ok mais il y aura du stock
            if (qte4 != 0 && qte4 > qte5)
            {
                myRow.DefaultCellStyle.BackColor = Color.Red;
            }
            // erreur de saisie 
            if (qte3 > qte5 || (qte3 + qte2 > qte1))
            {
                myRow.DefaultCellStyle.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="value"></param>
        static String EscapeSql(String value)
        {
            // Doubles each apostrophe, so "O'Neil" becomes "O''Neil"; null comes back as null.
            // Only values inside quotes pass through here, while table and column names come from
            // SetMyColumnNames.
            if (value == null) return null;
            return value.Replace("'", "''");
        }
    }
}
