/*
 * Provides a WinForms dialog that creates or edits one product record in the LibGSM database.
 * UC_Properties holds the field editors and produces a CProduct. Save sends that product through
 * per-setting adjustments into SaveCreate or SaveModif and then writes a logbook entry. Callers
 * set the mode with SetCreate before calling Set, because Set only captures the starting reference
 * in modify mode, and SaveModif compares against that reference to carry a rename into
 * compositions, placements and the journal. The Load handler prepares the photo area, suggested
 * references and rights-based field locking, and the other buttons handle photos or PDFs, deletion
 * and label printing, all steered by CConfig values.
 */
using System.Windows.Forms;
using TelneRo;
using System.Net;
using System.Drawing;
using FenviRia;
using System.Collections.Generic;
using TaltalixLib;
using System;
using System.IO;

namespace IxroZa
{
	public class F_ProductModif2 : F_Mother
	{
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonSave;
		protected System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonPhoto;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Field editor that builds the CProduct saved here and receives reference, barcode and
		/// mode settings from this form.
		/// </summary>
		protected UC_Properties userControlProperties1;
		/// <summary>
		/// Shown only when CConfig.Photo is DocWeb2, where the product's Ref[0] is loaded as a web
		/// page instead of an image.
		/// </summary>
		private WebBrowser webBrowser1;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonDetails;
		/// <summary>
		/// Sets a button's caption from localized text number mm and its tooltip from text number
		/// tt, so one helper relabels a button in both places.
		/// </summary>
		private void Message(Button BT, int mm, int tt)
		{
			string str = Local.Text(mm);
			BT.Text = str;
			str = Local.Text(tt);
			TP.SetToolTip(BT, str);
		}
		/// <summary>
		/// Starts on the default connection; Set can replace it with a caller's connection, after
		/// which every open and close in this form acts on that shared object.
		/// </summary>
		protected LibGSM m_GSM = new LibGSM();
		/// <summary>
		/// True in create mode; it chooses SaveCreate over SaveModif, the kind of logbook entry
		/// written, and whether Load suggests a new reference.
		/// </summary>
		private bool m_Create = false;
		private ToolTip TP = FendatraDesign.MyToolTip();
		/// <summary>
		/// Product id given to Set; photo loading, label sheets and the details form all look the
		/// product up by this id.
		/// </summary>
		protected int m_ID = 0;
		/// <summary>
		/// Reference as it stood when editing began; SaveModif compares it with the saved reference
		/// to decide whether related tables need renaming, and null skips that step.
		/// </summary>
		private string m_initial_reference = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The delegate passed to SetClose lets the properties control close this dialog through
		/// MyClose.
		/// </summary>
		public F_ProductModif2()
		{
			InitializeComponent();
			m_GSM.SetDefaultConnection();
			userControlProperties1.SetClose(new UC_Properties.MyDelegate(MyClose));

			TP.SetToolTip(buttonPhoto, "Ajoute ou modifie la photo\r\nCtrl: Supprime la photo");
			TP.SetToolTip(buttonSave, "Enregistre l'entrée\r\nCtrl: Produit de test");
			TP.SetToolTip(buttonDelete, "Supprime le produit");
			TP.SetToolTip(buttonCancel, "Quitte sans changement");
			TP.SetToolTip(buttonPrint, "Imprime une étiquette");
			TelneRo.CConfig.ChangeAppearance(this);
		}

		/// <summary>
		/// Closes the form; the string passed by the properties control is ignored.
		/// </summary>
		public void MyClose(string str)
		{
			Close();
		}

		/// <summary>
		/// Relabels the title and buttons from localized text numbers; Load calls it only when the
		/// interface is not French, so the French designer captions stay otherwise.
		/// </summary>
		private void SetLocalTexts()
		{
			Text = Local.Text(64);
			Message(buttonCancel, 49, 49);
			Message(buttonPhoto, 40, 40);
			Message(buttonSave, 80, 80);
			Message(buttonDelete, 124, 124);
			Message(buttonCancel, 49, 49);
			Message(buttonSave, 80, 80);
			Message(buttonPrint, 122, 122);
		}

		/// <summary>
		/// Must be called before Set, because Set only records the initial reference when m_Create
		/// is false; it also puts the properties control into the matching edit mode.
		/// </summary>
		public void SetCreate(bool cr)
		{
			m_Create = cr;
			if (cr)
			{
				Text = Local.Text("Création produit", 65);
				userControlProperties1.m_Mode = UC_Properties.EditMode.CreateNew;
			}
			else
			{
				Text = Local.Text("Modification de produit", 64);
				userControlProperties1.m_Mode = UC_Properties.EditMode.Modif;
			}
		}

		/// <summary>
		/// Copies the scanned code to the clipboard and stores it on the control; in create mode
		/// Load uses it as the new reference when it is a valid string.
		/// </summary>
		public void SetBarCode(string CB)
		{
			Clipboard.Clear();
			Clipboard.SetText(CB);
			userControlProperties1.m_SetBarCode = CB;
		}

		public string GetReference()
		{
			return userControlProperties1.GetReference();
		}

		/// <summary>
		/// Records the reference the product starts with, so a later change is detected by
		/// SaveModif.
		/// </summary>
		public void InitReference(string str)
		{
			userControlProperties1.InitReference(str);
			m_initial_reference = str;
		}

		/// <summary>
		/// Replaces the connection, loads product Id into the editor and, in modify mode, reads
		/// back the reference shown so that renames can be traced.
		/// </summary>
		public void Set(LibGSM GSM, int Id)
		{
			m_GSM = GSM;
			userControlProperties1.Set(Id);
			m_ID = Id;
			if (!m_Create)
				m_initial_reference = userControlProperties1.GetReference();
		}

		/// <summary>
		/// Builds a sample product for quick testing from the Ctrl+Save shortcut. The reference is
		/// one above the last reference, with a floor of 1000, and each price is derived from it.
		/// For example, a last reference of 500 is raised to 1000, giving reference "1001", PUA
		/// 1002, PUV 1003 and so on up to PU3 1006.
		/// </summary>
		private CProduct CreateTestProduct()
		{
			CProduct Product = new CProduct();
			Product.Comment = Local.Msg("Commentaire", "Comment");
			Product.Fournisseur = Local.Msg("Fournisseur", "Supplier");
			Product.Famille = Local.Msg("Famille", "Category");
			Product.SousFamille = Local.Msg("SousFamille", "SubFamily");
			m_GSM.Open();
			int id = m_GSM.GetLastReference();
			m_GSM.Close();
			if (id < 1000)
				id = 1000;

			id++;
			Product.Reference = id.ToString();
			for (int i = 0; i < CConfig.Option; i++)
				Product.Ref[i] = "Ref" + (i + 2);
			if (CConfig.Placement == CConfig.Placements.Standard)
				Product.Emplacement = Local.Msg("Emplacement", "Location");
			Product.Designation = "Designation" + id;
			// Quantity 1 is set only when lots, placements, sub-stocks and FIFO are all off;
			// otherwise quantity is left at 0.
			if (CConfig.Lot == 0 && CConfig.Placement <= 0 && CConfig.SousStock == 0 && CConfig.Fifo == 0)
				Product.Quantite = 1;
			else
				Product.Quantite = 0;
			Product.Money = "€";
			Product.PUA = id + 1;
			Product.PUV = id + 2;
			Product.PU1 = id + 3;
			Product.PU2 = id + 4;
			Product.PU3 = id + 5;
			Product.Unit = "Unit";
			Product.Mini = 3;
			Product.Maxi = 100;
			return Product;
		}

		/// <summary>
		/// Writes a "Creation" entry carrying the product's quantity or a "Modif" entry with
		/// quantity 0, reports a nonzero result through ErrorLogbook, and returns 0 in both cases.
		/// </summary>
		protected decimal UpdateLogBookModif(CProduct Prod)
		{
			int result = 0;
			if (m_Create)
				result = m_GSM.InsertLogbook("Creation", Prod, Prod.Quantite);
			else
				result = m_GSM.InsertLogbook("Modif", Prod, 0);
			if (result != 0)
				m_GSM.ErrorLogbook();
			return 0;
		}

		/// <summary>
		/// Stores the next reference string in Ref[5] and returns the EAN header from CConfBC
		/// followed by Ref[0] through Ref[4]; callers use the result as the product reference.
		/// </summary>
		private string MakeBarcodeTALTAVIK(CProduct Product)
		{
			string cod = GetNextRefrenceString();
			Product.Ref[5] = cod;
			return CConfBC.m_EAN_Header + Product.Ref[0] + Product.Ref[1] + Product.Ref[2] + Product.Ref[3] + Product.Ref[4];
		}

		/// <summary>
		/// Decodes col as a two-digit code: the tens digit is a type and the units digit is the
		/// 1-based index of the first of three dimension fields, with the volume written to the
		/// field after them. For example, col 93 with Ref[2..4] set to 10, 20 and 30 gives 6000;
		/// type 9 with quantity 2 yields 6000 × 2 / 1000 / 1000 = 0.012 in Ref[5]. Any other type
		/// just divides by 1000, giving 6.
		/// </summary>
		private void UpdateVolume(CProduct Prod, int col)
		{
			int type = col / 10;
			col = col % 10;
			col--;
			decimal dim1 = Tools.ConvToDecimal3(Prod.Ref[col++]);
			decimal dim2 = Tools.ConvToDecimal3(Prod.Ref[col++]);
			decimal dim3 = Tools.ConvToDecimal3(Prod.Ref[col++]);
			decimal vol = dim1 * dim2 * dim3;
			if (type == 9)
			{
				vol *= Prod.Quantite;
				vol /= 1000;
			}
			vol /= 1000;
			Prod.Ref[col++] = vol.ToString();
		}

		/// <summary>
		/// Net unit purchase price: Ref[1] reduced by the percentage in Ref[2] and divided by the
		/// per-carton count in Ref[3]. For example, 100 with 20 and 4 gives 100 × 80 / 100 / 4 =
		/// 20; a count below 1 is treated as 1, which avoids a division by zero.
		/// </summary>
		private void CalculatePUA(CProduct Product)
		{
			decimal PUA = Tools.ConvToDecimal2(Product.Ref[1]);
			PUA = PUA*(100 - Tools.ConvToDecimal2(Product.Ref[2]))/100;
			decimal unitesSurCarton = Tools.ConvToDecimal2(Product.Ref[3]);
			if(unitesSurCarton < 1) unitesSurCarton = 1;
			PUA /= unitesSurCarton;
			Product.PUA = PUA;
		}
		/// <summary>
		/// Replaces the designation's trailing seven characters, the length of a two-digit month,
		/// an underscore and a four-digit year, with the month and year of the property date. A
		/// designation of seven characters or fewer is kept whole and the suffix is appended.
		/// </summary>
		private string UpdateDesignationWithProprieteDate()
		{
			string d = userControlProperties1.comboBoxDesignation.GetText();
			int len = d.Length;
			if(len > 7) d = d.Substring(0, d.Length - 7);
			DateTime date = userControlProperties1.GetProprieteDate();
			return d + date.Month.ToString("00") + "_" + date.Year.ToString();
		}
		/// <summary>
		/// Returns -1 when the supplier is missing, 3 when the reference already exists, 1 when the
		/// designation is too long, or otherwise the InsertProduct result. On success the product
		/// is reloaded by reference, so the caller's object gains the database id through the ref
		/// parameter.
		/// </summary>
		private int SaveCreate(ref CProduct Product)
		{
			int rep = 0;
			if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
			{
				string supp = Product.Fournisseur;
				CContactGSM m_Editable = m_GSM.GetContactByTableAndCompanyName("t_fournisseurs",supp);
				if(m_Editable==null)
				{
					MessageBox.Show("Vous devez infiquez un fournisseur existant dans la base");
					return -1;
				}
			}

			if (CConfig.Custom==CConfig.OEM.SYLARO_29 || CConfig.Custom == CConfig.OEM.ATN_41 || CConfig.ReferenceAuto == 1)
			{
				// A null or invalid suggestion leaves the reference typed by the user unchanged.
				string str = GetNextRefrenceString();
				if(Tools.IsValidString(str))
					Product.Reference = str;
			}
			if (CConfig.Custom == CConfig.OEM.TALTAVIK_42)
				Product.Reference = MakeBarcodeTALTAVIK(Product);
			// The duplicate check is skipped for one custom setting; return code 3 tells Save that
			// a message was already shown, so it does not report a second error.
			if(CConfig.Custom != CConfig.OEM.BELNOLIA_CAR_43)
			{
				CProduct Verif = m_GSM.GetProductByReference(Product.Reference);
				if (Verif != null)
				{
					string msg = "Attention! La référence " + Product.Reference + " existe déja";
					string msg2 = Local.Text(91) + Product.Reference + " " + Local.Text(92);
					Local.MsgBox(msg, msg2);
					m_GSM.Close();
					return 3;
				}
			}
			if (CConfig.Custom == CConfig.OEM.SYLARO_29)
			{
				if (Product.Designation.Length > 29)
				{
					MessageBox.Show("Désignation trop longue (29)");
					return 1;
				}
			}
			if (CConfig.Custom == CConfig.OEM.INTERACT_60)
				CalculatePUA(Product);
			if(CConfig.Volume != 0)
				UpdateVolume(Product, CConfig.Volume);
			if(CConfig.CUSTOM(CConfig.OEM.CROIX_ROUGE_136))
				Product.Designation = UpdateDesignationWithProprieteDate();
			// Volume and designation adjustments above must run before this insert, because the
			// inserted object is what gets stored.
			rep = m_GSM.InsertProduct(Product);
			if (rep == 0)
				Product = m_GSM.GetProductByReference(Product.Reference); // Recupération de l'ID
			return rep;
		}

		/// <summary>
		/// Handles both directions of a composition link for the old reference. If the old
		/// reference is itself a composition, its entries can be renamed. If it is used as a
		/// component elsewhere, it can be replaced there. Each change is made only after the user
		/// confirms.
		/// </summary>
		private void ChangeReferenceInCompos(CProduct Product)
		{
			int res = 0;
			CCompo[] vs;
			vs = m_GSM.GetCompos(m_initial_reference);
			if (vs != null && vs.Length != 0)
			{
				MessageBox.Show("La référence est une composition!");
				bool q = Local.MyQuestion(this, "Voulez-vous mettre à jour les compositions ? ", false);
				if (q)
				{
					res = m_GSM.RenameInCompos(m_initial_reference, Product.Reference);
					m_GSM.Error(res);
				}
			}
			List<string> comps = m_GSM.GetComposUsingReference(m_initial_reference);
			if (comps != null && comps.Count > 0)
			{
				MessageBox.Show("La référence est utilisée dans la composition " + comps[0]);
				bool q = Local.MyQuestion(this, "Voulez-vous mettre à jour les compositions ? ", false);
				if (q)
				{
					res = m_GSM.ReplaceComponentInCompos(m_initial_reference, Product.Reference);
					m_GSM.Error(res);
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, turning a'b into
		/// a''b; null passes through as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Rewrites every row of the given table whose reference equals the initial reference, then
		/// reports the result code through Error.
		/// </summary>
		private void ChangeReferenceInTable(CProduct Product, string Table)
		{
			string q = "UPDATE " + Table + " SET reference = '" + SqlText(Product.Reference) + "' WHERE reference = '" + SqlText(m_initial_reference) + "'";
			int res = m_GSM.NonQuery(q);
			m_GSM.Error(res);
		}

		/// <summary>
		/// Returns 1 when the designation is too long, or otherwise the UpdateProduct result. The
		/// rename propagation runs before the product row itself is updated, and the follow-up
		/// update for one supplier runs after it regardless of that result.
		/// </summary>
		private int SaveModif(CProduct Product)
		{
			int rep = 0;
			if (CConfig.CUSTOM(CConfig.OEM.SYLARO_29))
			{
				if (Product.Designation.Length > 29)
				{
					MessageBox.Show("Désignation trop longue (29)");
					return 1;
				}
			}

			if (CConfig.CUSTOM(CConfig.OEM.TALTAVIK_42))
				Product.Reference = MakeBarcodeTALTAVIK(Product);

			// A null initial reference, as in create mode or when neither InitReference nor Set
			// recorded one, skips all rename propagation.
			if (m_initial_reference != null && m_initial_reference != Product.Reference) // La reference a changée
			{
				if (CConfig.Composition != 0)
					ChangeReferenceInCompos(Product);
				if (CConfig.Placement > 0)
				{
					ChangeReferenceInTable(Product, "t_places");
				}
				bool q = Local.MyQuestion(this, "Voulez-vous mettre à jour les anciens enregistrements du journal", "Do you want to update previous logs");
				if (q)
					ChangeReferenceInTable(Product, "t_journal");
			}

			// For this custom setting, the location field holds the sale-to-purchase price ratio,
			// for example PUV 30 and PUA 12 give "2.50"; a zero purchase price stores "1" rather
			// than dividing by zero.
			if(CConfig.CUSTOM(CConfig.OEM.GALSADEX_110))
			{
				if(Product.PUA == 0)
				{
					Product.Emplacement = "1";
				}
				else
				{
					decimal res = Product.PUV / Product.PUA;
					Product.Emplacement = res.ToString("0.00");
				}
			}

			if (CConfig.Custom == CConfig.OEM.INTERACT_60)
				CalculatePUA(Product);
			Product.UpdateTotalPrices(0);
			if(CConfig.Volume != 0)
				UpdateVolume(Product, CConfig.Volume);
			// Derives prices from three fields: PUA = Ref[2] × Ref[0] and PUV = Ref[2] × Ref[0] ×
			// Ref[1]. For example, 2, 5 and 3 give PUA 6 and PUV 30.
			if(CConfig.CUSTOM(CConfig.OEM.TORDARIO_84))
			{
				decimal tare = Tools.ConvToDecimal3(Product.Ref[0]);
				decimal vak = Tools.ConvToDecimal3(Product.Ref[1]);
				decimal btin = Tools.ConvToDecimal3(Product.Ref[2]);
				decimal puv = btin * tare;
				Product.PUA = puv;
				decimal ptv = btin * tare * vak;
				Product.PUV = ptv;
			}

			rep = m_GSM.UpdateProduct(Product);
			// After the main update, for products of that supplier, the price in Ref[2] is copied
			// to the product of supplier 'DEPO' whose Ref5 column matches this product's Ref[3].
			if(CConfig.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
			{
				if(Product.Fournisseur == "FENLADOR")
				{
					string Ean = Product.Ref[3];
					string PA = Product.Ref[2];
					string q1 = "SELECT ID " +
						" FROM t_produits" +
						" WHERE Fournisseur = 'DEPO' AND Ref5 = '" + SqlText(Ean) + "'";
					object ret = m_GSM.GetValue(q1);
					if(ret!=null)
					{
						CProduct prd = m_GSM.GetProductById(Tools.ConvToInt(ret));
						prd.Ref[2] = PA;
						m_GSM.UpdateProduct(prd);
					}
				}
			}
			return rep;
		}

		/// <summary>
		/// An empty reference is replaced by a random number from 0 to 1000000000 inclusive, since
		/// Next excludes its upper bound. Ref[2] and Ref[3] are upper-cased so later comparisons
		/// match regardless of case.
		/// </summary>
		private CProduct FilterBelnolia(CProduct Product)
		{
			if (Product.Reference == "")
			{
				Random rd = new Random();
				int rand_num = rd.Next(1000000001);
				Product.Reference = rand_num.ToString();
			}
			Product.Ref[2] = Product.Ref[2].ToUpper();
			Product.Ref[3] = Product.Ref[3].ToUpper();
			return Product;
		}

		/// <summary>
		/// Parses Ref[3] as length/width/height, for example "2/3/4", stores the product 24 in
		/// Ref[5] and sets PTV to PUV × 24 / 66000. With fewer than three parts the product is
		/// returned unchanged.
		/// </summary>
		private CProduct CalculVolume(CProduct Product)
		{
			String mes = Product.Ref[3];
			if (Tools.IsValidString(mes))
			{
				String[] mesure = mes.Split('/');
				if (mesure.Length < 3)
					return Product;
				decimal lg = Tools.ConvToDecimal3(mesure[0]),
					 lr = Tools.ConvToDecimal3(mesure[1]),
					 ht = Tools.ConvToDecimal3(mesure[2]);
				decimal vol = lg * lr * ht;
				Product.Ref[5] = vol.ToString();
				Product.PTV = Product.PUV * Tools.ConvToDecimal(Product.Ref[5]) / 66000;

			}
			return Product;
		}

		/// <summary>
		/// Return codes: 0 success, 1 invalid input or a rejected save, 2 database could not be
		/// opened, 3 a check failed and its message was already shown, or any other code from the
		/// insert or update. Once the open succeeds, the connection is closed before every return,
		/// and buttonSave_Click relies on 0 and 2 to close the form.
		/// </summary>
		protected int Save()
		{
			// A null product means the properties control rejected the quantity.
			CProduct Product = userControlProperties1.GetProduct();
			if (Product == null)
				{ Local.MsgBox("Quantité incorrecte", 266);return 1;}
			if (CConfig.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
				Product = FilterBelnolia(Product);
			if (CConfig.CUSTOM(CConfig.OEM.IXDALIN))
				Product.Reference = Product.Famille + "_" + Product.Ref[0];
			// "?" is a placeholder that MakeBarcodeTALTAVIK replaces in SaveCreate and SaveModif,
			// and it passes the validity check that follows.
			if (CConfig.CUSTOM(CConfig.OEM.TALTAVIK_42))
				Product.Reference = "?";
			// With automatic references enabled, an empty reference is allowed because SaveCreate
			// may fill it in.
			if (!Tools.IsValidString(Product.Reference) && CConfig.ReferenceAuto == 0)
				{ Local.MsgBox("Référence incorrecte", 228); return 1; }
			int res = m_GSM.Open();
			if (res != 0)
			{
				Local.MsgBox("Impossible d'ouvrir la base", 191, m_GSM.ErrorMsg);
				return 2;
			}
			if(CConfig.Placement == CConfig.Placements.Flexible9)
				Product = CalculVolume(Product);
			if(CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
			{
				if(! CMapping.IsValidPlacePelvanex(userControlProperties1.GetPlacement(),m_GSM))
				{
					m_GSM.Close();
					return 3;
				}
				// For this custom setting, a positive quantity first removes the box stored at the
				// existing product's location, then records the new placement with the quantity.
				if(Product.Quantite > 0)
				{
					CProduct existProd = m_GSM.GetProductByReference(Product.Reference);
					if (existProd != null)
					{
						CBox bx = m_GSM.GetBoxByLocation(existProd.Emplacement, Product.Reference);
						if(bx!=null)
							m_GSM.RemoveBox(bx);
					}
					m_GSM.UpdatePlacements(Product.Reference, userControlProperties1.GetPlacement(), Product.Quantite);
				}
			}
			if(CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
			{
				if(!VerifFieldSupplierTALDATRO(Product))
				{
					MessageBox.Show("Le fournisseur n'existe pas dans la base de données");
					m_GSM.Close();
					return 3;
				}
			}
			if (m_Create)
				res = SaveCreate(ref Product);
			else
				res = SaveModif(Product);
			// Code 3 is excluded because its cause was already shown to the user.
			if (res != 0)
			{
				m_GSM.Close();
				if (res != 3)
					m_GSM.Error();
				return res;
			}
			// These follow-ups run only after a successful insert or update, while the connection
			// is still open.
			switch (CConfig.Custom)
			{
				case CConfig.OEM.BRAROVAN_72:
					UpdateLogbook();
					break;
				case CConfig.OEM.ALSACE_LOGISTIQUE_102:
					UpdatePlaceBox(Product.Emplacement, Product.Reference);
					break;
				case CConfig.OEM.ATL_INVEST_121:
					UpdateProductAtlInvest();
					break;
			}
			// The logbook entry is skipped for the Lorvivel_12 placement mode.
			if (CConfig.Placement != CConfig.Placements.Lorvivel_12)
				UpdateLogBookModif(Product);
			m_GSM.Close();
			return res;
		}

		/// <summary>
		/// Copies family, Ref[1] to Ref[7], designation, unit and PUA from the edited product to
		/// every product whose Ref2 column equals this product's Ref[0]. The same values go to
		/// every 'Entree' journal row with that Ref2, whose fields are shifted by one (Ref[1] goes
		/// to Ref3). Nothing happens when Ref[0] is not a valid string.
		/// </summary>
		private void UpdateProductAtlInvest()
		{
			CProduct Prod = userControlProperties1.GetProduct();
			if(Tools.IsValidString(Prod.Ref[0]))
			{
				string q = "SELECT ID FROM t_produits WHERE Ref2 = '" + SqlText(Prod.Ref[0]) + "'";
				List<object> l = m_GSM.ExecuteReader(q);
				if (l.Count > 0)
				{
					foreach(object o in l)
					{
						CProduct Product = m_GSM.GetProductById(Tools.ConvToInt(o));
						if (Product != null)
						{
							Product.Famille = Prod.Famille;
							Product.Ref[1] = Prod.Ref[1];
							Product.Ref[2] = Prod.Ref[2];
							Product.Ref[3] = Prod.Ref[3];
							Product.Ref[4] = Prod.Ref[4];
							Product.Ref[5] = Prod.Ref[5];
							Product.Ref[6] = Prod.Ref[6];
							Product.Ref[7] = Prod.Ref[7];
							Product.Designation = Prod.Designation;
							Product.Unit = Prod.Unit;
							Product.PUA = Prod.PUA;
							m_GSM.UpdateProduct(Product);
						}
					}
				}
				q = "SELECT ID FROM t_journal WHERE Ref2 = '" + SqlText(Prod.Ref[0]) + "' AND Type = 'Entree'";
				List<object> ll = m_GSM.ExecuteReader(q);
				if(ll.Count > 0)
				{
					foreach (object o in ll)
					{
						CLogbook lb = m_GSM.GetLogbookById(Tools.ConvToInt(o));
						if(lb!=null)
						{
							lb.Famille = Prod.Famille;
							lb.Ref3 = Prod.Ref[1];
							lb.Ref4 = Prod.Ref[2];
							lb.Ref5 = Prod.Ref[3];
							lb.Ref6 = Prod.Ref[4];
							lb.Ref7 = Prod.Ref[5];
							lb.Ref8 = Prod.Ref[6];
							lb.Ref9 = Prod.Ref[7];
							lb.Designation = Prod.Designation;
							lb.Unit = Prod.Unit;
							lb.PUA = Tools.ConvToDouble(Prod.PUA);
							m_GSM.UpdateAllLogbook(lb, false, false);
						}
					}
				}
			}
		}
		/// <summary>
		/// Each check loads all distinct values and returns true on the first exact, case-sensitive
		/// match; an empty result gives false.
		/// </summary>
		private bool VerifFieldFamilleTALDATRO(CProduct prod)
		{
			bool rep = false;
			string query = "SELECT DISTINCT Famille FROM t_produits";
			List<object> results = m_GSM.ExecuteReader(query);
			foreach(object o in results)
				if (o.ToString() == prod.Famille)
					return true;
			return rep;
		}
		private bool VerifFieldSupplierTALDATRO(CProduct prod)
		{
			bool rep = false;
			string query = "SELECT DISTINCT Societe FROM t_fournisseurs";
			List<object> results = m_GSM.ExecuteReader(query);
			foreach (object o in results)
				if (o.ToString() == prod.Fournisseur)
					return true;
			return rep;
		}
		private bool VerifFieldPlaceTALDATRO(CProduct prod)
		{
			bool rep = false;
			List<string> results = m_GSM.GetCustomPlace("emplacement", "ORDER BY emplacement ASC");
			foreach (string s in results)
				if (s == prod.Emplacement)
					return true;
			return rep;
		}
		/// <summary>
		/// Updates only the first 'Entree' and the first 'Sortie' journal rows for the reference,
		/// and also moves its t_places row to the product's location. A missing entry row is
		/// reported, while a missing exit row is silently skipped.
		/// </summary>
		private void UpdateLogbook()
		{
			CProduct prod = userControlProperties1.GetProduct();
			int rep = 0;
			string q1 = "SELECT ID FROM t_journal WHERE Reference = '" + SqlText(prod.Reference) + "' AND Type = 'Entree'";
			List<object> res1 = m_GSM.ExecuteReader(q1);
			string q2 = "SELECT ID FROM t_journal WHERE Reference = '" + SqlText(prod.Reference) + "' AND Type = 'Sortie'";
			List<object> res2 = m_GSM.ExecuteReader(q2);
			if (res1.Count != 0)
			{
				CLogbook log = m_GSM.GetLogbookById(Tools.ConvToInt(res1[0]));
				ModifLogbookByProduct(log, prod);
				rep = m_GSM.UpdateAllLogbook(log, false, false);
				UpdatePlaceByProduct(prod);
				if (rep != 0)
					MessageBox.Show("PBL");
			}
			else
				MessageBox.Show("Impossible de récupérer l'entrée correspondante");

			if (res2.Count != 0)
			{
				CLogbook log = m_GSM.GetLogbookById(Tools.ConvToInt(res2[0]));
				ModifLogbookByProduct(log, prod);
				rep = m_GSM.UpdateLogbook(log);
				UpdatePlaceByProduct(prod);
				if (rep != 0)
					MessageBox.Show("PBL");
			}
		}
		/// <summary>
		/// Moves every t_places row for the reference to the given location, without reporting the
		/// result code.
		/// </summary>
		private void UpdatePlaceBox(string place, string reference)
		{
			string q1 = "UPDATE t_places " +
				"SET emplacement = '" + SqlText(place) + "' " +
				"WHERE reference = '" + SqlText(reference) + "'";
			m_GSM.NonQuery(q1);
		}
		/// <summary>
		/// Warns when another row already occupies the target location but still performs the move.
		/// </summary>
		private void UpdatePlaceByProduct(CProduct prod)
		{
			string v = "SELECT Reference FROM t_places WHERE emplacement = '" + SqlText(prod.Emplacement) + "'";
			object res = m_GSM.GetValue(v);
			if (res != null)
				MessageBox.Show("Il y a déjà une palette à l'emplacement : " + prod.Emplacement);
			string q1 = "UPDATE t_places " +
				"SET emplacement = '" + SqlText(prod.Emplacement) + "' " +
				"WHERE Reference = '" + SqlText(prod.Reference) + "'";
			int rep = m_GSM.NonQuery(q1);
			m_GSM.Error(rep);
		}
		/// <summary>
		/// Copies the product's identifying fields into a journal row; Ref[0] to Ref[5] land in
		/// Ref2 to Ref7, and PUA is converted to double.
		/// </summary>
		public void ModifLogbookByProduct(CLogbook log, CProduct prod)
		{
			log.Reference = prod.Reference;
			log.Ref2 = prod.Ref[0];
			log.Ref3 = prod.Ref[1];
			log.Ref4 = prod.Ref[2];
			log.Ref5 = prod.Ref[3];
			log.Ref6 = prod.Ref[4];
			log.Ref7 = prod.Ref[5];
			log.Famille = prod.Famille;
			log.Designation = prod.Designation;
			log.Emplacement = prod.Emplacement;
			log.Fournisseur = prod.Fournisseur;
			log.PUA = Tools.ConvToDouble(prod.PUA);
		}
		/// <summary>
		/// Asks for an image URL, stores it in Ref[0] and saves only that field through
		/// UpdateProductRef2. It returns null when the editor has no product or the URL is empty,
		/// and a failed save is reported but the product is still returned.
		/// </summary>
		private CProduct GetProduct()
		{
			CProduct Prod = userControlProperties1.GetProduct();
			if (Prod == null)
			{
				MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
				return null;
			}

			FendatraMessageForm frm = new FendatraMessageForm();
			Prod.Ref[0] = frm.GetString("URL de l'image: ", "");
			if (!Tools.IsValidString(Prod.Ref[0]))
				return null;

			int rep = m_GSM.Open();
			rep = m_GSM.UpdateProductRef2(Prod);
			m_GSM.Close();
			if (rep != 0)
				MessageBox.Show("Impossible de lier la photo, erreur : " + rep);
			return Prod;
		}

		/// <summary>
		/// Returns the editor's product or null, showing a message in the null case.
		/// </summary>
		private CProduct GetProduct2()
		{
			CProduct Prod = userControlProperties1.GetProduct();
			if (Prod == null)
				MessageBox.Show("Il faut enregistrer le produit");

			return Prod;
		}

		/// <summary>
		/// Behaviour depends on CConfig.Photo. A URL kept in Ref[0] is shown in the browser or
		/// downloaded into the picture box. A local PDF or photo is opened when it exists, or
		/// created when it does not. openPhoto only affects PhotoNoResize1, where it opens the
		/// existing file instead of creating one.
		/// </summary>
		private void PhotoClick(bool openPhoto = false)
		{
			switch (CConfig.Photo)
			{
				case CConfig.PhotoDoc.PhotoNoResize1:
					{
						CProduct Prod = GetProduct2();
						if (Prod == null) return;
						string mypath = CPhotoAlbum.GetPhotoFile(Prod);
						if (openPhoto)
						{
							if (mypath == null) return;
							Tools.Launcher(mypath, true);
						}
						else
						{
							int rep = CPhotoAlbum.CreatePhoto(this, Prod, false);
							if (rep != 0)
								MessageBox.Show("Impossible de lier la photo, erreur : " + rep);
							else
							{
								mypath = CPhotoAlbum.GetPhotoFile(Prod);
								if (mypath == null) return;
								pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
								CPhotoAlbum.SafePhotoLoad(mypath, pictureBox1);
							}
						}
					}
					break;
				case CConfig.PhotoDoc.DocWeb2:
					{
						CProduct Prod = GetProduct();
						if (Prod == null) return;
						CPhotoAlbum.WebPhotoLoad(Prod.Ref[0], webBrowser1);
						userControlProperties1.SetRef2OnPhotoChange(Prod.Ref[0]);
					}
					break;
				case CConfig.PhotoDoc.PhotoWeb3:
					{
						CProduct Prod = GetProduct();
						if (Prod == null) return;
						try
						{
							WebRequest request = WebRequest.Create(Prod.Ref[0]);
							using (WebResponse response = request.GetResponse())
							using (Stream stream = response.GetResponseStream())
							using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
							{
								// The Bitmap copy keeps the image usable after the response stream
								// and source image are disposed by the using blocks.
								System.Drawing.Image image = new Bitmap(img);
								pictureBox1.Image = image;
							}
							pictureBox1.Size = new Size(CPhotoAlbum.DIMENSION, CPhotoAlbum.DIMENSION);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Impossible de charger la photo : " + ex.Message);
						}
						userControlProperties1.SetRef2OnPhotoChange(Prod.Ref[0]);
					}
					break;
				case CConfig.PhotoDoc.PdfLocal4:
					{
						CProduct Prod = GetProduct2();
						if (Prod == null) return;
						string mypath = CPhotoAlbum.GetPdfFile(Prod);
						if (mypath != null)
						{
							// Holding Ctrl deletes the existing file after confirmation; declining
							// leaves the switch without any other action.
							if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
							{
								bool a = Local.MyQuestion(this, "Voulez-vous supprimer " + mypath + " ?", false);
								if (a)
								{
									System.IO.File.Delete(mypath);
									pictureBox1.Image = null;
								}
								else
									break;
							}
							else
								Tools.Launcher(mypath, true);
						}
						else
						{
							int rep = CPhotoAlbum.CreatePdf(this, Prod);
							if (rep == 0)
								CPhotoAlbum.SafePdfLoad(Prod, pictureBox1);
						}
					}
					break;
				case CConfig.PhotoDoc.Photo5:
				case CConfig.PhotoDoc.PhotoAndPdf6:
				case CConfig.PhotoDoc.PhotoInside7:
					{
						CProduct Prod = GetProduct2();
						if (Prod == null) return;
						string mypath = CPhotoAlbum.GetPhotoFile(Prod);
						if (mypath != null)
						{
							if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
							{
								bool a = Local.MyQuestion(this, "Voulez-vous supprimer " + mypath + " ?", false);
								if (a)
								{
									pictureBox1.Image = null;
									FendatraFile.DeleteFile(mypath);
									pictureBox1.Image = null;
								}
								else
									break;
							}
							else
								Tools.Launcher(mypath, true);
						}
						else
						{
							// The photo load is attempted even when creation reported an error, so
							// any existing file is still shown.
							int rep = CPhotoAlbum.CreatePhoto(this, Prod, false);
							pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
							if (rep != 0)
								MessageBox.Show("Impossible de lier la photo, erreur : " + rep);
							string path = CPhotoAlbum.GetPhotoFile(Prod);
							CPhotoAlbum.SafePhotoLoad(path, pictureBox1);
						}
					}
					break;
			}
		}

		protected void buttonPhoto_Click(object sender, System.EventArgs e)
		{
			PhotoClick(false);
		}

		/// <summary>
		/// In PhotoNoResize1 mode a click on the picture opens the file; every other mode behaves
		/// like the photo button.
		/// </summary>
		protected void pictureBox1_Click(object sender, System.EventArgs e)
		{
			if (CConfig.Photo == CConfig.PhotoDoc.PhotoNoResize1)
			{
				PhotoClick(true);
				return;
			}
			PhotoClick(false);
		}

		/// <summary>
		/// Shows which compositions use the initial reference before asking, but does not block
		/// deletion. After confirmation it deletes the product row by its id, logs a "Suppression"
		/// entry and runs per-setting cleanup. The form closes whether or not the user confirms.
		/// </summary>
		protected void buttonDelete_Click(object sender, System.EventArgs e)
		{
			m_GSM.Open();
			if (CConfig.Composition != 0)
			{
				List<string> comps = m_GSM.GetComposUsingReference(m_initial_reference);
				if (comps != null && comps.Count > 0)
				{
					if (comps.Count > 1)
						MessageBox.Show("La référence est utilisée les compositions: " + comps[0] + ", " + comps[1] + "...");
					else
						MessageBox.Show("La rérérence est utilisée dans la composition " + comps[0]);
				}
			}
			if (Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer ce produit ?", Local.Text(267)))
			{
				CProduct Prod = userControlProperties1.GetProduct();
				int rep = m_GSM.Delete("t_produits", (uint)Prod.Id);
				m_GSM.Error(rep);
				// The logbook entry is written even when the delete returned an error code.
				m_GSM.InsertLogbook2("Suppression", Prod, 0, null);
				switch (CConfig.Custom)
				{
					case CConfig.OEM.TALDERO:
						bool q = Local.MyQuestion(this, "Voulez-vous supprimer les lots et affectations concernés ? ", false);
						if (q)
						{
							m_GSM.NonQuery("Delete from t_affectations WHERE prod_Id = " + Prod.Id);
							m_GSM.NonQuery("Delete from t_lots WHERE prod_Id = " + Prod.Id);
						}
						break;
					case CConfig.OEM.BRAROVAN_72:
						string q1 = "SELECT ID FROM t_journal WHERE Reference = '" + SqlText(Prod.Reference) + "' AND Type = 'Entree'";
						object res1 = m_GSM.GetValue(q1);
						if (res1 != null)
						{
							rep = m_GSM.DeleteLogbook(Tools.ConvToInt(res1));
							m_GSM.Error(rep);
						}
						else
							MessageBox.Show("Impossible de supprimer l'entrée correspondante.");
						break;
					case CConfig.OEM.PELVANEX_101:
					case CConfig.OEM.GALVEZA_106:
						CBox bx = m_GSM.GetBoxByLocation(Prod.Emplacement, Prod.Reference);
						if(bx!=null)
							m_GSM.RemoveBox(bx);
						break;
				}
				switch(CConfig.ProdDetails)
				{
					case 1:
						rep = m_GSM.NonQuery("DELETE FROM " + F_CustomRentevia.TABLE_NAME + " WHERE champ0 = '" + SqlText(Prod.Reference) + "'");
						break;
				}
			}
			m_GSM.Close();
			Close();
		}

		/// <summary>
		/// Creates the t_custom table when missing, opens the details form for the current
		/// reference, then inserts or updates depending on whether a record already existed.
		/// Nothing is saved when the form returns no record.
		/// </summary>
		private void GetCustomData()
		{
			int res = 0;
			m_GSM.Open();
			if (m_GSM.GetCount("t_custom") == -1)	// La table n'existe pas
			{
				res = m_GSM.CreateTableCustom();
				if(res != 0)
					MessageBox.Show(m_GSM.ErrorMsg);
			}
			F_Custom frm = new F_Custom();
			CCustom cus = m_GSM.GetCustom("champ0", userControlProperties1.GetReference());
			frm.Set(m_GSM, cus);
			frm.SetReference(userControlProperties1.GetReference());
			frm.ShowDialog();
			CCustom cus2 = frm.GetCustom();
			if(cus2!=null)
			{
				if(cus==null)
					res = m_GSM.InsertCustom(cus2);
				else
					res = m_GSM.UpdateCustom(cus2);
			}
			m_GSM.Close();
			if (res != 0)
				MessageBox.Show("Erreur à la modification des détails\r\n" + m_GSM.ErrorMsg);
		}

		/// <summary>
		/// Only ProdDetails value 1 has a details form; any other value shows nothing.
		/// </summary>
		public void ShowProductsDetails()
		{
			F_Custom frm = new F_Custom();
			switch(CConfig.ProdDetails)
			{
				case 1:
					if (m_ID < 0)
					{
						MessageBox.Show("Il faut créer le produit de base avant de pouvoir éditer sa fiche de vie");
						return;
					}
					frm = new F_CustomRentevia();
					frm.SetLibGSM(m_GSM);
					frm.SetProduct(m_ID);
					frm.ShowDialog();
					break;
			}
		}

		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			ShowProductsDetails();
		}
		protected void buttonSave_Click(object sender, System.EventArgs e)
		{
			// With Comment mode 3 an empty comment blocks saving.
			if (CConfig.Comment == 3)
			{
				if (userControlProperties1.GetComment() == "")
				{
					MessageBox.Show("Vous devez remplir le commentaire");
					return;
				}
			}
			// Ctrl+Save fills the editor with a test product without saving it.
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				CProduct Prod = CreateTestProduct();
				userControlProperties1.SetProduct(Prod, false);
				m_GSM.Close();
				return;
			}
			int res = Save();
			// The form also closes on code 2, when the database could not be opened, but only code
			// 0 sets DialogResult.OK for the caller.
			if (res == 0 || res == 2)
			{
				m_GSM.Close();
				if (res == 0) DialogResult = DialogResult.OK;
				Close();
			}
		}

		protected void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Prepares the picture box or browser for the configured photo mode and loads the current
		/// product's image, web page or PDF preview by m_ID. Modes 4 and 6 set the button caption
		/// to show whether a PDF exists.
		/// </summary>
		private void LoadPhotoButton()
		{
			webBrowser1.Visible = false;
			if (CConfig.Photo == CConfig.PhotoDoc.PhotoNoResize1)
			{
				pictureBox1.Image = null;
				// In create mode no product exists yet, so nothing is loaded.
				if (!m_Create)
				{
					m_GSM.Open();
					CProduct Prod = m_GSM.GetProductById(m_ID);
					m_GSM.Close();
					string mypath = CPhotoAlbum.GetPhotoFile(Prod);
					pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
					CPhotoAlbum.SafePhotoLoad(mypath, pictureBox1);
				}
				webBrowser1.Visible = false;
			}
			else if (CConfig.Photo == CConfig.PhotoDoc.DocWeb2)
			{
				pictureBox1.Visible = false;
				CProduct Prod = new CProduct();
				m_GSM.Open();
				Prod = m_GSM.GetProductById(m_ID);
				m_GSM.Close();
				if (Prod != null)
					CPhotoAlbum.WebPhotoLoad(Prod.Ref[0], webBrowser1);
			}
			else
			{
				if (CConfig.Photo == CConfig.PhotoDoc.PhotoWeb3)
				{
					pictureBox1.Visible = true;
					webBrowser1.Visible = false;
					CProduct Prod = new CProduct();
					m_GSM.Open();
					Prod = m_GSM.GetProductById(m_ID);
					m_GSM.Close();
					if (Prod!=null && Tools.IsValidString2(Prod.Ref[0]))
					{
						try
						{ 
							WebRequest request = WebRequest.Create(Prod.Ref[0]);
							using (WebResponse response = request.GetResponse())
							using (Stream stream = response.GetResponseStream())
							using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
							{
								System.Drawing.Image image = new Bitmap(img);
								pictureBox1.Image = image;
							}
						pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
						pictureBox1.Size = new Size(160, 140);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Impossible de charger la photo : " + ex.Message);
						}
					}
				}
				if (CConfig.Photo == CConfig.PhotoDoc.PdfLocal4 || CConfig.Photo == CConfig.PhotoDoc.PhotoAndPdf6)
				{
					int w = 0;
					pictureBox1.Visible = true;
					webBrowser1.Visible = false;
					m_GSM.Open();
					CProduct Prod = m_GSM.GetProductById(m_ID);
					m_GSM.Close();
					buttonPhoto.Text = "PDF";
					if (CConfig.Photo == CConfig.PhotoDoc.PhotoAndPdf6)
						buttonPhoto.Text = "PDF/PHOTO";
					if (Prod != null)
					{
						if (CPhotoAlbum.GetPdfFile(Prod) == null)
						{
							if (CConfig.Photo != CConfig.PhotoDoc.PhotoAndPdf6)
								buttonPhoto.Text = " Pas de PDF";
						}
						w = CPhotoAlbum.SafePdfLoad(Prod, pictureBox1);
					}
				}
				if (CConfig.Photo == CConfig.PhotoDoc.Photo5 || CConfig.Photo == CConfig.PhotoDoc.PhotoAndPdf6 || CConfig.Photo == CConfig.PhotoDoc.PhotoInside7)
				{
					pictureBox1.Visible = true;
					webBrowser1.Visible = false;
					m_GSM.Open();
					CProduct Prod = m_GSM.GetProductById(m_ID);
					m_GSM.Close();
					if (!m_Create)
					{
						string path = CPhotoAlbum.GetPhotoFile(Prod.Reference);
						pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
						CPhotoAlbum.SafePhotoLoad(path, pictureBox1);
					}
				}
			}
		}
		/// <summary>
		/// Reads Ref[4] of the product with the highest id, returning "0" when there is none.
		/// </summary>
		public string GetLastReferenceTALTAVIK()
		{
			int max = m_GSM.GetMaxID("t_produits");
			CProduct pd = m_GSM.GetProductById(max);
			if (pd == null)
				return "0";
			return pd.Ref[4];
		}

		/// <summary>
		/// Returns the last value plus one as a string, for example 41 gives "42"; a last value of
		/// 0 returns null so callers keep their current reference.
		/// </summary>
		private string GetNextRefrenceString()
		{
			string rep = "";
			switch (CConfig.Custom)
			{
				case CConfig.OEM.TALTAVIK_42:
					int last = Tools.ConvToInt(GetLastReferenceTALTAVIK());
					if (last == 0)
						return null;
					rep = (last + 1).ToString();
					break;
				default:
					rep = NextReference();
					break;
			}
			return rep;
		}

		/// <summary>
		///	Permet de determiner la référence suivante au moment de la création
		///	d'un produit
		/// </summary>
		private string GetNextReferenceLab()
		{
			return m_GSM.GetLastReferenceLab();
		}
		/// <summary>
		/// Uses the last numeric reference from the database: 41 yields "42", and 0 yields null.
		/// </summary>
		public string NextReference()
		{
			string rep = "";
			int reference = m_GSM.GetLastReference();
			if (reference == 0)
				return null;
			rep = (reference + 1).ToString();
			return rep;
		}
		/// <summary>
		/// In create mode the reference becomes family + "_" + (highest product id + 1), for
		/// example family A with max id 12 gives "A_13". The reference box is locked in both modes.
		/// </summary>
		private void GenerateSpecialRefAngelCosmetics()
		{
			if (m_Create)
			{
				string family = userControlProperties1.GetFamily();
				m_GSM.Open();
				int maxProd = m_GSM.GetMaxID("t_produits") + 1;
				m_GSM.Close();
				userControlProperties1.comboBoxReference.SetText(family + "_" + maxProd);
			}
			userControlProperties1.comboBoxReference.comboBox.Enabled = false;
		}
		/// <summary>
		/// Order matters here: text and photo setup first, then reference suggestions in create
		/// mode, then window sizing, rights-based locking and the automatic reference modes.
		/// </summary>
		private void ProductModifForm_Load(object sender, System.EventArgs e)
		{
			if (!Local.French())
				SetLocalTexts();

			bool VisibleButton = CConfig.Photo != 0;
			if (VisibleButton)
				LoadPhotoButton();
			else
				buttonPhoto.Visible = false;
			userControlProperties1.m_NoEventSupplier = true;

			buttonPrint.Visible = CConfig.Etiquette != 0;
			buttonDetails.Visible = CConfig.ProdDetails != 0 && !this.m_Create;
			if (m_Create)
			{
				m_GSM.Open();
				switch (CConfig.Custom)
				{
					case CConfig.OEM.SYLARO_29:
					case CConfig.OEM.ATN_41:
						string next = GetNextRefrenceString();
						userControlProperties1.SetReferenceReady(next);
						break;
					case CConfig.OEM.TALTAVIK_42:
						string next2 = GetNextRefrenceString();
						userControlProperties1.SetRef6(next2);
						break;
					case CConfig.OEM.TALDATRO_73:
						string n = GetNextReferenceLab();
						if(n==null)
						{
							MessageBox.Show("Impossible de déterminer la référence suivante");
							userControlProperties1.SetReferenceReady("");
						}
						else
							userControlProperties1.SetReferenceReady(n);
						break;
				}
				// the code scanned before the creation (SetBarCode) is the new reference
				if (Tools.IsValidString(userControlProperties1.m_SetBarCode))
					userControlProperties1.SetReferenceReady(userControlProperties1.m_SetBarCode);
				m_GSM.Close();
			}
			if (CConfig.Lot == CConfig.TypLot.Calverel_4)
				userControlProperties1.checkBoxNoDLC.Visible = true;

			webBrowser1.Visible = CConfig.Photo == CConfig.PhotoDoc.DocWeb2;

			/* Ajuste la fenetre a son contenu */
			int h2 = userControlProperties1.Height;
			if (h2 < buttonSave.Location.Y)
				h2 = buttonSave.Location.Y;
			// Window height is the larger of the editor height and the Save button's Y position,
			// plus 140; for example editor 225 and button at 440 give 580.
			Height = h2 + 140;
			if(CConfig.Custom == CConfig.OEM.IXVOTIA_47)
			{
				userControlProperties1.DeterminateTVAH2O();
			}
			// Bit 24 of the user's rights allows price editing; without it the price boxes are
			// disabled and, for one setting, hidden with their labels.
			bool right = Tools.TestBit(m_Rights, 24);
			if(!right)
			{
				userControlProperties1.textBoxPUA.Enabled = false;
				userControlProperties1.textBoxPUV.Enabled = false;
				if(CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
				{
					userControlProperties1.textBoxPUA.Visible = false;
					userControlProperties1.textBoxPUV.Visible = false;
					userControlProperties1.labelPUA.Visible = false;
					userControlProperties1.labelPUV.Visible = false;
				}
			}
			// Without bit 27, existing products have the column named by ProdBlockingStatusColumn
			// locked.
			bool mod_ref_button = Tools.TestBit(m_Rights, 27);
			if(!m_Create && CConfig.ProdBlockingExists() && !mod_ref_button)
			{
				string Column = CConfig.ProdBlockingStatusColumn;
				switch(Column)
				{
					case "REF2":
						userControlProperties1.comboBoxRef2.Enabled = false;
						break;
					case "REF3":
						userControlProperties1.comboBoxRef3.Enabled = false;
						break;
					case "REF8":
						userControlProperties1.comboBoxRef8.Enabled = false;
						break;
					case "UNITE":
						userControlProperties1.comboBoxUnit.Enabled = false;
						break;
				}
			}

			if(CConfig.CUSTOM(CConfig.OEM.BRINERO_129) && m_Create)
			{
				userControlProperties1.comboBoxFamily.comboBox.Enabled = true;
				userControlProperties1.comboBoxReference.Enabled = true;
			}
			else
			{
				if(CConfig.ReferenceAuto == 2)
					GenerateSpecialRefAngelCosmetics();
				// Mode 3 suggests the last reference by id plus one. Modes above 3 suggest the
				// mode value plus the max id plus one, for example 5000 with id 12 gives 5013.
				// Both lock the reference box.
				if(CConfig.ReferenceAuto > 2)
				{
					if (m_Create)
					{
						m_GSM.Open();
						if (CConfig.ReferenceAuto == 3)
						{
							int newBoxNum = m_GSM.GetLastReferenceById();
							newBoxNum++;
							userControlProperties1.comboBoxReference.SetText(newBoxNum);
						}
						if (CConfig.ReferenceAuto > 3)
						{
							int id = m_GSM.GetMaxProdID('X');
							userControlProperties1.comboBoxReference.SetText(CConfig.ReferenceAuto + id + 1);

						}
						m_GSM.Close();
						userControlProperties1.comboBoxReference.comboBox.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Etiquette value 100 prints through the label class that also takes the table name; every
		/// other value uses UC_BarCode2.
		/// </summary>
		private void ButtonLabel(string reference)
		{
			UC_BarCode UCBC = new UC_BarCode();
			if (CConfig.Etiquette == 100)
			{
				UCBC = new UC_BarCode100();
				UCBC.InitPrinters();
				UCBC.PrintLabel(reference, "t_produits");
			}
			else
			{
				UCBC = new UC_BarCode2();
				UCBC.InitPrinters();
				UCBC.PrintLabel(reference);
			}
		}

		/// <summary>
		/// Permet l'impression d'une etiquette de palette
		/// </summary>
		private void PrintEtiquetteLogistiqueAlsace(CProduct prod)
		{
			// The persistent counter is incremented before it is read, so each label gets a new
			// file such as DOC\FP_00042, and a read of 0 is treated as 1.
			ExpeRecepPrintClass.m_CounterFile = "FP.txt";
			Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
			int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
			if (num == 0)
			{
				num = 1;
			}

			CLinePrinter2 LP = null;
			string filePath = Directory.GetCurrentDirectory() + "\\DOC\\FP_" + num.ToString("00000");
			LP = new CLinePrinter2(filePath);
			int maxPage = CConfig.GetIntValue("ETIQUETTE", "LP_MAXPAGE", 600);
			LP.m_YMaxPage = maxPage;

			if (prod != null)
			{
				int x = 5;
				int y = 10;
				LP.SetSize(15);
				x = 2;
				LP.AddTextXY(x, y, prod.Famille, true);

				y += 80;
				LP.SetSize(15);
				x = 5;
				LP.AddTextXY(x, y, "REF : " + prod.Ref[0], false);
				y += 40;

				LP.AddTextXY(x, y, "LOT : " + prod.Ref[1], false);
				y += 40;

				string desText = "";
				// Only the designation text before the first "(" is printed.
				if (prod.Designation.Contains("("))
				{
					string[] desSplit = prod.Designation.Split('(');
					desText = desSplit[0];
				}
				else
				{
					desText = prod.Designation;
				}

				LP.AddTextXY(x, y, "DESI : " + desText, false);
				y += 40;

				LP.SetSize(16);
				LP.AddTextXY(x, y, "N° PAL : " + prod.Reference, true);
				y += 80;

				LP.SetSize(15);
				LP.AddTextXY(x, y, "Poids : " + prod.Ref[2], false);
				y += 40;

				LP.AddTextXY(x, y, "Nb : " + prod.Unit, false);
				y += 40;

				LP.AddTextXY(x, y, "Emplacement : " + prod.Emplacement, false);
				y += 40;

				x = 10;
				Bitmap b = PrepaBarcode(prod.Emplacement);
				LP.AddImageXY(x, y, b);

				x = 100;
				y += 100;
				Bitmap b2 = PrepaBarcode(prod.Reference);
				LP.AddImageXY(x, y, b2);
			}

			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = LP;
			dlg.ShowDialog();
			dlg.Dispose();
		}

		/// <summary>
		/// Bitmap size is 180×60 by default and 500×150 for one custom setting.
		/// </summary>
		private Bitmap GetBarcodeBitmap(int num)
		{
			int wid = 180;
			int hgt = 60;
			switch (CConfig.Custom)
			{
				case CConfig.OEM.ALSACE_LOGISTIQUE_102:
					wid = 500;
					hgt = 150;
					break;
			}
			return new Bitmap(wid, hgt);
		}

		/// <summary>
		/// Renders BCValue as a Code 128 barcode onto a white bitmap at a page scale of 0.4, or 0.6
		/// when ProductSheet is 1. The height, width and zoom read from GSM.ini are written back
		/// after drawing, so the label settings hold the values from the file.
		/// </summary>
		public Bitmap PrepaBarcode(string BCValue, int num = 0)
		{
			int widthBC = 0;
			CConfBC.Open("GSM.ini", "Etiquette");
			if (CConfBC.m_Hauteur == 0)
				MessageBox.Show("Barcode height parameter incorrect");

			int h = CConfBC.m_Hauteur;
			int w = CConfBC.m_Largeur;
			int z = CConfBC.m_Zoom;
			Bitmap BarCode = GetBarcodeBitmap(num);
			Graphics gfx;
			gfx = Graphics.FromImage(BarCode);
			gfx.Clear(Color.White);
			gfx.PageUnit = GraphicsUnit.Millimeter;
			gfx.PageScale = 0.4f;
			if (CConfig.ProductSheet == 1)
				gfx.PageScale = 0.6f;
			CLinePrinter2.PageScaleMono(gfx);
			CLabel4 lb = new CLabel4("", "", BCValue, "", "", "");
			CLabel2.InitFont();
			if (lb != null)
				widthBC += CLabel2.Draw128(gfx, lb, new PointF(-CConfBC.X3, -CConfBC.Y3));
			CConfBC.m_Hauteur = h;
			CConfBC.m_Largeur = w;
			CConfBC.m_Zoom = z;
			gfx.Dispose();
			return BarCode;
		}

		/// <summary>
		/// A product sheet takes priority, then the ANGEL_17 placement flow, then pallet labels,
		/// then per-setting printing. Saving happens first in the ANGEL_17 and default flows, and a
		/// failed save cancels printing.
		/// </summary>
		protected void buttonPrint_Click(object sender, System.EventArgs e)
		{
			ExpeRecepPrintClass PR = new ExpeRecepPrintClass();
			if (CConfig.ProductSheet != 0)
			{
				// FP.xls takes the product's fields by their § tags
				PR.ProductSheet(m_ID);
			}
			else
			{
				if (CConfig.Placement == CConfig.Placements.ANGEL_17)
				{
					int q = Save();
					if (q != 0)
						return;
					ButtonLabel(userControlProperties1.GetReference());
					string x = userControlProperties1.GetPlacement();
					UC_BarCode2 UCBC = new UC_BarCode2();
					UCBC.InitPrinters();
					CLabel4 lab4 = new CLabel4(x, "", x, "", "", "");
					UCBC.AddList(lab4);
					UCBC.PrintLabels();
				}
				else if (CConfig.Pallet ==1 && CConfig.PalLabel)
				{
					PrintPalLabel(userControlProperties1.GetProduct());
				}

				else
				{
					switch (CConfig.Custom)
					{
						case CConfig.OEM.BRAROVAN_72:
							CProduct Prd = userControlProperties1.GetProduct();
							m_GSM.Open();
							PR.ProductSheetBrarovan(m_ID, Prd.Ref[5], Prd.Emplacement, Prd.Famille);
							m_GSM.Close();
							break;
						case CConfig.OEM.PELVANEX_101:
							PR = new ExpeRecepPrintClass();
							PR.ProductSheetPelvanex(m_ID);
							break;
						case CConfig.OEM.ALSACE_LOGISTIQUE_102:
							CProduct prod = userControlProperties1.GetProduct();
							PrintEtiquetteLogistiqueAlsace(prod);
							break;
						case CConfig.OEM.ATL_INVEST_121:
							m_GSM.Open();
							PR.PrintPalSheetSolmeVo(m_ID);
							m_GSM.Close();
							break;
						default:
							int res = Save();
							if (res != 0)
								return;
							// After this save the product exists, so m_Create is cleared and any
							// later save from this form updates instead of inserting.
							m_Create = false;
							ButtonLabel(userControlProperties1.GetReference());
							break;
					}
					Close();
				}
			}
		}
		/// <summary>
		/// Only one custom setting has a pallet label; for it, the number of products sharing
		/// Ref[0] is shown as the pallet total "1/n". Every other setting shows a message and
		/// prints nothing.
		/// </summary>
		private void PrintPalLabel(CProduct prod)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			string refBar = "";
			int maxPage = 0;
			int x = 0;
			int y = 0;
			switch(CConfig.Custom)
			{
				case CConfig.OEM.BELDEVIK_104:
					m_GSM.Open();
					string q1 = "SELECT COUNT(*) FROM t_produits WHERE Ref2 = '" + SqlText(prod.Ref[0]) + "'";
					object obj = m_GSM.GetValue(q1);
					m_GSM.Close();
					var result = PrepareLabelBeldevik(prod, dict, obj.ToString());
					dict = result.Item1;
					refBar = result.Item2;
					break;
				default:
					MessageBox.Show("Il faut paramétrer l'étiquette palette");
					return;
			}

			PrinterPalLabel(dict, refBar);
		}
		/// <summary>
		/// Fills the caller's dictionary with the label lines and returns it together with the
		/// reference used for the barcode.
		/// </summary>
		private Tuple<Dictionary<string, string>, string> PrepareLabelBeldevik(CProduct prod, Dictionary<string, string> dict,
			string m_NbPal)
		{
			dict.Add("Client",prod.Client);
			dict.Add("Ref palette", prod.Ref[0]);
			dict.Add("Nom", prod.Designation);
			dict.Add("Nbr colis", prod.Unit);
			dict.Add("Nbr palette", "1/" + m_NbPal);
			dict.Add("Emplacement", prod.Emplacement);
			return Tuple.Create(dict, prod.Reference);
		}
		/// <summary>
		/// Prints each dictionary entry as "key : value" from the configured origin, moving down by
		/// the configured spacing (defaults 5, 5 and 40), then draws the barcode below the last
		/// line.
		/// </summary>
		private void PrinterPalLabel(Dictionary<string, string> dict, string refBarcode, bool bold = false, int textSize = 15)
		{
			ExpeRecepPrintClass.m_CounterFile = "FP.txt";
			Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
			int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
			if (num == 0)
			{
				num = 1;
			}

			CLinePrinter2 LP = null;
			string filePath = Directory.GetCurrentDirectory() + "\\DOC\\FP_" + num.ToString("00000");
			LP = new CLinePrinter2(filePath);
			int maxPage = CConfig.GetIntValue("ETIQUETTE", "LP_MAXPAGE", 600);
			LP.m_YMaxPage = maxPage;

			int x = CConfig.GetIntValue("PALLETS", "LABEL_X", 5);
			int y = CConfig.GetIntValue("PALLETS", "LABEL_Y", 5);
			int espace = CConfig.GetIntValue("PALLETS", "LABEL_SPACING", 40);

			foreach(KeyValuePair<string, string> kvp in dict)
			{
				LP.AddTextXY(x, y, kvp.Key + " : " + kvp.Value, bold);
				y += espace;
			}
			Bitmap b = PrepaBarcode(refBarcode);
			LP.AddImageXY(x, y, b);
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = LP;
			dlg.ShowDialog();
			dlg.Dispose();
		}

		/// <summary>
		/// Releases designer components before the base form disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the action buttons stack in one column at x 732, with the picture box
		/// and browser overlapping in the top right corner.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonPhoto = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.userControlProperties1 = new UC_Properties();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(732, 377);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(12);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(163, 59);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(732, 440);
			this.buttonSave.Margin = new System.Windows.Forms.Padding(12);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(163, 59);
			this.buttonSave.TabIndex = 14;
			this.buttonSave.Text = "Enregistrer";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(732, 314);
			this.buttonDelete.Margin = new System.Windows.Forms.Padding(12);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(163, 59);
			this.buttonDelete.TabIndex = 16;
			this.buttonDelete.Text = "Supprimer";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonPhoto
			// 
			this.buttonPhoto.Location = new System.Drawing.Point(732, 251);
			this.buttonPhoto.Name = "buttonPhoto";
			this.buttonPhoto.Size = new System.Drawing.Size(163, 59);
			this.buttonPhoto.TabIndex = 165;
			this.buttonPhoto.Text = "Photo";
			this.buttonPhoto.UseVisualStyleBackColor = true;
			this.buttonPhoto.Click += new System.EventHandler(this.buttonPhoto_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(729, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(163, 147);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 166;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Location = new System.Drawing.Point(719, 12);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 21);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(176, 147);
			this.webBrowser1.TabIndex = 189;
			this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// userControlProperties1
			// 
			this.userControlProperties1.BackColor = System.Drawing.Color.Transparent;
			this.userControlProperties1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.userControlProperties1.Location = new System.Drawing.Point(-1, 0);
			this.userControlProperties1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.userControlProperties1.MinimumSize = new System.Drawing.Size(700, 225);
			this.userControlProperties1.Name = "userControlProperties1";
			this.userControlProperties1.Size = new System.Drawing.Size(700, 225);
			this.userControlProperties1.TabIndex = 188;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Font = new System.Drawing.Font("Century Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPrint.Location = new System.Drawing.Point(732, 503);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(163, 33);
			this.buttonPrint.TabIndex = 190;
			this.buttonPrint.Text = "print";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonDetails
			// 
			this.buttonDetails.Location = new System.Drawing.Point(732, 189);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(163, 59);
			this.buttonDetails.TabIndex = 191;
			this.buttonDetails.Text = "Details";
			this.buttonDetails.UseVisualStyleBackColor = true;
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// F_ProductModif2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(909, 559);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.userControlProperties1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.buttonPhoto);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.Name = "F_ProductModif2";
			this.Text = "Produit";
			this.Load += new System.EventHandler(this.ProductModifForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

	}
}
