/*
 * Records a single-product stock movement, either an input or an output depending on whether
 * SetInput or SetOutput was called last. Load hides optional fields according to CConfig. Saving
 * runs a lot-quantity check for outputs, then goes through SaveAndExit to the virtual MySave, and
 * the form closes with OK only when that returns 0. Photos are shown through SafePhotoLoad, which
 * the properties control can also call back. The logbook helpers and queries all share the m_GSM
 * object.
 */
using TelneRo;
using FenviRia;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{

	public partial class F_Move : F_Mother
	{
		protected const string LOG_INTERNAL1 = "Depl1.";
		protected const string LOG_INTERNAL2 = "Depl2.";
        /// <summary>
        /// Gets its default connection in the constructor; methods here open and close it around
        /// each query.
        /// </summary>
        protected LibGSM m_GSM = new LibGSM();
        protected string m_Comment = "";
		protected int m_Option = 0;
		protected CCustom m_Custom = null;
		public string m_User = "";
		/// <summary>
		/// When true, the save path applies the lot-quantity check, and the flag is passed on to
		/// the WMS file export.
		/// </summary>
		private bool m_Output = false;
		private ToolTip TP = FendatraDesign.MyToolTip();
		public int m_ID = 0;
		/// <summary>
		/// Current column x, changed by AlignControls before each column is laid out.
		/// </summary>
		private int X = 20;
		private int Y_BASE = 0;
		public F_Move()
		{
			// Must run first, because the following lines touch designer-created controls.
			InitializeComponent();
			m_GSM.SetDefaultConnection();
			labelInternal.Visible = false;
			comboBoxInternal2.Visible = false;
			CConfig.ChangeAppearance(this);
		}
		public void SetOutput()
		{
			userControlProperties1.m_Mode = UC_Properties.EditMode.OutputSingle;
			m_Output = true;
		}
		public void SetInput()
		{
			userControlProperties1.m_Mode = UC_Properties.EditMode.InputSingle;
			m_Output = false;
		}
		/// <summary>
		/// Sets the button caption from string id mm and its tooltip from string id tt.
		/// </summary>
		private void Message(Button BT,int mm,int tt)
		{
			string a = Local.Text(mm);
			BT.Text = a;
			a = Local.Text(tt);
			TP.SetToolTip(BT,a);
		}
		/// <summary>
		/// Called only when the UI is not French, since the designer texts are already French.
		/// </summary>
		private void SetLocalTexts()
		{
			Text = Local.Text(134);
			Message(buttonCancel,49,49);
			Message(buttonDetails,40,40);
			Message(buttonSave,80,80);
			labelMini.Text = Local.Text(20);
			labelFacturation.Text = Local.Text(271);
		}
		/// <summary>
		/// A nonzero return keeps the form open. The base version saves nothing and returns 0, so
		/// every save counts as successful unless a subclass overrides it.
		/// </summary>
		public virtual int MySave(decimal movementqty)
		{
			return 0;
		}
		private void SaveAndExit()
		{
			int a = MySave(userControlProperties1.GetQty());
			// The WMS file is written only after a successful save and only for the Lorvivel_12
			// placement.
			if (a==0 && CConfig.Placement==CConfig.Placements.Lorvivel_12) Specifique_Lorvivel.SendWMSFile(userControlProperties1.GetPlacement(),userControlProperties1.GetQty().ToString(),m_Output);
			if (a==0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		/// <summary>
		/// Hidden controls are skipped and take no vertical space. Example: Y=300 and a visible
		/// control 23 high puts the control at 300 and returns 333.
		/// </summary>
		private int NextControl(Control Ctl,int Y)
		{
			if (Ctl.Visible)
			{
				Ctl.Location = new Point(X,Y);
				Y += Ctl.Height+10;
			}
			return Y;
		}
		/// <summary>
		/// Puts ct2 10 pixels right of ct1, or in ct1's place when ct1 is hidden.
		/// </summary>
		private void RightControl(Control ct1,Control ct2)
		{
			if (!ct1.Visible)
				ct2.Location = ct1.Location;
			else
				ct2.Location = new Point (ct1.Location.X+ct1.Width+10,ct1.Location.Y);
		}
		/// <summary>
		/// Lays out a label column at x=16 and an input column at x=154, both starting 10 pixels
		/// under the properties control. The form height follows the input column or the save
		/// button's bottom, whichever is lower on the form, plus 40. Example: Y_BASE=-1+225+10=234;
		/// comment 31 high gives 275, date 32 gives 317, internal hidden stays 317; the button
		/// bottom is 168+73=241, so Height=357.
		/// </summary>
		protected void AlignControls()
		{
			X = 16;
			Y_BASE = userControlProperties1.Location.Y+userControlProperties1.Height+10;
			int a = Y_BASE;
			a = NextControl(labelComment2,a);
			a = NextControl(labelFacturation,a);
			a = NextControl(labelInternal,a);
			X = 154;
			a = Y_BASE;
			a = NextControl(comboBoxComment2,a);
			a = NextControl(dateTimePickerFacturation,a);
			a = NextControl(comboBoxInternal2,a);
			int b = buttonSave.Location.Y+buttonSave.Height;
			if (b>a) a = b;
			this.Height = a+40;
		}
		public void ProductToForm(CProduct Prod, bool Opened = false)
		{
			userControlProperties1.SetProduct(Prod, Opened);
			labelInternal.Visible = false;
			comboBoxInternal2.Visible = false;
		}
		public void SetCurrentProduct(int Id)
		{
			m_ID = Id;
			CProduct a = userControlProperties1.Set(Id);
			// Photo 0 turns photos off. Clearing the old image first means any other Photo value
			// leaves b empty, and SafePhotoLoad then hides the box.
			if (CConfig.Photo!=0)
			{
				SetPhotoImage(null);
				string b = "";
				switch(CConfig.Photo)
				{
					case CConfig.PhotoDoc.PhotoNoResize1:
						b = CPhotoAlbum.GetPhotoFile(a);
						break;
					case CConfig.PhotoDoc.DocWeb2:
					case CConfig.PhotoDoc.PhotoZoomSoft:
			    		b = CPhotoAlbum.GetPhotoFile(a);
						break;
				}
				SafePhotoLoad(b);
			}
		}
		public void HideInternal()
		{
			labelInternal.Visible = false;
			comboBoxInternal2.Visible = false;
		}
		/// <summary>
		/// On failure it adds the PTA and PTV columns to t_journal and retries the insert once,
		/// each step only if the previous one returned 0. qtnew is returned unchanged whatever the
		/// outcome.
		/// </summary>
		protected decimal UpdateLogBookInput3(CProduct Current,decimal qtnew,string sst,CLot Lot)
		{
			int a = m_GSM.InsertLogbook3("Entree",Current,qtnew,sst,Lot,null,null,null);
			if (a!=0)
			{
				Local.MsgBox("Erreur 2 à la mise à jour du journal\r\n",155,m_GSM.ErrorMsg);
				a = m_GSM.NonQuery("ALTER TABLE t_journal ADD COLUMN PTA DOUBLE");
				if (a==0)
					a = m_GSM.NonQuery("ALTER TABLE t_journal ADD COLUMN PTV DOUBLE");
				if (a==0)
					a = m_GSM.InsertLogbook3("Entree",Current,qtnew,sst,Lot,null,null,null);
				if (a!=0)
					MessageBox.Show("Mise à jour de la table journal impossible, sauvegardez vos données et réinitialisez dans OUTILS/DONNEES");
			}
			return qtnew;
		}
		/// <summary>
		/// Unlike the input variant, a failure only shows a message, with no schema repair or
		/// retry.
		/// </summary>
		protected decimal UpdateLogBookOutput3(CProduct Current,decimal qtnew,string sst,CLot Lot)
		{
			int a = m_GSM.InsertLogbook3("Sortie",Current,qtnew,sst,Lot,null,null,null);
			if (a!=0)
				Local.MsgBox("Erreur 5 à la mise à jour du journal\r\n",155, m_GSM.ErrorMsg);
			return qtnew;
		}
		private void MoveForm_Load(object sender, EventArgs e)
		{
			CLog.TraceTime("MoveForm_Load");
			m_Custom = null;
			// The internal move fields stay visible only for the Talravik build; the comment and
			// sub-stock fields are always hidden.
			if (CConfig.Custom!=CConfig.OEM.Talravik)
			{
				labelInternal.Visible = false;
				comboBoxInternal2.Visible = false;
			}
            labelComment2.Visible = false;
			comboBoxComment2.Visible = false;
			if (!Local.French()) SetLocalTexts();
            labelSousStock2.Visible = false;
            comboBoxSousStock2.Visible = false;
			labelFacturation.Visible = CConfig.Facturation;
			dateTimePickerFacturation.Visible = CConfig.Facturation;
			userControlProperties1.SetUpdatePhoto(SafePhotoLoad);
		}
		/// <summary>
		/// Only ProdDetails 1 does anything, and it refuses a negative m_ID.
		/// </summary>
		public void ShowProductsDetails()
		{
			F_Custom a = new F_Custom();
			switch (CConfig.ProdDetails)
			{
				case 1: {
					if (m_ID<0)
					{
						MessageBox.Show("Il faut créer le produit de base avant de pouvoir éditer sa fiche de vie");
						return;
					}
					a = new F_CustomRentevia();
					a.SetLibGSM(m_GSM);
					a.SetProduct(m_ID);
					a.ShowDialog();
					break;
				}
			}
		}
		private void GetCustomData()
		{
			m_GSM.Open(null);
			// A count of -1 is treated as a missing t_custom table, which is then created.
			if (m_GSM.GetCount("t_custom")==-1)
			{
				int a = m_GSM.CreateTableCustom();
				if (a!=0)
					MessageBox.Show(m_GSM.ErrorMsg);
			}
			m_GSM.Close();
			F_Custom b = new F_Custom();
			b.Set(m_GSM,null);
			b.ShowDialog();
			m_Custom = b.GetCustom();
			// A non-null custom record from the dialog saves straight away through SaveAndExit.
			if (m_Custom!=null) SaveAndExit();
		}
		private void buttonDetails_Click(object sender, EventArgs e)
		{
			if (CConfig.ProdDetails>0) ShowProductsDetails();
			else GetCustomData();
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// For outputs with lots enabled, the total across all lots must cover the requested
		/// quantity. For example, lots holding 5 and a request of 8 are refused.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			CProduct prod = userControlProperties1.GetProduct();
			if (m_Output)
			{
				if (CConfig.Lot!=0)
				{
					if (prod.NeedsLot())
					{
						m_GSM.Open(null);
						decimal a = m_GSM.GetRefQtyInAllLots(prod.Id);
						m_GSM.Close();
						decimal b = userControlProperties1.GetQty();
						if (a<b)
						{
							MessageBox.Show("Pas assez de produit dans les lots");
							return;
						}
					}
				}
			}
			SaveAndExit();
		}
		private void SafePhotoLoad(string Name)
		{
			if (!Tools.IsValidString(Name))
			{
				pictureBox1.Visible = false;
				return;
			}
			// Loading from a temporary copy and then cloning the bitmap means the displayed image
			// holds no GDI+ lock on the source file.
			string XX = @".\Temp\Photo.jpg";
			try
			{
				File.Delete(XX);
				File.Copy(Name,XX,true);
				using (Bitmap X2 = new Bitmap(XX))
				{
					SetPhotoImage(new Bitmap(X2));
				}
				pictureBox1.Visible = true;
				// In this mode the image is reloaded from the original path with Zoom, and
				// ImageLocation is stored for pictureBox1_Click.
				if (CConfig.Photo==CConfig.PhotoDoc.PhotoNoResize1)
				{
					pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
					using (Bitmap X3 = new Bitmap(Name))
						SetPhotoImage(new Bitmap(X3));
					pictureBox1.ImageLocation = Name;
				}
			}
			catch
			{
				MessageBox.Show("Chargement de la photo impossible");
			}
		}
		/// <summary>
		/// The old image is disposed only after the swap, so the box never refers to a disposed
		/// image.
		/// </summary>
		private void SetPhotoImage(Image Img)
		{
			Image a = pictureBox1.Image;
			pictureBox1.Image = Img;
			if (a!=null) a.Dispose();
		}
		private void PhotoClick()
		{
			int a = userControlProperties1.GetProduct().Id;
			// Id 0 means the product has not been saved yet.
			if (a==0)
			{
				MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
				return;
			}
			int b = CPhotoAlbum.CreatePhoto(this,a);
			if (b!=0)
			{
				MessageBox.Show("Impossible de lier la photo, erreur : "+b.ToString());
				return;
			}
			string c = CPhotoAlbum.GetPhotoFile(a);
			if (c==null) return;
			SafePhotoLoad(c);
		}
		private void ButtonPrint_Click(object sender, EventArgs e)
		{
			// A configured product sheet takes precedence and returns early. Otherwise only
			// ANGEL_17 prints, first the reference label and then a placement label.
			if (CConfig.ProductSheet!=0)
			{
				ExpeRecepPrintClass PPClass = new ExpeRecepPrintClass();
				FendatraMessageForm PPForm = new FendatraMessageForm();
				PPForm.SetColors(BackColor,buttonCancel.BackColor);
				string pro = userControlProperties1.GetProject();
				string pre = PPForm.GetString("Lot","","Saisie du No de lot",false);
				PPClass.ProductSheet(m_ID,pre,pro,userControlProperties1.GetQty().ToString(),userControlProperties1.GetPlacement());
				return;
			}
			if (CConfig.Placement==CConfig.Placements.ANGEL_17)
			{
				string p = userControlProperties1.GetPlacement();
				string r = userControlProperties1.GetReference();
				UC_BarCode100 Etiquettes = new UC_BarCode100();
				Etiquettes.InitPrinters();
				Etiquettes.PrintLabel(r,"t_produits");
				CLabel4 Pl = new CLabel4("","",p,"","","");
				Etiquettes.ClearList();
				Etiquettes.AddList(Pl);
				Etiquettes.PrintLabels();
			}
		}
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			// ImageLocation is set only in PhotoNoResize1 mode, so clicks in other modes do
			// nothing.
			if (CConfig.Photo!=CConfig.PhotoDoc.PhotoNoResize1) return;
			string a = pictureBox1.ImageLocation;
			if (a==null) return;
			Tools.Launcher(a,true);
		}
	}
}
