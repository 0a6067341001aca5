using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LibJson;

using TelneRo;
using System.Drawing.Printing;
using BarcodeLib;

namespace IxroZa
{
    // Page de composition
    public partial class F_Composition_CUSTOMIZABLE : F_Mother
    {
        protected LibGSM m_GSM = null;
        string m_CompoName = "";
        int m_Number =0;

        // Dictionnaire du nom de composant et sa quantité attendue
        Dictionary<string, decimal> m_ComponentsQty = new Dictionary<string, decimal>();

        // Dictionnaire des familles pour l'alerte spéciale Cyledex
        Dictionary<string, string> m_checkingCyledex;

        DataTable m_Table = new DataTable();

        bool m_LoadingColWidth = false;

        string m_FileName = "Composition.txt";
        string m_CompoDestination = "";
        decimal m_CibleQty = 0;
        bool m_hasCible = false;
        string m_SubStock = "";
        bool m_OutputComponents = true;
        bool m_InputComposition = true;
        bool m_Cancelled = false;

        COperation m_Operation = null;

        public F_Composition_CUSTOMIZABLE()
        {
            InitializeComponent();
        }

        public void Set(LibGSM GSM, string compoName)
        {
            m_GSM = GSM;

            m_GSM.Open();

            CProduct compoProduct = m_GSM.GetProductByReference(compoName);

            if (compoProduct == null)
            {
                MessageBox.Show("La référence de cette composition n'existe plus dans les produits");
                m_GSM.Close();
                return;
            }

            if (!m_GSM.IsCompo(compoProduct.Reference))
            {
                MessageBox.Show("La référence " + compoProduct.Reference + " n'est pas présente dans vos compositions");
                m_GSM.Close();
                return;
            }

            m_CompoName = compoName;



            CCompo[] compos = m_GSM.GetCompos(m_CompoName);
          

            m_GSM.Close();

            if (compos.Length < 1)
                return;

            foreach (CCompo compo in compos)
            {
                if (m_ComponentsQty.ContainsKey(compo.composant))
                    m_ComponentsQty[compo.composant] += compo.nombre;
                else
                    m_ComponentsQty.Add(compo.composant, compo.nombre);
            }

        }

        // Optionnel : permet de générer une composition à une quantité différente 
        public void SetQtyCible(decimal qty)
        {
            m_CibleQty = qty;
        }

        public void SetSubStock(string substock)
        {
            m_SubStock = substock;
            labelSST.Visible = true;
            labelSST.Text = "SousStock : " + m_SubStock;
        }

        public void OutputComponents(bool value)
        {
            m_OutputComponents = value;
        }

        public void InputComposition(bool value)
        {
            m_InputComposition = value;
        }

        public bool IsCancelled()
        {
            return m_Cancelled;
        }

        public void SetOperation(COperation op)
        {
            m_Operation = op;

            m_CibleQty = op.quantite;
        }

        void RefreshAll()
        {
            string query = "select DISTINCT composant, t_produits.designation, nombre from t_compos, t_produits where composition ='" + m_CompoName.Replace("'", "''") + "' AND reference = composant";

            m_GSM.Open();

            int errorGSM = m_GSM.LoadTable(query, m_Table);

            if (errorGSM > 0)
                MessageBox.Show(m_GSM.ErrorMsg);


            m_GSM.Close();

            DGV1.DataSource = null;

            if (DGV1.Columns.Count == 0)
                CreateColumns();

            DGV1.Rows.Clear();

            int nCols = m_Table.Rows.Count;

            for (int i = 0; i < nCols; i++)
            {
                DataRow row = m_Table.Rows[i];

                if (row[0].ToString() == "CIBLE")
                {
                    m_hasCible = true;
                    if (m_CibleQty == 0)
                        m_CibleQty = Tools.ConvToDecimal(row[2]);
                }
                else
                    DGV1.Rows.Add(new object[] { row[0], row[1], row[2] });

            }

            // ajout de la colonne des emplacements si besoin (on est hors du massif)
            if (CConfig.Placement > CConfig.Placements.Standard)
                AddPlacesColumn();


        }

        // Ajout des colonnes séparées car s'il n'y a pas de résultat, les champs n'apparaissent pas
        void CreateColumns()
        {
            DGV1.Columns.Add("Composant", "Composant");
            DGV1.Columns.Add("Designation", "Désignation");
            DGV1.Columns.Add("Quantite", "Quantité");

            DGV1.Columns["Composant"].ReadOnly = true;
            DGV1.Columns["Designation"].ReadOnly = true;
        }


        void AddPlacesColumn()
        {
            DataGridViewComboBoxColumn comboCol = new DataGridViewComboBoxColumn();
            comboCol.Name = "Place";
            comboCol.HeaderText = "Emplacement";

            if (DGV1.Columns.Contains(comboCol.Name))
                return;

            DGV1.Columns.Add(comboCol);


            FillComboPlacesCells();

        }

        void FillComboPlacesCells()
        {

            m_GSM.Open();

            // on insère la liste des emplacements dans le combobox seulement, on laisse la valeur en cours
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                FillComboPlacesCell(row);
            }

            m_GSM.Close();
        }

        void FillComboPlacesCell(DataGridViewRow row)
        {

            string productRef = row.Cells["Composant"].Value.ToString();

            List<object> listLogs_ = m_GSM.GetPlacesQuantity(productRef);

            // si on a pas d'historique alors pas de combobox
            if (!Tools.IsValidList(listLogs_))
            {
                row.Cells["Place"].Value = "";
                return;
            }

            DataGridViewComboBoxCell placesBox = new DataGridViewComboBoxCell();

            foreach (object place in listLogs_)
            {
                placesBox.Items.Add(place);
            }

            placesBox.Style.BackColor = Color.White;

            // on remplace le combobox
            row.Cells["Place"] = placesBox;
            row.Cells["Place"].Value = placesBox.Items[0]; // besoin le temps du refresh, ici on prend le premier emplacement
                                                           // on ne connais pas encore la quantité par emplacement à ce stade
        }




        string CheckZeroOrNegativeQuantity()
        {
            string msg = "";

            if (numericUpDownQty.Value <= 0)
                msg += " - Quantité cible\r\n";

            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if (Tools.ConvToDecimal(row.Cells["Quantite"].Value.ToString()) <= 0)
                    msg += " - " + row.Cells["Composant"].Value + "\r\n";
            }

            if (Tools.IsValidString(msg))
            {
                msg = "Votre saisie comporte au moins une quantité inférieure ou égale à 0 :\r\n" + msg;
                msg += "\r\nVoulez-vous générer la composition ?";
            }

            return msg;
        }

        // On vérifie le stock et le produit sur la  table pour chaque ligne
        string CheckComponents()
        {
            string msg = "";

            m_checkingCyledex = new Dictionary<string, string>();

            m_GSM.Open();

            foreach (DataGridViewRow row in DGV1.Rows)
            {

                row.DefaultCellStyle.BackColor = Color.White;// important car il y a une alerte spéciale qui peut pas avoir de couleurs


                string reference = row.Cells["Composant"].Value.ToString();
                decimal qty = Tools.ConvToDecimal(row.Cells["Quantite"].Value);

                // On vérifie l'existence du produit
                CProduct prodCheck = m_GSM.GetProductByReference(reference);

                // moyen de garder l'indice par famille pour un contrôle spécial si la case "Alerte Familles" est cochée
                if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97) && prodCheck != null)
                    InsertFamillyCyledex(prodCheck.Famille, row.Index);

                if (prodCheck == null)
                {
                    msg += " - Produit inconnu : " + reference + "\r\n";
                    continue;
                }


                // On vérifie le stock (actuel seulement si pas de souss stock saisi)

                decimal _stockNow = prodCheck.Quantite;

                if(Tools.IsValidString(m_SubStock))
                    _stockNow = m_GSM.GetSST(prodCheck.Id, CConfig.GetSousStockField(m_SubStock));


                if (_stockNow < qty)
                    msg += " - Stock insuffisant : " + reference + " Necessaire/Stock -> " + qty.ToString() + "/" + _stockNow.ToString() + "\r\n";


            }


            m_GSM.Close();

            // traitement spécial pour CYLEDEX en lecture des noms de familles
            if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
                msg += SpecialAlertCyledex();


            // affichage msg final
            if (Tools.IsValidString(msg))
            {
                msg = "Problèmes liés à la génération de cette composition :\r\n" + msg;
                msg += "\r\nVoulez-vous générer la composition ?";
            }



            return msg;
        }

        // En plus du contrôle stock, on vérifie que les familles ne sont pas identiques
        void InsertFamillyCyledex(string familly, int rowIndex)
        {
            if (m_checkingCyledex.ContainsKey(familly))
                m_checkingCyledex[familly] += ";" + rowIndex;
            else
                m_checkingCyledex.Add(familly, rowIndex.ToString());
        }

        string SpecialAlertCyledex()
        {
            string msg = "";

            if (m_checkingCyledex == null)
                return msg;

            if (m_checkingCyledex.Count < 1)
                return msg;

            foreach (KeyValuePair<string, string> group in m_checkingCyledex)
            {
                if (group.Value.Contains(";"))
                {
                    msg += " - composants de la même famille : ";

                    string[] rows = group.Value.Split(';');
                    foreach (string row in rows)
                    {
                        int indexRow = Tools.ConvToInt(row);
                        DGV1.Rows[indexRow].DefaultCellStyle.BackColor = Color.Orange;
                        msg += DGV1.Rows[indexRow].Cells["Composant"].Value.ToString() + ";";
                    }

                    msg += "\r\n";
                }
            }

            return msg;
        }


        // Les composants "partent" en utilisant la référence de la composition
        int OutputComponentsFromStock()
        {
            int error = 0;

            m_GSM.Open();

            foreach (DataGridViewRow row in DGV1.Rows)
            {
                string productRef = row.Cells["Composant"].Value.ToString();
                decimal qty = Tools.ConvToDecimal(row.Cells["Quantite"].Value);

                string productPlace = "";

                // Send log
                string logType = "SOF_" + m_Number;

                if (m_Operation != null)
                    logType = "SOP " + m_Operation.numero;

                int rowError;

                if(CConfig.Placement > CConfig.Placements.Standard)
                {
                    productPlace = row.Cells["Place"].Value.ToString();

                    rowError = UpdateProduct(productRef, -qty, logType, productPlace);
                }
                else
                    rowError = UpdateProduct(productRef, -qty, logType);

                if (error == 0)
                    error = rowError;


               


            }

            m_GSM.Close();

            return error;
        }

        // la composition finale "entre" en utilisant la référence de la composition
        int InputCompositionToStock()
        {
            int error = 0;

            string productRef = m_CompoName;
            decimal qty = numericUpDownQty.Value;

            // Get place
            string productPlace = "";

            m_GSM.Open();

            // si le massif gère les emplacements et exception
            if (CConfig.Placement > CConfig.Placements.Standard)
            {
                productPlace = m_CompoDestination; // recupéré avant au début de la commande

                // Update Stock + Send log
                error = UpdateProduct(productRef, qty, "EOF_" + m_Number, productPlace);
            }
            else
                error = UpdateProduct(productRef, qty, "EOF_" + m_Number);

            m_GSM.Close();

            return error;
        }


        string GetDestinationPlace(string reference)
        {

            m_GSM.Open();

            List<object> listLogs_ = m_GSM.GetPlacesQuantity(reference);
            List<string> liste = Tools.ConvObjListToStringList(listLogs_);

            m_GSM.Close();

            if (File.Exists("PlacesList.txt")) // on a précisé une liste de destination précise ? on la garde
                liste.AddRange(FendatraFile.FileToList("PlacesList.txt"));


            FendatraSelectCombo destinationBox = new FendatraSelectCombo();
            destinationBox.Set(liste, "Veuillez selectionner l'emplacement de destination de la composition", "Sélection");
            destinationBox.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            destinationBox.ShowDialog(this);

            if (destinationBox.DialogResult == DialogResult.Cancel)
                return null;

            // Récupération du string dans le dialog
            return destinationBox.GetString(false);
        }


        int UpdateProduct(string reference, decimal qty, string logType)
        {
            int error = 0;

            // Récupération des commentaires associés aux produits
            string comment = textBoxComment.Text;

            // CUMP
            decimal price = 0;

            if (CConfig.CUMP == 1 && logType.Contains("EO"))
            {
                string s_logType = logType.Replace("E", "S");
                if (m_Operation != null)
                    s_logType = "SOP " + m_Operation.numero;
                price = m_GSM.GetCompoPriceFromLogbook(s_logType, qty);
            }

            CProduct prod = m_GSM.GetProductByReference(reference);
            if (prod == null)
                return 1;
            prod.Quantite += qty;

            if (price != 0)
            {
                if (qty > 0) //on prend que l'entrée, la sortie est déjà NULL
                    prod.PUA = price;
            }

            if (CConfig.CUMP == 0 && qty != 0)
                prod.UpdateTotalPrices(qty);

            prod.Comment = comment;


            // Update Product
            error = m_GSM.UpdateProduct(prod);

            // Send Log
            int logError = m_GSM.InsertLogbook3(logType, prod, qty, m_SubStock);
            if (error == 0)
                error = logError;



            if (CConfig.SousStock > 0)
            {
                if (Tools.IsValidString(m_SubStock))
                {
                    int sstError = m_GSM.IncrementSST1N(prod.Id, CConfig.GetSousStockNum1N(m_SubStock), qty);
                    if (error == 0)
                        error = sstError;
                }
            }


            if (CConfig.CUMP != 0 && qty != 0)
            {
                prod.UpdateTotalPrices(qty);
                int cumpError = m_GSM.UpdateProduct(prod);
                if (error == 0)
                    error = cumpError;
            }

            return error;
        }

        int UpdateProduct(string reference, decimal qty, string logType, string place)
        {
            int error = 0;

            // Récupération des commentaires associés aux produits
            string comment = textBoxComment.Text;

            // Récupération du produit
            CProduct prod = m_GSM.GetProductByReference(reference);

            if (Tools.IsValidString(place))
            {
                place = Tools.CutStringBefore(place, " (");
                error = m_GSM.PlaceExpeRecept(reference, place, qty, false, logType);
            }
            else
            {
                error = m_GSM.Operation(prod, qty, "", null, null, logType);
            }



            return error;
        }

        void GenerateComposition()
        {
            string msg = CheckZeroOrNegativeQuantity();

            if (Tools.IsValidString(msg))
            {
                bool yes = Local.MyQuestion(new Form(), msg, false);
                if (!yes)
                    return;
            }


            msg = "";

            if(m_OutputComponents)
                msg = CheckComponents();

            if (Tools.IsValidString(msg))
            {
                bool yes = Local.MyQuestion(new Form(), msg, false);
                if (!yes)
                    return;
            }

            // Save place destination
            if (CConfig.Placement > CConfig.Placements.Standard)
            {
                m_CompoDestination = GetDestinationPlace(m_CompoName);

                // l'utilisateur a quitté la comboBox
                if (!Tools.IsValidString(m_CompoDestination))
                    return;

                m_CompoDestination = Tools.CutStringBefore(m_CompoDestination, " (");
            }

            if (!File.Exists(m_FileName))
            {
                FileStream ch = File.Create(m_FileName);
                ch.Close();
            }

            m_Number = Persistant.GetInt(m_FileName);
            m_Number = m_Number + 1;

            int error = 0;

            if(m_OutputComponents)
                error = OutputComponentsFromStock();

            if(m_InputComposition)
            {
                int inputError = InputCompositionToStock();
                if (error == 0)
                    error = inputError;
            }

            if (error != 0)
            {
                MessageBox.Show("Erreur lors de la mise à jour des produits");
            }
            else
            {
                Persistant.Set(m_FileName, m_Number.ToString());

                bool exitNow = Local.MyQuestion(new Form(), "Composition générée avec succès !\r\n\r\nQuitter la page ?", false);

                if (exitNow)
                    Close();
            }

            

        }

        

        // --------------------------------------------------
        private void F_Composition_MIRAVEL_Load(object sender, EventArgs e)
        {

            if (!Tools.IsValidString(m_CompoName))
                return;

            labelCompoName.Text = m_CompoName;

            labelCompoName.Location = new Point(labelComposition.Location.X + labelComposition.Width + 20, labelComposition.Location.Y);

            numericUpDownQty.Location = new Point(labelQty.Location.X + labelComposition.Width + 20, labelQty.Location.Y);
            numericUpDownQty.Minimum = Decimal.MinValue; // Permet d'avoir des quantités négatives
            numericUpDownQty.Maximum = Decimal.MaxValue;

            // Titre
            Text = m_CompoName;

            // Recuperation des composants
            RefreshAll();

            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth4(DGV1);
            m_LoadingColWidth = false;

            if (m_CibleQty > 0)
                numericUpDownQty.Value = m_CibleQty;
            else
                numericUpDownQty.Value = 1;

            // Code Couleur
            CConfig.ChangeAppearance(this);

            // On lance un calcul à 1 pour verifier toutes les quantités des composants si la qte cible est différente de 1
            if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97) || numericUpDownQty.Value > 1 || numericUpDownQty.Value < -1)
                CalculateNewProportions();
        }

       
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            bool leave = Local.MyQuestion(new Form(), "Quitter la création de composition ?\r\n(Les données modifiées seront perdues)", false);

            if (!leave)
                return;

            m_Cancelled = true;
            
            Close();
        }

        private void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(DGV1);
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            GenerateComposition();
            
        }

        private void numericUpDownQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            
            CalculateNewProportions();
        }

        void CalculateNewProportions()
        {

            decimal cibleQty = numericUpDownQty.Value;
            decimal total = 1; // On prend le total du tableau pour savoir la proportion de chaque composants de la compo et ainsi renvoyé la quantité (en fonction de la quantité cible désirée)


            if (m_hasCible)
                total = m_ComponentsQty["CIBLE"]; // la composition a déjà un composant de type "CIBLE" en quantité "1"


            // On calcul la quantité attendu pour chaque composants de la compo par rapport à la quantité cible saisie par l'utilisateur
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                string reference = row.Cells["Composant"].Value.ToString();

                if (!m_ComponentsQty.ContainsKey(reference))
                    continue;

                decimal qty = m_ComponentsQty[reference];

                decimal newQty = (cibleQty * qty) / total;

                // Arrondi à 2
                newQty = Math.Round(newQty, 2);

                row.Cells["Quantite"].Value = newQty;


            }

        }

        private void buttonAddComponent_Click(object sender, EventArgs e)
        {
            F_ProductSimpleSelection f = new F_ProductSimpleSelection();
            f.Init(m_GSM);
            f.ShowDialog(this);

            // On récupère la composition en 1er
            CProduct prod = f.GetProd();
            decimal qty = f.GetQuantity();
            f.Dispose();

            if (prod == null)
                return;
            AddComponent(prod, qty);
        }

        protected void AddComponent(CProduct prod, decimal qty)
        {
            // On ajoute le produit dans notre datatable
            DGV1.Rows.Add();

            DataGridViewRow row = DGV1.Rows[DGV1.Rows.Count - 1];
            row.Cells["Quantite"].Value = qty;
            row.Cells["Composant"].Value = prod.Reference;
            row.Cells["Designation"].Value = prod.Designation; // pas vraiment utile car on repasse par la liste plus loin mais mieux comme ça

            // Ajout d'emplacement si besoin pour la valeur insérée (ou même s'il n'y a qu'une colonne qui n'est pas valable pour la nouvelle référence insérée)
            if (CConfig.Placement > CConfig.Placements.Standard)
            {
                m_GSM.Open();

                FillComboPlacesCell(row);

                m_GSM.Close();
            }

        }
    }
}
