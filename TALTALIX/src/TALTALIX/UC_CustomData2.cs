/*
 * Edits one per-company custom record holding a transported product, the packaging used and
 * bought, and a second address with postal code and city. SetData must run first: it opens the
 * connection, creates the custom table if needed, loads or inserts the company's row, and stores
 * the connection, company and record in fields that every later call reads. DataToForm then shows
 * the record, FormToData copies edits back into it, and SaveData writes it with UpdateCustom. The
 * three Modifier buttons open a modal list editor and then reload the combos.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ELMERIA;
using TelneRo;
using CCustom = TelneRo.CCustom;
using TaltalixLib;

 
namespace TALTALIX
{
    /// <summary>
    /// InitializeComponent caps the control at 980 by 148, so it is laid out as a single
    /// fixed-height strip.
    /// </summary>
    public class UC_CustomData2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stays null until SetData assigns it, so RefreshCombos, SaveData and the Modifier buttons
        /// rely on SetData having been called first.
        /// </summary>
        private LibSQL_TALTALIX m_GP = null;
        private CCompany m_Company = null;
        /// <summary>
        /// A null value here is what DataToForm and SaveData test to report that no record was
        /// loaded, returning 1.
        /// </summary>
        private CCustom m_Custom = null;
        bool m_FirstLoad = true;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxUtilise;
        private System.Windows.Forms.Label labelUtilise;
        private System.Windows.Forms.Label labelProduit;
        private System.Windows.Forms.TextBox textBoxProduit;
        private TelneRo.FendatraRButton buttonUtilise;
        private TelneRo.FendatraRButton buttonProduit;
        private System.Windows.Forms.Label labelAchats;
        private System.Windows.Forms.TextBox textBoxAchats;
        private TelneRo.FendatraRButton buttonAchats;
        private TelneRo.FendatraRButton buttonRefresh;
        private System.Windows.Forms.ComboBox comboBoxAchats;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.ComboBox comboBoxUtilises;
        private System.Windows.Forms.ComboBox comboBoxProduits;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxCP;
        private System.Windows.Forms.TextBox textBoxAdresse;
        private System.Windows.Forms.Label labelCP;
        private System.Windows.Forms.TextBox textBoxVille;

        /// <summary>
        /// Only builds the controls; no data is shown until SetData and then DataToForm are called.
        /// </summary>
        public UC_CustomData2()
        {
            InitializeComponent();                     
        }

        /// <summary>
        /// Binds the panel to a connection and company and makes sure a custom row exists. Returns
        /// 1 if the connection cannot open, 2 if the table cannot be created, otherwise the insert
        /// result or 0.
        /// </summary>
        public int SetData(LibSQL_TALTALIX GP, CCompany Comp)
        {
            m_GP = GP;
            m_Company = Comp;

            // Open returns 0 on success, and any other value is reported as 1 without going
            // further.
            int nRetour = m_GP.Open();
            if (nRetour != 0)
                return 1;

            // A count of -1 is taken to mean the table is missing. Only after it is created
            // successfully is the configuration marked as customized.
            if (m_GP.GetCount("t_custom") == -1)
            {
                nRetour = m_GP.CreateTableCustom();
                if (nRetour == 0)
                    m_GP.SetCustomized(true);
                else
                {
                    m_GP.Close();
                    return 2;
                }
            }

            // A company with id -1 has no stored row to look up, so it always gets a fresh CCustom
            // inserted under id -1.
            if (Comp.id != -1)
                m_Custom = m_GP.GetCustom(Comp.id);
            // When no row is found, a blank record is inserted so that the later UpdateCustom in
            // SaveData has a row to change.
            if (m_Custom == null)
            {
                m_Custom = new CCustom(Comp.id);
                nRetour = m_GP.InsertCustom(m_Custom);
            }

            m_GP.Close();

            m_FirstLoad = false;
            // Example: the table exists and a row is found, so nRetour still holds Open's 0; if a
            // row had to be inserted, InsertCustom's result is returned instead.
            return nRetour;
        }
        /// <summary>
        /// Returns 1 when SetData never produced a record, 2 if reading the form fails, 3 if the
        /// connection cannot open, otherwise the update result.
        /// </summary>
        public int SaveData(CCompany Comp)
        {
            if (m_Custom == null)
                return 1;

            // A record created for a company that was not yet saved still carries -1. It takes the
            // company's real id here, before the update.
            if (m_Custom.ID == -1)
                m_Custom.ID = Comp.id;            

            // The form is read before the connection opens, so the record is complete when
            // UpdateCustom sends it.
            int nRetour = FormToData();
            if (nRetour != 0)
                return 2;

            nRetour = m_GP.Open();
            if (nRetour != 0)
                return 3;

            // UpdateCustom's code goes back to the caller unchanged, so the caller cannot tell it
            // apart from the 1 to 3 codes above.
            nRetour = m_GP.UpdateCustom(m_Custom);

            m_GP.Close();
            return nRetour;
        }

        /// <summary>
        /// Opens and closes its own connection, so callers must not hold it open. Each combo's text
        /// is set to the number of rows loaded for this company.
        /// </summary>
        private void RefreshCombos()
        {
            m_GP.Open();
            // The company id is turned into text with ToString and appended to the query, and
            // DISTINCT with ORDER BY gives each combo one sorted entry per value.
            string strSQL = "SELECT DISTINCT produit FROM t_produits where id_societe = ";
            strSQL += m_Company.id.ToString();
            strSQL += " ORDER BY produit";
            m_GP.FillComboBox2(comboBoxProduits, strSQL, true);
            // Example: with three distinct products stored for the company, the combo's edit text
            // reads 3 rather than a product name.
            comboBoxProduits.Text = comboBoxProduits.Items.Count.ToString();

            strSQL = "SELECT DISTINCT achat FROM t_achats where id_societe = ";
            strSQL += m_Company.id.ToString();
            strSQL += " ORDER BY achat";
            m_GP.FillComboBox2(comboBoxAchats, strSQL, true);
            comboBoxAchats.Text = comboBoxAchats.Items.Count.ToString();

            strSQL = "SELECT DISTINCT utilise FROM t_utilises where id_societe = ";
            strSQL += m_Company.id.ToString();
            strSQL += " ORDER BY utilise";
            m_GP.FillComboBox2(comboBoxUtilises, strSQL, true);
            comboBoxUtilises.Text = comboBoxUtilises.Items.Count.ToString();
            m_GP.Close();

        }
        /// <summary>
        /// Returns the record held by the control, which is null until SetData has run.
        /// </summary>
        public CCustom GetCustom()
        {
            return m_Custom;
        }
        /// <summary>
        /// Returns 1 when no record is loaded. The record's ID is re-bound to the current company
        /// before the fields are shown.
        /// </summary>
        public int DataToForm()
        {
            if (m_Custom == null)
                return 1;

            // A record first inserted under id -1 takes the company's real id here. SaveData does
            // the same, but only when the id is still -1.
            m_Custom.ID = m_Company.id;
            labelCompany.Text = m_Company.Nom;
   
            // champ00, champ01 and champ02 feed the product, used and bought boxes. champ09,
            // champ10 and champ11 feed the address, postal code and city boxes.
            textBoxProduit.Text = m_Custom.champ00;
            textBoxUtilise.Text = m_Custom.champ01;
            textBoxAchats.Text = m_Custom.champ02;
            textBoxAdresse.Text = m_Custom.champ09;
            textBoxCP.Text = m_Custom.champ10;
            textBoxVille.Text = m_Custom.champ11;

            // The pick lists are only loaded for this customization.
            if (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.BELVERA)
                RefreshCombos();
                    
            return 0;
        }

        
        /// <summary>
        /// The product and packaging-used fields are always copied. The second-address fields are
        /// copied only when Tools.IsValidString accepts them, so a rejected entry leaves the stored
        /// value unchanged.
        /// </summary>
        public int FormToData()
        {
            // The read-only bought box is not copied, so champ02 keeps the value DataToForm
            // loaded.
            m_Custom.champ00 = textBoxProduit.Text;
            m_Custom.champ01 = textBoxUtilise.Text;

            if (Tools.IsValidString(textBoxAdresse.Text))
                m_Custom.champ09 = textBoxAdresse.Text;
            if (Tools.IsValidString(textBoxCP.Text))
                m_Custom.champ10 = textBoxCP.Text;
            if (Tools.IsValidString(textBoxVille.Text))
                m_Custom.champ11 = textBoxVille.Text;

            return 0;
        }

        private void buttonProduit_Click(object sender, EventArgs e)
        {
                // The editor receives the same connection object and company as this control, plus
                // the record's current product value.
                F_BelveRa frm = new F_BelveRa();
            // The three flags choose which list the editor works on, with exactly one set. The
            // second flag selects products.
            frm.Set(m_GP, m_Company, false, true, false);
            frm.SetCurrent(m_Custom.champ00);
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly before the combos are reloaded.
            frm.Dispose();
            // Reloads the combos after the modal editor closes so they show its changes.
            RefreshCombos();
        }

        private void buttonUtilise_Click(object sender, EventArgs e)
        {
            // This works like the product button but edits the packaging-used list and passes
            // champ01 as the current value.
            F_BelveRa frm = new F_BelveRa();
            // The first flag selects packaging used.
            frm.Set(m_GP, m_Company, true, false, false);
            frm.SetCurrent(m_Custom.champ01);
            frm.ShowDialog();
            frm.Dispose();
            RefreshCombos();
        }

        private void buttonAchats_Click(object sender, EventArgs e)
        {

            // This edits the packaging-bought list and passes champ02 as the current value.
            F_BelveRa frm = new F_BelveRa();
            // The third flag selects packaging bought.
            frm.Set(m_GP, m_Company, false, false, true);
            frm.SetCurrent(m_Custom.champ02);
            frm.ShowDialog();
            frm.Dispose();
            RefreshCombos();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // This reruns the three queries, so it shows rows changed elsewhere without reloading
            // the record.
            RefreshCombos();
        }

 


        private void buttonImport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls added in InitializeComponent, so it
            // runs whether or not components is null.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxUtilise = new System.Windows.Forms.TextBox();
            this.labelUtilise = new System.Windows.Forms.Label();
            this.labelProduit = new System.Windows.Forms.Label();
            this.textBoxProduit = new System.Windows.Forms.TextBox();
            this.buttonUtilise = new TelneRo.FendatraRButton();
            this.buttonProduit = new TelneRo.FendatraRButton();
            this.labelAchats = new System.Windows.Forms.Label();
            this.textBoxAchats = new System.Windows.Forms.TextBox();
            this.buttonAchats = new TelneRo.FendatraRButton();
            this.buttonRefresh = new TelneRo.FendatraRButton();
            this.comboBoxAchats = new System.Windows.Forms.ComboBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.comboBoxUtilises = new System.Windows.Forms.ComboBox();
            this.comboBoxProduits = new System.Windows.Forms.ComboBox();
            this.labelAdd = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxCP = new System.Windows.Forms.TextBox();
            this.textBoxAdresse = new System.Windows.Forms.TextBox();
            this.labelCP = new System.Windows.Forms.Label();
            this.textBoxVille = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxUtilise
            // 
            this.textBoxUtilise.Location = new System.Drawing.Point(8, 65);
            this.textBoxUtilise.Name = "textBoxUtilise";
            this.textBoxUtilise.ReadOnly = true;
            this.textBoxUtilise.Size = new System.Drawing.Size(159, 26);
            this.textBoxUtilise.TabIndex = 1;
            // 
            // labelUtilise
            // 
            this.labelUtilise.AutoSize = true;
            this.labelUtilise.Location = new System.Drawing.Point(183, 71);
            this.labelUtilise.Name = "labelUtilise";
            this.labelUtilise.Size = new System.Drawing.Size(144, 20);
            this.labelUtilise.TabIndex = 4;
            this.labelUtilise.Text = "Emballages utilisés";
            // 
            // labelProduit
            // 
            this.labelProduit.AutoSize = true;
            this.labelProduit.Location = new System.Drawing.Point(183, 41);
            this.labelProduit.Name = "labelProduit";
            this.labelProduit.Size = new System.Drawing.Size(144, 20);
            this.labelProduit.TabIndex = 6;
            this.labelProduit.Text = "Produits transporté";
            // 
            // textBoxProduit
            // 
            this.textBoxProduit.Location = new System.Drawing.Point(345, 4);
            this.textBoxProduit.Name = "textBoxProduit";
            this.textBoxProduit.Size = new System.Drawing.Size(225, 26);
            this.textBoxProduit.TabIndex = 5;
            // 
            // buttonUtilise
            // 
            this.buttonUtilise.Location = new System.Drawing.Point(576, 67);
            this.buttonUtilise.Name = "buttonUtilise";
            this.buttonUtilise.Size = new System.Drawing.Size(106, 29);
            this.buttonUtilise.TabIndex = 11;
            this.buttonUtilise.Text = "Modifier";
            this.buttonUtilise.UseVisualStyleBackColor = true;
            this.buttonUtilise.Click += new System.EventHandler(this.buttonUtilise_Click);
            // 
            // buttonProduit
            // 
            this.buttonProduit.Location = new System.Drawing.Point(576, 37);
            this.buttonProduit.Name = "buttonProduit";
            this.buttonProduit.Size = new System.Drawing.Size(106, 29);
            this.buttonProduit.TabIndex = 12;
            this.buttonProduit.Text = "Modifier";
            this.buttonProduit.UseVisualStyleBackColor = true;
            this.buttonProduit.Click += new System.EventHandler(this.buttonProduit_Click);
            // 
            // labelAchats
            // 
            this.labelAchats.AutoSize = true;
            this.labelAchats.Location = new System.Drawing.Point(183, 101);
            this.labelAchats.Name = "labelAchats";
            this.labelAchats.Size = new System.Drawing.Size(153, 20);
            this.labelAchats.TabIndex = 13;
            this.labelAchats.Text = "Emballages achetés";
            // 
            // textBoxAchats
            // 
            this.textBoxAchats.Location = new System.Drawing.Point(8, 95);
            this.textBoxAchats.Name = "textBoxAchats";
            this.textBoxAchats.ReadOnly = true;
            this.textBoxAchats.Size = new System.Drawing.Size(159, 26);
            this.textBoxAchats.TabIndex = 14;
            // 
            // buttonAchats
            // 
            this.buttonAchats.Location = new System.Drawing.Point(576, 97);
            this.buttonAchats.Name = "buttonAchats";
            this.buttonAchats.Size = new System.Drawing.Size(106, 29);
            this.buttonAchats.TabIndex = 15;
            this.buttonAchats.Text = "Modifier";
            this.buttonAchats.UseVisualStyleBackColor = true;
            this.buttonAchats.Click += new System.EventHandler(this.buttonAchats_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(576, 4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(106, 29);
            this.buttonRefresh.TabIndex = 16;
            this.buttonRefresh.Text = "Rafraîchir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // comboBoxAchats
            // 
            this.comboBoxAchats.FormattingEnabled = true;
            this.comboBoxAchats.Location = new System.Drawing.Point(347, 98);
            this.comboBoxAchats.Name = "comboBoxAchats";
            this.comboBoxAchats.Size = new System.Drawing.Size(223, 28);
            this.comboBoxAchats.TabIndex = 17;
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompany.Location = new System.Drawing.Point(13, 11);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(57, 20);
            this.labelCompany.TabIndex = 19;
            this.labelCompany.Text = "label1";
            // 
            // comboBoxUtilises
            // 
            this.comboBoxUtilises.FormattingEnabled = true;
            this.comboBoxUtilises.Location = new System.Drawing.Point(347, 67);
            this.comboBoxUtilises.Name = "comboBoxUtilises";
            this.comboBoxUtilises.Size = new System.Drawing.Size(223, 28);
            this.comboBoxUtilises.TabIndex = 20;
            // 
            // comboBoxProduits
            // 
            this.comboBoxProduits.FormattingEnabled = true;
            this.comboBoxProduits.Location = new System.Drawing.Point(347, 35);
            this.comboBoxProduits.Name = "comboBoxProduits";
            this.comboBoxProduits.Size = new System.Drawing.Size(223, 28);
            this.comboBoxProduits.TabIndex = 21;
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdd.Location = new System.Drawing.Point(693, 19);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(69, 16);
            this.labelAdd.TabIndex = 125;
            this.labelAdd.Text = "Adresse 2";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(773, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 16);
            this.label11.TabIndex = 126;
            this.label11.Text = "Ville";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxCP
            // 
            this.textBoxCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCP.Location = new System.Drawing.Point(696, 100);
            this.textBoxCP.Name = "textBoxCP";
            this.textBoxCP.Size = new System.Drawing.Size(71, 22);
            this.textBoxCP.TabIndex = 127;
            // 
            // textBoxAdresse
            // 
            this.textBoxAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAdresse.Location = new System.Drawing.Point(696, 43);
            this.textBoxAdresse.Name = "textBoxAdresse";
            this.textBoxAdresse.Size = new System.Drawing.Size(224, 22);
            this.textBoxAdresse.TabIndex = 123;
            // 
            // labelCP
            // 
            this.labelCP.AutoSize = true;
            this.labelCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCP.Location = new System.Drawing.Point(693, 78);
            this.labelCP.Name = "labelCP";
            this.labelCP.Size = new System.Drawing.Size(26, 16);
            this.labelCP.TabIndex = 128;
            this.labelCP.Text = "CP";
            this.labelCP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVille
            // 
            this.textBoxVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxVille.Location = new System.Drawing.Point(776, 100);
            this.textBoxVille.Name = "textBoxVille";
            this.textBoxVille.Size = new System.Drawing.Size(144, 22);
            this.textBoxVille.TabIndex = 124;
            // 
            // CustomDataControl2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.labelAdd);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textBoxCP);
            this.Controls.Add(this.textBoxAdresse);
            this.Controls.Add(this.labelCP);
            this.Controls.Add(this.textBoxVille);
            this.Controls.Add(this.comboBoxProduits);
            this.Controls.Add(this.comboBoxUtilises);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.comboBoxAchats);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonAchats);
            this.Controls.Add(this.textBoxAchats);
            this.Controls.Add(this.labelAchats);
            this.Controls.Add(this.buttonProduit);
            this.Controls.Add(this.buttonUtilise);
            this.Controls.Add(this.labelProduit);
            this.Controls.Add(this.textBoxProduit);
            this.Controls.Add(this.labelUtilise);
            this.Controls.Add(this.textBoxUtilise);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(980, 148);
            this.Name = "CustomDataControl2";
            this.Size = new System.Drawing.Size(966, 148);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
