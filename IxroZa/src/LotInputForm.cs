/*
 * Gathers the lots making up a received quantity of one product, then writes them through LibGSM
 * once OK is pressed. SetData must run first: it stores the gateway, the product, the quantity
 * still to assign and the sub-stock label. Each AddLot call checks the name and quantity, appends
 * a CLot to m_ListLot and to the grid, and subtracts its quantity from m_NB. SaveLots inserts each
 * pending lot, updates the product date, may create a certificate document, and logs the entry;
 * the first saved lot stays in a static field read by GetLot. Cancel calls RemoveLot on every lot
 * still held in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public partial class LotInputForm : Form
    {
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Quantity not yet assigned to a lot; AddLot lowers it, and RefreshAll and buttonOK_Click
        /// compare it with zero.
        /// </summary>
        decimal m_NB;
        string m_SousStock = "";
        CProduct m_Product;
        /// <summary>
        /// Date put in the picker when "Pas de lot" is checked; LotInputForm_Load replaces it with
        /// 1 January 2000 when CConfig.Lot is 3.
        /// </summary>
        DateTime m_LotDate = DateTime.Now;

        /// <summary>
        /// Static, so every instance of the form shares it and each SaveLots call replaces it, even
        /// when it sets it to null.
        /// </summary>
        static CLot m_Lot;

        List<CLot> m_ListLot = new List<CLot>();
        public LotInputForm()
        {
            InitializeComponent();
            Text = "Saisie des propriétés des produit";
        }

        /// <summary>
        /// AddLot and SaveLots read m_Product, so this has to be called before the user can add a
        /// lot.
        /// </summary>
        public void SetData(LibGSM GSM, CProduct Prod, decimal Qty, string sousStock)
        {
            m_GSM = GSM;
            m_NB = Qty;
            textBoxNbProducts.Text = m_NB.ToString();
            m_Product = Prod;

            textBoxName.Text = "";
            m_SousStock = sousStock;

            labelReference.Text = m_Product.Reference;
            RefreshAll();
        }

        /// <summary>
        /// Returns without a message when Open fails; otherwise it writes the Dlc of the lot that
        /// GetNextLot returns for Id as the product property, then closes the connection.
        /// </summary>
        private void UpdatePropertyColumnFromDLC(int Id)
        {
            int iRet = m_GSM.Open();
            if (iRet != 0)
                return;

            CLot PLot;

            PLot = m_GSM.GetNextLot(Id);
            if (PLot != null)
            {
                iRet = m_GSM.UpdateProductProperty(Id, PLot.Dlc);
                if (iRet != 0)
                    MessageBox.Show("Erreur à la mise a jour de la date " + m_GSM.ErrorMsg);
            }

            m_GSM.Close();
            return;

        }

        private void RefreshAll()
        {
            if (m_NB == 0)
            {
                labelCount.Text = "La selection est terminée";
                return;
            }
            labelCount.Text = "Précisez les propriétés de " + m_NB + " produits";

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A nonzero m_NB means part of the quantity has no lot; the user must confirm before
            // the pending lots are saved.
            if (m_NB != 0)
            {
                bool bRes = Tools.MyQuestion(this, "Des produits n'ont pas été identifiés. Quitter quand même ? ");

                if (bRes == false)
                {
                    return;
                }
            }

            SaveLots();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_GSM.Open();

            // Each lot leaves the list before RemoveLot is called, so a failed removal only shows
            // a message and the loop still ends with an empty list.
            while (m_ListLot.Count > 0)
            {
                CLot LotTmp = m_ListLot[0];
                m_ListLot.RemoveAt(0);

                int iRetTmp = m_GSM.RemoveLot(LotTmp);
                if (iRetTmp != 0)
                {
                    MessageBox.Show("Erreur à la suppression du lot: " + LotTmp.Nom);
                }
            }
            m_GSM.Close();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            AddLot();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, so pressing Enter in the name box adds a lot just like the
            // Ajouter button.
            if (e.KeyValue == 13)
            {
                AddLot();
            }
        }

        public CLot GetLot()
        {
            return m_Lot;
        }



        private void AddLot()
        {
            if (Tools.IsValidString(textBoxName.Text) == false)
            {
                if (CConfig.Custom == CConfig.OEM.TALDERO)
                    MessageBox.Show("Il faut saisir un No de coulée");
                else
                    MessageBox.Show("Il faut saisir un No de lot");
                return;
            }

            CLot Lot = new CLot();
            Lot.Prod_Id = m_Product.Id;

            Lot.Nom = textBoxName.Text;
            // The quantity may not exceed what remains: with m_NB at 10, a lot of 4 leaves 6, and
            // a later lot of 7 is rejected.
            Lot.Qty = Tools.ConvToDecimal3(textBoxNbProducts.Text);
            if (Lot.Qty > m_NB)
            {
                MessageBox.Show("Quantité incorrecte");
                return;
            }
            Lot.Dlc = dateTimePickerDLC.Value;

            m_ListLot.Add(Lot);

            // Take trims the row to the columns built in Load, so the DLC value is dropped when
            // CConfig.DLC is 0 and that column does not exist.
            dataGridView1.Rows.Add(new object[] { Lot.Prod_Id.ToString(), Lot.Nom, Lot.Qty.ToString(), Lot.Dlc.ToShortDateString() }.Take(dataGridView1.ColumnCount).ToArray());

            m_NB -= Lot.Qty;
            // Once everything is assigned, the inputs are locked so that no further lot can be
            // added.
            if (m_NB == 0)
            {
                //restrictions
                buttonAdd.Enabled = false;
                buttonOK.Enabled = true;
                textBoxName.Enabled = false;
                textBoxNbProducts.Enabled = false;
                dateTimePickerDLC.Enabled = false;
                buttonOK.Enabled = true;
            }

            RefreshAll();
        }

        private void SaveLots()
        {
            // The first lot is captured before the loop empties the list; it is null when no lot
            // was added.
            m_Lot = m_ListLot.Count > 0 ? m_ListLot[0] : null;
            while (m_ListLot.Count > 0)
            {
                CLot Lot = m_ListLot[0];
                m_ListLot.RemoveAt(0);

                // The connection is opened for each lot; if Open fails, iRet stays nonzero, so the
                // date update is skipped while the certificate and logbook steps still run.
                int iRet = m_GSM.Open();
                if (iRet == 0)
                {
                    iRet = m_GSM.InsertLot(Lot);
                    if (iRet != 0)
                    {
                        MessageBox.Show("Erreur à l'insertion du lot\r\n" + m_GSM.ErrorMsg);
                        // A failed insert closes the connection and skips this lot's date,
                        // certificate and logbook steps.
                        m_GSM.Close();
                        continue;
                    }
                }

                //on met a jour la DLC du prod
                if (iRet == 0)
                {
                    // With DLC enabled, the product takes the Dlc of the lot returned by
                    // GetNextLot; otherwise it is stamped with the current time.
                    if (CConfig.DLC != 0)
                    {
                        CLot PLot = m_GSM.GetNextLot(m_Product.Id);
                        if (PLot != null)
                            iRet = m_GSM.UpdateProductProperty(m_Product.Id, PLot.Dlc);
                    }
                    else
                    {
                        iRet = m_GSM.UpdateProductProperty(m_Product.Id, DateTime.Now);
                    }
                    if (iRet != 0)
                        MessageBox.Show("Erreur à la mise à jour de la date" + m_GSM.ErrorMsg);

                }

                if (CConfig.Certificat)
                {
                    // The connection is closed while DocumentCreate runs and reopened afterwards;
                    // a false result clears the lot's certificate flag.
                    m_GSM.Close();

                    bool bRet = CPhotoAlbum.DocumentCreate(this, Lot.Nom);

                    m_GSM.Open();
                    if (bRet == false)
                    {
                        int iRetTmp = m_GSM.SetLotCertificat(Lot.Nom, false);
                        if (iRetTmp != 0)
                            m_GSM.Error();
                    }
                }

                // The in-memory product quantity grows by the lot quantity, and the movement is
                // logged as "Entree".
                m_Product.Quantite += Lot.Qty;
                iRet = m_GSM.InsertLogbook3("Entree", m_Product, Lot.Qty, m_SousStock, Lot, null, null, null);
                if (iRet != 0)
                    MessageBox.Show(m_GSM.ErrorMsg);

                m_GSM.Close();

            }
        }

        private void checkBoxNoLot_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNoLot.Checked == false)
                return;

            // Fills a placeholder lot named "0000" with m_LotDate and adds it; the checkbox stays
            // disabled even when AddLot rejects the quantity.
            textBoxName.Text = "0000";
            dateTimePickerDLC.Value = m_LotDate;

            checkBoxNoLot.Enabled = false;

            AddLot();
        }

        private void LotInputForm_Load(object sender, EventArgs e)
        {
            // Column order matches the row array built in AddLot: product id, lot name, quantity,
            // then DLC.
            dataGridView1.Columns.Add("ID du Produit", "Produit");
            if (CConfig.Custom == CConfig.OEM.TALDERO)
            {
                dataGridView1.Columns.Add("Coulée", "Coulée");
                labelName.Text = "No de coulée";
            }
            else
                dataGridView1.Columns.Add("Lot", "Lot");

            dataGridView1.Columns.Add("Quantité", "Quantité");

            if (CConfig.DLC != 0)
                dataGridView1.Columns.Add("DLC", "DLC");

            buttonOK.Enabled = true;
            
            comboBoxSST.Items.Add("sst1");
            comboBoxSST.Items.Add("sst2");
            comboBoxSST.Items.Add("sst3");

            labelDLC.Visible = CConfig.DLC != 0;
            dateTimePickerDLC.Visible = CConfig.DLC != 0;

            // CConfig.Lot chooses whether the "Pas de lot" box is shown; value 3 also moves the
            // placeholder date to 2000, and any other value only shows a message.
            switch ((int)CConfig.Lot)
            {
                case 1: //pas de lot et pas de case a cocher
                    checkBoxNoLot.Visible = false;
                    
                    break;

                case 2: //lot ou pas lot
                    checkBoxNoLot.Visible = true;
                   
                    break;

                case 3: //lot ou pas lot, si lot on le met en 2000
                    checkBoxNoLot.Visible = true;
                   
                    m_LotDate = new DateTime(2000, 1, 1);

                    break;

                default:
                    MessageBox.Show("L'option LOT=" + CConfig.Lot + " n'est pas prévue");
                    break;
            }

            CConfig.ChangeAppearance(this);
        }

        private void dateTimePickerDLC_ValueChanged(object sender, EventArgs e)
        {
            // The lot name is filled in only while it is not valid: the prefix is followed by the
            // year and a two-digit month, so month 7 gives "07".
            if (CConfig.LotPrefixe == null)
                return;
            if (Tools.IsValidString(textBoxName.Text) == true)
                return;
            DateTime DTD = dateTimePickerDLC.Value;
            textBoxName.Text = CConfig.LotPrefixe + DTD.Year.ToString() + DTD.Month.ToString("00");
        }
    }
}
