/*
 * Builds the borderless main window of a stock-management application that reads an ini
 * configuration. The constructor handles login, creates one tab control per enabled module,
 * chooses the language and runs the once-per-half-day backup and alarm routine. Load then puts the
 * tab buttons into the left panel, lays out the custom header and reopens the last tab.
 * F_Mother.m_Rights is set during login and read by the tab creation and rights steps that follow,
 * so their order matters. Later user actions cover stock switching through the combo box, window
 * dragging and the custom minimize, maximize and close buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using TelneRo;
using ZentaLin;
using CStarter = TelneRo.CStarter;
using IxroZa;
using TALTALIX;
using SODA;
using ELMERIA;

namespace GSM
{
	/// <summary>
	/// Main form. Each module control sits in its own field, which stays null when that module is
	/// off or not allowed, so every later use checks for null or creates the control on demand.
	/// </summary>
	public class MainForm5 : F_Mother
	{
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.ComboBox comboBoxBase;
		private System.Windows.Forms.Panel panelDisplayContent;
		private System.Windows.Forms.Label labelCopyrightVersion;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Panel panelTopHeader;
		private System.Windows.Forms.Label labelTabName;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.Button buttonReduce;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonMinimize;
		private System.Windows.Forms.Button buttonLogoFendatra;
		private System.Windows.Forms.Panel panelControlButtons;
		private System.ComponentModel.IContainer components = null;

		private const string LOGIN_FILE = ".\\login";
		/// <summary>
		/// Message and hit-test code that panelTopHeader_MouseMove sends so that Windows drags this
		/// borderless form as if its caption were held.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 161;
		public const int HT_CAPTION = 2;
		/// <summary>
		/// user32 imports used only on Windows; under Mono the header drag falls back to the form's
		/// own mouse tracking.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool ReleaseCapture();

		/// <summary>
		/// Callback given to the products control. It ignores TabName and passes arg to the orders
		/// control's supplier search.
		/// </summary>
		public void ChangeMyTab(string TabName, string arg)
		{
			uc_Orders.SearchSupplier(arg);
		}

		/// <summary>
		/// Restore size for BigSize. The constructor replaces it with the designer size right after
		/// InitializeComponent.
		/// </summary>
		private Size m_SmallSize = new Size(100, 100);
		/// <summary>
		/// Set when login is cancelled or the config is refused; MainForm_Load then exits instead
		/// of building the UI.
		/// </summary>
		private bool m_Abort = false;
		/// <summary>
		/// True while InitComboMultiStock fills the combo, so the selection handler does not launch
		/// a stock during the fill.
		/// </summary>
		private bool m_InitMultistock = false;
		/// <summary>
		/// Launchers for the stock entries read from multistock.ini; a combo index is used directly
		/// as an index into this array.
		/// </summary>
		private CStarter[] m_Stocks = new CStarter[30];
		private LibGSM m_GSM = new LibGSM();
		/// <summary>
		/// First and second launch flags, derived from the LastBackup.txt values 0 and -1 in
		/// GestionQuotidienne.
		/// </summary>
		private bool m_FirstRun = false;
		private bool m_SecondRun = false;
		private bool m_DarkTheme = false;
		/// <summary>
		/// Control of the tab shown last; TabChanged sets it and resize and close act on it.
		/// </summary>
		private UC_Mother m_CurrentUC = null;
		private ToolTip m_TP = FendatraDesign.MyToolTip();
		private UC_Mailing uC_Mailing = null;
		private UC_Company uC_Company = null;
		private UC_Compta uC_Compta = null;
		private UC_BarCode uc_Barcode = null;
		private UC_Budget uc_Budget = null;
		private UC_Carts uc_Carts = null;
		private UC_Chart uc_Chart = null;
		private UC_Compositions uc_Compositions = null;
		private UC_Customer uc_Customer = null;
		private UC_Documents uc_Documents = null;
		private UC_DashBoard uc_Graphics = null;
		private UC_Inventory uc_Inventory = null;
		private UC_Jobs uc_Jobs = null;
		private UC_Logbook uc_Logbook = null;
		private UC_Machines uc_Machines = null;
		private UC_Messagerie uc_Messages = null;
		private UC_Operations uc_Operations = null;
		private UC_Orders uc_Orders = null;
		private UC_Places uc_Places = null;
		private UC_Planning uc_Planning = null;
		private UC_Prestashop uc_Presta = null;
		private UC_PrestashopAPI uc_PrestaAPI = null;
		private UC_Products uc_Product = null;
		private UC_Projects uc_Project = null;
		private UC_Rental uc_Rental = null;
		private UC_SODA uc_SODA = null;
		private UC_Supplier uc_Supplier = null;
		private UC_Techs uc_Techs = null;
		private UC_Tools uc_Tools = null;
		private UC_WC uc_WC = null;
		private FormWindowState LastWindowState = FormWindowState.Minimized;
		/// <summary>
		/// Manual drag state: m_StartPoint is the cursor offset inside the form when the button
		/// went down.
		/// </summary>
		private bool m_Moving = false;
		private Point m_StartPoint = new Point(0, 0);
		/// <summary>
		/// Last size seen by MyResize.
		/// </summary>
		private int m_H = 0;
		private int m_W = 0;

		/// <summary>
		/// Order matters here: rights are asked before tabs are built, because InitTabPage tests
		/// F_Mother.m_Rights bits, and tabs exist before texts, rights and the barcode menu are
		/// applied to them.
		/// </summary>
		public MainForm5()
		{
			bool Ret = false;
			// Without GSM.ini the form refuses to run unless CConfig.Open succeeds or the user
			// agrees to continue.
			CConfig.Nogo = !File.Exists("GSM.ini");
			InitializeComponent();
			m_SmallSize = Size;
			int Res = CConfig.Open(".\\GSM.ini");
			if (Res != 0)
			{
				string TX = "Parameter file is missing in " + Environment.CurrentDirectory;
				TX += "\r\nDo you want to continue";
				CConfig.Nogo = !Local.MyQuestion(this, TX, false);
			}
			if (CConfig.Nogo)
			{
				m_Abort = true;
				CLog.Exit();
				Application.Exit();
			}

			// A dark panel colour switches the button colours and, later, the inversion of button
			// images.
			if (FendatraDesign.IsDarkColor2(CConfig.DesignColorPanel))
			{
				m_DarkTheme = true;
			}
			else
			{
				m_DarkTheme = false;
			}
			CButton.SetColors(m_DarkTheme);

			// Login only runs when the products module is on; a cancelled login closes the form
			// before any tab is made.
			if (CConfig.Produits)
			{
				Ret = ManageRightsTabs();
				if (!Ret)
				{
					Close();
					return;
				}
			}
			InitTabPage();

			// French is the default language; a messages.txt file in the working directory
			// switches to English and renames GSM to SIM in the title.
			Local.SetLocal((int)Local.LOC.FR);
			if (File.Exists(".\\messages.txt"))
			{
				Local.SetLocal((int)Local.LOC.EN);
				SetLocalTexts();
				Text = Text.Replace("GSM", "SIM");
			}
			else
			{
				SetFrenchToolTips();
			}
			ManageRightsButtons();
			if (!CConfig.MultiStocks)
			{
				comboBoxBase.Visible = false;
			}
			else
			{
				comboBoxBase.Text = Path.GetFileName(Environment.CurrentDirectory);
			}
			InitBarcodeMenu();

			// With login off, the machine name stands in as the user name.
			if (CConfig.Login)
			{
				if (CConfig.Trace)
				{
					CLog.Trace("GSM Option login");
				}
				if (CConfig.CUSTOM(CConfig.OEM.JALDERIO))
				{
					MessageBox.Show("Jalderio 123");
				}
			}
			else
			{
				CConfig.LoginUser = Environment.MachineName;
			}

			// For this variant the first word after the program on the command line is taken as
			// the user, and it is shown in the title.
			if (CConfig.CUSTOM(CConfig.OEM.OBLAZA_BUSINESSOBJECTS))
			{
				string[] LongArg = Environment.CommandLine.Split(' ');
				if (LongArg.Length > 1)
				{
					CConfig.LoginUser = LongArg[1];
					Text += " Badge " + CConfig.LoginUser;
				}
			}

			// The cleanup in the working folder and its TEMP subfolder only happens when the daily
			// routine did not return early.
			Ret = GestionQuotidienne();
			if (Ret)
			{
				string Work = Environment.CurrentDirectory;
				UC_ToolsDB.RemoveDropBoxErrors(this, Work);
				Work += "\\TEMP";
				if (Directory.Exists(Work))
				{
					UC_ToolsDB.RemoveDropBoxErrors(this, Work);
				}
			}
			if (CConfig.MultiStocks)
			{
				InitComboMultiStock();
			}
			CLog.Start();
			if (File.Exists("icon.ico"))
			{
				this.Icon = new System.Drawing.Icon("icon.ico");
			}
			// uc_Product is always created in InitTabPage, so this call does not depend on the
			// products tab being shown.
			uc_Product.SetCallBack(ChangeMyTab);
		}

		/// <summary>
		/// Chooses a login image by checking gif, jpg and png in turn, so png wins when several
		/// exist. With an image, the logo button shows it stretched and loses its text; without
		/// one, the picture box is hidden.
		/// </summary>
		private void DisplayLogoLogin()
		{
			string Logo = null;
			if (File.Exists(".\\login.gif")) Logo = ".\\login.gif";
			if (File.Exists(".\\login.jpg")) Logo = ".\\login.jpg";
			if (File.Exists(".\\login.png")) Logo = ".\\login.png";

			if (Logo != null)
			{
				labelLogin.Visible = false;
				buttonLogoFendatra.Text = null;
				buttonLogoFendatra.Image = null;
				buttonLogoFendatra.BackgroundImage = Image.FromFile(Logo);
				buttonLogoFendatra.BackgroundImageLayout = ImageLayout.Stretch;
			}
			else
			{
				pictureBoxLogo.Visible = false;
			}
			// The login label only shows when login is on and the picture box was hidden, that is,
			// when no login image was found.
			labelLogin.Visible = CConfig.Login && !pictureBoxLogo.Visible;
		}

		/// <summary>
		/// Fills the stock combo from sections Stock01 to Stock20 of multistock.ini. It stops at
		/// the first section with no button text and preselects the entry whose directory is the
		/// current one.
		/// </summary>
		private void InitComboMultiStock()
		{
			m_InitMultistock = true;
			int Res = CStarter.Open(".\\multistock.ini");
			// With no file, a one-entry default file is written and the combo stays empty for this
			// run.
			if (Res != 0)
			{
				MessageBox.Show("Pas de fichier MULTISTOCK.ini");
				StreamWriter F = new StreamWriter(".\\multistock.ini");
				string TX = "[Stock01]\r\nText=GSM1\r\nC:\\GSM1\r\n";
				F.WriteLine(TX);
				F.Close();
			}
			else
			{
				string Directory = Environment.CurrentDirectory;
				for (int i = 0; i < 20; i++)
				{
					m_Stocks[i] = CStarter.GetParam("Stock" + (i + 1).ToString("00"));
					string Str = m_Stocks[i].ButtonText;
					if (Str == null) break;
					comboBoxBase.Items.Add(Str);
					if (Directory == m_Stocks[i].Directory) comboBoxBase.Text = Str;
				}
			}
			m_InitMultistock = false;
		}

		/// <summary>
		/// Section defaults to the tab name. The ini key PAGE in that section can give a display
		/// text, with the name itself as the fallback. Show decides visibility; the tab is created
		/// either way.
		/// </summary>
		private void CreateTab(bool Show, string Name, UC_Mother uc, string Section = null)
		{
			if (Section == null) Section = Name;
			uc.Text = Name;
			string TextIni = CConfig.GetValue(Section, "PAGE", Name);
			CTab.CreateTab(panelDisplayContent, Show, Name, uc, TextIni);
			CConfig.ChangeAppearance(uc);
		}

		private void LoadCustom()
		{
			UC_Data uc = new UC_Data();
			CreateTab(true, "Data", uc);
		}

		/// <summary>
		/// Creates the module controls in the order their tabs appear. Most are gated either by a
		/// rights bit of F_Mother.m_Rights or by a config value. Under a rights bit the config
		/// value only decides visibility, while a config gate decides whether the control exists at
		/// all.
		/// </summary>
		public void InitTabPage()
		{
			CManager Manager = new CManager();
			// Always built, even without its tab, because the constructor and other methods call
			// it unconditionally.
			uc_Product = new UC_Products();
			// In client-order mode the products tab is created after suppliers instead of first.
			if (CConfig.Commande != CConfig.CO.COMMAND_CLI)
			{
				if (CConfig.Produits)
					CreateTab(CConfig.Produits, "Produits", uc_Product);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 8))
			{
				uc_Supplier = new UC_Supplier();
				CreateTab(CConfig.Supplier > 0, "Fournisseurs", uc_Supplier);
			}

			if (CConfig.Commande == CConfig.CO.COMMAND_CLI)
			{
				CreateTab(CConfig.Produits, "Produits", uc_Product);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 9))
			{
				uc_Customer = new UC_Customer();
				CreateTab(CConfig.Client, "Clients", uc_Customer);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 15))
			{
				uc_Project = new UC_Projects();
				CreateTab(CConfig.Affaire, "Affaires", uc_Project);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 5))
			{
				uc_Logbook = new UC_Logbook();
				CreateTab(CConfig.Journal, "Journal", uc_Logbook);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 19))
			{
				uc_Budget = new UC_Budget();
				CreateTab(CConfig.Budget != 0, "Budget", uc_Budget);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 3))
			{
				uc_Inventory = new UC_Inventory();
				CreateTab(CConfig.Inventaire, "Inventaire", uc_Inventory);
			}

			// Label types 3 and 100 use UC_BarCode100, any other non-zero type uses UC_BarCode2;
			// here the rights bit only controls visibility.
			if (CConfig.Etiquette != 0)
			{
				if ((CConfig.Etiquette == 3) || (CConfig.Etiquette == 100))
					uc_Barcode = new UC_BarCode100();
				else
					uc_Barcode = new UC_BarCode2();
				CreateTab(Tools.TestBit(F_Mother.m_Rights, 13), "Etiquettes", uc_Barcode);
			}
			if (CConfig.CRM != 0)
			{
				uC_Company = new UC_Company();
				CreateTab(CConfig.CRM != 0, "CRM", uC_Company);
			}
			if (CConfig.Accounting != 0)
			{
				uC_Compta = new UC_Compta();
				CreateTab(true, "Comptabilité", uC_Compta);
			}
			if (CConfig.Emailing != 0)
			{
				uC_Mailing = new UC_Mailing();
				CreateTab(true, "Emailing", uC_Mailing);
			}
			if (CConfig.Rental != 0)
			{
				uc_Rental = new UC_Rental();
				CreateTab(true, "Locations", uc_Rental);
			}
			// Storage reuses the rental control type and field, so when both options are set the
			// field holds the storage instance.
			if (CConfig.Storage != 0)
			{
				uc_Rental = new UC_Rental();
				CreateTab(true, "Storage", uc_Rental);
			}
			if (CConfig.Soda != 0)
			{
				uc_SODA = new UC_SODA();
				CreateTab(true, "SODA", uc_SODA);
			}
			if (CConfig.Planning != 0)
			{
				uc_Planning = new UC_Planning();
				CreateTab(true, "Planning", uc_Planning);
			}
			if (CConfig.Data)
			{
				LoadCustom();
			}
			// Only the placement modes listed here get a locations tab; any other mode creates
			// none.
			switch (CConfig.Placement)
			{
				case CConfig.Placements.EMPLACEMENT_ALIASED:
				case CConfig.Placements.EMPLACEMENT_CHECK:
				case CConfig.Placements.EMPLACEMENT_CHECK_STD:
				case CConfig.Placements.EMPLACEMENT_FROMLOGBOOK:
				case CConfig.Placements.EMPLACEMENT_PHYSICAL10:
				case CConfig.Placements.EMPLACEMENT_PHYSICAL10_GALNELIO:
				case CConfig.Placements.EMPLACEMENT_PHYSICAL10_ZALROLIA:
				case CConfig.Placements.EMPLACEMENT_PHYSICAL10_STD:
				case CConfig.Placements.EMPLACEMENT_PHYSICAL2:
				case CConfig.Placements.EMPLACEMENT_PICKING:
				case CConfig.Placements.EMPLACEMENT_PICKING_V2:
				case CConfig.Placements.Flexible3:
				case CConfig.Placements.Flexible7:
				case CConfig.Placements.Flexible8:
				case CConfig.Placements.Flexible9:
				case CConfig.Placements.Lorvivel_12:
				case CConfig.Placements.MELMENIX_13:
				case CConfig.Placements.BRARETEC_14:
				case CConfig.Placements.OBRITIA_15:
				case CConfig.Placements.BRAROVAN_16:
				case CConfig.Placements.ANGEL_17:
				case CConfig.Placements.Flexible_19:
					uc_Places = new UC_Places();
					CreateTab(true, "Emplacements", uc_Places);
					break;
			}
			if (Tools.TestBit(F_Mother.m_Rights, 20))
			{
				uc_Compositions = new UC_Compositions();
				CreateTab(CConfig.Composition != 0, "Compositions", uc_Compositions);
			}

			if (CConfig.Operation != 0)
			{
				uc_Operations = new UC_Operations();
				CreateTab(true, "Operations", uc_Operations);
			}

			if (CConfig.Commande != CConfig.CO.None)
			{
				if (Tools.TestBit(F_Mother.m_Rights, 14))
				{
					uc_Orders = new UC_Orders();
					CreateTab(true, "Commandes", uc_Orders);
				}
			}

			if (CConfig.Techs)
			{
				uc_Techs = new UC_Techs();
				CreateTab(CConfig.Techs, "Techs", uc_Techs);
			}
			if (CConfig.Machines)
			{
				uc_Machines = new UC_Machines();
				CreateTab(CConfig.Machines, "Machines", uc_Machines);
			}

			if (CConfig.Jobs != 0)
			{
				uc_Jobs = new UC_Jobs();
				CreateTab(true, "Jobs", uc_Jobs);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 17))
			{
				uc_Carts = CConfig.CartNewStyle ? new UC_CartsNewStyle() : new UC_Carts();
				CreateTab(CConfig.Panier != 0, "Paniers", uc_Carts);
			}
			if (Tools.TestBit(F_Mother.m_Rights, 16))
			{
				uc_Graphics = new UC_DashBoard();
				CreateTab(CConfig.Graphics != "", "DashBoard", uc_Graphics);
			}
			if (CConfig.Messages != 0)
			{
				uc_Messages = new UC_Messagerie();
				CreateTab(true, "Messages", uc_Messages);
			}
			if (CConfig.WooCommerce != null)
			{
				uc_WC = new UC_WC();
				CreateTab(true, "WC", uc_WC);
			}
			// The PRESTASHOP section's API flag chooses between the two control types, which share
			// the same tab name.
			if (CConfig.Prestashop != null)
			{
				if (CConfig.GetBoolValue("PRESTASHOP", "API", 0))
				{
					uc_PrestaAPI = new UC_PrestashopAPI();
					CreateTab(true, "Prestashop", uc_PrestaAPI);
				}
				else
				{
					uc_Presta = new UC_Prestashop();
					CreateTab(true, "Prestashop", uc_Presta);
				}
			}
			if (CConfig.Documents != 0)
			{
				uc_Documents = new UC_Documents();
				CreateTab(true, "Documents", uc_Documents);
			}
			if (CConfig.Chart)
			{
				uc_Chart = new UC_Chart();
				CreateTab(CConfig.Chart, "Graphiques", uc_Chart);
			}

			if (Tools.TestBit(F_Mother.m_Rights, 4))
			{
				uc_Tools = new UC_Tools();
				CreateTab(CConfig.Outils, "Outils", uc_Tools);
			}
		}

		/// <summary>
		/// Gives the barcode control the pages of up to six tabs that exist. It needs InitTabPage
		/// to have run first and does nothing when labels are off.
		/// </summary>
		private void InitBarcodeMenu()
		{
			if (uc_Barcode == null) return;
			List<TabPage> Pages = new List<TabPage>();
			CTab Tab = CTab.GetTab("Produits");
			if (Tab != null) Pages.Add(Tab.Page);
			Tab = CTab.GetTab("Fournisseurs");
			if (Tab != null) Pages.Add(Tab.Page);
			Tab = CTab.GetTab("Clients");
			if (Tab != null) Pages.Add(Tab.Page);
			Tab = CTab.GetTab("Affaires");
			if (Tab != null) Pages.Add(Tab.Page);
			Tab = CTab.GetTab("Techs");
			if (Tab != null) Pages.Add(Tab.Page);
			Tab = CTab.GetTab("Journal");
			if (Tab != null) Pages.Add(Tab.Page);
			uc_Barcode.SetPages(Pages);
		}

		/// <summary>
		/// Returns false only when the user cancels the login dialog. With FastLogin and at least
		/// two words after the program on the command line, those words are used as user and
		/// password without any dialog. Otherwise the dialog repeats until the password checks or
		/// the user cancels.
		/// </summary>
		private bool ManageRightsTabs()
		{
			if (!CConfig.Login) return true;
			CManager cmanager = new CManager();
			cmanager.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
			// English texts for the login and change-password dialogs; in French the manager keeps
			// its own texts.
			if (!Local.French())
			{
				cmanager.Set(Local.Text((int)Local.GSM.USER), Local.Text((int)Local.GSM.PASSWORD), Local.Text((int)Local.GSM.CANCEL), Local.Text((int)Local.GSM.CHANGE), Local.Text((int)Local.GSM.LOGIN), Local.Text((int)Local.GSM.ERROR));
				cmanager.SetChanging(Local.Text((int)Local.GSM.NEW), Local.Text((int)Local.GSM.REPEAT), Local.Text((int)Local.GSM.BAD));
			}
			if (CConfig.Trace)
				CLog.Trace("Ligne de commande: " + Environment.CommandLine);
			string[] LongArg = Environment.CommandLine.Split(' ');
			if ((LongArg.Length > 2) && CConfig.FastLogin)
			{
				cmanager.SetUser(LongArg[1]);
				cmanager.SetPassword(LongArg[2]);
			}
			else
			{
				this.Text += " " + cmanager.GetUser();
				if (CConfig.Trace)
					CLog.Trace("User: " + cmanager.GetUser());
				bool Ok = cmanager.CheckPassword();
				// A ShowLogin result of 1 is the cancel case; on each failed check an error
				// message is shown and the dialog reopens.
				while (!Ok)
				{
					int Res = cmanager.ShowLogin();
					if (Res == 1)
					{
						m_Abort = true;
						return false;
					}
					Ok = cmanager.CheckPassword();
					if (!Ok)
						Local.MsgBox("Mot de passe incorrect", "Incorrect password");
					else
						F_Mother.m_Rights = cmanager.GetRights();
				}
			}
			// Copied to CConfig so other modules can read the logged-in user and rights.
			CConfig.LoginUser = cmanager.GetUser();
			CConfig.LoginRights = cmanager.GetRights();
			return true;
		}

		/// <summary>
		/// Pushes the rights mask to the controls that exist. UC_Planning takes them through a
		/// static call, whatever its tab state. It does nothing when login is off.
		/// </summary>
		private bool ManageRightsButtons()
		{
			if (!CConfig.Login) return true;
			if (uc_Tools != null) uc_Tools.SetRights(F_Mother.m_Rights);
			if (uc_Product != null) uc_Product.SetUser(CConfig.LoginUser);
			if (uc_Product != null) uc_Product.SetRights(F_Mother.m_Rights);
			if (uc_Supplier != null) uc_Supplier.SetRights(F_Mother.m_Rights);
			if (uc_Customer != null) uc_Customer.SetRights(F_Mother.m_Rights);
			if (uc_Project != null) uc_Project.SetRights(F_Mother.m_Rights);
			if (uc_Logbook != null) uc_Logbook.SetRights(F_Mother.m_Rights);
			if (uc_Carts != null) uc_Carts.SetRights(F_Mother.m_Rights);
			if (uc_Orders != null) uc_Orders.SetRights(F_Mother.m_Rights);
			UC_Planning.SetRights(F_Mother.m_Rights);
			return true;
		}

		private void Message(Button BT, int Num, int tooltip)
		{
			BT.Text = Local.Text(Num);
			m_TP.SetToolTip(BT, Local.Text(tooltip));
		}

		private void Message(CTab tab, int Num, int tooltip)
		{
			if (tab == null) return;
			Message((Button)tab.Button, Num, tooltip);
		}

		/// <summary>
		/// Applies the localized button text and tooltip to a tab. A PAGE value in the ini section
		/// named after the tab then overrides both the page and button text. Absent tabs are
		/// skipped.
		/// </summary>
		private void MyMessage(string Name, int button, int tooltip)
		{
			CTab tab = CTab.GetTab(Name);
			if (tab == null) return;
			Message(tab, button, tooltip);
			string Name2 = CConfig.GetValue(Name, "PAGE", null);
			if (Name2 != null)
			{
				tab.Page.Text = Name2;
				tab.Button.Text = Name2;
			}
		}

		/// <summary>
		/// English-mode texts. Each entry is skipped when its tab was not created.
		/// </summary>
		private void SetLocalTexts()
		{
			MyMessage("Produits", (int)Local.GSM.PRODUITS, (int)Local.GSM.TT_PRODUITS);
			MyMessage("Fournisseurs", (int)Local.GSM.FOURNISSEURS, (int)Local.GSM.TT_FOURNISSEURS);
			MyMessage("Journal", (int)Local.GSM.JOURNAL, (int)Local.GSM.JOURNAL);
			MyMessage("Inventaire", (int)Local.GSM.INVENTAIRE, (int)Local.GSM.TT_INVENTAIRE);
			MyMessage("Outils", (int)Local.GSM.OUTILS, (int)Local.GSM.TT_OUTILS);
			MyMessage("Emplacements", (int)Local.GSM.EMPLACEMENTS, (int)Local.GSM.TT_EMPLACEMENTS);
			buttonHelp.Text = Local.Text((int)Local.GSM.AIDER);
			ToolTip TT = FendatraDesign.MyToolTip();
			TT.SetToolTip(buttonHelp, "Please click here!");
			MyMessage("Clients", (int)Local.GSM.CLIENTS, (int)Local.GSM.TT_CLIENTS);
			MyMessage("Etiquettes", (int)Local.GSM.ETIQUETTES, (int)Local.GSM.TT_ETIQUETTES);
			MyMessage("Affaires", (int)Local.GSM.AFFAIRES, (int)Local.GSM.TT_AFFAIRES);
			MyMessage("Locations", (int)Local.GSM.LOCATIONS, (int)Local.GSM.LOCATIONS);
			MyMessage("Paniers", (int)Local.GSM.PANIERS, (int)Local.GSM.TT_PANIERS);
			MyMessage("Graphics", (int)Local.GSM.GRAPHIQUE, (int)Local.GSM.TT_GRAPHIQUE);
			MyMessage("Commandes", (int)Local.GSM.COMMANDES, (int)Local.GSM.TT_COMMANDES);
			MyMessage("WC", (int)Local.GSM.WOOCOMMERCE, (int)Local.GSM.TT_WOOCOMMERCE);
			MyMessage("Compositions", (int)Local.GSM.COMPOSITIONS, (int)Local.GSM.TT_COMPOSITIONS);
			MyMessage("Comptabilité", 627, 627);
		}

		private void FrenchToolTip(string Name, string Txt)
		{
			CTab tab = CTab.GetTab(Name);
			if (tab != null) m_TP.SetToolTip(tab.Button, Txt);
		}

		/// <summary>
		/// French tooltips, used when messages.txt is absent; the button texts keep their created
		/// values.
		/// </summary>
		private void SetFrenchToolTips()
		{
			FrenchToolTip("Produits", "Gestion des articles");
			FrenchToolTip("Fournisseurs", "Gestion des fournisseurs");
			FrenchToolTip("Journal", "Historique des mouvements");
			FrenchToolTip("Inventaire", "Gestion de l'inventaire");
			FrenchToolTip("Outils", "Configuration et paramétrage");
			FrenchToolTip("Emplacements", "Gestion des emplacements");
			m_TP.SetToolTip(buttonHelp, "Aide, documentation et support");
			FrenchToolTip("Clients", "Gestion des clients");
			FrenchToolTip("Etiquettes", "Gestion des etiquettes");
			FrenchToolTip("Affaires", "Gestion des affaires");
			FrenchToolTip("Locations", "Gestion des locations");
			FrenchToolTip("Paniers", "Gestion des paniers");
			FrenchToolTip("Graphics", "Visualiser les graphiques de stock");
			FrenchToolTip("Commandes", "Gestion des commandes fournisseurs");
			FrenchToolTip("WC", "Interface avec WooCommerce");
			FrenchToolTip("Compositions", "Gestion des compositions");
		}

		/// <summary>
		/// Dumps one table to CSV with ';' separators into Destination. After an error it shows the
		/// message and tries once more with ";NOSSL;" appended to the connection string.
		/// </summary>
		private void SaveMySQL(string Destination, string TableName)
		{
			int Res = ZentaLinDump.CopyTableToCsv(Destination, CConfig.Connection, TableName, ";");
			if (Res != 0)
			{
				MessageBox.Show(ZentaLinDump.Error());
				Res = ZentaLinDump.CopyTableToCsv(Destination, CConfig.Connection + ";NOSSL;", TableName, ";");
			}
		}

		/// <summary>
		/// Exports the eight listed tables, by default into the current directory.
		/// </summary>
		private void BackupWeb(string Dest = null)
		{
			if (Dest == null) Dest = Environment.CurrentDirectory;
			SaveMySQL(Dest, "t_produits");
			SaveMySQL(Dest, "t_journal");
			SaveMySQL(Dest, "t_societes");
			SaveMySQL(Dest, "t_contacts");
			SaveMySQL(Dest, "t_actions");
			SaveMySQL(Dest, "t_ventes");
			SaveMySQL(Dest, "t_bank");
			SaveMySQL(Dest, "t_expenses");
		}

		/// <summary>
		/// A destination containing ".xls" reloads every product ordered by reference and exports
		/// it as a spreadsheet. Any other destination asks for confirmation, then retries the file
		/// backup until it returns 0 or the user declines.
		/// </summary>
		private void BackupFile(string Destination)
		{
			if (!Tools.IsValidString(Destination)) return;
			if (Destination.Contains(".xls"))
			{
				uc_Product.RefreshFromDB("SELECT * FROM t_produits  ORDER BY reference");
				uc_Product.ExportExcel(Destination, 0);
			}
			else
			{
				if (!MainTools.ConfirmBackUp(this)) return;
				while (true)
				{
					int Res = UC_ToolsDB.DistantFileBackup(Destination);
					if (Res == 0)
					{
						Text += " sauvegardé";
						break;
					}
					MessageBox.Show("Erreurs pendant la sauvegarde vers " + Destination);
					bool Resume = Local.MyQuestion(this, "Nouvel essai", false);
					if (!Resume)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raises alarms at most once per calendar month. DernierMois.txt holds the month number,
		/// for example 3 in April triggers MakeAlarms and stores 4.
		/// </summary>
		private void AlarmValritix()
		{
			int LastPers = Persistant2.GetInt("DernierMois.txt");
			if (DateTime.Now.Month != LastPers)
			{
				if (uc_Tools == null) uc_Tools = new UC_Tools();
				uc_Tools.MakeAlarms();
				Persistant2.Set("DernierMois.txt", DateTime.Now.Month.ToString());
			}
		}

		/// <summary>
		/// Returns false when this half-day slot was already handled, so callers skip their
		/// cleanup. The first launch is marked by LastBackup.txt reading 0: it stores -1 instead of
		/// a slot, so the next launch sees -1 and shows help as the second run.
		/// </summary>
		private bool GestionQuotidienne()
		{
			if (CConfig.CUSTOM(CConfig.OEM.CAP_QUINZE))
			{
				MainTools.WelcomeMessage(m_GSM, this);
			}

			// This alarm block and the one after the backup both call MakeAlarms. In insertion
			// mode the month stamp written by the first block stops the second from running again;
			// in the other mode only this block raises them.
			if (CConfig.Alarms != 0)
			{
				if (uc_Tools == null) uc_Tools = new UC_Tools();
				if (CConfig.Synthese == CConfig.SynthesysLogbook.SYNTHESYS_INSERTION)
				{
					int LastPers = Persistant2.GetInt("DernierMois.txt");
					if (DateTime.Now.Month != LastPers)
					{
						uc_Tools.MakeAlarms();
						Persistant2.Set("DernierMois.txt", DateTime.Now.Month.ToString());
					}
				}
				else
				{
					uc_Tools.MakeAlarms();
				}
			}

			int Last = Persistant2.GetInt("LastBackup.txt");
			if (Last == -1)
				m_SecondRun = true;
			if (Last == 0)
			{
				m_FirstRun = true;
				Persistant2.Set("LastBackup.txt", "-1");
			}
			// Slot = day of year × 2, plus 1 from 13:00 on. For example, day 32 at 14:00 gives 65
			// and at 09:00 gives 64, so at most two runs a day pass this point.
			int Now = DateTime.Now.DayOfYear;
			Now *= 2;
			if (DateTime.Now.Hour > 12)
				Now++;
			if (Last == Now) return false;
			if (m_FirstRun)
				uc_Tools.userControlToolsConfig1.ButtonColorClick(1);
			else
				Persistant2.Set("LastBackup.txt", Now.ToString());
			// Access databases also get file copies; for other databases the tables are dumped to
			// the backup destination before the file backup.
			if (m_GSM.IsACCESS())
			{
				FendatraBackup.MakeCopies("GSM.mdb");
			}
			string Destination = CConfig.Sauvegarde;
			if (Tools.IsValidString(Destination))
			{
				if (!m_GSM.IsACCESS()) BackupWeb(Destination);
				BackupFile(Destination);
			}
			if (CConfig.Alarms != 0)
			{
				if (CConfig.Synthese == CConfig.SynthesysLogbook.SYNTHESYS_INSERTION)
				{
					int LastPers = Persistant2.GetInt("DernierMois.txt");
					if (DateTime.Now.Month != LastPers)
					{
						uc_Tools.MakeAlarms();
						Persistant2.Set("DernierMois.txt", DateTime.Now.Month.ToString());
					}
				}
			}
			// This variant checks rentals after the backup; it needs uc_Rental to have been
			// created in InitTabPage.
			if (CConfig.CUSTOM(CConfig.OEM.MIVIVAN_44))
			{
				uc_Rental.CheckRentals();
				MainTools.MivivanRentals();
			}
			return true;
		}

		/// <summary>
		/// Starts a repeating import timer whose interval comes from EVERWIN/TIME, default 60000
		/// ms; the Tag lets the tick handler check its source.
		/// </summary>
		private void EverWinImport()
		{
			int Ms = CConfig.GetIntValue("EVERWIN", "TIME", 60000);
			Timer tim = new Timer();
			tim.Tag = "EVERWIN";
			tim.Interval = Ms;
			tim.Tick += new EventHandler(EverWinTick);
			tim.Start();
		}

		public void EverWinTick(object sender, EventArgs e)
		{
			Timer T = (Timer)sender;
			if ((string)T.Tag == "EVERWIN")
			{
				Specifique_EVRAVIA.ImportEverWinEvravia(m_GSM);
			}
		}

		/// <summary>
		/// Accepts only non-empty names made of letters, digits and '_'. For example, "t_produits"
		/// passes, while "t_produits;x" or a name with a space fails.
		/// </summary>
		private static bool IsSqlName(string Name)
		{
			if (string.IsNullOrEmpty(Name)) return false;
			foreach (char C in Name)
			{
				if (!char.IsLetterOrDigit(C) && C != '_') return false;
			}
			return true;
		}

		/// <summary>
		/// Splits the whole command line, program path included, on spaces and colons and uses
		/// parts 2, 3 and 4 as table, key and value. Names go through IsSqlName and quotes in the
		/// value are doubled before the query is built. The Journal tab is opened for t_journal and
		/// the Products tab otherwise.
		/// </summary>
		private void AutoStart()
		{
			if (CConfig.AutoStart == 0) return;
			string[] LongArg = Environment.CommandLine.Split(' ', ':');
			if (LongArg.Length > 4)
			{
				string Table = LongArg[2];
				string Key = LongArg[3];
				string Value = LongArg[4];
				if (!IsSqlName(Table) || !IsSqlName(Key)) return;
				string Cmd = "SELECT * from " + Table + " WHERE " + Key + "='" + Value.Replace("'", "''") + "'";
				CTab.GetTab(Table == "t_journal" ? "Journal" : "Produits")?.Button.PerformClick();
				if (Table == "t_journal")
					uc_Logbook.RefreshFromDB(Cmd);
				else
					uc_Product.RefreshFromDB(Cmd);
			}
		}

		/// <summary>
		/// Only records the last window state; the layout work is done in the SizeChanged handler.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			if (WindowState == LastWindowState) return;
			LastWindowState = WindowState;
		}

		/// <summary>
		/// Clicking the login label or the logo picture calls FendatraProcess.Suicide with 2000 and
		/// then exits the application.
		/// </summary>
		private void labelLogin_Click(object sender, EventArgs e)
		{
			FendatraProcess.Suicide(this, "GSM", 2000);
			Application.Exit();
		}

		private void pictureBoxLogo_Click(object sender, EventArgs e)
		{
			FendatraProcess.Suicide(this, "GSM", 2000);
			Application.Exit();
		}

		/// <summary>
		/// Launches the stock at a combo index. A returned Pid of 0 exits this application, and
		/// callers treat a result of 0 as handled.
		/// </summary>
		private int ChangeBase(int index, string str = null)
		{
			int Pid = m_Stocks[index].Launch(str);
			if (Pid == 0) Application.Exit();
			return Pid;
		}
		/// <summary>
		/// Looks up the typed text as a combo entry prefix; 1 means no match, so the caller tries
		/// its next option.
		/// </summary>
		private int ChangeBase2(string target, string badge = null)
		{
			int index = comboBoxBase.FindString(target);
			return (index >= 0) ? ChangeBase(index, badge) : 1;
		}

		private void comboBoxBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80))
			{
				string Target = comboBoxBase.Text.Replace("Alerte sur l'affaire ", "");
				Tools.Launcher("Obdero.exe", "!" + Target);
			}
			else
			{
				// Skipped while the combo is being filled; for the OBDERO customer the text is
				// passed to an external program instead of switching stocks.
				if (m_InitMultistock) return;
				if (CConfig.CUSTOM(CConfig.OEM.OBLAZA_BUSINESSOBJECTS))
				{
					if (ChangeOBLAZA(comboBoxBase.Text) == 0) return;
				}
				int Pid = m_Stocks[comboBoxBase.SelectedIndex].Launch();
				if (Pid == 0) Application.Exit();
			}
		}

		/// <summary>
		/// Opens help with the window and button colours and the current language; it is also shown
		/// on the second launch.
		/// </summary>
		public static void ButtonHelp()
		{
			GsmHelp.Show2(CConfig.DesignColorWindow, CConfig.DesignColorButton, Local.IsFrench());
		}

		private void ButtonHelp(object sender, EventArgs e)
		{
			ButtonHelp();
		}

		/// <summary>
		/// With Control held, deletes version5.txt and calls FendatraProcess.Suicide before showing
		/// help as usual.
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (Tools.ControlKeyPressed())
			{
				File.Delete("version5.txt");
				FendatraProcess.Suicide(this, "GSM", 2000);
			}
			ButtonHelp(sender, e);
		}

		/// <summary>
		/// Only on the first launch, reminds the user in both languages to put a shortcut on the
		/// desktop.
		/// </summary>
		private void Form1_Closing(object sender, EventArgs e)
		{
			if (!m_FirstRun) return;
			string TX = "Créez un raccourci vers ";
			TX += Environment.CurrentDirectory;
			TX += "\\GSM.exe\r\net copiez le sur le bureau pour relancer GSM la prochaine fois";
			string EN = "Create a shortcut to ";
			EN += Environment.CurrentDirectory;
			EN += "\\SIM.exe\r\nand copy it to your desktop to restart SIM next time";
			Local.MsgBox(TX, EN);
		}

		/// <summary>
		/// Turns a badge into a stock name through MainTools and shows both. It launches that stock
		/// with the badge as argument, returning 1 when no name or no combo entry matches.
		/// </summary>
		private int ChangeOBLAZA(string badge)
		{
			string Result = MainTools.OBLAZAGetStockFromBadge(badge);
			MessageBox.Show("Badge: " + badge + " Cible: " + Result);
			if (Result != null)
			{
				int index = comboBoxBase.FindString(Result);
				return (index >= 0) ? ChangeBase(index, badge) : 1;
			}
			return 1;
		}

		private void comboBoxBase_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) return;
			comboBoxBase.Text = MainTools.NumKeys(comboBoxBase.Text);
			// Enter first tries the typed text as a stock name, then for OBLAZA as a badge, and
			// otherwise reports it as unknown.
			if (ChangeBase2(comboBoxBase.Text) == 0) return;
			if (CConfig.CUSTOM(CConfig.OEM.OBLAZA_BUSINESSOBJECTS))
			{
				if (ChangeOBLAZA(comboBoxBase.Text) == 0) return;
			}
			MessageBox.Show("Inconnu");
		}

		/// <summary>
		/// Manual window drag: down stores the offset inside the form, move places the form at
		/// cursor minus offset. For example, down at (40,10) and the cursor at screen (500,300)
		/// puts the form at (460,290).
		/// </summary>
		private void MainForm5_MouseDown(object sender, MouseEventArgs e)
		{
			m_Moving = true;
			m_StartPoint = new Point(e.X, e.Y);
		}

		private void MainForm5_MouseUp(object sender, MouseEventArgs e)
		{
			m_Moving = false;
		}

		private void MainForm5_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_Moving) return;
			Point Curr = PointToScreen(e.Location);
			Location = new Point(Curr.X - m_StartPoint.X, Curr.Y - m_StartPoint.Y);
		}

		/// <summary>
		/// Fixes the header height at 30 and the button panel width at 175. It moves the logo,
		/// stock combo and version label into the header and applies the panel colour.
		/// </summary>
		private void InitStyle(int H, int W)
		{
			int Height = 30;
			int Width = 175;
			panelControlButtons.Dock = DockStyle.Left;
			panelTopHeader.Dock = DockStyle.Top;
			panelTopHeader.Height = Height;
			panelControlButtons.Width = Width;
			labelTabName.BackColor = CConfig.DesignColorPanel;
			pictureBoxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			panelTopHeader.Controls.Add(pictureBoxLogo);
			comboBoxBase.Dock = DockStyle.Left;
			panelTopHeader.Controls.Add(comboBoxBase);
			labelCopyrightVersion.Dock = DockStyle.Left;
			labelCopyrightVersion.Height = panelTopHeader.Height;
			labelCopyrightVersion.Width = 250;
			panelTopHeader.Controls.Add(labelCopyrightVersion);
			FendatraDesign.ChangePanelColor(panelControlButtons, CConfig.DesignColorPanel);
			FendatraDesign.ChangePanelColor(panelTopHeader, CConfig.DesignColorPanel);
			FendatraDesign.ResetAllControlsForeColor(panelTopHeader);
		}

		/// <summary>
		/// English mode only. Texts shorter than 3 characters are left alone, texts longer than 12
		/// get a font one point smaller, and texts with no space in their first two characters get
		/// three leading spaces, so "Suppliers" becomes "   Suppliers".
		/// </summary>
		private void SetTextButton()
		{
			foreach (Control C in panelControlButtons.Controls)
			{
				string Text = C.Text;
				if (Text.Length < 3) continue;
				if (Text.Length > 12)
				{
					C.Font = new System.Drawing.Font(C.Font.Name, C.Font.Size - 1, C.Font.Style); ;
				}
				if (!Text.Substring(0, 2).Contains(" ")) C.Text = "   " + Text;
			}
		}
		/// <summary>
		/// Called after the tab buttons are in the panel, so the logo is docked at the top and help
		/// at the bottom of them. DisplayLogoLogin runs after the logo text is set, because a login
		/// image clears that text.
		/// </summary>
		private void AddSpecialButtons()
		{
			SetMinMaxCloseButtons();
			if (!Local.French()) SetTextButton();

			CButton.SetButtonStyle(buttonLogoFendatra, "GSM");
			buttonLogoFendatra.Font = new System.Drawing.Font("Bauhaus 93", 25f, FontStyle.Regular);
			buttonLogoFendatra.Text = Local.Text("  GSM", "  SIM");
			buttonLogoFendatra.Dock = DockStyle.Top;
			panelControlButtons.Controls.Add(buttonLogoFendatra);
			DisplayLogoLogin();

			CButton.SetButtonStyle(buttonHelp, "AIDE");
			// The help image is inverted in the light theme, while the window buttons are inverted
			// in the dark theme.
			if (!m_DarkTheme) buttonHelp.Image = FendatraDesign.InvertImageColor(buttonHelp.Image);
			buttonHelp.Text = Local.Text("   Aide", "   Help");
			buttonHelp.Dock = DockStyle.Bottom;
			buttonHelp.Padding = new Padding(20, 0, 0, 0);
			panelControlButtons.Controls.Add(buttonHelp);
		}

		/// <summary>
		/// Dark theme inverts the icon; only the close button turns red on hover. Each button is
		/// docked right and 50 pixels wide.
		/// </summary>
		private void FormatMinMaxCloseButton(Button myButton)
		{
			if (m_DarkTheme) myButton.Image = FendatraDesign.InvertImageColor(myButton.Image);
			myButton.FlatAppearance.BorderSize = 0;
			if (myButton == buttonClose)
				myButton.FlatAppearance.MouseOverBackColor = Color.Red;
			myButton.Dock = DockStyle.Right;
			myButton.Width = 50;
		}

		private void SetMinMaxCloseButtons()
		{
			FormatMinMaxCloseButton(buttonReduce);
			FormatMinMaxCloseButton(buttonClose);
			FormatMinMaxCloseButton(buttonMinimize);
			panelTopHeader.Controls.Add(buttonReduce);
			panelTopHeader.Controls.Add(buttonMinimize);
			panelTopHeader.Controls.Add(buttonClose);
		}

		/// <summary>
		/// The content panel fills the area right of the button panel and below the header. For
		/// example, a 1280×800 form with a 175 side panel and 30 header gives 1105×770 at (175,30).
		/// The logo sits 180 pixels left of the maximize button, and the tab title is centred 60
		/// pixels left of the middle.
		/// </summary>
		private void MyResize()
		{
			int Height = this.Height;
			int Width = this.Width;
			panelDisplayContent.Size = new Size((Width - panelControlButtons.Width), Height - panelTopHeader.Height);
			panelDisplayContent.Location = new Point(panelControlButtons.Width, panelTopHeader.Height);
			pictureBoxLogo.Location = new Point(buttonMinimize.Location.X - 180, 0);
			labelTabName.Location = new Point((panelTopHeader.Width - labelTabName.Width) / 2 - 60, (panelTopHeader.Height - labelTabName.Height) / 2);
			pictureBoxLogo.Location = new Point(pictureBoxLogo.Location.X, (panelTopHeader.Height - pictureBoxLogo.Height) / 2 + 1);
			if (Height == m_H && Width == m_W) return;
			m_H = Height;
			m_W = Width;
		}

		/// <summary>
		/// Skipped while the form is hidden; otherwise it lays out again and lets the shown tab
		/// redraw into the new content size.
		/// </summary>
		private void MainForm5_SizeChanged(object sender, EventArgs e)
		{
			if (!this.Visible) return;
			MyResize();
			if (m_CurrentUC != null)
				m_CurrentUC.RefreshAll(panelDisplayContent);
		}

		/// <summary>
		/// Delegate set on every tab button in MainForm_Load; it records the shown control and puts
		/// its text in the header.
		/// </summary>
		private void TabChanged(UC_Mother uc, string text)
		{
			m_CurrentUC = uc;
			labelTabName.Text = text;
			uc.RefreshAll(panelDisplayContent);
		}

		/// <summary>
		/// Runs after the constructor. When the constructor set m_Abort it exits right after adding
		/// the buttons; otherwise it styles, sizes and opens a tab.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			MainTools.RemoteSettings(m_GSM);

			if (CConfig.Program != null)
			{
				labelCopyrightVersion.Text = CConfig.Program;
				ShowIcon = false;
			}
			else
			{
				labelCopyrightVersion.Text = "Version " + CConfig.VERSION + "  " + labelCopyrightVersion.Text;
			}
			CTab tab = null;
			// Adds the tab buttons in reverse of m_Tabs order and wires each to TabChanged.
			for (int i = 0; i < CTab.m_Tabs.Count; i++)
			{
				int j = CTab.m_Tabs.Count - i - 1;
				tab = CTab.m_Tabs[j];
				if (tab != null)
				{
					tab.Button.SetDelegate(TabChanged);
					panelControlButtons.Controls.Add(tab.Button);
				}
			}
			AddSpecialButtons();
			if (CConfig.WebServer == 1)
			{
				Tools.Launcher("FendatraWebServer.exe", true);
			}
			if (m_Abort)
			{
				CLog.Exit();
				Application.Exit();
				Close();
			}
			else
			{
				// The texture is loaded from a temp copy because a Bitmap keeps its source file
				// open, so Texture.jpg itself stays free.
				if (File.Exists(".\\Texture.jpg"))
				{
					string NewName = FendatraFile.GetTempName("TEXTURE");
					File.Copy(".\\Texture.jpg", NewName);
					this.BackgroundImage = new Bitmap(NewName);
				}
				// The window starts in Normal state, so this call maximizes it to the working area
				// before the header and content are laid out.
				BigSize();
				InitStyle(Height, Width);
				MyResize();
				// Reopens the last tab saved by name, or Products when none is (v4 stores an index).
				string Pos = Persistant2.Get("TabPosition.txt");
				if (!Tools.IsValidString(Pos) || CTab.GetTab(Pos) == null) Pos = "Produits";
				CTab tab2 = CTab.GetTab(Pos);
				if (tab2 != null)
				{
					tab2.Button.PerformClick();
				}
				// After the last page is shown, so that its refresh does not replace the query.
				AutoStart();
				if (m_SecondRun)
				{
					ButtonHelp();
					m_SecondRun = false;
				}
				if (CConfig.CUSTOM(CConfig.OEM.EVERWIN))
				{
					EverWinImport();
				}
				CheckAndCreateTables();
			}
		}

		/// <summary>
		/// Opens the database only for this check: it creates t_sousstocks when substocks are
		/// configured, fills it and closes again.
		/// </summary>
		private void CheckAndCreateTables()
		{
			m_GSM.Open();
			if (CConfig.SubstocksTable)
			{
				m_GSM.CreateTableIfNotExists("t_sousstocks");
				// Created on demand, as for the alarms, when the Tools tab was not built for this user.
				if (uc_Tools == null) uc_Tools = new UC_Tools();
				uc_Tools.UpdateSubstockTable();
			}
			m_GSM.Close();
		}

		/// <summary>
		/// Asks the restart question; on yes, calls FendatraProcess.Suicide with 2000 and exits.
		/// </summary>
		private void buttonLogoFendatra_Click(object sender, EventArgs e)
		{
			bool doit = Local.MyQuestion(this, Local.Text("Voulez-vous redémarrer le logiciel ?", "Do you want to restart ?"), true);
			if (!doit) return;
			FendatraProcess.Suicide(this, "GSM", 2000);
			Application.Exit();
		}

		/// <summary>
		/// Toggles between maximized and normal state. Maximizing first caps MaximumSize to the
		/// screen's working area; restoring goes back to m_SmallSize.
		/// </summary>
		private void BigSize()
		{
			if (this.WindowState == FormWindowState.Normal)
			{
				Rectangle rect = Screen.GetWorkingArea(this);
				this.MaximumSize = new Size(rect.Width, rect.Height);
				this.WindowState = FormWindowState.Maximized;
			}
			else
			{
				this.WindowState = FormWindowState.Normal;
				Size = m_SmallSize;
			}
		}

		/// <summary>
		/// A left-button move on the header starts a native caption drag: ReleaseCapture frees the
		/// mouse, then the message hands the drag to Windows.
		/// </summary>
		private void panelTopHeader_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (Type.GetType("Mono.Runtime") != null)
				{
					// user32 is Windows only: under Mono the window's own drag moves it.
					if (!m_Moving) MainForm5_MouseDown(sender, e);
					MainForm5_MouseMove(sender, e);
					return;
				}
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
		}

		private void buttonReduce_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// With Control held, shows a day count instead of closing; on day 300 of the year this
		/// shows "-22 days". Otherwise the shown tab handles the close, with an update path for one
		/// variant, and the application exits directly only when no tab was ever shown.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			if (Tools.ControlKeyPressed())
			{
				DateTime JJJJ = DateTime.Now;
				int Val = JJJJ.DayOfYear;
				Val -= 278;
				MessageBox.Show((-Val).ToString() + " days");
			}
			else if (m_CurrentUC != null)
			{
				if (CConfig.CUSTOM(CConfig.OEM.CAP_QUINZE))
				{
					var Dest = CConfig.GetValue("UPDATE", "PATHEXE");
					m_CurrentUC.MyClose(Dest, this);
				}
				else
					m_CurrentUC.MyClose(this);
			}
			else
				Application.Exit();
		}

		private void buttonMinimize_Click(object sender, EventArgs e)
		{
			BigSize();
		}

		private void buttonHelp_MouseLeave(object sender, EventArgs e)
		{
			buttonHelp.BackColor = panelControlButtons.BackColor;
		}

		/// <summary>
		/// An alpha of 1 gives a nearly transparent version of the panel colour while hovering;
		/// leaving restores the opaque colour.
		/// </summary>
		private void buttonHelp_MouseEnter(object sender, EventArgs e)
		{
			buttonHelp.BackColor = Color.FromArgb(1, panelControlButtons.BackColor);
		}

		private void buttonLogoFendatra_MouseEnter(object sender, EventArgs e)
		{
			buttonLogoFendatra.BackColor = Color.FromArgb(1, panelControlButtons.BackColor);
		}

		private void buttonLogoFendatra_MouseLeave(object sender, EventArgs e)
		{
			buttonLogoFendatra.BackColor = panelControlButtons.BackColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. The form has no border, which is why the
		/// header provides dragging and the three window buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(MainForm5));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.labelLogin = new System.Windows.Forms.Label();
			this.comboBoxBase = new System.Windows.Forms.ComboBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.panelDisplayContent = new System.Windows.Forms.Panel();
			this.labelCopyrightVersion = new System.Windows.Forms.Label();
			this.panelTopHeader = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonMinimize = new System.Windows.Forms.Button();
			this.labelTabName = new System.Windows.Forms.Label();
			this.buttonReduce = new System.Windows.Forms.Button();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.buttonLogoFendatra = new System.Windows.Forms.Button();
			this.panelControlButtons = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.panelTopHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.panelControlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// labelLogin
			// 
			this.labelLogin.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelLogin.AutoSize = true;
			this.labelLogin.Location = new System.Drawing.Point(3742, 57);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(45, 19);
			this.labelLogin.TabIndex = 8;
			this.labelLogin.Text = "Login";
			this.labelLogin.Click += new System.EventHandler(this.labelLogin_Click);
			// 
			// comboBoxBase
			// 
			this.comboBoxBase.FormattingEnabled = true;
			this.comboBoxBase.Location = new System.Drawing.Point(195, 45);
			this.comboBoxBase.Name = "comboBoxBase";
			this.comboBoxBase.Size = new System.Drawing.Size(119, 25);
			this.comboBoxBase.TabIndex = 10;
			this.comboBoxBase.SelectedIndexChanged += new System.EventHandler(this.comboBoxBase_SelectedIndexChanged);
			this.comboBoxBase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxBase_KeyUp);
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.HotTrack;
			this.buttonHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHelp.FlatAppearance.BorderSize = 0;
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonHelp.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonHelp.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonHelp.Location = new System.Drawing.Point(21, 146);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(137, 44);
			this.buttonHelp.TabIndex = 12;
			this.buttonHelp.Text = "Aide";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseEnter += new System.EventHandler(this.buttonHelp_MouseEnter);
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			// 
			// panelDisplayContent
			// 
			this.panelDisplayContent.Location = new System.Drawing.Point(310, 192);
			this.panelDisplayContent.Margin = new System.Windows.Forms.Padding(2);
			this.panelDisplayContent.Name = "panelDisplayContent";
			this.panelDisplayContent.Size = new System.Drawing.Size(886, 364);
			this.panelDisplayContent.TabIndex = 14;
			// 
			// labelCopyrightVersion
			// 
			this.labelCopyrightVersion.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCopyrightVersion.ForeColor = System.Drawing.Color.White;
			this.labelCopyrightVersion.Location = new System.Drawing.Point(23, 47);
			this.labelCopyrightVersion.Name = "labelCopyrightVersion";
			this.labelCopyrightVersion.Size = new System.Drawing.Size(147, 17);
			this.labelCopyrightVersion.TabIndex = 18;
			this.labelCopyrightVersion.Text = "Copyright © Fendatra-Software 2023";
			this.labelCopyrightVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelTopHeader
			// 
			this.panelTopHeader.BackColor = System.Drawing.Color.Transparent;
			this.panelTopHeader.Controls.Add(this.buttonClose);
			this.panelTopHeader.Controls.Add(this.comboBoxBase);
			this.panelTopHeader.Controls.Add(this.buttonMinimize);
			this.panelTopHeader.Controls.Add(this.labelTabName);
			this.panelTopHeader.Controls.Add(this.labelCopyrightVersion);
			this.panelTopHeader.Controls.Add(this.buttonReduce);
			this.panelTopHeader.Controls.Add(this.pictureBoxLogo);
			this.panelTopHeader.ForeColor = System.Drawing.Color.White;
			this.panelTopHeader.Location = new System.Drawing.Point(319, 26);
			this.panelTopHeader.Name = "panelTopHeader";
			this.panelTopHeader.Size = new System.Drawing.Size(841, 114);
			this.panelTopHeader.TabIndex = 0;
			this.panelTopHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTopHeader_MouseMove);
			this.panelTopHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm5_MouseUp);
			// 
			// buttonClose
			// 
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.Location = new System.Drawing.Point(787, 39);
			this.buttonClose.Margin = new System.Windows.Forms.Padding(2);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(44, 51);
			this.buttonClose.TabIndex = 25;
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonMinimize
			// 
			this.buttonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("buttonMinimize.Image")));
			this.buttonMinimize.Location = new System.Drawing.Point(729, 39);
			this.buttonMinimize.Margin = new System.Windows.Forms.Padding(2);
			this.buttonMinimize.Name = "buttonMinimize";
			this.buttonMinimize.Size = new System.Drawing.Size(44, 51);
			this.buttonMinimize.TabIndex = 26;
			this.buttonMinimize.UseVisualStyleBackColor = true;
			this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
			// 
			// labelTabName
			// 
			this.labelTabName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.labelTabName.AutoSize = true;
			this.labelTabName.BackColor = System.Drawing.Color.Black;
			this.labelTabName.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTabName.ForeColor = System.Drawing.Color.Black;
			this.labelTabName.Location = new System.Drawing.Point(375, 45);
			this.labelTabName.Name = "labelTabName";
			this.labelTabName.Size = new System.Drawing.Size(15, 23);
			this.labelTabName.TabIndex = 18;
			this.labelTabName.Text = " ";
			this.labelTabName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonReduce
			// 
			this.buttonReduce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReduce.Image = ((System.Drawing.Image)(resources.GetObject("buttonReduce.Image")));
			this.buttonReduce.Location = new System.Drawing.Point(673, 39);
			this.buttonReduce.Margin = new System.Windows.Forms.Padding(2);
			this.buttonReduce.Name = "buttonReduce";
			this.buttonReduce.Size = new System.Drawing.Size(44, 51);
			this.buttonReduce.TabIndex = 24;
			this.buttonReduce.UseVisualStyleBackColor = true;
			this.buttonReduce.Click += new System.EventHandler(this.buttonReduce_Click);
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.Location = new System.Drawing.Point(491, 39);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(101, 43);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLogo.TabIndex = 9;
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
			// 
			// buttonLogoFendatra
			// 
			this.buttonLogoFendatra.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonLogoFendatra.FlatAppearance.BorderSize = 0;
			this.buttonLogoFendatra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLogoFendatra.Font = new System.Drawing.Font("Bauhaus 93", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonLogoFendatra.ForeColor = System.Drawing.Color.White;
			this.buttonLogoFendatra.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogoFendatra.Image")));
			this.buttonLogoFendatra.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonLogoFendatra.Location = new System.Drawing.Point(28, 17);
			this.buttonLogoFendatra.Name = "buttonLogoFendatra";
			this.buttonLogoFendatra.Size = new System.Drawing.Size(142, 44);
			this.buttonLogoFendatra.TabIndex = 18;
			this.buttonLogoFendatra.Text = "    GSM";
			this.buttonLogoFendatra.Click += new System.EventHandler(this.buttonLogoFendatra_Click);
			this.buttonLogoFendatra.MouseEnter += new System.EventHandler(this.buttonLogoFendatra_MouseEnter);
			this.buttonLogoFendatra.MouseLeave += new System.EventHandler(this.buttonLogoFendatra_MouseLeave);
			// 
			// panelControlButtons
			// 
			this.panelControlButtons.AutoScroll = true;
			this.panelControlButtons.BackColor = System.Drawing.SystemColors.Control;
			this.panelControlButtons.Controls.Add(this.buttonLogoFendatra);
			this.panelControlButtons.Controls.Add(this.buttonHelp);
			this.panelControlButtons.Location = new System.Drawing.Point(8, 26);
			this.panelControlButtons.Margin = new System.Windows.Forms.Padding(2);
			this.panelControlButtons.Name = "panelControlButtons";
			this.panelControlButtons.Size = new System.Drawing.Size(223, 598);
			this.panelControlButtons.TabIndex = 13;
			// 
			// MainForm5
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.ClientSize = new System.Drawing.Size(1241, 582);
			this.Controls.Add(this.panelTopHeader);
			this.Controls.Add(this.panelControlButtons);
			this.Controls.Add(this.panelDisplayContent);
			this.Controls.Add(this.labelLogin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MainForm5";
			this.Text = "GSM";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.SizeChanged += new System.EventHandler(this.MainForm5_SizeChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm5_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm5_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm5_MouseUp);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.panelTopHeader.ResumeLayout(false);
			this.panelTopHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.panelControlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
