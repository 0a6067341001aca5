/*
 * The main window of the stock program. The constructor reads GSM.ini, builds the tab pages the
 * configuration enables, optionally runs a login that sets rights and removes tabs, and then runs
 * the once-a-day tasks. Load applies remote settings, the background texture, child sizing and the
 * command-line search. m_Abort carries a refusal or cancel from the constructor to Load, which
 * then exits. The base combo box either switches to another stock installation through the
 * m_Stocks entries read from multistock.ini, or, for VALVIRA, lists open alerts that launch
 * Obdero.exe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using IxroZa;
using TelneRo;

using CConfig = TelneRo.CConfig;
using CContactGSM = IxroZa.CContactGSM;
using CManager = TelneRo.CManager;
using CStarter = TelneRo.CStarter;
using ObderoOld = OBDERO.LibObdero;
using ObderoNew = OBDERO.CAffaire;

namespace GSM
{
	public partial class MainForm : F_Mother
	{
		/// <summary>
		/// Logo candidates are checked in this order. A later existing file overrides an earlier
		/// one, so png wins over jpg, and jpg wins over gif.
		/// </summary>
		private const string LOGIN_FILE1 = ".\\login.gif";
		private const string LOGIN_FILE2 = ".\\login.jpg";
		private const string LOGIN_FILE3 = ".\\login.png";
		/// <summary>
		/// Stays 0 unless the interactive password loop in ManageRights succeeds. The fast-login
		/// path passes 0 to every user control.
		/// </summary>
		private uint m_Rights = 0;
		/// <summary>
		/// Set when the user refuses to continue without GSM.ini or cancels the login dialog.
		/// Closing from inside the constructor is not enough, so MainForm_Load checks this flag and
		/// exits.
		/// </summary>
		private bool m_Abort = false;
		/// <summary>
		/// True only while InitComboMultiStock fills the combo. comboBoxBase_SelectedIndexChanged
		/// returns early while it is set, so setting the current stock's text does not relaunch
		/// anything.
		/// </summary>
		private bool m_InitMultistock = false;
		/// <summary>
		/// Slot n must match combo item n, because ChangeBase and the selection handler index this
		/// array with the combo's index. InitComboMultiStock fills at most 20 of the 30 slots.
		/// </summary>
		private CStarter[] m_Stocks = new CStarter[30];
		private LibGSM m_GSM = new LibGSM();
		/// <summary>
		/// True when DernierJour.txt read as 0, meaning no previous day was stored. It triggers the
		/// manual and settings screen on startup and the shortcut message on closing.
		/// </summary>
		private bool m_FirstRun = false;
		public static UC_Mother m_uc_selected;
		/// <summary>
		/// The designer size of tabControl1, taken in the constructor. It is restored whenever the
		/// window returns to Normal.
		/// </summary>
		private System.Drawing.Size m_SmallWindow = new System.Drawing.Size(0, 0);
		/// <summary>
		/// InitTabPage replaces this instance with UC_BarCode100 or UC_BarCode2. The constructor
		/// calls SetPages afterwards, so the replacement receives the page list.
		/// </summary>
		private UC_BarCode uc_Barcode = new UC_BarCode();
		private UC_Budget uc_Budget = new UC_Budget();
		private UC_Carts uc_Carts = new UC_Carts();
		private UC_Compositions uc_Compositions = new UC_Compositions();
		private UC_Customer uc_Customer = new UC_Customer();
		private UC_Documents uc_Documents = new UC_Documents();
		private UC_Graphics uc_Graphics = new UC_Graphics();
		private UC_Inventory uc_Inventory = new UC_Inventory();
		private UC_Jobs uc_Jobs = new UC_Jobs();
		private UC_Logbook uc_Logbook = new UC_Logbook();
		private UC_Machines uc_Machines = new UC_Machines();
		private UC_Messagerie uc_Messages = new UC_Messagerie();
		private UC_Operations uc_Operations = new UC_Operations();
		private UC_Orders uc_Orders = new UC_Orders();
		private UC_Places uc_Places = new UC_Places();
		private UC_Planning uc_Planning = new UC_Planning();
		private UC_Products uc_Product = new UC_Products();
		private UC_Projects uc_Project = new UC_Projects();
		/// <summary>
		/// Two rental controls exist. uc_Rental is only used for CheckRentals in the daily tasks,
		/// while uc_Rentals is the one hosted in the Locations tab.
		/// </summary>
		private UC_Rental uc_Rental = new UC_Rental();
		private UC_Rental uc_Rentals = new UC_Rental();
		private UC_Supplier uc_Supplier = new UC_Supplier();
		private UC_Techs uc_Techs = new UC_Techs();
		private UC_Tools uc_Tools = new UC_Tools();
		private UC_WC uc_WC = new UC_WC();
		private UC_Prestashop uc_Presta = new UC_Prestashop();
		private string m_LastTab = "";

		#region Init
		public MainForm()
		{
			// Nogo records whether GSM.ini is absent before the configuration is opened below.
			CConfig.Nogo = !File.Exists("GSM.ini");
			InitializeComponent();
			this.ControlBox = true;
			this.MinimizeBox = true;
			this.MaximizeBox = true;
			CConfig.VERSION = CConfig.VERSION.Replace("5.", "4.");
			// A non-zero result means the parameter file could not be opened; the user may
			// continue with defaults or abort.
			int retour = CConfig.Open(".\\GSM.ini");
			Text = CConfig.VERSION + " Copyright Fendatra 2023";
			this.panelControlButtons.Visible = false;
			this.panelDisplayContent.Visible = false;


			if (retour != 0)
			{
				string mess = "Parameter file is missing in " + Environment.CurrentDirectory;
				mess += "\r\nDo you want to continue";
 				bool out_ = Local.MyQuestion(this, mess);
    			if (!out_)
				{
					// Application.Exit does not stop this constructor, so the rest of the setup
					// still runs; m_Abort makes Load finish the shutdown.
					m_Abort = true;
					CLog.Exit();
					Application.Exit();
				}
			}
			// Captured right after InitializeComponent, before any resize changes the tab control.
			m_SmallWindow = tabControl1.Size;
			InitTabPage();
			// English is the default. The presence of messages.txt switches to French and relabels
			// tabs, which must happen after InitTabPage because SetLocalTexts looks tabs up by
			// name.
			Local.SetLocal((int)Local.Language.ENGLISH);
			if (File.Exists(".\\messages.txt"))
			{
				Local.SetLocal((int)Local.Language.FRENCH);
				SetLocalTexts();
				Text = Text.Replace("GSM", "SIM");
			}

			// Only pages that InitTabPage actually created are handed to the label control; a
			// disabled tab makes GetTab return null and is skipped.
			List<TabPage> pages = new List<TabPage>();
			CTab MyTab;
			MyTab = CTab.GetTab("Produits");
			if (MyTab != null) pages.Add(MyTab.Page);
			MyTab = CTab.GetTab("Fournisseurs");
			if (MyTab != null) pages.Add(MyTab.Page);
			MyTab = CTab.GetTab("Clients");
			if (MyTab != null) pages.Add(MyTab.Page);
			MyTab = CTab.GetTab("Affaires");
			if (MyTab != null) pages.Add(MyTab.Page);
			MyTab = CTab.GetTab("Techs");
			if (MyTab != null) pages.Add(MyTab.Page);
			uc_Barcode.SetPages(pages);

			// In multi-stock mode, the combo first shows the name of the current folder until
			// InitComboMultiStock adds the configured stocks.
			if (CConfig.MultiStocks == false) comboBoxBase.Visible = false;
			else comboBoxBase.Text = System.IO.Path.GetFileName(System.Environment.CurrentDirectory);

			if (CConfig.Login)
			{
				if (CConfig.Trace) CLog.Trace("GSM Option login");
				// A failed or cancelled login closes the form, and the return skips all remaining
				// setup.
				if (!ManageRights())
				{
					this.Close();
					return;
				}
			}
			else CConfig.LoginUser = System.Environment.MachineName;
			if (CConfig.CUSTOM(CConfig.OEM.SELLETOR)) this.Text += " Badge " + CConfig.LoginUser;
			// Restores the tab saved by tabControl1_SelectedIndexChanged. That handler fires again
			// here and writes the same index back.
			tabControl1.SelectedIndex = Persistant2.GetInt("TabPosition.txt");
			bool FirstRun = GestionQuotidienne();

			string file = null;
			if (System.IO.File.Exists(LOGIN_FILE1)) file = LOGIN_FILE1;
			if (System.IO.File.Exists(LOGIN_FILE2)) file = LOGIN_FILE2;
			if (System.IO.File.Exists(LOGIN_FILE3)) file = LOGIN_FILE3;
			if (file != null)
			{
				labelLogin.Visible = false;
				pictureBoxLogo.Image = Image.FromFile(file);
			}
			else pictureBoxLogo.Visible = false;

			// Overrides the visibility set above: the login label shows only when login is
			// configured and no logo image was found.
			labelLogin.Visible = CConfig.Login && !pictureBoxLogo.Visible;

			// The products control uses this callback to switch tabs, for example to open
			// Commandes on a supplier.
			uc_Product.SetCallBack(new UC_Products.MyDelegate(ChangeMyTab));
			
			// Filled only if still empty, because the badge login in OBLAZASpecialLogin may
			// already have loaded the stocks.
			if (CConfig.MultiStocks && comboBoxBase.Items.Count == 0) InitComboMultiStock();
			CLog.Start();
		}
		#endregion
		#region Obdero
		/// <summary>
		/// Rebuilds the combo as an alert list from t_alertes, hiding it when there are none. Each
		/// alert is looked up with its own Open and Close, and the Open result goes to Error.
		/// Alerts whose affaire status contains Archive or Attente are skipped. An alert with no
		/// affaire found is still listed. The combo turns red once any alert is added.
		/// </summary>
		public void initOBDERO()
		{
			CLog.Trace("initOBDERO1");
			comboBoxBase.Items.Clear();
			m_GSM.Open();
			List<string> list = m_GSM.GetMyList("SELECT affaire FROM t_alertes");
			CLog.Trace("initOBDERO2");
			ObderoOld lib = new ObderoOld();
			ObderoNew aff = new ObderoNew();
			CLog.Trace("initOBDERO3");
			m_GSM.Close();
			// A null or empty list hides the combo, and the previous items are already cleared.
			if (list == null || list.Count == 0)
			{
				comboBoxBase.Visible = false;
				return;
			}
			comboBoxBase.Visible = true;
			foreach (string num in list)
			{
				int r = m_GSM.Open();
				aff = lib.GetAffaire(num);
				m_GSM.Close();
				m_GSM.Error(r);
				if (aff != null) if (aff.livre.Contains("Archive") || aff.livre.Contains("Attente")) continue;

				comboBoxBase.Items.Add("Alerte " + num);
				comboBoxBase.BackColor = System.Drawing.Color.Red;
			}
			CLog.Trace("initOBDERO4");

		}
		#endregion
		#region Multistock
		/// <summary>
		/// If multistock.ini can't be opened, a sample file with one Stock01 entry is written, but
		/// it is not read back here, so the combo stays empty. Otherwise sections are read as
		/// Stock01 to Stock20: n = 0 gives Stock01 and n = 9 gives Stock10. Reading stops at the
		/// first section with no ButtonText. The entry whose Directory equals the current directory
		/// becomes the combo's text.
		/// </summary>
		private void InitComboMultiStock()
		{
			m_InitMultistock = true;
			int retour = CStarter.Open(".\\multistock.ini");
			if (retour != 0)
			{
				MessageBox.Show("Pas de fichier MULTISTOCK.ini");
				System.IO.StreamWriter SW = new System.IO.StreamWriter(".\\multistock.ini");
				string dump = "[Stock01]\r\nText=GSM1\r\nC:\\GSM1\r\n";
				SW.WriteLine(dump);
				SW.Close();
			}
			else
			{
				string curdir = Environment.CurrentDirectory;
				for (int n = 0; n < 20; n++)
				{
					m_Stocks[n] = CStarter.GetParam("Stock" + (n + 1).ToString("00"));
					string name = m_Stocks[n].ButtonText;
					if (name == null)
					{
						break;
					}
					comboBoxBase.Items.Add(name);
					if (curdir == m_Stocks[n].Directory) comboBoxBase.Text = name;
				}

			}
			m_InitMultistock = false;
		}
		#endregion
		#region CUSTOM
		/// <summary>
		/// Adds an always-enabled Data tab backed by a new UC_Data control.
		/// </summary>
		private void LoadCustom()
		{
			TelneRo.UC_Data uc_Data = new TelneRo.UC_Data();
			CTab.CreateTabV4(tabControl1, true, "Data", uc_Data, null);
		}

		#endregion
		#region TABPAGE

		/// <summary>
		/// Each CreateTabV4 call gets an enable flag from the configuration, a tab name used later
		/// by GetTab and RemoveTab, and the hosting control. In the Standard_1 order mode,
		/// Fournisseurs is created before Produits; otherwise Produits comes first.
		/// </summary>
		public void InitTabPage()
		{
			if (CConfig.Commande == CConfig.CO.Standard_1)
			{
				CTab.CreateTabV4(tabControl1, CConfig.Supplier > 0, "Fournisseurs", uc_Supplier, "Fournisseurs");
				CTab.CreateTabV4(tabControl1, CConfig.Produits, "Produits", uc_Product, "Produits");
			}
			else
			{
				CTab.CreateTabV4(tabControl1, CConfig.Produits, "Produits", uc_Product, "Produits");
				CTab.CreateTabV4(tabControl1, CConfig.Supplier > 0, "Fournisseurs", uc_Supplier, "Fournisseurs");
			}
			CTab.CreateTabV4(tabControl1, CConfig.Client, "Clients", uc_Customer, "Clients");
			CTab.CreateTabV4(tabControl1, CConfig.Affaire, "Affaires", uc_Project, "Affaires");
			CTab.CreateTabV4(tabControl1, CConfig.Journal, "Journal", uc_Logbook, "Journal");
			CTab.CreateTabV4(tabControl1, CConfig.Budget != 0, "Budget", uc_Budget, null);
			CTab.CreateTabV4(tabControl1, CConfig.Inventaire, "Inventaire", uc_Inventory, null);

			// Label modes 3 and 100 always create the tab with UC_BarCode100. Any other mode uses
			// UC_BarCode2 and shows the tab only when the mode is non-zero.
			if (CConfig.Etiquette == 3|| CConfig.Etiquette == 100)
			{
				uc_Barcode = new UC_BarCode100();
				CTab.CreateTabV4(tabControl1, true, "Etiquettes", uc_Barcode, null);

			}
			else
			{
				uc_Barcode = new UC_BarCode2();
				CTab.CreateTabV4(tabControl1, CConfig.Etiquette != 0, "Etiquettes", uc_Barcode, null);
			}
			CTab.CreateTabV4(tabControl1, CConfig.Rental != 0, "Locations", uc_Rentals, null);
			CTab.CreateTabV4(tabControl1, CConfig.Planning != 0, "Planning", uc_Planning, null);
			if (CConfig.Data) LoadCustom();

			// The Emplacements tab exists only for the placement modes listed here.
			switch (CConfig.Placement)
			{
				case CConfig.Placements.Simple1:
				case CConfig.Placements.MULTIPLE:
				case CConfig.Placements.MULTIPLE_INV:
				case CConfig.Placements.AIRBORNE:
				case CConfig.Placements.EvriZo:
				case CConfig.Placements.BelroliaSELTAVEX:
				case CConfig.Placements.LEGOS:
				case CConfig.Placements.LANLALIX:
				case CConfig.Placements.INSTRUMENTS_SOLBETRA:
				case CConfig.Placements.RALSARO:
					CTab.CreateTabV4(tabControl1, true, "Emplacements", uc_Places, null);
					break;
				default:
					break;
			}
			CTab.CreateTabV4(tabControl1, CConfig.Composition != 0, "Compositions", uc_Compositions, null);
			CTab.CreateTabV4(tabControl1, CConfig.Operation != 0, "Operations", uc_Operations, null);
			CTab.CreateTabV4(tabControl1, CConfig.Commande != 0, "Commandes", uc_Orders, null);
			CTab.CreateTabV4(tabControl1, CConfig.Techs, "Techs", uc_Techs, null);
			CTab.CreateTabV4(tabControl1, CConfig.Machines, "Machines", uc_Machines, null);
			CTab.CreateTabV4(tabControl1, CConfig.Jobs != 0, "Jobs", uc_Jobs, null);
			CTab.CreateTabV4(tabControl1, CConfig.Panier != 0, "Paniers", uc_Carts, null);
			CTab.CreateTabV4(tabControl1, CConfig.Graphics != "", "Graphiques", uc_Graphics, null);
			CTab.CreateTabV4(tabControl1, CConfig.Messages != 0, "Messages", uc_Messages, null);
			CTab.CreateTabV4(tabControl1, CConfig.WooCommerce != null, "WC", uc_WC, null);
			CTab.CreateTabV4(tabControl1, CConfig.Prestashop != null, "Prestashop", uc_Presta, null);
			CTab.CreateTabV4(tabControl1, CConfig.Documents != 0, "Documents", uc_Documents, null);
			CTab.CreateTabV4(tabControl1, CConfig.Outils, "Outils", uc_Tools, null);


			// Storage mode renames the tab registered as Locations, so the same rental control is
			// shown as Storage.
			if (CConfig.Storage != 0)
			{
				CTab MyTab = CTab.GetTab("Locations");
				MyTab.SetText("Storage");
			}
		}
		/// <summary>
		/// The products control calls this. The name TabPageOrders maps to the Commandes page and
		/// also starts a supplier search with arg; any other name is used directly as the TabPages
		/// key. Any exception is ignored, leaving the current tab in place.
		/// </summary>
		public void ChangeMyTab(string TabName, string arg)
		{
			try
			{
				tabControl1.SelectedTab = tabControl1.TabPages[TabName == "TabPageOrders" ? "Commandes" : TabName];
				if (TabName == "TabPageOrders") uc_Orders.SearchSupplier(arg);
			}
			catch { }
		}
		/// <summary>
		/// The command line is split on spaces, so item 0 is the executable, item 1 the user and
		/// item 2 the password. With FastLogin and at least three items, these are used directly,
		/// and no rights are read. Otherwise the password is checked in a loop until it succeeds; a
		/// ShowLogin result of 1 means cancel. On success, rights are handed to the user controls
		/// and tabs whose right numbers are disabled are removed.
		/// </summary>
		private bool ManageRights()
		{
			CManager MyManager = new CManager();
			MyManager.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
			if (!Local.French())
			{
				MyManager.Set(Local.Text((int)Local.GSM.USER), Local.Text((int)Local.GSM.PASSWORD), Local.Text((int)Local.GSM.CANCEL), Local.Text((int)Local.GSM.CHANGE), Local.Text((int)Local.GSM.LOGIN), Local.Text((int)Local.GSM.ERROR));
				MyManager.SetChanging(Local.Text((int)Local.GSM.NEW), Local.Text((int)Local.GSM.REPEAT), Local.Text((int)Local.GSM.BAD));
			}

			if (CConfig.Trace && !CConfig.FastLogin) CLog.Trace("Ligne de commande: " + Environment.CommandLine);
			string[] myargs = Environment.CommandLine.Split(new char[] {' '});


			if (myargs.Length > 2 && CConfig.FastLogin)
			{
				MyManager.SetUser(myargs[1]);
				MyManager.SetPassword(myargs[2]);
			}
			else
			{
				// For SELLETOR, the first argument is the badge user, and it is stored as the last
				// user.
				if (CConfig.CUSTOM(CConfig.OEM.SELLETOR))
				{
					if (myargs.Length > 1) MyManager.SetUser(myargs[1]);
					Persistant2.Set("DernierUtilisateur.txt", MyManager.GetUser());
				}
				else Text += " " + MyManager.GetUser();
				if (CConfig.Trace) CLog.Trace("User: " + MyManager.GetUser());
				bool out_ = MyManager.CheckPassword();
				while (!out_)
				{
					int result;
					result = MyManager.ShowLogin();
					if (result == 1)
					{
						m_Abort = true;
						return false;
					}

					out_ = MyManager.CheckPassword();
					// On a failed SELLETOR password, the badge login decides. "true" and "false"
					// end the login immediately, skipping the rights setup below, and "continue"
					// shows the dialog again.
					if (!out_ && CConfig.Custom == CConfig.OEM.SELLETOR)
					{
						string result2;
						result2 = OBLAZASpecialLogin(MyManager);
						switch (result2)
						{
							case "true":
								return true;
							case "false":
								return false;
							case "continue":
							default:
								continue;
						}
					}
					if (!out_) Local.MsgBox("Mot de passe incorrect", "Incorrect password");
				}
				m_Rights = MyManager.GetRights();
				uc_Product.SetUser(MyManager.GetUser());
			}

			uc_Product.SetRights(m_Rights);
			uc_Supplier.SetRights(m_Rights);
			uc_Customer.SetRights(m_Rights);
			uc_Project.SetRights(m_Rights);
			uc_Logbook.SetRights(m_Rights);
			uc_Carts.SetRights(m_Rights);
			uc_Orders.SetRights(m_Rights);
			UC_Planning.SetRights(m_Rights);
			// Right numbers map to tabs; rights 4 and 7 both remove Outils.
			if (!MyManager.Enabled(3)) CTab.RemoveTab(tabControl1, "Inventaire");
			if (!MyManager.Enabled(4)) CTab.RemoveTab(tabControl1, "Outils");
			if (!MyManager.Enabled(5)) CTab.RemoveTab(tabControl1, "Journal");
			if (!MyManager.Enabled(7)) CTab.RemoveTab(tabControl1, "Outils");
			if (!MyManager.Enabled(8)) CTab.RemoveTab(tabControl1, "Fournisseurs");
			if (!MyManager.Enabled(9)) CTab.RemoveTab(tabControl1, "Clients");
			if (!MyManager.Enabled(13)) CTab.RemoveTab(tabControl1, "Etiquettes");
			if (!MyManager.Enabled(14)) CTab.RemoveTab(tabControl1, "Commandes");
			if (!MyManager.Enabled(15)) CTab.RemoveTab(tabControl1, "Affaires");
			if (!MyManager.Enabled(16)) CTab.RemoveTab(tabControl1, "Graphiques");
			if (!MyManager.Enabled(17)) CTab.RemoveTab(tabControl1, "Paniers");
			if (!MyManager.Enabled(19)) CTab.RemoveTab(tabControl1, "Budget");
			if (!MyManager.Enabled(20)) CTab.RemoveTab(tabControl1, "Compositions");

			// Reached only on the fast-login or password paths. A SELLETOR badge login sets
			// LoginUser itself in OBLAZASpecialLogin.
			CConfig.LoginUser = MyManager.GetUser();
			CConfig.LoginRights = MyManager.GetRights();
			return true;
		}
		private void Message(TabPage TP, int Num, int tooltip)
		{
			TP.Text = Local.Text(Num);
			TP.ToolTipText = Local.Text(tooltip);
		}
		private void Message(CTab tab, int Num, int tooltip)
		{
			if (tab == null) return;
			TabPage TP = tab.Page;
			Message(TP, Num, tooltip);
		}
		/// <summary>
		/// Sets the localized caption and tooltip, then lets the PAGE key of the ini section named
		/// after the tab override the caption. The localized caption is the default. Missing tabs
		/// are ignored.
		/// </summary>
		private void MyMessage(string Name, int button, int tooltip)
		{
			CTab tab = CTab.GetTab(Name);
			if (tab == null) return;
			Message(tab, button, tooltip);
			tab.Page.Text = CConfig.GetValue(Name, "PAGE", tab.Page.Text);

		}
		private void SetLocalTexts()
		{
			// A sanity check: the entry MESSAGE_584 in a valid messages file contains "584". A
			// mismatch only warns, and labeling continues.
			if (!Local.Text((int)Local.GSM.MESSAGE_584).Contains("584")) MessageBox.Show("Your message.txt file is not correct");

			MyMessage("Produits", (int)Local.GSM.PRODUITS, (int)Local.GSM.TT_PRODUITS);
			MyMessage("Fournisseurs", (int)Local.GSM.FOURNISSEURS, (int)Local.GSM.TT_FOURNISSEURS);
			MyMessage("Journal", (int)Local.GSM.JOURNAL, (int)Local.GSM.JOURNAL);
			MyMessage("Inventaire", (int)Local.GSM.INVENTAIRE, (int)Local.GSM.TT_INVENTAIRE);
			MyMessage("Outils", (int)Local.GSM.OUTILS, (int)Local.GSM.TT_OUTILS);
			MyMessage("Emplacements", (int)Local.GSM.EMPLACEMENTS, (int)Local.GSM.TT_EMPLACEMENTS);
			buttonHelp.Text = Local.Text((int)Local.GSM.AIDER);
			ToolTip MyToolTip = FendatraDesign.MyToolTip();
			MyToolTip.SetToolTip(buttonHelp, "Please click here!");

			MyMessage("Clients", (int)Local.GSM.CLIENTS, (int)Local.GSM.TT_CLIENTS);
			MyMessage("Etiquettes", (int)Local.GSM.ETIQUETTES, (int)Local.GSM.TT_ETIQUETTES);
			MyMessage("Affaires", (int)Local.GSM.AFFAIRES, (int)Local.GSM.TT_AFFAIRES);
			MyMessage("Locations", (int)Local.GSM.LOCATIONS, (int)Local.GSM.LOCATIONS);
			MyMessage("Paniers", (int)Local.GSM.PANIERS, (int)Local.GSM.TT_PANIERS);
			MyMessage("Graphiques", (int)Local.GSM.GRAPHIQUE, (int)Local.GSM.TT_GRAPHIQUE);
			MyMessage("Commandes", (int)Local.GSM.COMMANDES, (int)Local.GSM.TT_COMMANDES);
			MyMessage("WC", (int)Local.GSM.WOOCOMMERCE, (int)Local.GSM.TT_WOOCOMMERCE);
			MyMessage("Compositions", (int)Local.GSM.COMPOSITIONS, (int)Local.GSM.TT_COMPOSITIONS);
		}
		#endregion
		#region FirstRun
		/// <summary>
		/// Runs once per day of the year stored in DernierJour.txt. If the stored day is 45 and
		/// today is day 45, it returns false; on day 46 it stores 46 and runs the tasks. The
		/// MIVIVAN_44 welcome message appears on every launch, before this check.
		/// </summary>
		private bool GestionQuotidienne()
		{
			if (CConfig.CUSTOM(CConfig.OEM.MIVIVAN_44)) MainTools.WelcomeMessage(m_GSM, this);

			int lastday = Persistant2.GetInt("DernierJour.txt");
			if (lastday == 0) m_FirstRun = true;
			if (lastday == DateTime.Now.DayOfYear) return false;

			lastday = DateTime.Now.DayOfYear;
			Persistant2.Set("DernierJour.txt", lastday.ToString());
			if (m_FirstRun)
			{
				uc_Tools.userControlToolsConfig1.ButtonColorClick(1);
				if (Local.French()) Tools.Launcher(".\\gestion-de-stock-GSM.pdf");
				else Tools.Launcher(".\\smart-inventory-manager-manual.pdf");
			}
			// The backup target picks the method. A target containing .csv becomes a folder:
			// D:\dump.csv turns into D:\dump\, and t_produits, t_places and t_journal are exported
			// there with ";" separators. A target containing .xls reloads products ordered by
			// reference and exports them. Any other target is a file backup, done after
			// confirmation.
			string dumpDest = CConfig.Sauvegarde;
			if (Tools.IsValidString(dumpDest))
			{
				if (dumpDest.Contains(".csv"))
				{
					dumpDest = dumpDest.Replace(".csv", "\\");
					int error = ZentaLinDump.CopyTableToCsv(dumpDest, CConfig.Connection, "t_produits", ";");
					if (error != 0) MessageBox.Show(ZentaLinDump.Error());
					error = ZentaLinDump.CopyTableToCsv(dumpDest, CConfig.Connection, "t_places", ";");
					if (error != 0) MessageBox.Show(ZentaLinDump.Error());
					error = ZentaLinDump.CopyTableToCsv(dumpDest, CConfig.Connection, "t_journal", ";");
					if (error != 0) MessageBox.Show(ZentaLinDump.Error());
				}
				else
				{
					if (dumpDest.Contains(".xls"))
					{
						this.uc_Product.RefreshFromDB("SELECT * FROM t_produits  ORDER BY reference");
						uc_Product.ExportExcel(dumpDest, 0);
					}
					else
					{
						if (MainTools.ConfirmBackUp(this))
						{
							int error = UC_ToolsDB.DistantFileBackup(dumpDest);
							if (error != 0) MessageBox.Show("Erreurs pendant la sauvegarde vers " + dumpDest);
							else this.Text += " sauvegardé";
						}
					}
				}
			}
			if (m_GSM.IsACCESS()) FendatraFile.Sauvegarde("GSM.mdb");


			// In monthly mode, alarms are built only when the month differs from DernierMois.txt.
			// Other modes build them on every daily run.
			if (CConfig.Alarms != 0)
			{
				if (CConfig.Synthese == CConfig.SynthesysLogbook.MONTHLY)
				{
					int lastmonth = Persistant2.GetInt("DernierMois.txt");
					if (DateTime.Now.Month != lastmonth)
					{
						uc_Tools.MakeAlarms();
						Persistant2.Set("DernierMois.txt", DateTime.Now.Month.ToString());
					}
				}
				else uc_Tools.MakeAlarms();
			}

			if (CConfig.CUSTOM(CConfig.OEM.MIVIVAN_RENTALS))
			{
				uc_Rental.CheckRentals();
				MainTools.MivivanRentals();
			}
			// For PRIVETO, every product's quantite is set to 1 on each daily run.
			if (CConfig.CUSTOM(CConfig.OEM.PRIVETO))
			{
				m_GSM.SetDefaultConnection();
				string sql = "UPDATE t_produits SET quantite = 1";
				m_GSM.Open();
				m_GSM.ExecuteReader(sql);
				m_GSM.Close();
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Saves the index so the next launch reopens this tab. It then refreshes the control
		/// hosted in the selected tab; VALVIRA also reloads its alert list on every change.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = tabControl1.SelectedIndex;
			Persistant2.Set("TabPosition.txt", index.ToString());
			string MyTabPageName = tabControl1.TabPages[index].Name;
			m_LastTab = MyTabPageName;
			CTab tab = CTab.GetTab(MyTabPageName);
			if (tab != null) tab.MotherControl.RefreshAll(tabControl1);
			if (CConfig.CUSTOM(CConfig.OEM.VALVIRA)) initOBDERO();
		}
		/// <summary>
		/// Refreshes every visible tab control after a size change, skipping empty slots in the
		/// shared tab list.
		/// </summary>
		private void ChildResize()
		{
			foreach (CTab intf in CTab.m_Tabs)
			{
				if (intf == null) continue;
				if (!intf.MotherControl.Visible) continue;
				intf.MotherControl.RefreshAll(tabControl1);
			}

		}
		private void tabControl1_SizeChanged(object sender, EventArgs e)
		{
			ChildResize();
		}
		/// <summary>
		/// The command line is split on spaces and colons, and items 2 to 4 are read as table,
		/// column and value. For example, C:\GSM\GSM.exe t_journal:ref:A12 splits into C,
		/// \GSM\GSM.exe, t_journal, ref and A12. Table and column must be plain identifiers, and
		/// quotes in the value are doubled. t_journal opens in the Journal tab; any other table
		/// opens in Produits.
		/// </summary>
		private void AutoStart()
		{
			if (CConfig.AutoStart == 0) return;
			string[] myargs = Environment.CommandLine.Split(new char[] { ' ', ':' });
			if (myargs.Length > 4)
			{
				string MaTable = myargs[2];
				string Colonne = myargs[3];
				string LaValeur = myargs[4];
				if (!System.Text.RegularExpressions.Regex.IsMatch(MaTable, "^[A-Za-z_][A-Za-z0-9_]*$")) return;
				if (!System.Text.RegularExpressions.Regex.IsMatch(Colonne, "^[A-Za-z_][A-Za-z0-9_]*$")) return;
				string Sql = "SELECT * from " + MaTable + " WHERE " + Colonne + "='" + LaValeur.Replace("'", "''") + "'";

				if (MaTable == "t_journal")
				{
					tabControl1.SelectedTab = CTab.GetTab("Journal").Page;
					uc_Logbook.RefreshFromDB(Sql);
				}
				else
				{
					tabControl1.SelectedTab = CTab.GetTab("Produits").Page;
					uc_Product.RefreshFromDB(Sql);
				}
			}
		}
		/// <summary>
		/// Order matters here. Remote settings and the title come first. The abort check must run
		/// before the texture, sizing and autostart work.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			MainTools.RemoteSettings(m_GSM);

			if (CConfig.Program != null)
			{
				Text = CConfig.Program;
				ShowIcon = false;
			}
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			if (CConfig.WebServer == 1) Tools.Launcher("FendatraWebServer.exe", true);
			if (m_Abort)
			{
				CLog.Exit();
				System.Windows.Forms.Application.Exit();
				this.Close();
				return;
			}
			if (File.Exists(".\\Texture.jpg"))
			{
				// The Bitmap keeps its source file open, so it is built from a temporary copy
				// instead of Texture.jpg itself.
				string tempfile = FendatraFile.GetTempName("TEXTURE");
				File.Copy(".\\Texture.jpg", tempfile);
				this.BackgroundImage = new Bitmap(tempfile);
			}
			ChildResize();
			AutoStart();
			CConfig.ChangeAppearance(this);
		}
		
		/// <summary>
		/// Returns the full bounds of the screen that shows the form.
		/// </summary>
		private Rectangle GetArea(int margin)
		{
			return Screen.FromControl(this).Bounds;
		}
		/// <summary>
		/// Starting at Minimized lets the first Resize in the Maximized or Normal state pass the
		/// change check.
		/// </summary>
		private FormWindowState LastWindowState = FormWindowState.Minimized;
		private void MakeBigSize()
		{
			Rectangle sz = GetArea(5);
			// On a 1920x1080 screen, the tab control becomes 1820x980.
			tabControl1.Size = new System.Drawing.Size(sz.Width - 100, sz.Height - 100);
		}
		private void MakeSmallSize()
		{
			tabControl1.Size = m_SmallWindow;
		}

		/// <summary>
		/// Acts only when the window state changes. The help button, logo and login label are
		/// aligned to the tab control's right edge: with x 20 and width 1820, the edge is 1840. The
		/// help button then sits at 1840 - 140 - 8 = 1692, and the logo and label at 1692 - 135 -
		/// 10 = 1547.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			if (this.WindowState == LastWindowState) return;
			LastWindowState = this.WindowState;
			if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)MakeBigSize();
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)MakeSmallSize();

			tabControl1.Location = new System.Drawing.Point(20, 26);
			int x = tabControl1.Location.X + tabControl1.Size.Width;

			buttonHelp.Location = new System.Drawing.Point(x - buttonHelp.Width - 8, 4);
			pictureBoxLogo.Location = new System.Drawing.Point(buttonHelp.Location.X - pictureBoxLogo.Width - 10, 4);
			labelLogin.Location = new System.Drawing.Point(pictureBoxLogo.Location.X, 4);



		}
		/// <summary>
		/// The login label and the logo both end the session the same way: Suicide with "GSM" and
		/// 2000, then Application.Exit.
		/// </summary>
		private void labelLogin_Click(object sender, EventArgs e)
		{
			TelneRo.FendatraProcess.Suicide(this, "GSM", 2000);
			Application.Exit();
		}

		private void pictureBoxLogo_Click(object sender, EventArgs e)
		{
			TelneRo.FendatraProcess.Suicide(this, "GSM", 2000);
			Application.Exit();
		}

		/// <summary>
		/// Launch returns 0 when the other stock was started, and this instance then exits. index
		/// must line up with m_Stocks.
		/// </summary>
		private int ChangeBase(int index, string str=null)
		{
			int retour = m_Stocks[index].Launch(str);
			if (retour == 0) Application.Exit();
			return retour;
		}
		/// <summary>
		/// FindString matches the first item starting with target. The method returns 1 when
		/// nothing matches, just like a failed launch.
		/// </summary>
		private int ChangeBase2(string target, string badge=null)
		{
			int indx = comboBoxBase.FindString(target);
			if (indx >= 0) return ChangeBase(indx, badge);

			return 1;
		}
		private void comboBoxBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			// In VALVIRA mode, the items are alerts: "Alerte 17" launches Obdero.exe with "!17".
			if (CConfig.CUSTOM(CConfig.OEM.VALVIRA))
			{
				string name = comboBoxBase.Text.Replace("Alerte ", "");
				Tools.Launcher("Obdero.exe", "!" + name);
				return;
			}
			if (m_InitMultistock) return;
			if (CConfig.CUSTOM(CConfig.OEM.SELLETOR))
			{
				// A SELLETOR badge takes priority. If it resolves and launches, the plain stock
				// switch below is skipped.
				if (ChangeOBLAZA(comboBoxBase.Text) == 0) return;
			}
			int retour = m_Stocks[comboBoxBase.SelectedIndex].Launch(null);
			if (retour == 0) Application.Exit();
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// With Ctrl held, "version5" is written to version5.txt and Suicide is called; the
			// help window is still shown afterwards.
			if (Tools.ControlKeyPressed())
			{
				FendatraFile.StringToFile("version5", "version5.txt");
				FendatraProcess.Suicide(this, "GSM", 2000);

			}
			GsmHelp.Show2(this.BackColor, buttonHelp.BackColor, Local.IsFrench(), null);
		}

		/// <summary>
		/// For MIVIVAN_44, launches the updater path from the UPDATE section of the ini. The
		/// shortcut advice appears only on the first run.
		/// </summary>
		private void Form1_Closing(object sender, EventArgs e)
		{
			if (CConfig.CUSTOM(CConfig.OEM.MIVIVAN_44))
			{
				string exe = CConfig.GetValue("UPDATE", "PATHEXE");
				Tools.Launcher(exe, true);
			}
			if (m_FirstRun == false) return;
			string messageFr = "Créez un raccourci vers ";
			messageFr += Environment.CurrentDirectory;
			messageFr += "\\GSM.exe\r\net copiez le sur le bureau pour relancer GSM la prochaine fois";

			string message = "Create a shortcut to ";
			message += Environment.CurrentDirectory;
			message += "\\SIM.exe\r\nand copy it to your desktop to restart SIM next time";

			Local.MsgBox(messageFr, message);
		}
		/// <summary>
		/// Maps a badge to a stock name and shows both in a message box. It launches the first
		/// combo entry starting with that name. It returns 1 when the badge or stock is unknown or
		/// the launch fails.
		/// </summary>
		private int ChangeOBLAZA(string badge)
		{
			string name = MainTools.OBLAZAGetStockFromBadge(badge);
			MessageBox.Show("Badge: " + badge + " Cible: " + name);
			if (name != null)
			{
				int indx = comboBoxBase.FindString(name);
				if (indx >= 0) return ChangeBase(indx, badge);
			}
			return 1;
		}

		/// <summary>
		/// The typed user is read as a hexadecimal badge: "1A" becomes 26, and "26" is used from
		/// then on. If the badge belongs to another stock and that stock launches, "false" fails
		/// the login so this instance closes. A known contact with a non-empty Societe becomes the
		/// login user and is added to t_clients if missing, giving "true". Anything else gives
		/// "continue", and the login dialog reappears.
		/// </summary>
		private string OBLAZASpecialLogin(CManager MyManager)
		{
			string usr = MyManager.GetUser();
			int badge;
			if (!int.TryParse(usr, NumberStyles.HexNumber, null, out badge)) { MessageBox.Show("Badge inconnu"); return "continue"; }
			usr = badge.ToString();
			// Change database here.
			if (CConfig.MultiStocks)
			{
				if (comboBoxBase.Items.Count == 0) InitComboMultiStock();
				if (MainTools.OBLAZAGetStockFromBadge(usr) != System.IO.Path.GetFileName(System.Environment.CurrentDirectory))
				{
					int retour;
					retour = ChangeOBLAZA(usr);
					if (retour == 0) return "false";
				}
			}
			CContactGSM contact = MainTools.OBLAZAGetUserFromBadge(usr);
			if (contact != null && contact.Societe != "")
			{
				m_GSM.SetDefaultConnection();
				CConfig.LoginUser = contact.Societe;
				if (!m_GSM.VerifIfContactExist(m_GSM, contact))
				{
					int resultat = m_GSM.Open();
					resultat = m_GSM.InsertContact("t_clients", contact);
					m_GSM.Close();
				}
				return "true";
			}
			else
			{
				MessageBox.Show("Badge inconnu");
				return "continue";
			}
		}



		/// <summary>
		/// On Enter, the text is passed through NumKeys and tried first as a stock name prefix,
		/// then as a SELLETOR badge. If neither matches, "Inconnu" is shown.
		/// </summary>
		private void comboBoxBase_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) return;
			comboBoxBase.Text = MainTools.NumKeys(comboBoxBase.Text);
			if (ChangeBase2(comboBoxBase.Text) == 0) return;
			if (CConfig.CUSTOM(CConfig.OEM.SELLETOR))
			{
				if (ChangeOBLAZA(comboBoxBase.Text) == 0) return;
			}

			MessageBox.Show("Inconnu");
		}

		/// <summary>
		/// In VALVIRA mode, every repaint of the content panel rebuilds the alert list.
		/// </summary>
		private void panelDisplayContent_Paint(object sender, PaintEventArgs e)
		{
			if (CConfig.CUSTOM(CConfig.OEM.VALVIRA)) initOBDERO();

		}
	}
}
