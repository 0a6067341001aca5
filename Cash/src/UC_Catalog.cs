/*
 * Catalog control that shows product families as a grid of buttons, with a grid of product buttons
 * below, filled from the t_produits table through a LibGSM connection. Init sizes and builds both
 * grids once, then RefreshAll fills the family buttons and the products of the first family.
 * Clicking a family, or searching by family, reference or designation, reruns a query and rewrites
 * the text of the existing product buttons instead of creating new ones. Click and search handlers
 * wrap their queries in Open and Close, while the Refresh and Display helpers, including the
 * public RefreshProductsText, expect the connection to be open already. Clicking a product looks
 * it up by the reference on the button's first line, stores it in m_Product and calls the delegate
 * given to Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using TelneRo;
using IxroZa;
using ZentaLin;
using TaltalixLib;

namespace Cash
{
    /// <summary>
    /// Catalogue des produits inclus dans l'application CASH.
    /// Affiche les FAMILLES buttons qui correspondent à la table t_produits
    /// </summary>
    public partial class UC_Catalog : UserControl
    {
        public UC_Catalog()
        {
            InitializeComponent();

            TP.SetToolTip(buttonFamily, "Selection de la famille de produit");
            TP.SetToolTip(buttonReference, "Selection de la référence, à l'intérieur de la famille choisie");
            TP.SetToolTip(buttonDesignation, "Selection de la désignation, à l'intérieur de la famille choisie");
            TP.SetToolTip(buttonAll, "Affiche les références, toutes familles confondues");
        }

        // initialisation du usercontrol
        public void Init(LibGSM GSM, MyDelegate Proc, int W)
        {
            // W is the fallback width. When the control's parent itself has a parent, the width
            // becomes that grandparent's width minus 200, so Init must run after the control has
            // been added to a parent.
            this.Width = W;
            if (this.Parent.Parent != null) this.Width = this.Parent.Parent.Width - 200;

            // The column count assumes about 150 pixels per button. A width of 1032 gives 1032/150
            // = 6.88, rounded to 7 columns, and m_DX = 1032/7 = 147 pixels per column.
            MAX_BUTTON_X = (int)Math.Round((decimal)this.Width / 150);
            m_DX = this.Width / MAX_BUTTON_X;

            m_GSM = GSM;

            // A non-zero return from Open is treated as failure: the error is reported, and no
            // buttons, combo positions or delegate are set up.
            int ret = m_GSM.Open();
            if (ret != 0)
            {
                m_GSM.Error();
            }
            else
            {
                m_GSM.FillComboBox2(comboBoxFamily, "SELECT DISTINCT famille FROM t_produits ORDER BY famille", true);
                // The connection is closed here and reopened by RefreshAll at the end of Init.
                m_GSM.Close();

                // A BUTTONS value from 1 to 9 in the CASH section replaces the column count, while
                // 0 or any other value keeps the width-based count. m_DX was already computed, so
                // the override does not change the button width.
                switch(TelneRo.CConfig.GetIntValue("CASH", "BUTTONS", 0))
				{
				case 0: break;
				case 1: MAX_BUTTON_X = 1; break;
				case 2: MAX_BUTTON_X = 2; break;
				case 3: MAX_BUTTON_X = 3; break;
				case 4: MAX_BUTTON_X = 4; break;
				case 5: MAX_BUTTON_X = 5; break;
				case 6: MAX_BUTTON_X = 6; break;
				case 7: MAX_BUTTON_X = 7; break;
				case 8: MAX_BUTTON_X = 8; break;
				case 9: MAX_BUTTON_X = 9; break;
                }

                int NumF = comboBoxFamily.Items.Count;

                int Y = 40;
                int iter = 0;
                // Family grid: the counter stops the loop once it passes the family count, capped
                // at MAX_BUTTON_Y rows. With 3 families and at least 5 columns, buttons are
                // created while iter goes from 0 to 4 and the loop breaks after the fifth, giving
                // one row of 5 buttons. The Num passed is the column plus one, so buttons in the
                // same column share an image.
                for (int y = 0; y < MAX_BUTTON_Y; y++)
                {
                    for (int x = 0; x < MAX_BUTTON_X; x++)
                    {
                        FButtonInit(x + 1, x * m_DX, Y);
                        if (iter++ > NumF) break;
                    }
                    Y += m_DY;
                    if(iter > NumF) break;
                }
                // An extra empty row of height m_DY separates the family grid from the search
                // line.
                Y += m_DY;

                // Both search combos take a quarter of W, the width passed in, not the adjusted
                // control width. Each button is placed 4 pixels after the combo before it, on the
                // same line.
                comboBoxReference.Width = W / 4;
                comboBoxDesignation.Width = W / 4;

                comboBoxReference.Location = new System.Drawing.Point(comboBoxReference.Location.X, Y);
                buttonReference.Location = new System.Drawing.Point(comboBoxReference.Location.X + comboBoxReference.Width + 4, Y);
                comboBoxDesignation.Location = new System.Drawing.Point(buttonReference.Location.X + buttonReference.Width + 4, Y);
                buttonDesignation.Location = new System.Drawing.Point(comboBoxDesignation.Location.X + comboBoxDesignation.Width + 4, Y);

                // The product grid starts 40 pixels below the search line. Rows are added until Y
                // passes the control height, checked after each row, so at least one row and at
                // most MAX_BUTTON_Y rows are built. Every product button starts with image 1.
                Y += 40;
                for (int y = 0; y < MAX_BUTTON_Y; y++)
                {
                    for (int x = 0; x < MAX_BUTTON_X; x++)
                        PButtonInit2(x + 1, x * m_DX, Y, CashTools.ButtonImage2(1));

                    Y += m_DY;
                    if( Y > this.Height)break;
                }

                // Initial fill shows every family, and the products of the first family returned.
                RefreshAll("SELECT DISTINCT Famille FROM t_produits");

                m_Delegate = Proc;
                // labelPlace is hidden at the end of a successful Init, so SetLabelPlace must be
                // called after Init for the label to stay visible.
                this.labelPlace.Visible = false;
            }        
        }

        public void SetLabelPlace(string text)
        {
            this.labelPlace.Visible = true;
            this.labelPlace.Text = text;
        }

        // double les apostrophes d'un texte inséré dans une requête
        private static string SqlText(string text)
        {
            // Doubling apostrophes keeps a value such as l'eau (sent as l''eau) inside the quoted
            // SQL literal. Null becomes an empty string, so a null family is compared against ''.
            return text == null ? "" : text.Replace("'", "''");
        }
        
        ///<summary>
        /// Créer un controle bouton
        /// </summary>        
        private Button CreateButton(int x, int y)
        {   
            RButton Btn = new RButton();
            // Buttons are 4 pixels smaller than their cell in each direction, leaving a gap
            // between neighbours, and are shifted right by m_MARGIN_X.
            Btn.Width = m_DX - 4;
            Btn.Height = m_DY - 4;
            Btn.Location = new System.Drawing.Point(m_MARGIN_X + x, y);

            // The button is added to this control's Controls, so it is shown and disposed along
            // with the control.
            this.Controls.Add(Btn);

            return Btn;
        }


        /// <summary>
        /// Initalise un Bouton d'une famille
        /// </summary>
        private void FButtonInit(int Num, int X, int Y)
        {
            Button B = CreateButton(X, Y);
            // The order of m_ButtonsF is the creation order, which is the order RefreshFamilies
            // fills them in.
            m_ButtonsF.Add(B);
            B.Click += new EventHandler(FamilyClick);

            CashTools.InitFace2(B, CashTools.ButtonImage2(Num));
        }

        /// <summary>
        /// Initialisation d'un bouton d'un PRODUIT
        /// </summary>
        private void PButtonInit2(int Num, int X, int Y, Stream image)
        {   
            Button B = CreateButton(X, Y);
            m_ButtonsP.Add(B);
            B.Click += new EventHandler(ProductClick);
            CashTools.InitFace2(B, image);
        }

        /// <summary>
        /// Fonctions de recherches 
        /// </summary>
        private void SearchReference()
        {
            m_GSM.Open();
            // Matches the typed text anywhere in the reference, across all families, not only the
            // selected one.
            RefreshReference(this.comboBoxReference.Text);                  // effectue la recherche
            m_GSM.Close();
        }

        private void SearchDesignation()
        {
            m_GSM.Open();
            RefreshDesignation(this.comboBoxDesignation.Text);          // effectue la recherche

            m_GSM.Close();
        }

        private void SearchFamily()
        {
            // The typed text is matched anywhere in the family name: for "fr" the condition is
            // famille LIKE '%fr%'. Only the family buttons are refreshed; the product buttons keep
            // their content, unlike with buttonFamily_Click_1.
            string spc = "'%" + SqlText(this.comboBoxFamily.Text) + "%'";

            string req = "SELECT DISTINCT famille ";
            req += " from t_produits WHERE famille LIKE " + spc;

            m_GSM.Open();
            RefreshFamilies(req);
            m_GSM.Close();
        }

     
		#region Button Click Handler

        /// <summary>
        /// Gestion des clicks
        /// </summary>
        public void FamilyClick(object sender, EventArgs e)
        {   
            Button B = (Button)sender;
            // The family button's background image is kept so that the product buttons can be
            // redrawn with it once their text has been updated.
            m_ButtonImage = B.BackgroundImage;

            m_Family = B.Text;

            m_GSM.Open();
            RefreshProductsText();
            m_GSM.Close();

            // rafraichissement des produits de la famille avec la nouvelle image
            RefreshProductsButtonImage();
        }

        public void ProductClick(object sender, EventArgs e)
        {
            Button B = (Button)sender;
            // Product button text starts with the reference followed by \r\n, as written by
            // DisplayProductsOnButtons. Splitting on '\r' leaves the reference in arr[0], so
            // "A12\r\nScrew\r\n0.50" gives "A12".
            string[] arr = B.Text.Split(RC[0]);

            m_GSM.Open();
            m_Product = m_GSM.GetProductByReference(arr[0]);
            m_GSM.Close();

            // m_Product is overwritten even when the lookup fails, so it is null after a miss. The
            // delegate runs only when a product was found, and can then read it from the public
            // m_Product.
            if (m_Product == null)
            {
                System.Windows.Forms.MessageBox.Show("Le produit " + arr[0] + " n'existe pas");
            }
            else
            {
                // activation du delegue
                if (m_Delegate != null) m_Delegate();
            }        
        }

		#endregion

        public Button GetButtonP(int Num)
        {
            // An index at or beyond the number of product buttons returns null instead of
            // throwing.
            if (Num >= m_ButtonsP.Count) return null;
            return m_ButtonsP[Num];
        }

        public void RefreshProductsText()
        {
            // Both combos are filled with the values of m_Family only. The product buttons then
            // show that family's items, sorted by designation.
            m_GSM.FillComboBox2(comboBoxReference,
                    "SELECT DISTINCT reference FROM t_produits WHERE famille ='" + SqlText(m_Family) + "';", true);

            m_GSM.FillComboBox2(comboBoxDesignation, 
                    "SELECT DISTINCT designation FROM t_produits WHERE famille ='" + SqlText(m_Family) + "';", true);

            RefreshFamilyProducts(m_Family);   // affiche les produits de la famille 
        }

        public void SetEnglishTexts()
        {
            buttonFamily.Text = "Category";
            buttonReference.Text = "Reference";
            buttonAll.Text = "All";
            buttonDesignation.Text = "Designation";
        }

        /// <summary>
        /// Affiche les résultats sur les boutons
        /// </summary>
        private void DisplayProductsOnButtons(string Req)
        {
            try
            {
                // All product buttons are hidden first, so a query with no result leaves the grid
                // empty instead of showing earlier products.
                foreach (Button B in m_ButtonsP)		// RETIRE LES ANCIENS CATALOGUES
                    B.Visible = false;
            }
            catch
            {
            }

            List<int> IdCatalog = m_GSM.GetMyIntList(Req);    // recherche des RefIn dans t_produits

            if (IdCatalog == null || IdCatalog.Count == 0)
                return;

            int i = 0;

            foreach (int id in IdCatalog)
            {
                CProduct P = m_GSM.GetProductById(id);
                // A missing product is skipped without using a button slot, so the visible buttons
                // stay contiguous from index 0.
                if (P == null) continue;

				// Each button gets three lines: the reference, then fields chosen by
				// CCashConfig.KEY2 and KEY3. KEY2 defaults to the designation passed through
				// CutString with 20, and KEY3 defaults to PUV formatted by CashTools.DV.
				string text = P.Reference + RC;    // référence

                string ds = TelneRo.Tools.CutString(P.Designation, 20);
                string q = P.Quantite.ToString();

				switch(CCashConfig.KEY2)
				{
				case "QUANTITE" : text += q; break;
				case "PUA"      : text += CashTools.DV(P.PUA, true); break;
				case "PUV"      : text += CashTools.DV(P.PUV, true); break;
				case "PU1"      : text += CashTools.DV(P.PU1, true); break;
                // Shows PU1, then " - Stock : ", then the sst2 value over the quantity. With sst2
                // at 3 and quantity at 10 this ends in "- Stock : 3/10".
                case "PU1_ST_SST2":
                    {
                        text += CashTools.DV(P.PU1, true);			        // PU
                        text += " - Stock : ";
                        decimal val = m_GSM.GetSST(id, "sst2");
                        text += val.ToString() + "/";			    // Sous stock 2
                        text += P.Quantite.ToString();			            // quantité

                        break;
                    }
                case "DESIGNATION":
				default			: text += ds; break;
				}
				text += RC;			// designation
                   
				switch(CCashConfig.KEY3)
				{
				case "QUANTITE" : text += q; break;
				case "PUA"      : text += CashTools.DV(P.PUA, true); break;
				case "PU1"      : text += CashTools.DV(P.PU1, true); break;
                case "PU1_ST_SST2":
                    {
                        text += CashTools.DV(P.PU1, true);			        // PU
                        text += " - Stock : ";
                        decimal val = m_GSM.GetSST(id, "sst2");
                        text += val.ToString() + "/";			    // Sous stock 2
                        text += P.Quantite.ToString();			            // quantité
                        break;
                    }
				case "DESIGNATION" : text += ds; break;
				case "PUV":
				default			: text += CashTools.DV(P.PUV, true); break;
				}

                // Ids beyond the button count are not shown. With 24 buttons, the 25th product is
                // fetched but not displayed, and the loop then stops.
                if (i < m_ButtonsP.Count)
                {
                    m_ButtonsP[i].Text = text;
                    m_ButtonsP[i].Visible = true;
                } 
                if (i++ >= m_ButtonsP.Count) break;
			}
        }

        private void DisplayProductsOnButtons2(string condition)
        {
            // The condition is appended after WHERE and may carry its own ORDER BY clause, as
            // RefreshFamilyProducts does.
            string Req = "SELECT ID FROM t_produits WHERE " + condition;
            DisplayProductsOnButtons(Req);
        }

        // affiche les produits d'une certaine famille sur les boutons
        private void RefreshFamilyProducts(string Famille)
        {
            DisplayProductsOnButtons2("famille='" + SqlText(Famille) + "' ORDER BY designation");
        }

        // affiche les produits en fonction d'une reference donnée
        private void RefreshReference(string reference)
        {
            // The % on both sides matches the reference text anywhere in the column, across every
            // family.
            DisplayProductsOnButtons2("reference LIKE'%" + SqlText(reference) + "%'");
        }
        private void RefreshDesignation(string desi)
        {
            DisplayProductsOnButtons2("designation LIKE'%" + SqlText(desi) + "%'");
        }

		/// <summary>
		/// Recherche des familles a afficher sur les boutons
		/// </summary>
		private void RefreshFamilies(string strCmd)
		{
			// ANCIENNES FAMILLES
			foreach (Button B in m_ButtonsF) B.Visible = false;
			// m_Family is cleared first. If the query returns nothing it stays null, which later
			// queries turn into famille=''.
			m_Family = null;

			// NOUVELLES FAMILLES
			List<string> Mylist = m_GSM.GetMyList(strCmd);
			int i = 0;
			foreach (var o in Mylist)
			{
				// Families beyond the number of family buttons are not shown, but the first result
				// still becomes m_Family.
				if (i >= m_ButtonsF.Count) break;
				m_ButtonsF[i].Text = o;
				m_ButtonsF[i].Visible = true;
				i++;
			}
			if (Mylist.Count > 0)
				m_Family = Mylist[0];           // on selectionne la premier affiché   
		}

        /// <summary>
        /// Mise à jour du catalogue 
        /// Recherche des familles
        /// Rangées de produits
        /// </summary>
        private void RefreshAll(string stReq)
        {
            // When Open fails, only the error text is shown, and the families and products keep
            // their previous content.
            int ret = m_GSM.Open();
            if (ret != 0)
            {
                System.Windows.Forms.MessageBox.Show("Erreur base : " + m_GSM.ErrorMsg);
            }
            else
            {
                // Families must be refreshed before products, because RefreshProductsText uses the
                // m_Family that RefreshFamilies sets to the first result.
                RefreshFamilies(stReq);                          // met a jour les familles de produits
                RefreshProductsText();                           // met a jour les produits

                m_GSM.Close();
            }
        }

        /// <summary>
        /// Actualiser uniquement l'image des produits
        /// </summary>
        private void RefreshProductsButtonImage()
        {
            // Product buttons are made visible in order from index 0, so the first hidden one
            // marks the end of the results and the loop stops there.
            for (int i = 0; i < MAX_BUTTON_X * MAX_BUTTON_Y; i++)
            {
                Button B = GetButtonP(i);
                if (B == null) return;
                if (B.Visible == false) return;

                B.BackgroundImage = m_ButtonImage;
            }
        }

        private void buttonReference_Click_1(object sender, EventArgs e)
        {
            SearchReference();
        }
        
        private void buttonDesignation_Click_1(object sender, EventArgs e)
        {
            SearchDesignation();
        }

        private void buttonFamily_Click_1(object sender, EventArgs e)
        {
            // Unlike Enter in the combo or a list selection, this button also refreshes the
            // products, for the first matching family.
            RefreshAll("SELECT DISTINCT Famille FROM t_produits WHERE famille like '%" + SqlText(this.comboBoxFamily.Text) + "%'");
        }

        private void buttonAll_Click_1(object sender, EventArgs e)
        {
            RefreshAll("SELECT DISTINCT Famille FROM t_produits");
        }

        private void comboBoxReference_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Only Enter (char 13) starts the search.
            if (e.KeyChar == (char)13) SearchReference();
        }

        private void comboBoxDesignation_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) SearchDesignation();
            
        }

        private void comboBoxFamily_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) SearchFamily();
        }

        private void comboBoxFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a family from the list reruns the family search with the selected text.
            SearchFamily();
        }
    }
}
