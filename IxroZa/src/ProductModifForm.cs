/*
 * Edits one product record, either a new one or an existing one. It loads choice lists and the
 * product through m_GSM, shows or hides fields according to CConfig, and lays the visible fields
 * out again. It writes the edited values back through Save, which inserts or updates the product
 * and then adds a logbook entry. The caller is expected to call SetCreate, then Set (and
 * optionally SetOption or InitReference), before the form is shown, because Load reads m_Create
 * and m_Product. m_ModifTTC and m_NoChangeSF stop event handlers from running while the code
 * itself is filling controls.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using TelneRo;
using System.Collections.Generic;
using BarcodeLib;
using System.Data.Odbc;
using BeldaTro;

namespace IxroZa
{
    public partial class ProductModifForm : Form
    {

        /// <summary>
        /// Vertical step in pixels between rows laid out by NextControl; both columns start at this
        /// Y.
        /// </summary>
        const int H = 30;
		
		/// <summary>
		/// Chosen by SetCreate; decides insert or update in Save, the logbook action, the quantity
		/// field's visibility and whether Load shows the photo.
		/// </summary>
		bool m_Create;
		/// <summary>
		/// Set by the Ctrl-click test path when CConfig.Lot is 0; Save then forces the quantity to
		/// 10.
		/// </summary>
		bool m_ModifyQtyForTest;
		
		/// <summary>
		/// Relative path, so it resolves against the process working directory; FillComboTVA loads
		/// the VAT choices from this file, not from the database.
		/// </summary>
		string m_FileComboBoxTVA = @".\TEMP\TVA.txt";
		
		/// <summary>
		/// One tooltip instance shared by every button on the form.
		/// </summary>
		ToolTip TP = FendatraDesign.MyToolTip();
		
		/// <summary>
		/// Replaces a button's caption with localized text id mm and its tooltip with text id tt.
		/// </summary>
		void Message(Button BT, int mm, int tt)
		{
			string Txt = Local.Text(mm);
			BT.Text = Txt;
			Txt = Local.Text(tt);
			TP.SetToolTip(BT, Txt);
		}

		
		/// <summary>
		/// Data access object for this form; each operation opens and closes it around its own
		/// queries.
		/// </summary>
		protected LibGSM m_GSM = new LibGSM();
		

		/// <summary>
		/// Starts as an empty product, so the form has something to show and fill even before Set
		/// loads one.
		/// </summary>
		protected CProduct m_Product = new CProduct();
		/// <summary>
		/// Action names written to the logbook; only LOG_NEW and LOG_MODIF are passed from this
		/// form.
		/// </summary>
		protected string LOG_INPUT = "Entree";
		protected string LOG_MODIF = "Modif";
		protected string LOG_OUTPUT = "Sortie";
		protected string LOG_NEW = "Nouveau";
		
		public ProductModifForm()
		{
			InitializeComponent();
			
			// Must run before any Open call on m_GSM.
			m_GSM.SetDefaultConnection();
			

			TP.SetToolTip(buttonPhoto,"Ajoute ou modifie la photo");
            TP.SetToolTip(buttonSupplier, "Crée un nouveau fournisseur");
			TP.SetToolTip(buttonSave,"Enregistre l'entrée" +
			    "\r\nCtrl: Produit de test");
			TP.SetToolTip(buttonDelete,"Supprime le produit");
			TP.SetToolTip(buttonCancel, "Quitte sans changement");
		}

		/// <summary>
		/// Called from Load only when the UI is not French, after the French captions and
		/// config-driven label texts have been set.
		/// </summary>
		void SetLocalTexts()
		{
			Text = Local.Text(64);
			
			Message(buttonCancel,49,49);
			Message(buttonPhoto,40,40);
			Message(buttonSave,80,80);

			Message(buttonDelete,124,124);
			labelMini.Text = Local.Text(20) ;
			labelFamily.Text = Local.Text(11);
			labelComment.Text = Local.Text(130);
			labelSupplier.Text = Local.Text(12);
			labelReference.Text = Local.Text(25);
            labelEmplacement.Text = Local.Text(14);
            labelDesignation.Text = Local.Text(22);
            labelPUA.Text = Local.Text(136);
			labelPUV.Text = Local.Text(138);

		}
		
		/// <summary>
		/// Switches between create and modify mode; the quantity box is only editable when
		/// creating, because modifying never changes stock here.
		/// </summary>
		public void SetCreate(bool cr)
		{
			m_Create = cr;
			if(cr){
				Text = "Création produit";
			} else {
				Text = "Modification de produit";
			}
			
			textBoxQty.Visible = cr;
			labelQuantity.Visible = cr;
		}
		/// <summary>
		/// Refills the list from the query while keeping whatever the user typed, since reloading
		/// the items can reset Text; m_GSM must already be open.
		/// </summary>
		void FillComboWhenRequired(ComboBox CB, string req)
		{
			string s = CB.Text;
			m_GSM.FillComboBox3(CB, req, 50);
			CB.Text = s;
		}

		/// <summary>
		/// Pre-fills the reference and also stores it in m_Product, so the value survives Load's
		/// second call to ProductToForm.
		/// </summary>
		public void InitReference(string str)
		{
			comboBoxReference.Text = str;
			if(m_Product != null)
			{
				m_Product.Reference = str;
			}
		}

		/// <summary>
		/// Id -1 means a new product: m_Product is kept as it is and the form is first cleared with
		/// a blank CProduct.
		/// </summary>
		public void Set(int Id)
		{
			// Blocks comboBoxFamily_SelectedIndexChanged so that refilling the family list does
			// not trigger a sub-family query mid-load.
			m_NoChangeSF = true;
			m_GSM.Open();
			
			if(Id != -1)
			{
				m_Product = m_GSM.GetProductById(Id);
			}
			
			FillComboWhenRequired(comboBoxSupplier, "SELECT DISTINCT societe FROM t_fournisseurs");
			FillComboWhenRequired(comboBoxFamily, "SELECT DISTINCT famille FROM t_produits");
			FillComboWhenRequired(comboBoxRef2, "SELECT DISTINCT ref2 FROM t_produits");
			FillComboWhenRequired(comboBoxRef3, "SELECT DISTINCT ref3 FROM t_produits");
			FillComboWhenRequired(comboBoxUnit, "SELECT DISTINCT unite FROM t_produits");
            FillComboWhenRequired(comboBoxMoney, "SELECT DISTINCT devise FROM t_produits");


			 // For one OEM setting the location list comes from the company names in t_affaires
			 // instead of stored product locations.
			 if(CConfig.Custom== CConfig.OEM.Prironex)
			{
				 FillComboWhenRequired(comboBoxLocation, "SELECT DISTINCT societe FROM t_affaires");
			 }
			 else
			{
				 FillComboWhenRequired(comboBoxLocation, "SELECT DISTINCT emplacement FROM t_produits");
			}
			
			if(CConfig.SousFamille)
			{
				FillComboWhenRequired(comboBoxSubFamily, "SELECT DISTINCT sousfamille FROM t_produits");
			}
			
			m_GSM.Close();
			
			m_NoChangeSF = false;

			// Load later calls ProductToForm(m_Product) again, so m_Product is what the user
			// finally sees.
			if(Id != -1)
			{
				ProductToForm(m_Product);
			}
			else
			{
				ProductToForm(new CProduct());
			}
		}


		/// <summary>
		/// Running tab order and column X used by NextControl; AlignControls2 resets both for each
		/// column.
		/// </summary>
		int m_TabIndex = 0;
		int X = 20;
		
		/// <summary>
		/// Places a visible control at (X, Y), gives it the next tab index and returns Y + H.
		/// Hidden controls are skipped and leave no gap; for example, if sub-family is hidden,
		/// reference moves up to the row after family.
		/// </summary>
		int NextControl(
		    Control Ctl, int Y)
		{
			if(Ctl.Visible){
				Ctl.Location = new System.Drawing.Point(X, Y);
				Y += H;
				Ctl.TabIndex = m_TabIndex++;
			}
			return Y;
		}

		/// <summary>
		/// Lays out two parallel columns, labels at X 20 and editors at X 160, in the same order.
		/// Rows only line up while each label is visible exactly when its editor is, so visibility
		/// must be final before this runs.
		/// </summary>
		protected void AlignControls2()
		{
			X = 20;
			int Y = H;

			Y = NextControl(labelComment,Y);
			Y = NextControl(labelFamily,Y);
			Y = NextControl(labelSubFamily,Y);
			Y = NextControl(labelReference,Y);
            Y = NextControl(labelDesignation,Y);
            Y = NextControl(labelRef2, Y);
            Y = NextControl(labelRef3, Y);
            Y = NextControl(labelSupplier, Y);
			Y = NextControl(labelQuantity,Y);
			Y = NextControl(labelUnit,Y);
			Y = NextControl(labelEmplacement, Y);
			Y = NextControl(labelMini,Y);
            Y = NextControl(labelMaxi, Y);
            Y = NextControl(labelMoney, Y);
            Y = NextControl(labelPUA, Y);
			Y = NextControl(labelPUV,Y);

			
			X = 160;
			Y = H;
			// Editors restart tab numbering at 1, so tab order follows the editor column top to
			// bottom.
			m_TabIndex = 1;
			
			Y = NextControl(textBoxComment,Y);
			Y = NextControl(comboBoxFamily,Y);
			Y = NextControl(comboBoxSubFamily,Y);
			Y = NextControl(comboBoxReference,Y);
			Y = NextControl(textBoxDesignation,Y);
            Y = NextControl(comboBoxRef2, Y);
            Y = NextControl(comboBoxRef3, Y);
            Y = NextControl(comboBoxSupplier, Y);
			// The "+" supplier button follows its combo 10 px to the right, on the same row.
			buttonSupplier.Location = 
                new System.Drawing.Point(comboBoxSupplier.Location.X + comboBoxSupplier.Width + 10, 
                comboBoxSupplier.Location.Y);
			Y = NextControl(textBoxQty,Y);
			Y = NextControl(comboBoxUnit,Y);
			Y = NextControl(comboBoxLocation,Y);
            Y = NextControl(textBoxMini, Y);
            Y = NextControl(textBoxMaxi, Y);
            Y = NextControl(comboBoxMoney, Y);
            Y = NextControl(textBoxPUA, Y);
            Y = NextControl(textBoxPUV, Y);


			// Price extras are placed relative to wherever PUV ended up, since PUV's row depends
			// on which fields are hidden.
			comboBoxTVA.Location = 
                new System.Drawing.Point(textBoxPUV.Location.X + 140,
                    textBoxPUV.Location.Y);
            textBoxPUV2.Location = 
                new System.Drawing.Point(textBoxPUV.Location.X + 120,
                    textBoxPUV.Location.Y);
            textBoxPUV3.Location =
                new System.Drawing.Point(textBoxPUV2.Location.X + 100,
                    textBoxPUV2.Location.Y);


        }

		/// <summary>
		/// Copies every field of Prod into the controls; numbers are shown with ToString, so they
		/// use the current culture's format.
		/// </summary>
		protected void ProductToForm(CProduct Prod)
		{
			
			textBoxComment.Text = Prod.Comment;
			comboBoxSupplier.Text = Prod.Fournisseur;
			comboBoxFamily.Text = Prod.Famille;
			comboBoxSubFamily.Text = Prod.SousFamille;
			comboBoxReference.Text = Prod.Reference;
			comboBoxRef2.Text = Prod.Ref2;
			comboBoxRef3.Text = Prod.Ref3;
			comboBoxLocation.Text = Prod.Emplacement;
            textBoxDesignation.Text = Prod.Designation;
			textBoxQty.Text = Prod.Quantite.ToString();
            comboBoxMoney.Text = Prod.Money;
            // Raising m_ModifTTC stops the PUA and PUV TextChanged handlers from recomputing one
            // price from the other while stored prices are loaded.
            m_ModifTTC = true;
			textBoxPUA.Text = Prod.PUA.ToString();
			textBoxPUV.Text = Prod.PUV.ToString();
            m_ModifTTC = false;
            textBoxPUV2.Text = Prod.PUV2.ToString();
            textBoxPUV3.Text = Prod.PUV3.ToString();
            comboBoxUnit.Text = Prod.Unit;
			textBoxMini.Text = Prod.Mini.ToString();
			textBoxMaxi.Text = Prod.Maxi.ToString();
			
        }


		
		/// <summary>
		/// Option 0 hides both extra references, 1 shows Ref2 only, and 2 or more shows both. Load
		/// later replaces these label texts with configured values.
		/// </summary>
		public void SetOption(string strRef2, string strRef3)
		{
			
			labelRef2.Text = strRef2;
			labelRef3.Text = strRef3;
			

			labelRef2.Visible =     CConfig.Option >= 1;
			labelRef3.Visible =     CConfig.Option >= 2;

			

			comboBoxRef2.Visible =  CConfig.Option >= 1;
			comboBoxRef3.Visible =  CConfig.Option >= 2;
       }


		/// <summary>
		/// Logs a creation with the product's quantity and a modification with quantity 0; a
		/// nonzero result from InsertLogbook is passed on to ErrorLogbook. Always returns 0.
		/// </summary>
		protected decimal UpdateLogBookModif(
		    CProduct Current)
		{
			int Erreur = 0;

			if(m_Create)
			{
				Erreur = m_GSM.InsertLogbook(LOG_NEW, 
				     m_Product, m_Product.Quantite);
			}
			else
			{
				Erreur = m_GSM.InsertLogbook(LOG_MODIF, 
				     m_Product, 0);
			}
			if(Erreur != 0)
			{
				m_GSM.ErrorLogbook();
			}
			return 0;
		}

		/// <summary>
		/// Copies the controls into m_Product. Returns 0 on success, or 1 if a conversion throws;
		/// fields assigned before the failing one stay changed.
		/// </summary>
		protected int UpdateData()
		{
			int erreur = 1;
			try
			{
	            // Only the purchase price has its decimal separator adjusted to the UI culture
	            // before conversion.
	            if (Local.IsFrench())
	            {   // Pour ajouter les virgules dans le PU
	                textBoxPUA.Text = textBoxPUA.Text.Replace('.', ',');
	            }
	            else
	            {
                    textBoxPUA.Text = textBoxPUA.Text.Replace(',', '.');
	            }
				m_Product.Comment = textBoxComment.Text ;
				m_Product.Fournisseur= comboBoxSupplier.Text ;
				m_Product.Famille = comboBoxFamily.Text ;
				m_Product.SousFamille = comboBoxSubFamily.Text ;
				m_Product.Reference = comboBoxReference.Text ;
				m_Product.Ref2 = comboBoxRef2.Text ;
				m_Product.Ref3 = comboBoxRef3.Text ;
				m_Product.Designation = textBoxDesignation.Text ;
				m_Product.Emplacement = comboBoxLocation.Text ;
                m_Product.Quantite = Tools.ConvToDecimal2(textBoxQty.Text);
                m_Product.Money = comboBoxMoney.Text;

                m_Product.PUA = Tools.ConvToDecimal2(textBoxPUA.Text);
                // Totals are unit price times quantity; for example, PUA 2.5 with quantity 4 gives
                // PTA 10.
                m_Product.PTA = m_Product.PUA * m_Product.Quantite;
                m_Product.PUV = Tools.ConvToDecimal2(textBoxPUV.Text);
                m_Product.PUV2 = Tools.ConvToDecimal2(textBoxPUV2.Text);
                m_Product.PUV3 = Tools.ConvToDecimal2(textBoxPUV3.Text);
                m_Product.PTV = m_Product.PUV * m_Product.Quantite;
                m_Product.Mini = Tools.ConvToDecimal2(textBoxMini.Text);
                m_Product.Maxi =  Tools.ConvToDecimal2(textBoxMaxi.Text);
				 
				 // Reporter combobox
				 
				m_Product.Unit = comboBoxUnit.Text;
				 
				erreur = 0;
				
			}
			catch
			{
				
			}
			return erreur;
		}
		
		/// <summary>
		/// Validates, then inserts or updates, logs on success and closes the form. A duplicate
		/// reference or a failed insert returns early and leaves the form open.
		/// </summary>
		private void Save()
		{
			int Erreur = UpdateData();
			if(Erreur!=0)
			{
                Local.MsgBox("Quantité incorrecte", 266);
				return;
			}
			
			// Re-reads the quantity in create mode; in modify mode the value loaded from the
			// record is kept.
			if(m_Create){
				m_Product.Quantite = Tools.ConvToDecimal2(
				    textBoxQty.Text);
			}
			
			if(m_ModifyQtyForTest)
			{
				m_Product.Quantite = 10;
			}
			
			Erreur = m_GSM.Open();
			if(Erreur != 0)
			{
				Local.MsgBox("Impossible d'ouvrir la base", 246,
				    m_GSM.ErrorMsg);
				return;
			}

            // A new product is refused when any product already has this reference, and the family
            // of the existing one is shown.
            if (m_Create)
			{
                CProduct TestProduct =
                    m_GSM.GetProductByReference(m_Product.Reference);
                if (TestProduct != null)
                {
                    string mm = "Attention! La référence " +
                        m_Product.Reference+
                        " existe déja dans la famille "
                        + TestProduct.Famille;
                    string tt = Local.Text(91)+ // Attention, la référence
                        m_Product.Reference +
                        Local.Text(92) + // existe déja dans la famille
                        TestProduct.Famille;
                    Local.MsgBox(mm, tt); m_GSM.Close(); return;
                }

                if (CConfig.SousStock != 0)
                {
                    Erreur = m_GSM.InsertProduct2(m_Product,
                        CConfig.SousStock);
                }
                else
                {
                    Erreur = m_GSM.InsertProduct2(m_Product,0);
                }
                if (Erreur != 0)
                {
                    Local.MsgBox("Erreur : " + m_GSM.ErrorMsg); m_GSM.Close(); return;
                }

			} 
			else 
			{
				// In modify mode the totals are recomputed with a quantity argument of 0 before
				// updating; the property update runs only if the main update succeeded.
				m_Product.UpdateTotalPrices(0);
				Erreur = m_GSM.UpdateProduct(m_Product);
				if(Erreur == 0)
				{
					m_GSM.UpdateProductProperty(m_Product);
				}
			}

			// The logbook entry is written only when the update succeeded.
			if(Erreur == 0)
			{
				UpdateLogBookModif(m_Product);
			}
			if(Erreur != 0)
			{
                Local.MsgBox("Erreur à la modification en base", 254, m_GSM.ErrorMsg);
			}
			// Reached after an update error as well, so the form closes once the error has been
			// shown.
			m_GSM.Close();
			Close();
		}
		
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Static, so numbering continues across form instances and references differ: the first
		/// test gives Reference0 with PUA/PUV 0 and PUV2/PUV3 1.
		/// </summary>
		static int TestCount = 0;
		
		void CreateTestProduct()
		{
			textBoxComment.Text = "Commentaire";
			comboBoxSupplier.Text = "Fournisseur";
			comboBoxFamily.Text = "Famille";
			comboBoxSubFamily.Text = "SousFamille";
			comboBoxReference.Text = "Reference" + TestCount.ToString();
			comboBoxRef2.Text = "Ref2";
			comboBoxRef3.Text = "Ref3";
			comboBoxLocation.Text = "Emplacement";
			textBoxDesignation.Text = "Designation" + TestCount.ToString();
			textBoxQty.Text ="1";
            comboBoxMoney.Text = "Money";
            textBoxPUA.Text = TestCount.ToString();
			textBoxPUV.Text = TestCount.ToString();
			TestCount ++;
            textBoxPUV2.Text = TestCount.ToString();
            textBoxPUV3.Text = TestCount.ToString();
            comboBoxUnit.Text = "Unité";
			textBoxMini.Text = "3";
			textBoxMaxi.Text = "100";
		}
		
		
		/// <summary>
		/// Ctrl+click only fills test values and returns without saving; a second plain click runs
		/// Save.
		/// </summary>
		void buttonSave_Click(object sender, EventArgs e)
		{
			if((ModifierKeys & Keys.Control) == Keys.Control){
				bool rez = Tools.MyQuestion(this, 
				    "Voulez vous créer un produit de test ? " );
				if(!rez)
				{
					return;
				}
				
				CreateTestProduct();

                if (CConfig.Lot == 0)
					
				{
					m_ModifyQtyForTest = true;
				}
				return;
			}
			
			Save();
		}

		
		/// <summary>
		/// Returns 1 if the database cannot be opened; otherwise it loads the VAT choices from
		/// m_FileComboBoxTVA.
		/// </summary>
		int FillComboTVA()
		{
			int Erreur;
			
			Erreur = m_GSM.Open();
			if(Erreur > 0)
			{
				MessageBox.Show("Impossible d'ouvrir la base");
				return 1;
			}
			
			Tools.LoadComboBox2(comboBoxTVA, m_FileComboBoxTVA, true);
			
			m_GSM.Close();

			return Erreur;
		}

		/// <summary>
		/// Visibility is decided first because AlignControls2 skips hidden controls. Localized
		/// texts are applied after the config labels, and the product is shown last, after the VAT
		/// list is filled.
		/// </summary>
		void ProductModifForm_Load(object sender, EventArgs e)
		{
			// ---------------------
			// Afficher la photo
			// ---------------------
            if (CConfig.Photo != CConfig.PhotoDoc.None)
            {
                 pictureBox1.Image = null;

                 // A new product has no stored photo; for an existing one the picture box is
                 // hidden when no photo file is found.
                 if (!m_Create)
                 {
                     string fic = CPhotoAlbum.GetPhotoFile(m_Product.Id);
                     if (fic != null)
                     {
                         pictureBox1.Load(fic);
                     }
                     else
                     {
                         pictureBox1.Visible = false;
                     }
                 }
             }
            else
            {
                pictureBox1.Visible = false;

                buttonPhoto.Visible = false;
            }
			if(CConfig.Enless)
			{
				labelComment.Visible = false;
				labelEmplacement.Visible = false;
				textBoxComment.Visible = false;
				comboBoxLocation.Visible = false;
				labelRef2.Text = "CodeBarre";
				labelMini.Visible = false;
				textBoxMini.Visible = false;
			}

			if(CConfig.Maxi == 0)
			{
				labelMaxi.Visible = false;
				textBoxMaxi.Visible = false;
			}
			
			if(CConfig.Placement == CConfig.Placements.Simple1
			  || CConfig.Placement == CConfig.Placements.RowCol2
			  || CConfig.Placement == CConfig.Placements.Jalvirel4)
			{
				labelEmplacement.Visible = false;
				comboBoxLocation.Visible = false;
			}


			labelFamily.Visible = CConfig.UseFamily;
			comboBoxFamily.Visible = CConfig.UseFamily;
			
			labelSubFamily.Visible = CConfig.SousFamille;
			comboBoxSubFamily.Visible = CConfig.SousFamille;
			
			labelMoney.Visible = CConfig.Devise;
			comboBoxMoney.Visible = CConfig.Devise;
			
			labelPUA.Visible = CConfig.PUA;
			textBoxPUA.Visible = CConfig.PUA;
			
			labelPUV.Visible = CConfig.PUV;
			textBoxPUV.Visible = CConfig.PUV;

            textBoxPUV2.Visible = CConfig.MultiplePrices != 0;
            textBoxPUV3.Visible = CConfig.MultiplePrices != 0;
			
			if(CConfig.Custom == CConfig.OEM.Lorvemex)
			{
				comboBoxSupplier.Visible = false;
				labelSupplier.Visible = false;
                labelDesignation.Text = "Nom du matériel";

			}
			labelReference.Text = 
				CConfig.GetValue("Produits", "REF1", "Référence");
			
			labelRef2.Text = 
				CConfig.GetValue("Produits", "REF2", "Ref2");
			
			labelRef3.Text = 
				CConfig.GetValue("Produits", "REF3", "Ref3");
			
			labelComment.Text =  
				CConfig.GetValue("Produits", 
				"Commentaire", "Commentaire");
			
			labelEmplacement.Text = 
				CConfig.GetValue("Produits", 
				"Emplacement", "Emplacement");
			
			if(CConfig.Unit == 0)
			{
				labelUnit.Visible = false;
				comboBoxUnit.Visible = false;
			}
			
			if(CConfig.Custom == CConfig.OEM.Talvivik)
			{
				labelSupplier.Text = "Finition";
			}
			

			if(CConfig.Supplier == 0)
			{
				labelSupplier.Visible = false;
				comboBoxSupplier.Visible = false;
                buttonSupplier.Visible = false;
			}
			// In both TTC and TVA modes the sale price field is labelled TTC and is derived from
			// the purchase price.
			if(CConfig.TTC){
				labelPUV.Text = "TTC";
			}
            comboBoxTVA.Visible =  CConfig.TVA;
			if(CConfig.TVA){
				labelPUV.Text = "TTC";
			}
			

			AlignControls2();
			
			if(!Local.French())
			{
				SetLocalTexts();
			}
			
			if(CConfig.TVA)
			{
			    FillComboTVA();
			}
			if(m_Product != null)
			{
				ProductToForm(m_Product);
			}
			
		}
		
		/// <summary>
		/// Opens the database before asking; whether or not the user confirms, the connection is
		/// closed and the form closes.
		/// </summary>
		void buttonDelete_Click(object sender, EventArgs e)
		{
			m_GSM.Open();
			
			if(Tools.MyQuestion(this,
			   "Etes-vous sûr de vouloir supprimer ce produit ?",
			  Local.Text(267)))
			{

				UC_Inventory.DeleteProduct = true;
				m_GSM.Delete("t_produits", (uint)m_Product.Id);
                // The logbook entry records the comment as currently typed, not the stored one.
                m_Product.Comment = textBoxComment.Text;
				m_GSM.InsertLogbook2("Suppression", m_Product, 0, null);
				// For one OEM setting, linked lots and assignments can also be deleted; the
				// connection is reopened first.
				if(CConfig.Custom == CConfig.OEM.TALDERO)
				{
					m_GSM.Close();
					m_GSM.Open();
					if(Tools.MyQuestion(this, 
						  "Voulez-vous supprimer les lots et affectations concernés ? " ))
		            {
						 m_GSM.NonQuery(
						    "Delete from t_affectations WHERE prod_Id = " + m_Product.Id);
						 m_GSM.NonQuery(
						    "Delete from t_lots WHERE prod_Id = " + m_Product.Id);
					}
				}
			}
			m_GSM.Close();
			Close();
		}
		
        /// <summary>
        /// Id 0 is treated as a product that has not been saved yet, since the photo is linked by
        /// Id. On success the new photo is shown at once.
        /// </summary>
        private void PhotoClick()
        {
            if (m_Product.Id == 0)
            {
                MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
                return;
            }

            int resu = CPhotoAlbum.CreatePhoto(this, m_Product.Id);
            if (resu != 0)
            {
                MessageBox.Show("Impossible de lier la photo, erreur : " + resu);
                return;
            }
            string pf = CPhotoAlbum.GetPhotoFile(m_Product.Id);
            if (pf == null)
            {
                return;
            }
            pictureBox1.Load(pf);
            pictureBox1.Visible = true;

        }
		
		void buttonPhoto_Click(object sender, EventArgs e)
		{
            PhotoClick();
		}
		
		/// <summary>
		/// Shows the greatest stored reference; if it parses as an integer, the next number is put
		/// on the clipboard, so "41" copies "42". A non-numeric value leaves the clipboard
		/// untouched.
		/// </summary>
		void labelReference_Click(object sender, EventArgs e)
		{
			m_GSM.Open();
			string s = 
			"SELECT  max (reference) from t_produits";
			List<object> oo = m_GSM.ExecReadLine(s);
			
			
			m_GSM.Close();
			if(oo == null)
			{
				MessageBox.Show(m_GSM.ErrorMsg);
				return;
			}
			if(oo.Count < 1)
			{
				MessageBox.Show(m_GSM.ErrorMsg);
				return;
			}
			MessageBox.Show ("La dernière référence connue est " +
			                 (string)oo[0]);
			try{
				int i = Convert.ToInt32(oo[0]);
				Clipboard.Clear();
				Clipboard.SetText((i+1).ToString());

			}
			catch
			{}

		}

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            PhotoClick();
        }

        /// <summary>
        /// Opens the contact editor for t_fournisseurs, prefilled with the typed company. The
        /// supplier list is then reloaded, and the dialog's contact is selected if it returned one.
        /// </summary>
        private void buttonSupplier_Click(object sender, EventArgs e)
        {
            ContactForm dlg = new ContactForm();
            dlg.m_Table = "t_fournisseurs";
            CContactGSM Cont = new CContactGSM();
            Cont.Societe = comboBoxSupplier.Text;
            dlg.Set(Cont, 4);
            dlg.ShowDialog();
            m_GSM.Open();
            FillComboWhenRequired(comboBoxSupplier, "SELECT DISTINCT societe FROM t_fournisseurs");
            m_GSM.Close();

            if (dlg.m_Contact != null)
            {
                comboBoxSupplier.Text = dlg.m_Contact.Societe;
            }

        }

        /// <summary>
        /// Re-entrancy guard shared by the PUA/PUV handlers and ProductToForm; without it, setting
        /// one price would fire the other box's handler in a loop.
        /// </summary>
        bool m_ModifTTC = false;


        /// <summary>
        /// Sale price is purchase price times 1.20: 10 becomes 12.00, which is then formatted with
        /// CConfig.Decimals. Unparsable input leaves PUV unchanged.
        /// </summary>
        private void UpdateTTC()
        {
            try
            {
                decimal d = Convert.ToDecimal(textBoxPUA.Text);
                textBoxPUV.Text = Tools.DecimalToSQL(d * 1.20m,
                    CConfig.Decimals);
            }
            catch { }

        }

        /// <summary>
        /// Reads the rate between the parentheses of the VAT choice: "Normal (20%)" splits into
        /// "Normal ", "20", and empty parts, so the factor is (20 + 100) / 100 = 1.2. Text without
        /// '(' throws inside the try and PUV is left as it was.
        /// </summary>
        private void UpdateTVA()
        {
            try
            {
                decimal d = Convert.ToDecimal(textBoxPUA.Text);
                string[] param = comboBoxTVA.Text.Split('(', ')', '%');
                decimal tva = Tools.ConvToDecimal2(param[1]);
                tva += 100;
                tva = tva / 100;
                textBoxPUV.Text = Tools.DecimalToSQL(d * tva,
                    CConfig.Decimals);
            }
            catch { }


        }

        /// <summary>
        /// Recomputes the sale price from the purchase price in TTC or TVA mode, holding m_ModifTTC
        /// so PUV's handler does not react.
        /// </summary>
        private void textBoxPUA_TextChanged(object sender, EventArgs e)
        {

            if (m_ModifTTC) return;

            m_ModifTTC = true;
            if (CConfig.TTC)
            {
                UpdateTTC();
            }

            if (CConfig.TVA)
            {
                UpdateTVA();
            }
            m_ModifTTC = false;
        }

        /// <summary>
        /// Only in TTC mode is the purchase price derived back from the sale price, by dividing by
        /// 1.20; for example, 12 gives 10.
        /// </summary>
        private void textBoxPUV_TextChanged(object sender, EventArgs e)
        {

            if (m_ModifTTC) return;

            m_ModifTTC = true;
            if (!CConfig.TTC) { m_ModifTTC = false; return; }
            try
            {
                decimal d = Convert.ToDecimal(textBoxPUV.Text);
                textBoxPUA.Text = Tools.DecimalToSQL(d / 1.20m,
                    CConfig.Decimals);
            }
            catch { }

            m_ModifTTC = false;
        }

        /// <summary>
        /// Reloads sub-families for the chosen family; single quotes are doubled so a name like l'a
        /// becomes l''a inside the SQL literal.
        /// </summary>
        private void comboBoxFamily_SelectedIndexChanged(
            object sender, EventArgs e)
        {
            if (m_NoChangeSF) return;
            m_GSM.Open();
            m_GSM.FillComboBox2(comboBoxSubFamily,
                "SELECT DISTINCT sousfamille FROM t_produits" +
                " WHERE famille = '" + comboBoxFamily.Text.Replace("'", "''") + "'");

            m_GSM.Close();

        }
        /// <summary>
        /// Starts true, so family changes are ignored until Set has finished filling the lists.
        /// </summary>
        bool m_NoChangeSF = true;
    }
}
