/*
 * Holds the program's behavior settings as public static fields and loads them from an ini-style
 * file through one shared CSession. Open loads the file into m_Session and then assigns most
 * fields from [DIVERS] and many named sections. Where a key has an old or French name, Open reads
 * one name and falls back to the other, warns about keys that moved, and ends with overrides tied
 * to Custom. Until Open succeeds the fields hold their initializers. The other methods wrap
 * m_Session lookups, turn substock names into numbers and sstN field names, count enabled options,
 * or apply the loaded design colors to forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace TelneRo
{
    /// <summary>
    /// Collection of static properties, methods and enums
    /// Initialised by an ini file
    /// Mainly used for behavior customisations
    /// </summary>
    public static class CConfig
    {
        /// <summary>
        /// Open tests whether this string contains "4." to choose between the Journal and Logbook
        /// keys. With "5.184" there is no "4." (the 4 is the last character), so Open reads the
        /// Logbook key.
        /// </summary>
        public static string VERSION = "5.184";

        #region DEFINES
        //FendatraService
        public const int MAX_SOUS_STOCKS = 50;



        /// <summary>
        /// Slot i holds the name of substock i + 1. Open reads key sstN (N = i + 1) from
        /// [SUBSTOCK], then from [SUBSTOCKS] with the first result as default, so [SUBSTOCKS] wins
        /// when both name it. A slot named in neither section keeps "sstN" itself, e.g. slot 0
        /// reads "sst1".
        /// </summary>
        public static string[] SousStockNames = new string[MAX_SOUS_STOCKS];

        /// <summary>
        /// Set by Open from [DIVERS] Data, default false.
        /// </summary>
        public static bool Data;
        public static int RemoveFromLogbook;
        public static string[] UserList;
        /// <summary>
        /// The four design colors are set by Open from [APPARENCE] hex strings through
        /// FendatraDesign.GetColorFromString. Each parse sits in its own try, so one bad string
        /// leaves only that color at its previous value, which before the first load is the default
        /// Color. The ChangeAppearance overloads pass these colors to FendatraDesign.
        /// </summary>
        public static Color DesignColorWindow;
        public static Color DesignColorButton;
        public static Color DesignColorPanel;
        public static Color DesignColorTable;
        /// <summary>
        /// Allocated by Open with OrderCustomColQuantity slots and filled from [ORDERS] CUSTOMn, so
        /// after a load its length matches that count. It is null until Open reaches the orders
        /// part.
        /// </summary>
        public static string[] OrderCustomColNames;
        #endregion
        #region ENUMS
        /// <summary>
        /// Backing store for every lookup here: Open loads the file into it and each GetValue,
        /// GetIntValue, GetBoolValue and GetParamsLike call reads from it. Lookups only reflect the
        /// file once Open has run.
        /// </summary>
        public static CSession m_Session = new CSession();
        /// <summary>
        /// Section remembered by ColumnSet and read by ColumnGet. Being static, it is shared by
        /// every caller: a ColumnSet made elsewhere between a caller's ColumnSet and ColumnGet
        /// changes which section that ColumnGet reads.
        /// </summary>
        static string m_Section = "";
        public static string m_ErrorMsg = "";
        /// <summary>
        /// Read by Open through GetBoolDiversFE from key Affaire, or Project when Affaire yields
        /// false. GetOptionsNb counts it as one option when true.
        /// </summary>
        public static bool Affaire = false;
        public static int Affectation = 0;
        /// <summary>
        /// Kind of barcode ( NONE, NORMAL, SOLNOFEN, DRADAVIO, PLACE )
        /// </summary>
        public enum BC
        {
            /// <summary>
            /// Members without explicit values count upward from this 0, and Open casts the integer
            /// from [DIVERS] CodeBarre straight into this enum. Inserting or reordering members
            /// therefore changes what the numbers already stored in ini files mean.
            /// </summary>
            NONE = 0,       // 0
            /// <summary>
            /// Open replaces this value by NORMAL_2 right after reading CodeBarre, so
            /// CConfig.CodeBarre never keeps NOLIST_1 once a load has finished.
            /// </summary>
            NOLIST_1,
            NORMAL_2,
            SOLNOFEN_3,
            QTY_4,
            DRADAVIO_5,
            RFID_6,
            PLACE_7,
            DGV_8,
        }

        /// <summary>
        /// Kind of barcode creation ( NONE, BC1, ONU, .... )
        /// </summary>
        public enum CreateBC
        {
            /// <summary>
            /// Read by Open from [DIVERS] CREATE_BARCODE and cast without a range check. A number
            /// outside 0 to 7 gives an unnamed value that equals none of these members.
            /// </summary>
            NONE = 0,   //   0
            BC_1,     //   1
            ONU_2,     //   2
            SOLNOFEN_3,    //   3
            PORTO_4,
            QUANEDOR_5,
            VERGER_6,
            XX_7,
        }
        /// <summary>
        /// The initial values from here down hold only until Open runs. Open assigns most of these
        /// fields again with its own defaults, and these are not always the initializers: Comment
        /// starts at 0 but Open's default is 1, and Mini starts at 0 but Open's default is 1.
        /// </summary>
        public static bool ClearEmpty = false;
        /// <summary>
        /// Open tries ALARME, then ALARM, then ALARMES, then ALARMS, and moves on to the next key
        /// only while the result is still 0. GetOptionsNb counts alarms when the final value is
        /// non-zero.
        /// </summary>
        public static int Alarms = 0;
        public static int Alarms_DLC = 0;
        public static int AutoStart = 0;
        public static int AddProductAuto = 0;
        /// <summary>
        /// Open reads it from [DIVERS] AUTOMATIC_FOCUS with the same "Reference" default as this
        /// initializer.
        /// </summary>
        public static string AutomaticFocus = "Reference";
        public static bool Assistant = false;
        public static bool BelnoliaAuto = false;
        public static bool BelnoliaApiOxatisAuto = false;
        /// <summary>
        /// Open reads BADGE with default 1, so the flag stays true unless the file turns it off.
        /// </summary>
        public static bool Badge = true;
        public static int Batch = 0;
        public static int BatchLogin = 0;
        /// <summary>
        /// Open reads BARCODE_COLUMN with a null default, so after a load this can be null rather
        /// than the empty initializer.
        /// </summary>
        public static string BarcodeColumn = "";
        public static string Batigest = null;
        public static int ButtonStyle = 0;
        /// <summary>
        /// Open assigns this twice: first from key BORDEREAU, then from key Bordereau. The second
        /// read is the value that stays. The enum field BORDEREAU keeps the result of the first
        /// read.
        /// </summary>
        public static int Bordereau = 0;
        public static int BordereauSMS = 0;
        public static int Budget = 0;
        public static int CameraScan = 0; // used
        /// <summary>
        /// Exit check and comment behavior
        /// </summary>
        public static int Comment = 0; // used        
        public static bool Certificat = true;
        public static bool Client = false;
        public static bool ClientAutoCreate = false;
        public static bool Chart = false;
        public static bool CompoOutputComposantBatch = false;
        /// <summary>
        /// Cast by Open from [DIVERS] BORDEREAU into EBORDEREAU. Because that enum has explicit,
        /// non-contiguous values, a number between the listed ones (for example 17) becomes an
        /// unnamed value.
        /// </summary>
        public static EBORDEREAU BORDEREAU = EBORDEREAU.NONE_0;
        /// <summary>
        /// GetOptionsNb counts barcodes as enabled whenever this is not BC.NONE.
        /// </summary>
        public static BC CodeBarre = BC.NONE;
        public static bool CodeBarre_Tiret = false;
        /// <summary>
        /// Chosen by casting [DIVERS] Commande. Each member's value is its position: the numbered
        /// ones match their comments up to 30, and the two unnumbered trailing members take 31 and
        /// 32. ConfOrder compares a member with the loaded Commande.
        /// </summary>
        public enum CO
        {
            None = 0,                  // 0      
            Standard_1,                // 1
            comfort,                   // 2
            velvitra,                    // 3
            MIRALIN,                    // 4
            CDE,                       // 5
            TMI,                       // 6
            DORSABEX,                    // 7
            Order8,                    // 8
            Order9,                    // 9
            EVMERIO,                    // 10
            MIRALIN_REF2,               // 11
            EVMERIO_MINI,               // 12
            Talvivik,                    // 13
            Talrato,                  // 14
            xx_15,                     // 15
            Obdero_16,                // 16
            REF2_17,                   // 17
            CMD_18,                    // 18
            CMD19,                     // 19
            STANDARD_20,
            REF4_21,
            REF2_22,
            Norlera_23,
            ELLANIA_24,
            MULTI_SUPPLIER_25,
            SELTANOR_26,
            TALVOTOR_27,
            MELTAVAN_28,
            BOCAGE_29,
            DALSANIX_30,
            // noms employés par les appelants, sans équivalent
            LENOIR_REF2,
            COMMAND_CLI,
        }
        /// <summary>
        /// GetOptionsNb counts orders as one option whenever this is not CO.None.
        /// </summary>
        public static CO Commande = CO.None;
        /// <summary>
        /// Read from [DIVERS] ComboMode. At the end of Open one Custom value forces DICO_3 here
        /// whatever the file says.
        /// </summary>
        public static ModeCombo ComboMode = ModeCombo.STD_0;
        public static int Composition = 0;
        public static string Connection = null;
        public static string Connection2 = null;
        /// <summary>
        /// Open reads it from COLORLOGBOOK with default 1, not from a key named Colors.
        /// </summary>
        public static int Colors = 0;
        public static int ColorLocation = 0;
        /// <summary>
        /// GetOptionsNb adds the three task columns together and counts them as one option when the
        /// sum is non-zero. Open reads them from [PRODUITS] TASK1, TASK2 and TASK3.
        /// </summary>
        public static int ColTask1 = 0;
        public static int ColTask2 = 0;
        public static int ColTask3 = 0;
        /// <summary>
        /// Cast by Open from [DIVERS] CREATE_BARCODE.
        /// </summary>
        public static CreateBC CreateBarcode = CreateBC.NONE;
        public static int CUMP = 0;
        public static int CUMP2 = 0;
        /// <summary>
        /// Cast by Open from [DIVERS] Custom. CUSTOM compares against it, and the end of Open uses
        /// it to override Synthese, ComboMode, Placement and Placements_Quiet for particular
        /// values.
        /// </summary>
        public static OEM Custom = OEM.None;
        public static bool CheckIfContactExist = false;


        public static bool DateBordereau = false;
        public static int Destination = 0;
        public static int Display = 0;
        /// <summary>
        /// Open reads the old key DEVALUATION first and falls back to BUTTONSPECIAL only while the
        /// result is NONE0.
        /// </summary>
        public static ButtonS ButtonSpecial = ButtonS.NONE0;

        /// <summary>
        /// DLC, DLC0, DLC1 and DLC2 come from the [DIVERS] keys of the same names. DLC1 and DLC2
        /// use the same defaults, 2 and 7, as their initializers.
        /// </summary>
        public static int DLC = 0;
        public static int DLC0 = 0;
        public static int DLC1 = 2;
        public static int DLC2 = 7;
        public static int DLC3 = 0;
        /// <summary>
        /// Loaded from key Decimales, and DecimalQty from DecimalesQty, both with default 2.
        /// </summary>
        public static int Decimals = 2;
        public static int DecimalQty = 2;
        public static bool DefaultInputQty = false;
        public static bool DefaultOutputQty = false;
        public static int Demands = 0;
        public static int Documents = 0;                    // DO NOT USE INT INTO NEW METHOD
        public static int Dotations = 0;

        public static int DocNameLogbook = 0;
        /// <summary>
        /// Loaded from [ORDERS] DISPLAY_REFX with no default given.
        /// </summary>
        public static string DisplayRefXInOrder = "";
        public static bool EntreeAffaire = false;
        public static bool EntreeClient = false;
        public static bool EntreeClientBacodeValritix = false;
        public static int EntreeCSV = 0;
        public static int ExcelMode = 0;
        public static string ExcelViewer = null;


        /// <summary>
        /// Loaded from [DIVERS] ERP with a null default.
        /// </summary>
        public static string ERP = null;
        public static int Etiquette = 0;
        public static int Etiquette1_2 = 0;
        /// <summary>
        /// Association between data files and logbook lines
        /// </summary>
        public static string ExternalData1 = null;
        public static string ExternalData2 = null;
        public static int ExportMultipleEmplacement = 0;
        public static int ErrorOnBatch = 0;
        public static bool ErrorOnComboDisplay = false;
        public static bool Facturation = false;
        public static bool FamilleEtReference = false;
        public static bool FastDisplay = false;
        public static bool FastLogin = false;
        public static bool FiltreSQL = true;
        public static string FilterFromLogin = "";
        public static int Fifo = 0;
        public static string Graphics = "";
        public static bool HTML = false;
        public static bool HTML_LOT = false;
        public static bool HTML_GLOBAL = false;
        public static bool Inventaire = false;
        public static int InventaireInjection = 0;

        /// <summary>
        /// Loaded from [DIVERS] CSV_UTF7. Open also warns when the older ImportCSV key is present.
        /// </summary>
        public static int ImportCSV_UTF7 = 0;
        public static bool ImportLogBook = false;
        public static int ImportOrders = 0;
        public static ImportCartFormat ImportCart = ImportCartFormat.NONE;
        public static int Jobs = 0;
        public static bool Journal = false;
        public static bool Login = false;
        public static int Logout = 3000;
        /// <summary>
        /// Cast by Open from [DIVERS] LOT into TypLot. GetOptionsNb counts it when it is not NONE.
        /// </summary>
        public static TypLot Lot = TypLot.NONE;
        public static string LotPrefixe = null;
        public static bool LongDescription = false;
        public static bool Machines = false;
        public static int Maxi = 0;
        public static int MaxiAlarms = 0;
        public static int Messages = 0;
        public static int Mini = 0;
        public static bool MultiStocks = false;
        /// <summary>
        /// GetOptionsNb counts the currency as a changed option only when this differs from "€".
        /// Reading "€" from MONNAIE, which is also Open's default, counts as unchanged.
        /// </summary>
        public static string Money = "€";
        public static bool Monthly = false;
        public static int MultiplePrices = 0;
        public static int MultipleSuppliers = 0;
        public static bool Nolist = false;
        public static bool NoSearch = false;
        public static int NumeroSerie = 0;
        public static int NoSaveSearch = 0;
        public static int NoSaveCombo = 0;
        public static bool NoErrorOnMailClient = false;
        public static bool NoDisplayZeroQte = false;
        public static int Operation = 0;
        public static int Option = 0;
        public static bool Outils = false;
        /// <summary>
        /// Open reads this and PALLET from the same [DIVERS] PALLET key, so code testing either
        /// field sees the same number after a load.
        /// </summary>
        public static int Pallet = 0;
        public static PhotoDoc Photo = PhotoDoc.None;
        public static string PhotoCommon = null;
        /// <summary>
        /// Cast by Open from [DIVERS] Emplacement. GetOptionsNb counts it only when above Standard,
        /// and one Custom value forces Simple1 at the end of Open.
        /// </summary>
        public static Placements Placement = Placements.Standard;
        public static bool PlaceOnCreation = false;
        public static int Panier = 0;
        public static int PALLET = 0;
        public static bool Prevision = false;
        public static bool PrevisionVisu = false;
        public static int ProductSheet = 0;
        public static string Program = "";
        public static string PdfPrinter = "";
        public static int PdfExcel = 0;
        public static int PrintFormat = 0;
        public static string PrintStock = null;
        public static string PrintLogbook = null;
        public static int PrintInventory = 0;
        public static int PrixCSV = 0;
        public static bool Produits = true;
        public static bool ProjectFromClient = false;

        public static bool ProprieteDate = false;
        public static bool PUA = true;
        public static bool PUV = true;
        public static int PUV_Marge = 0;
        public static int PUA_Special = 0;
        public static int PUV_TTC = 0;
        public static bool PUV_TVA = false;
        public static bool PUA_TVA_PUV = false;

        public static int Planning = 0;
        public static string Prestashop = null;
        public static int CRM = 0;

        public static int Accounting = 0;
        public static int Emailing = 0;
        public static int Rental = 0;
        public static bool Replace = false;
        public static bool Ref12345 = false;
        public static bool Ref1_Ref2 = false;
        public static bool Ref2_Ref3 = false;
        public static bool References = false;
        public static int ReferenceAuto = 0;
        public static int ReservePanier = 0;
        public static int RenameBordereau = 0;
        public static int SelectPlace = 0;
        public static int SFTP = 0;
        public static int Soda = 0;
        public static int Sage = 0;
        public static bool SortieAffaire = true;
        public static int SortieClient = 0;
        public static bool SousFamille = false;
        /// <summary>
        /// Open first takes the first character of the current culture's list separator (";" under
        /// French settings, "," under US English). It then replaces that with the first character
        /// of [DIVERS] SEPARATOR_CSV, using the culture character as the default.
        /// </summary>
        public static char SeparatorCSV = ';';
        /// <summary>
        /// Number of substocks in use. It bounds the loops over SousStockNames in the lookup and
        /// selection methods, so a name stored beyond this count is never matched. Open reads
        /// Sous_Stock, then SUBSTOCK, and shows a message when the result is 1.
        /// </summary>
        public static int SousStock = 0;
        public static int SortieCSV = 0;
        public static bool SQL = false;
        public static int Supplier = 1;
        public static int Storage = 0;
        /// <summary>
        /// Cast by Open from [DIVERS] SYNTHESE. One Custom value replaces it at the end of Open.
        /// GetOptionsNb counts it when not None.
        /// </summary>
        public static SynthesysLogbook Synthese = SynthesysLogbook.None;
        public static bool Techs = false;
        public static bool Trace = false;
        public static bool TraceImports = false;
        public static int Unit = 0;
        public static bool UseFamily = true;
        public static int User_Client = 0;
        public static int Volume = 0;
        public static int WebServer = 0;
        public static string WooCommerce = null;
        public static int Zero = 0;
        public static int Affaire_SPM = 0;
        public static bool ApparenceBorder = true;

        /// <summary>
        /// Input and output button colors. Open never reads them from the file, so they keep these
        /// values unless other code assigns them.
        /// </summary>
        public static Color ColorButtonInput = Color.LimeGreen;
        public static Color ColorButtonOutput = Color.Coral;
        /// <summary>
        /// The window position and size fields are read from [APPARENCE] WINDOWS_X, WINDOWS_Y,
        /// WINDOWS_W and WINDOWS_H with default -1. After a load, -1 marks a value the file did not
        /// give.
        /// </summary>
        public static int WINDOWS_X = 0;
        public static int WINDOWS_Y = 0;
        public static int WINDOWS_W = 0;
        public static int WINDOWS_H = 0;
        public static int ApparenceCouleur = 0;
        public static int ApparenceBouton = 0;
        public static int ApparencePanel = 0;
        public static int ApparenceTable = 0;

        public static bool Nogo = true;
        public static int Period = 0;
        public static int PTimeSpan = 0;
        public static int CreateProduct = 0;
        public static int DesignationInSubject = 0;
        /// <summary>
        /// Selected by Open from [BATCH_MAIL_01] SPECIFIC into Specific. Each member's value is its
        /// position, from 0 for NONE up to 17 for the last one.
        /// </summary>
        public enum FendatraScanSpecific
        {
            NONE = 0,   //
            CAME_1,    //
            CALVAVAN_2,    //
            HELIOS_3,    //
            BELVOFEN_4,    //
            LUIS_ACME_5,    //
            TELVAVIO_6,    //
            LOG_EMETTEUR_7,
            PRIVAVAN_8,
            BRIDEVIO_9,
            USER_10,
            COMPOSITION_11,
            FENNOTRA_12,
            PLACEMENT_13,
            ELSAZA_14,
            DMC_15,
            BRINERIA_16,
            EBP_17,
        }
        public static FendatraScanSpecific Specific = FendatraScanSpecific.NONE;

        /// <summary>
        /// MULTI_Trace, MULTI_Fichier and MULTI_Comport come from [BATCH_MULTI_01] TRACE, FICHIER
        /// and COMPORT.
        /// </summary>
        public static bool MULTI_Trace = false;


        public static bool MULTI_Fichier = false;
        public static string MULTI_Comport = null;
        public static bool OPN_Trace = false;
        /// <summary>
        /// The three batch placement flags come from [BATCH_OPH_01] PLACEMENT, GLOBAL_PLACE and
        /// AUTO_GLOBAL_PLACE.
        /// </summary>
        public static bool BatchPlacement = false;
        public static bool BatchGlobalPlace = false;
        public static bool BatchAutoGlobalPlace = false;
        public static bool NoDeleteAfterDecharge = false;

        public static bool PrintPlace = false;
        /// <summary>
        /// Open reads it from [BORDEREAU] Y_Bordereau_Page with the same 1200 default as here.
        /// </summary>
        public static int Y_Bordereau_Page = 1200;
        public static int Y_Bordereau_Line = 0;

        /// <summary>
        /// The three document titles default to French labels for entry, exit and movement when
        /// [BORDEREAU] ENTREE, SORTIE and MOUVEMENT are missing.
        /// </summary>
        public static string Bordereau_Entree = null;
        public static string Bordereau_Sortie = null;
        public static string Bordereau_Mouvement = null;
        /// <summary>
        /// Not loaded by Open. The other budget fields come from [BUDGET] keys, with defaults such
        /// as "Affaire" for FIELD_LOGBOOK and "t_affaires" for BUDGET_TABLE.
        /// </summary>
        public static int BudgetAlarmColor = 0;
        public static string BudgetEndDate = "";

        public static string BudgetFieldLogbook = "";
        public static string BudgetServiceName = "";
        public static string BudgetSource = "";
        public static string BudgetStartDate = "";

        public static string BudgetTable = "";
        public static bool BudgetGlobal = false;

        /// <summary>
        /// Chart flags from [CHARTS]. BAR and CIRCLE default to off, MOVE and FORECAST to on,
        /// matching these initializers.
        /// </summary>
        public static bool ChartsBars = false;
        public static bool ChartsCircles = false;

        public static bool ChartsMoves = true;
        public static bool ChartsForecast = true;

        /// <summary>
        /// The four products-source fields come from the [CLIENTS] keys BASE, TABLE, APPLICATION
        /// and COLONNE, each defaulting to null.
        /// </summary>
        public static string ProductsBase = null;
        public static string ProductsTable = null;
        public static string ProductsApplication = null;
        public static string ProductsColumn = null;
        public static int MultipleOutput = 0;

        public static int OrdersExportUnReceived = 0;

        public static int OrdersMail = 0;
        public static int OrdersPrintLabel = 0;
        public static int OrdersShowDispo = 0;
        public static int OrdersDocument = 0;
        public static int OrderDocName = 0;
        /// <summary>
        /// Number of custom order columns from [ORDERS] CUSTOM_COL. It sizes OrderCustomColNames,
        /// whose entries are then read from CUSTOM1 up to CUSTOM&lt;count&gt;.
        /// </summary>
        public static int OrderCustomColQuantity = 0;
        public static int CreateOrderFromBatch = 0;
        public static int PrintDateLiv = 0;
        public static string SendOrderByMail = null;
        public static int DisplayOrdered = 0;

        public static bool OrderMultiSuppliers = false;
        public static int OrderTaskCol = 0;

        public static bool OrdersInProductsCartVisu = false;
        public static bool OrderWizardSST = false;
        public static bool OrderWizardPlacement = false;
        public static bool OrderFromCompos = false;
        public static string OrderPriceColumn = null;
        public static bool OrderBE = false;
        public static bool OrderProductsNotInStock = false;

        public static int NoIncrementCompo = 0;
        public static bool Manufacturable = false;
        public static bool CompoOfCompo = false;
        public static int CompoCustomizable = 0;

        /// <summary>
        /// Cast by Open from [COMPOSITIONS] SPECIFIC into CompoSpecific. Only 0 and 1 have names
        /// here.
        /// </summary>
        public enum Compos
        {
            NONE = 0,   //
            SELNERIX_1,    //
        }
        public static Compos CompoSpecific = Compos.NONE;
        public static int CompoNoMove = 0;

        public static bool ConfigTable = false;

        /// <summary>
        /// Dimensions of the location grid from [EMPLACEMENTS] ALLEES, RACKS, NIVEAUX and
        /// POSITIONS, with defaults 5, 12, 5 and 3 applied by Open.
        /// </summary>
        public static int Placements_nbAlleys = 0;
        public static int Placements_nbRacks = 0;
        public static int Placements_nbLevels = 0;
        public static int Placements_nbPositions = 0;

        /// <summary>
        /// Cumulative upper bounds: each group adds its own [EMPLACEMENTS] GROUPn size to the
        /// previous bound. With all defaults of 1000 they are 1000, 2000, 3000, 4000 and 5000. With
        /// GROUPE1=200 and GROUPE2=300 they become 200, 500, 1500, 2500 and 3500.
        /// </summary>
        public static int Placements_nbGroupe1 = 0;
        public static int Placements_nbGroupe2 = 0;
        public static int Placements_nbGroupe3 = 0;
        public static int Placements_nbGroupe4 = 0;
        public static int Placements_nbGroupe5 = 0;
        public static bool Placements_Quiet = false;
        public static bool Placements_Unique = false;
        public static bool Placements_Always = false;

        /// <summary>
        /// Indique la colonne par défaut du combobox custom
        /// </summary>
        public static string Placements_ComboCustom = null;
        public static string Placements_ComboRef = null;
        /// <summary>
        /// Le séparateur utilisé pour le format: Allee;Rack;Niveau;Position
        /// </summary>
        public static string Placements_Separator = null;
        /// <summary>
        /// Indique le format de l'emplacement pour le mode flexible
        /// </summary>
        public static string Placements_Format = null;
        /// <summary>
        /// Filled by GetListFromConfig from VRAC_LOCATIONS. It stays null when the key has no
        /// value, so callers must test for null before iterating.
        /// </summary>
        public static List<string> Placements_VracLocations = null;
        /// <summary>
        /// Le niveau le plus bas
        /// </summary>
        public static int Placements_LevelStart = 0;

        /// <summary>
        /// Also null when [EMPLACEMENTS] UNAUTHORIZED_LOCATIONS has no value. Otherwise it holds
        /// the untrimmed ';'-separated pieces.
        /// </summary>
        public static List<string> Placements_Unauthorized = null;

        /// <summary>
        /// Si l'emplacement equals DEFAULT, on bloque sauf si le boutons Update forceDefault est cliqué
        /// </summary>
        public static bool Placements_BlockMissing = false;

        public static bool Placement_RackLevelInversion = false;
        /// <summary>
        /// Holds the pieces of FORMAT_ITEMS_LENGTH as strings, not numbers. It is null when the key
        /// is absent.
        /// </summary>
        public static List<string> Placements_FormatItemsLength = null;

        public static bool Placements_FromMap = false;

        /// <summary>
        /// Open fills the three FTP fields from [FTP] URL, USER and PASSWORD, each defaulting to
        /// the empty string.
        /// </summary>
        public static string FTP_URL = "";
        public static string FTP_USER = "";
        public static string FTP_PASSWORD = "";

        /// <summary>
        /// Filled from [HTML] FTP, URL, PASS and USER, with empty-string defaults.
        /// </summary>
        public static string HTML_FTP = "";
        public static string HTML_URL = "";
        public static string HTML_PASS = "";
        public static string HTML_USER = "";

        /// <summary>
        /// Filled from [HTML2]. Open also shows a message when an old [FTP2] URL holds a valid
        /// string.
        /// </summary>
        public static string HTML2_FTP = "";
        public static string HTML2_URL = "";
        public static string HTML2_PASS = "";
        public static string HTML2_USER = "";

        public static bool HTML_FILTER_TABLE = false;

        public static bool InventorySubstock = false;
        public static bool InventorySupplier = false;
        public static bool InventoryPlace = false;

        /// <summary>
        /// Column names for jobs from [JOBS] COL_NOM and the other COL_ keys, with defaults Nom,
        /// Statut, Machine, Tech, Debut, Fin and Description.
        /// </summary>
        public static string Jobs_COL_NOM = null;
        public static string Jobs_COL_STATUT = null;
        public static string Jobs_COL_MACHINE = null;
        public static string Jobs_COL_TECH = null;
        public static string Jobs_COL_DEBUT = null;
        public static string Jobs_COL_FIN = null;
        public static string Jobs_COL_DESCRIPTION = null;

        /// <summary>
        /// LogbookColumns comes from [JOURNAL] OPTION. LogbookModif comes from [JOURNAL] MODIF and
        /// falls back to [LOGBOOK] MODIF only while it is 0.
        /// </summary>
        public static int LogbookColumns = 0;
        public static int LogbookModif = 0;

        /// <summary>
        /// Synthese_Export, LogbookTaskCol and LogbookInsertDocColumn come from [JOURNAL]
        /// SYNTHESE_EXPORT, TASKCOL and INSERTDOCCOLUMN, read with no default.
        /// </summary>
        public static string Synthese_Export = null;
        public static string LogbookTaskCol = null;
        public static string LogbookInsertDocColumn = null;

        public static string LoginUser = "";
        public static uint LoginRights = 0xFFF;

        /// <summary>
        /// Both lot flags come from [LOTS] SERIALNUMBER and UNIQUE.
        /// </summary>
        public static bool LotsAreSerial = false;
        public static bool LotsUnique = false;

        public static bool OperationPartial = false;

        /// <summary>
        /// Every pallet option is read from [PALLETS]. PAL_AUTO_SOLTISCAN feeds
        /// PalAutoOutputFendatraScan, so that key name differs from the field name.
        /// </summary>
        public static bool PalMultipleCreation = false;
        public static bool PalCreationInput = false;
        public static bool PalSheet = false;
        public static bool PalLabel = false;
        public static bool PalDeleteOutput = false;
        public static bool PalAutoOutput = false;
        public static bool PalAutoOutputFendatraScan = false;
        public static bool PalInputSelectPlace = false;
        /// <summary>
        /// Client automatique pour des palettes générées automatiquement
        /// </summary>
        public static string PalClientAuto = "";

        public static bool PalDislock = false;
        public static string PalDislockField = "";
        public static string PalDislockFieldColis = "";
        public static bool PalTypeOutput = false;
        public static string PalFullField = "";

        /// <summary>
        /// For AVAILABILITY, SPLIT, ADDPRODUCT, COPY, CLOSE_ON_EXECUTION and
        /// CHECK_BEFORE_EXECUTION, Open reads [CARTS] first and falls back to [CART] while the
        /// value is 0 or false. The cart options after those are read from [CARTS] only.
        /// </summary>
        public static int CartAvailability = 0;
        public static int CartSplit = 0;
        public static bool CartAddProduct = false;
        public static bool CartCopy = false;
        public static bool CartCloseOnExecution = false;
        public static bool CartCheckBeforeExecution = false;
        public static bool CartPicking = false;
        public static bool CartRepeat = false;
        public static bool CartAutoOppositeCreation = false;
        public static bool CartNoExecute = false;
        public static bool CartInsertDecomposition = false;
        public static bool CartWithInitialQty = false;
        public static bool CartWithPrice = false;
        public static bool CartPrintWithId = false;
        public static bool CartNewStyle = false;
        public static bool CartOrder = false;
        public static bool CartPartialExecution = false;

        /// <summary>
        /// Column index and row height from [PHOTOS] COL_INDEX and ROW_HEIGHT, with the same
        /// defaults 1 and 50.
        /// </summary>
        public static int Photo7ColumnIndex = 1;
        public static int Photo7RowHeight = 50;

        /// <summary>
        /// The three alarm refinements are read from [PRODUITS] ALARMS_BY_PLACE, ALARMS_BY_SUBSTOCK
        /// and ALARMSWITHORDERS.
        /// </summary>
        public static bool AlarmsByPlace = false;
        public static bool AlarmsBySubstock = false;
        public static bool AlarmsWithOrders = false;

        /// <summary>
        /// Completion for GSMSCAN references
        /// </summary>    
        public static bool AutoComplete = false;
        public static string Barcode_Data = null;
        /// <summary>
        /// Skip optional comments if not empty
        /// </summary>
        public static string CommentIn = null;
        public static string CommentOut = null;
        public static int CouleurFamille = 0;
        /// <summary>
        /// The reference column labels come from [PRODUITS] COL_REFERENCE and COL_REF2 to COL_REF7.
        /// They default to "Référence", then "Ref2" to "Ref7".
        /// </summary>
        public static string COL_REFERENCE = null;
        public static string COL_REF2 = null;
        public static string COL_REF3 = null;
        public static string COL_REF4 = null;
        public static string COL_REF5 = null;
        public static string COL_REF6 = null;
        public static string COL_REF7 = null;
        public static int DisplayQty = 0;
        /// <summary>
        /// Log of product imports in LOGBOOK ( Export CSV Import )
        /// </summary>
        public static int LogbookImport = 0;
        /// <summary>
        /// References search choice
        /// </summary>
        public static int MultipleSearch = 0;
        public static bool ProdCartReservation = false;

        /// <summary>
        /// Composition association with a list of composants
        /// </summary>
        public static bool ProdComposAssociation = false;
        public static bool AddProductToDGV = false;
        public static bool ProdAutoFilter = false;
        public static string ProdAutoFilterColumn = null;
        /// <summary>
        /// ProdBlockingExists needs a status column plus either this single status or the multiple
        /// list.
        /// </summary>
        public static string ProdBlockingStatus = null;
        public static string ProdBlockingStatusColumn = null;
        /// <summary>
        /// Null when [PRODUITS] BLOCKING_STATUS_MULTIPLE has no value. Otherwise it holds the
        /// ';'-separated statuses.
        /// </summary>
        public static List<string> ProdBlockingStatusMultiples = null;
        public static bool ProdBlockingAutoFromDLC = false;

        /// <summary>
        /// Null unless [PRODUITS] AUTOFILTERVALUES is set. It is used alongside ProdAutoFilter and
        /// ProdAutoFilterColumn.
        /// </summary>
        public static List<string> ProdAutoFilterValues = null;
        public static bool ProprieteDateNullable = false;
        public static bool ProdMultistockTransfer = false;
        public static bool ProdNewCartOrderVisu = false;
        public static bool ComboRef2AlwaysFill = false;
        /// <summary>
        /// Storage conditions detail to be filled at the creation of a product
        /// </summary>
        public static int ProdDetails = 0;
        public static bool ProdPrintLabelA4 = false;
        public static bool ProdWithCartsAndOrdersReservations = false; // Shows stock, carts reservations and orders without shipment to optimize orders. Remove order visu tab
        public static bool ProdToUpper = false;

        /// <summary>
        /// Rentals options
        /// </summary>
        public static bool RentalUniqueProducts = false;
        public static bool RentalQuiet = false;
        public static bool RentalCreateCustomer = false;

        /// <summary>
        /// Open first takes [BACKUP] DESTINATION and falls back to [SAUVEGARDE] DESTINATION only
        /// when the first gives null.
        /// </summary>
        public static string Sauvegarde = null;
        public static bool SubstocksTable = false;

        /// <summary>
        /// Default set by Open is the current directory followed by "\Application Data\". Because
        /// it is built when Open runs, it depends on the working directory at load time.
        /// </summary>
        public static string DeviceConnectionPath = "";
        public static int Batch2 = 0;
        public static int Batch3 = 0;
        public static string Country = "FRANCE";
        public static bool LogSimple = true;

        /// <summary>
        /// Columns filter choice
        /// </summary>
        public static List<string> m_ColNames = null;
        public static List<string> m_ColText = null;
        public static bool NoDefaultQty = false;
        /// <summary>
        /// Open does not assign these product column names, so they keep these initial values
        /// unless other code changes them.
        /// </summary>
        public static string ProductRef1 = "Reference";
        public static string ProductRef2 = "Ref2";
        public static string ProductRef3 = "Ref3";
        public static string ProductRef4 = "Ref4";
        public static string ProductRef5 = "Ref5";
        public static string ProductRef6 = "Ref6";
        public static string ProductRef7 = "Ref7";
        public static string ProductRef8 = "Ref8";
        public static string ProductRef9 = "Ref9";
        public static string ProductComment = "Comment";
        public static string ProductFamily = "Famille";
        public static string ProductSubFamily = "SousFamille";
        public static string ProductSupplier = "Fournisseur";
        public static string ProductDesignation = "Designation";
        public static string ProductMini = "Designation";
        public static string ProductMaxi = "Designation";
        public static string ProductPlace = "Emplacement";

        /// <summary>
        /// Quantity coefficient in a CSV import export
        /// Example: for volum quantities conversion into weight
        /// </summary>
        public static int SpecialCSV = 0;
        /// <summary>
        /// Tax rate for cash payment
        /// </summary>
        public static decimal TVA_CASH = 0;

        /// <summary>
        /// Cast by Open from [DIVERS] Custom. Each member's value is its position: the numbered
        /// members reach 137, and the unnumbered members after them continue from 138 in listed
        /// order. Inserting any member before the end shifts the numbers that existing ini files
        /// store.
        /// </summary>
        public enum OEM
        {
            None = 0,       // 0
            Lorvemex,       // 1
            Prironex,         // 2
            TALDERO,           // 3
            Talravik,          // 4
            Talvivik,         // 5
            Jalvirel,     // 6
            ObviVel,// 7
            MelmeRex,        // 8
            Garlario,     // 9
            Vintage,        // 10
            Ralvolio,         // 11
            ZalneTro,   // 12
            Mivoto,      // 13
            JALDEVAN,          // 14
            ALIZES,         // 15
            IXMELIA,         // 16
            FADEUR,         // 17
            PHONE,          // 18
            NORBENOR,
            DOUBLE_SCAN_20,
            IXDALIN,          // 21
            PREMIERE_VISION,
            NORVEVO,
            HR,
            GALSAVIA,
            REF1_REF2_26,
            MAIL_EMETTEUR_27,
            VALLERA_28,
            SYLARO_29,
            HELIOS_30,
            ITP_31,
            FOOLMOON_32,
            ACTEMIUM_MAINTENANCE_33,
            WELVONEX_34,
            CDS_35,
            DRAREREL_36,
            JALDELIO_37,
            CDS_38,
            ONLINE_39,
            QUANEVIA_40,
            ATN_41,
            TALTAVIK_42,
            BELNOLIA_CAR_43,
            MIVIVAN_44,
            SPECIAL_IMPORT_45,
            GARVIVIO_46,
            IXVOTIA_47,
            PNEUMO_48,
            MIVIVAN_49,
            SYSAZO_50,
            BRIRARO_51,
            VALNEREN_52,
            MELLALOR_53,
            NORSAVO_54,
            ED_ENERGY_55,
            ZALLALIN_56,
            TELRETIA_57,
            PRIDATRA_58,
            BELVORIO_59,
            INTERACT_60,
            HELIOS_61,
            ABSOLUT_62,
            OBLALIO_63,
            IXRITRO_64,
            KYOTO_65,
            TELVAVIO_66,
            GARDATRO_67,
            CYRIZA_68,
            OBRITIA_69,
            FENRANO_70,
            EVLALOR_71,
            BRAROVAN_72,
            TALDATRO_73,
            SOLNOFEN_74,
            EVBENOR_75,
            OBLAZA_76,
            SOLNEREN_77,
            LUIS_ACME_78,
            MELTAVAN_79,
            OBDERO_80,
            FENRORA_81,
            TOQUES_82,
            JALDERIO2_83,
            TORDARIO_84,
            IXDARIO_85,
            OBVONEX_86,
            DALVOTRA_87,
            ZENNENO_88,
            FENVEDEXS_89,
            ZENVIFEN_90,
            MINOTERIE_91,
            BELLELIN_92,
            XXXX_93,
            EPSM_PROJECT_TO_PLACE_94,
            SELRELIO_95,
            DORBELIX_96,
            CYLEDEX_97,
            PAIN_PARTAGE_98,
            MELMENIX_99,
            DRAREDOR_100,
            PELVANEX_101,
            ALSACE_LOGISTIQUE_102,
            ZENTAZA_103,
            BELDEVIK_104,
            MELLALOR_DROGUERIE_105,
            GALVEZA_106,
            NINO_JEANS_107,
            MIRAVEL_108,
            EVRAVIA_109,
            GALSADEX_110,
            PELVANEX2_111,
            CALDALOR_112,
            TORVOFEN_SYSTEM_113,
            OBMEVIO_114,
            PELOUSES_VERTES_115,
            BRALATRO44_116,
            PRIVONEX_117,
            SUNGLASS_118,
            ZALVIRIO_119,
            MELBETRO_120,
            ATL_INVEST_121,
            ZALROLIO_122,
            STAND_TIR_123,
            PRAGMA_INDUSTRIES_124,
            FENDEDOR_125,
            YARDS_126,
            BELBEREL_127,
            GRASS_UNIVERSE_128,
            BRINERO_129,
            PRIVIVEX_130,
            SELRODEX_131,   
            PELTAVIK_132,   
            ZALTADOR_133,   
            SELLADEX_MMP_134,
            SELLADEX_PF_135,
            CROIX_ROUGE_136,
            LANVENOR_137,
            // noms employés par les appelants, sans équivalent
            AJ,
            ALVOVIA,
            ARS_CLIMA,
            AUTO_MAIN,
            AUTO_ONE,
            AUTO_VSC,
            AlreDor,
            BARBIER_2020,
            BELDETOR,
            BELVINEX,
            BLEU,
            BOSCH,
            BRAVINOR,
            BRINOREL,
            BelvaVia,
            CALLAVEL,
            CAP_QUINZE,
            CM_SOLUTIONS,
            CYROZA_GAMME,
            CalsaRen,
            ChampagneGalrotra,
            DGRenvedor,
            DORVELIA,
            DRAMEVEX,
            DRATATRO_1_1,
            DRATATRO_2,
            DRATATRO_3,
            Dallelix,
            DranoriaRalsato,
            DrataTro,
            DrataTro2,
            ENTR_DRANOLIX,
            EVERWIN,
            EVRIRO,
            Evlalor2,
            FAMILIAL,
            FAMILIAL_2,
            FENDATRA_DEVIS,
            FENRETRA,
            FENVODOR,
            GALRIDOR,
            GALRONIX,
            HID_WEBSCAN,
            HID_WEBSCAN_2024,
            ICC,
            IMMO,
            INT_GARDEVAN_GALTAVEX,
            INT_IMMO,
            INT_TORLEVIK,
            IXNEREX,
            IXNOLOR,
            JALDERIO,
            JALVEZO,
            JalveZo,
            LANRARIX_JEU,
            MELRALIO,
            MELRANIA_138,
            MIVIVAN_RENTALS,
            MitaFen,
            NOLOG,
            NORRIVIO,
            NO_BARCODE,
            OBDELOR,
            OBLAZA_BUSINESSOBJECTS,
            OBMEVIO_SCANNER_SETTINGS,
            OCP,
            OEM_BRIDENO,
            OEM_CALRATIA,
            OEM_CM,
            OEM_DORBELIX,
            OEM_LANBENEX,
            OEM_PELBELIA,
            OEM_P_BG,
            OEM_SOLRODEX,
            OEM_TALDALIO,
            OEM_TORRANIA,
            OEM_TORRIVO,
            PELOUSE_TELRONIA,
            POMPEY,
            PRITANO,
            PRIVETO,
            RENTAVAN,
            RENVEVEX,
            SELLETOR,
            SOLDETRO,
            SOLVETEC_GALNEMEX,
            Solbevo,
            SolnofenDesign,
            SolnofenLanrolio,
            TALLAVAN,
            TALMERA_145,
            TELROVAN_MARIS,
            TELSAVEX,
            TechnoDimension,
            VALTAVEX2,
            VALVIRA,
            VELRIZA,
            VELVETRO,
            VIAPROD,
            Veolia,
            ZALBERIA,
            ZALTELIN_RENT,
            ZENSAVIK,
        }

        /// <summary>
        /// Cast by Open from [DIVERS] Emplacement. The two negative members sit below Standard (0),
        /// Flexible_19 is 19, and the unnumbered members after it continue from 20 in order.
        /// GetOptionsNb counts only values above 0, so the negative ones count as disabled.
        /// </summary>
        public enum Placements
        {
            NoColumn = -2,
            Removed = -1,
            Standard,   // 0
            Simple1, // 1
            RowCol2,
            Flexible3,
            Jalvirel4,
            Entry5,
            Sunglass6,
            Flexible7,
            Flexible8,
            Flexible9,
            SODA_10,
            Invisible_11,
            Lorvivel_12,
            MELMENIX_13,
            BRARETEC_14,
            OBRITIA_15,
            BRAROVAN_16,
            ANGEL_17,
            XXXX_18,
            Flexible_19,
            // noms employés par les appelants, sans équivalent
            EMPLACEMENT_PHYSICAL10,
            EMPLACEMENT_PHYSICAL2,
            EMPLACEMENT_PICKING_V2,
            AIRBORNE,
            BelroliaSELTAVEX,
            EMPLACEMENT_ALIASED,
            EMPLACEMENT_CHECK,
            EMPLACEMENT_CHECK_STD,
            EMPLACEMENT_FROMLOGBOOK,
            EMPLACEMENT_PHYSICAL10_GALNELIO,
            EMPLACEMENT_PHYSICAL10_STD,
            EMPLACEMENT_PHYSICAL10_ZALROLIA,
            EMPLACEMENT_PICKING,
            EvriZo,
            INSTRUMENTS_SOLBETRA,
            LANLALIX,
            LEGOS,
            MULTIPLE,
            MULTIPLE_INV,
            RALSARO,
        }

        /// <summary>
        /// "Field 2" synthesis export kind and log save kind
        /// </summary>            
        public enum SynthesysLogbook
        {
            /// <summary>
            /// Explicit values match the suffixes up to 36. Open casts [DIVERS] SYNTHESE into this
            /// enum without a range check.
            /// </summary>
            None = 0,
            Synth_1 = 1,
            STAC_2 = 2,

            TSM_3 = 3,
            OBREFEN_4 = 4,
            LEA_5 = 5,
            CDE_6 = 6,
            SLEEPING_7 = 7,
            QUANEVIA_8 = 8,
            PITCHOUN_9 = 9,
            IXVOTIA_10 = 10,
            VERGERS_11 = 11,
            LIMBE_12 = 12,
            MELMENIX_13 = 13,
            QUANEDOR_14 = 14,
            MOVES_15 = 15,
            VALRITIX_SMV_16 = 16,
            BRAROVAN_17 = 17,
            VAPOTEUR_18 = 18,
            BELVOFEN_19 = 19,
            IXVOTIA_20 = 20,
            PRIVOLIX_21 = 21,
            BOCAGE_22 = 22,
            TORTAVO_23 = 23,
            PRIVOLIX2_24 = 24,
            RENDANIA_25 = 25,
            GAEC_LE_PETIT_MAS_26 = 26,
            OPTIC_PROD_27  = 27,
            FOOD_28  = 28,
            PRIVONEX_29  = 29,
            MAIRIE_QUATELIO_30  = 30,
            TORMEDEX_31  = 31,
            MAIRIE_SAINTMAURICE_32  = 32,
            GARLEDOR_FENLEVIK_33  = 33,
            SELRODEX_34  = 34,
            MAXI_CONVERTERS_35  = 35,
            CYLEDEX_36  = 36,
            // noms employés par les appelants, sans équivalent
            MONTHLY,
            /// <summary>
            /// Follows the unnumbered MONTHLY, which takes 37 after the last numbered member, so
            /// this member is 38.
            /// </summary>
            SYNTHESYS_INSERTION,
        }

        /// <summary>
        /// Cast by Open from [DIVERS] LOT. Only 0 to 5 have names.
        /// </summary>
        public enum TypLot
        {
            NONE = 0,
            _1 = 1,
            _2 = 2,
            _3 = 3,
            Calverel_4 = 4,
            Quarovio_5 = 5,
        }

        //------------------ SOFTWARE CONFIG ---------------------

        public enum Devices
        {
            /// <summary>
            /// Device kinds with explicit values. Open does not read them from the file.
            /// </summary>
            None = 0,
            OPH2014 = 1,
            OPH2015 = 2,
            MEMOR = 3,
            OPN2001 = 4,
            TerminalOPH = 5,
            Universal = 6,
            SKL = 7,
            Sysabex = 8,
            H32 = 9,
            VELLARIX = 10,
            ANDROID_11 = 11,
        }

        /// <summary>
        /// Cast by Open from DEVALUATION or, when that yields NONE0, from BUTTONSPECIAL.
        /// </summary>
        public enum ButtonS
        {
            NONE0 = 0,
            CYLERO1 = 1,
            CYLERO2 = 2,
            SUBSTOCK3 = 3,
            WBOT4 = 4,
        }

        /// <summary>
        /// Explicit, non-contiguous values: 17 to 19, 21 to 49 and 52 to 55 have no member. Casting
        /// such a number from [DIVERS] BORDEREAU still succeeds but matches no named case.
        /// </summary>
        public enum EBORDEREAU
        {
            NONE_0 = 0,
            IMPACT_1 = 1,
            EXCEL1_2 = 2,
            VALRITIX_3 = 3,
            TALVIVIK_4 = 4,
            IMPACT2_5 = 5,
            GALROLOR_6 = 6,
            IMPACT3_7 = 7,
            PARAMS1_8 = 8,
            PARAMS2_9 = 9,
            GALSADEX_10 = 10,
            DOUBLEPARAMS_11 = 11,
            SYSABEX_12 = 12,
            EXCEL50_13 = 13,
            ESATBARONCOLIBRI_14 = 14,
            EXCEL55_15 = 15,
            EXCELLISTBOX_16 = 16,
            TORVOTIX_20 = 20,
            EXCEL50 = 50,
            INCONNU_51 = 51,
            EXCEL_MULTI_56 = 56,
            DRAREDOR_57 = 57,
            GAEC_PETIT_MAS_58 = 58,
            SYSABEX_59 = 59,
            ALSACE_LOGISTIQUE_60 = 60,
            OMEGA_61 = 61,
        }

        /// <summary>
        /// Cast by Open from [DIVERS] ImportCart. Each name carries its own explicit number from 0
        /// to 28.
        /// </summary>
        public enum ImportCartFormat
        {
            NONE = 0,
            CART1 = 1,
            CART2 = 2,
            BARON3 = 3,
            SYSABEX4 = 4,
            ZENDATIX5 = 5,
            FMA6 = 6,
            MOON7 = 7,
            SHOPIFY8 = 8,
            GALTERIA_9 = 9,
            QUICKBOOKS10 = 10,
            MELTAVAN11 = 11,
            SYSAZO12 = 12,
            WOOCOMMERCE13 = 13,
            BELNOLIACAR14 = 14,
            QUADEVAN15 = 15,
            SYTENOR16 = 16,
            BRALELOR17 = 17,
            BRARETEC18 = 18,
            RALSARO19 = 19,
            TALVOTOR20 = 20,
            FENVEDEX21 = 21,
            SOLMEVIA22 = 22,
            DKL2_23 = 23,
            BRILAFEN_24 = 24,
            OBLAFEN_25 = 25,
            ANGEL_26 = 26,
            TALTARO_27 = 27,
            EBP_FTP_28 = 28,
        }

        /// <summary>
        /// Cast by Open from [DIVERS] ComboMode. One Custom value replaces it with DICO_3 after
        /// loading.
        /// </summary>
        public enum ModeCombo
        {
            STD_0 = 0,
            UNUSED_1 = 1,
            UNUSED_2 = 2,
            DICO_3 = 3,
            COMPLETION_4 = 4,
            FAM_SFAM_5 = 5,
        }

        /// <summary>
        /// Cast by Open from [DIVERS] Photo. The trailing unnumbered member takes 8, and
        /// GetOptionsNb counts photos whenever the value is not None.
        /// </summary>
        public enum PhotoDoc
        {
            None = 0,
            PhotoNoResize1 = 1,
            DocWeb2 = 2,
            PhotoWeb3 = 3,
            PdfLocal4 = 4,
            Photo5 = 5,
            PhotoAndPdf6 = 6,
            PhotoInside7 = 7,
            // noms employés par les appelants, sans équivalent
            PhotoZoomSoft,
        }
        #endregion
        #region MAIN INI OPTIONS
        /// <summary>
        /// Returns the sousstock's number, identified by sstX or "NAME": assume [0;MAX]
        /// </summary>
        /// <param name="SST">sst01 or "NAME"</param>
        /// <returns></returns>
        public static int GetSousStockNum1N(string SST)
        {
            // check sstXX convention
            string sst = Tools.SubString(SST, 0, 3);
            // A value starting with "sst" is taken as a field name, and its number comes from the
            // next two characters. For "sst07", Tools.SubString gives "07" and Tools.ConvToInt
            // turns it into 7; no name lookup happens in that case.
            if (sst == "sst")
            {
                // get this number
                string val = Tools.SubString(SST, 3, 2);
                // The number is returned without checking it against SousStock, so a field name
                // beyond the configured count still yields its number.
                return Tools.ConvToInt(val);
            }

            // check substock Name convention
            for (int s = 0; s < SousStock; s++)
            {
                // Otherwise the value is compared exactly with the configured names. A match at
                // slot s returns s + 1, so the first substock is 1, and with duplicate names the
                // lowest slot wins.
                if (SousStockNames[s] == SST)
                    return s + 1;
            }
            // 0 means neither convention matched. GetSousStockField turns it into null, and
            // SelectSousStockIndex0N passes it through unchanged.
            return 0;
        }

        /// <summary>
        /// Turns a name or an sstXX value into "sst" plus the number, with no zero padding. For
        /// example, "sst07" and the seventh configured name both give "sst7". It returns null when
        /// GetSousStockNum1N yields 0.
        /// </summary>
        public static string GetSousStockField(string SST)
        {
            int i = GetSousStockNum1N(SST);
            if (i == 0)
                return null;
            return ("sst" + i);
        }

        /// <summary>
        /// Copies the first SousStock names in slot order. With SousStock 0 the list is empty.
        /// </summary>
        public static List<string> GetSousStockNames()
        {
            List<string> L = new List<string>();
            for (int s = 0; s < SousStock; s++)
                L.Add(SousStockNames[s]);
            return L;
        }

        /// <summary>
        /// Shows a modal selection combo listing the configured names and returns the chosen name,
        /// or the empty string when the text read back is not one of the listed names.
        /// </summary>
        public static string SelectSousStock()
        {
            FendatraSelectCombo SSC = new FendatraSelectCombo();
            List<string> L = new List<string>();
            for (int s = 0; s < SousStock; s++)
                L.Add(SousStockNames[s]);

            // Title and prompt are passed through Local.Msg with French and English text, and the
            // dialog takes the loaded window and button colors so it matches the other forms.
            SSC.Set(L, Local.Msg("Selectionnez le sous stock", "Select substock"), "Sélection");
            SSC.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            SSC.ShowDialog();
            // The choice is read before Dispose releases the dialog.
            string ss = SSC.GetString(false);
            SSC.Dispose();
            // Anything not in L, typed by hand or blank, becomes "", so callers receive either a
            // configured name or the empty string.
            if (!L.Contains(ss))
                return "";
            return ss;
        }

        /// <summary>
        /// Asks the user for a substock and converts the chosen name to its 1-based number through
        /// GetSousStockNum1N.
        /// </summary>
        public static int SelectSousStockIndex1N()
        {
            string ss = SelectSousStock();

            return GetSousStockNum1N(ss); // or 0
        }
        /// <summary>
        /// Moves a positive 1-based number down by one, so substock 3 gives 2. A 0 result is
        /// returned unchanged, which is the same value the first substock gives, so callers cannot
        /// tell the two apart from this result alone.
        /// </summary>
        public static int SelectSousStockIndex0N()
        {
            int res = SelectSousStockIndex1N();
            if (res > 0)
                res--;
            return res;
        }
        /// <summary>
        /// Combines the dialog with GetSousStockField, giving "sstN" for a chosen substock, or null
        /// when the chosen text matches nothing.
        /// </summary>
        public static string SelectSousStockField()
        {
            string ss = SelectSousStock();
            return GetSousStockField(ss);
        }
        /// <summary>
        /// The GetValue, GetIntValue and GetBoolValue wrappers pass straight through to m_Session,
        /// so they report whatever the loaded file holds, or the given default.
        /// </summary>
        public static string GetValue(string section, string val)
        {
            return m_Session.GetValue(section, val);
        }
        public static string GetValue(string section, string val, string def)
        {
            return m_Session.GetValue(section, val, def);
        }
        public static int GetIntValue(string section, string val, int def)
        {
            return m_Session.GetIntValue(section, val, def);
        }
        /// <summary>
        /// Reads a hex RGB string, using def written in hex as the default, and forces full
        /// opacity. For example, def 0x00FF00 is written as "FF00", parses to 65280, and becomes
        /// 0xFF00FF00, opaque green.
        /// </summary>
        public static Color GetColorValue(string section, string key, int def)
        {
            // Used when int.Parse throws, for instance on non-hex text: opaque mid grey
            // 0xFF808080.
            long res = 0xFF808080;
            string scol = GetValue(section, key, def.ToString("X"));
            try { res = 0xFF000000 + int.Parse(scol, System.Globalization.NumberStyles.HexNumber); }
            catch { };
            // The long is cast to int so Color.FromArgb gets alpha in the top byte. 0xFF00FF00
            // becomes a negative int with the same bits.
            return Color.FromArgb((int)res);
        }
        public static bool GetBoolValue(string section, string val, int def)
        {
            return m_Session.GetBoolValue(section, val, def);
        }
        /// <summary>
        /// Looks up the key "COLONNE" plus Num, passing DefaultText as the default. With Num 3 it
        /// reads COLONNE3 of the given section.
        /// </summary>
        public static string GetColumnName(string Section, int Num, string DefaultText)
        {
            string name = "COLONNE" + Num;
            return m_Session.GetValue(Section, name, DefaultText);
        }
        /// <summary>
        /// Looks up "COL_" plus colName with no default, so colName Ref2 reads COL_Ref2. ColumnGet
        /// builds the same kind of key but against m_Section.
        /// </summary>
        public static string GetColumnName(string section, string colName)
        {
            string key = "COL_" + colName;
            return m_Session.GetValue(section, key);
        }
        /// <summary>
        /// Counts how many optional features the loaded settings turn on by adding one for each
        /// test below. Numeric settings count when non-zero, flags when true, and strings when they
        /// differ from their defaults, so the result reflects the last Open.
        /// </summary>
        public static int GetOptionsNb()
        {
            int Nb = 0;
            if (Affaire)
                Nb++;
            if (CConfig.Alarms != 0)
                Nb++;
            if (CConfig.Batch != 0)
                Nb++;
            if (CConfig.Bordereau != 0)
                Nb++;
            if (CConfig.Budget != 0)
                Nb++;
            if (CConfig.CRM != 0)
                Nb++;
            if (CConfig.Accounting != 0)
                Nb++;
            if (CConfig.Emailing != 0)
                Nb++;
            if (CConfig.CartAvailability != 0)
                Nb++;
            if (CConfig.CartSplit != 0)
                Nb++;
            if (Client)
                Nb++;
            if (Chart)
                Nb++;
            if (CConfig.CodeBarre != 0)
                Nb++;
            if (CConfig.Commande != 0)
                Nb++;
            if (CConfig.Composition != 0)
                Nb++;
            if (CConfig.CUMP != 0)
                Nb++;
            if (CConfig.Destination != 0)
                Nb++;
            if (CConfig.Etiquette != 0)
                Nb++;
            if (Facturation)
                Nb++;
            // Graphics counts whenever it is not the empty string, so a null value counts too.
            if (Graphics != "")
                Nb++;
            if (CConfig.Jobs != 0)
                Nb++;
            if (HTML)
                Nb++;
            if (ImportLogBook)
                Nb++;
            if (CConfig.Rental != 0)
                Nb++;
            if (Login)
                Nb++;
            if (Lot != 0)
                Nb++;
            if (Machines)
                Nb++;
            if (Messages != 0)
                Nb++;
            // The currency counts as an option once it is anything other than the euro sign.
            if (Money != "€")
                Nb++;
            if (CConfig.MultiStocks)
                Nb++;
            if (CConfig.MultipleSuppliers != 0)
                Nb++;
            if (CConfig.NumeroSerie != 0)
                Nb++;
            // The three task columns are summed and counted as a single option, so values 2, 0 and
            // 0 add one, not three.
            if (CConfig.ColTask1 + CConfig.ColTask2 + CConfig.ColTask3 != 0)
                Nb++;
            if (CConfig.Option != 0)
                Nb++;
            if (CConfig.Operation != 0)
                Nb++;
            if (CConfig.Panier != 0)
                Nb++;
            if (CConfig.Photo != 0)
                Nb++;
            // Only positive placements count, so Standard (0) and the negative NoColumn and
            // Removed add nothing.
            if (CConfig.Placement > 0)
                Nb++;
            if (CConfig.PrintFormat != 0)
                Nb++;
            if (ProprieteDate)
                Nb++;
            if (Soda != 0)
                Nb++;
            if (SousFamille)
                Nb++;
            if (CConfig.SousStock != 0)
                Nb++;
            if (Synthese != 0)
                Nb++;
            if (Techs)
                Nb++;
            if (CConfig.SQL)
                Nb++;
            if (Unit != 0)
                Nb++;
            return Nb;
        }

        /// <summary>
        /// Applies the loaded window and button colors to the form, then the panel color to panel.
        /// The design colors only hold file values after Open has run.
        /// </summary>
        public static void ChangeAppearance(Form MyForm, Panel panel)
        {
            FendatraDesign.ChangeAppearance(MyForm, CConfig.DesignColorWindow,
                CConfig.DesignColorButton, 0);
            FendatraDesign.ChangePanelColor(panel, CConfig.DesignColorPanel);
        }

        /// <summary>
        /// Same as the form-and-panel overload without the panel step.
        /// </summary>
        public static void ChangeAppearance(Form MyForm)
        {
            FendatraDesign.ChangeAppearance(MyForm, CConfig.DesignColorWindow,
                CConfig.DesignColorButton, 0);
        }

        /// <summary>
        /// Uses FendatraDesign.ChangeAppearance2 so any single control, not only a form, takes the
        /// window and button colors.
        /// </summary>
        public static void ChangeAppearance(Control MyCtl)
        {
            FendatraDesign.ChangeAppearance2(MyCtl, CConfig.DesignColorWindow,
                CConfig.DesignColorButton, 0);
        }


        /// <summary>
        /// Renames grid headers from keys COLONNE1, COLONNE2 and so on in Section. Index 0 is
        /// skipped, so COLONNEn names Columns[n], and a column with no key keeps its header. With
        /// four columns, only COLONNE1 to COLONNE3 are read.
        /// </summary>
        public static void SetColumnsName(DataGridView DGV, string Section)
        {
            int max = DGV.Columns.Count;
            for (int i = 1; i < max; i++)
            {
                string name = GetColumnName(Section, i, null);
                if (name == null)
                    continue;
                DGV.Columns[i].HeaderText = name;
            }
        }
        /// <summary>
        /// Little method to make code much more simple
        /// </summary>
        /// <param name="section"></param>
        public static void ColumnSet(string section)
        {
            // Stores the section for later ColumnGet calls. It stays until the next ColumnSet, for
            // every caller.
            m_Section = section;
        }
        /// <summary>
        /// Reads "COL_" plus param from the section stored by ColumnSet. After ColumnSet("ORDERS"),
        /// ColumnGet("Ref", "Ref") reads [ORDERS] COL_Ref with default "Ref".
        /// </summary>
        public static string ColumnGet(string param, string def)
        {
            return GetValue(m_Section, "COL_" + param, def);
        }
        /// <summary>
        /// Replaces the combo's items with the ';'-separated list from [DIVERS] Param, keeping the
        /// text already shown. With no value the combo is left as it was. For example, "A;B;;C"
        /// gives four items, one of them empty.
        /// </summary>
        public static void FillComboFromConfig(ComboBox CB, string Param)
        {
            // Captured before the item list is replaced so the same text can be restored at the
            // end.
            string T = CB.Text;
            string strDivers = CConfig.GetValue("DIVERS", Param);
            if (strDivers == null)
                return;
            string[] divers = strDivers.Split(';');

            if (divers != null && divers.Length != 0)
            {
                CB.Items.Clear();
                CB.Items.AddRange(divers);
            }
            CB.Text = T;
        }
        /// <summary>
        /// Returns null when the key has no value, so callers can tell an absent key from a list.
        /// Otherwise each ';'-separated piece is kept as is, without trimming: "A; B" gives "A" and
        /// " B".
        /// </summary>
        public static List<string> GetListFromConfig(string section, string param)
        {
            List<string> L = new List<string>();
            string strDiv = CConfig.GetValue(section, param);
            if (strDiv == null)
                return null;
            string[] divers = strDiv.Split(';');
            foreach (string str in divers)
                L.Add(str);
            return L;
        }
        /// <summary>
        /// Like GetListFromConfig, but each piece goes through Tools.ConvToInt, so "1;2" gives 1
        /// and 2. Null still means the key is absent.
        /// </summary>
        public static List<int> GetIntListFromConfig(string section, string param)
        {
            List<string> SL = GetListFromConfig(section, param);
            if (SL == null)
                return null;
            List<int> IL = new List<int>();
            foreach (string str in SL)
                IL.Add(Tools.ConvToInt(str));
            return IL;
        }
        /// <summary>
        /// Used by Open to detect an old [ORDER] section and warn that [ORDERS] replaces it.
        /// </summary>
        public static bool SectionExists(string section)
        {
            return m_Session.SectionExists(section);
        }

        /// <summary>
        /// True only when a status column is named and there is either a single blocking status or
        /// a valid list of them, as judged by Tools.IsValidString and Tools.IsValidList.
        /// </summary>
        public static bool ProdBlockingExists()
        {
            return (Tools.IsValidString(ProdBlockingStatus)
                || Tools.IsValidList(ProdBlockingStatusMultiples))
                && Tools.IsValidString(ProdBlockingStatusColumn);
        }

        /// <summary>
        /// These three helpers only compare their argument with the value loaded by Open: Custom,
        /// Placement or Commande.
        /// </summary>
        public static bool CUSTOM(OEM cust)
        {
            return Custom == cust;
        }
        public static bool PLACEMENT(Placements place)
        {
            return CConfig.Placement == place;
        }
        public static bool ConfOrder(CO typ)
        {
            return Commande == typ;
        }
        /// <summary>
        /// All [DIVERS] integer reads in Open go through here, so a different section needs
        /// GetIntValue instead.
        /// </summary>
        private static int GetIntDivers(string key, int def)
        {
            return m_Session.GetIntValue("DIVERS", key, def);
        }
        /// <summary>
        /// Reads the French key and falls back to the English key only when the result equals def.
        /// A French key explicitly set to def therefore still lets the English key decide. With
        /// Affaire absent and Project=1, the result is 1.
        /// </summary>
        private static int GetIntDiversFE(string frenchkey, string englishkey, int def)
        {
            int res = GetIntDivers(frenchkey, def);
            if (res == def)
                res = GetIntDivers(englishkey, def);
            return res;
        }
        /// <summary>
        /// Same rule for flags, with def 0 meaning false: the English key is read whenever the
        /// French one yields the default truth value.
        /// </summary>
        private static bool GetBoolDiversFE(string frenchkey, string englishkey, int def)
        {
            bool res = GetBoolDivers(frenchkey, def);
            if (res == (def != 0))
                res = GetBoolDivers(englishkey, def);
            return res;
        }
        private static bool GetBoolDivers(string key, int def)
        {
            return m_Session.GetBoolValue("DIVERS", key, def);
        }
        /// <summary>
        /// Passes the French and English hint for an empty search combo to Local.Text.
        /// </summary>
        public static string ComboEmptyMessage()
        {
            return Local.Text("Saisissez des caractères du texte cherché\r\nLes dernières frappes seront mémorisées",
                                "Enter the searched string.\r\nLast searches will be memorized");
        }
        /// <summary>
        /// [DIVERS] text read. Unlike GetValue(section, val), it always passes a default.
        /// </summary>
        private static string GetTextDivers(string key, string def)
        {
            return m_Session.GetValue("DIVERS", key, def);
        }
        /// <summary>
        /// Opens the given file (section [DIVERS], [ALARME], [LOCATION]) and initialise the static variables
        /// with keys wich values are found
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static int Open(string FileName)
        {
            // A non-zero result from Open3 is returned at once and no field is assigned, so every
            // setting keeps its earlier value. At the end this method returns only 0.
            int res = m_Session.Open3(FileName);
            if (res != 0)
                return res;
            // A duplicate-parameter error is only shown to the user. Loading then continues with
            // whatever the session kept.
            if (m_Session.m_Error != null)
            {
                Local.MsgBox("Paramètre doublé", "Double param", m_Session.m_Error);
            }
            // Initial CSV separator taken from the culture. SEPARATOR_CSV later uses it as its
            // default, so the file can replace it.
            string LS = CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToString();
            SeparatorCSV = LS[0];
            Affaire = GetBoolDiversFE("Affaire", "Project", 0);
            Alarms_DLC = GetIntDivers("ALARMES_DLC", 0);
            AutoStart = GetIntDivers("AUTOSTART", 0);
            AddProductAuto = GetIntDivers("ADDPRODUCTAUTO", 0);
            AutomaticFocus = GetTextDivers("AUTOMATIC_FOCUS", "Reference");
            Assistant = GetBoolDivers("ASSISTANT", 0);
            BelnoliaAuto = GetBoolValue("BELNOLIA", "AUTO", 0);
            BelnoliaApiOxatisAuto = GetBoolValue("BELNOLIA", "API_AUTO", 0);
            // Two more fallbacks run while the alarm setting is still 0, covering the plural key
            // names.
            Alarms = GetIntDiversFE("ALARME", "ALARM", 0);
            if (Alarms == 0)
                Alarms = GetIntDiversFE("ALARMES", "ALARMS", 0);
            Badge = GetBoolDivers("BADGE", 1);
            // BORDEREAU and Bordereau both read the BORDEREAU key here. Bordereau is read again
            // from key Bordereau a few lines below, and that later value is the one kept.
            BORDEREAU = (EBORDEREAU)GetIntDivers("BORDEREAU", 0);
            Bordereau = GetIntDivers("BORDEREAU", 0);
            BarcodeColumn = GetTextDivers("BARCODE_COLUMN", null);
            Barcode_Data = GetValue("PRODUITS", "BARCODE_DATA", "https://google.fr/search?q=");

            Batch = GetIntDivers("Batch", 0);
            BatchLogin = GetIntDivers("BATCH_LOGIN", 0);
            Batigest = GetTextDivers("BATIGEST", null);
            // BEEP defaults to 3 here, so any other value means the key is still in [DIVERS], and
            // the user is told to move it. The value itself is not stored.
            if (GetIntDivers("BEEP", 3) != 3)
                Local.MsgBox("Déplacez l'option BEEP dans [BATCH_OPH_01]", "Move BEEP into OPH section");
            Bordereau = GetIntDivers("Bordereau", 0);
            ButtonStyle = GetIntDivers("ButtonStyle", 0);
            Budget = GetIntDivers("BUDGET", 0);
            CRM = GetIntDivers("CRM", 0);
            Accounting = GetIntDivers("Accounting", 0);
            Emailing = GetIntDivers("Emailing", 0);
            ExcelMode = GetIntDivers("EXCELMODE", 0);
            ExcelViewer = GetTextDivers("ExcelViewer", "Excel.exe");
            CameraScan = GetIntDivers("CAMERA_SCAN", 0);
            Certificat = GetBoolDivers("Certificat", 0);
            Chart = GetBoolDivers("Chart", 0);
            CompoOutputComposantBatch = GetBoolDivers("COMPO_OUTPUT_COMPOSANT_BATCH", 0);

            // Default 1 here, while the field initializer is 0.
            Comment = GetIntDivers("COMMENT", 1);
            ClearEmpty = GetBoolDivers("CLEAREMPTY", 0);
            Client = GetBoolDivers("Client", 0);
            ClientAutoCreate = GetBoolDivers("ClientCreate", 0);
            // The file's integer is cast without a range check. The next line then turns NOLIST_1
            // into NORMAL_2.
            CodeBarre = (BC)GetIntDivers("CodeBarre", 0);
            if (CodeBarre == BC.NOLIST_1)
                CodeBarre = BC.NORMAL_2;
            CreateBarcode = (CreateBC)GetIntDivers("CREATE_BARCODE", 0);
            CodeBarre_Tiret = GetBoolDivers("CODEBARRE_TIRET", 0);
            Colors = GetIntDivers("COLORLOGBOOK", 1);
            ColorLocation = GetIntDivers("COLORLOCATION", 0);
            // Only a message is shown; the old value is still kept in ColorLocation.
            if (ColorLocation != 0)
                MessageBox.Show("[DIVERS] COLORLOCATION remplacé par [RENTAL] COLOR");
            Option = GetIntDivers("OPTION", 0);
            // OPTION still sets Option after the warning. COLUMN and then COLUMNS are read only
            // while Option is 0.
            if (Option != 0)
                Local.MsgBox("OPTION est remplacé par COLUMN", "OPTION is replaced by COLUMN");
            if (Option == 0)
                Option = GetIntDivers("COLUMN", 0);
            if (Option == 0)
                Option = GetIntDivers("COLUMNS", 0);
            Commande = (CO)GetIntDivers("Commande", 0);
            ComboMode = (CConfig.ModeCombo)GetIntDivers("ComboMode", 0);
            Composition = GetIntDivers("Composition", 0);
            Connection = GetTextDivers("CONNECTION", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=GSM.mdb");
            // The loaded connection string becomes the default for ZentaLin.LibSQL at once, so
            // this must stay ahead of any database access that relies on that default.
            ZentaLin.LibSQL.SetDefaultConnexionString(Connection);
            Connection2 = GetTextDivers("CONNECTION2", "??");
            CUMP = GetIntDivers("CUMP", 0);
            CUMP2 = GetIntDivers("CUMP2", 0);
            Custom = (OEM)GetIntDivers("Custom", 0);
            CheckIfContactExist = GetBoolValue("CLIENTS", "CHECKIMPORT", 0);
            Data = GetBoolDivers("Data", 0);
            DateBordereau = GetBoolDivers("Date_Bordereau", 0);
            Decimals = GetIntDivers("Decimales", 2);
            DecimalQty = GetIntDivers("DecimalesQty", 2);
            Destination = GetIntDivers("Destination", 0);
            // The old key DEVALUATION is tried first, and BUTTONSPECIAL is read only when it
            // yields NONE0.
            ButtonSpecial = (ButtonS)GetIntDivers("DEVALUATION", 0);
            if (ButtonSpecial == ButtonS.NONE0)
                ButtonSpecial = (ButtonS)GetIntDivers("BUTTONSPECIAL", 0);
            DefaultInputQty = GetBoolDivers("Default_Input_Quantity", 1);
            DefaultOutputQty = GetBoolDivers("Default_Output_Quantity", 1);
            Demands = GetIntDivers("Demande", 0);
            Display = GetIntDivers("DISPLAY", 0);
            DLC = GetIntDivers("DLC", 0);
            DLC0 = GetIntDivers("DLC0", 0);
            DLC1 = GetIntDivers("DLC1", 2);
            DLC2 = GetIntDivers("DLC2", 7);
            Documents = GetIntDivers("DOCUMENT", 0);
            Dotations = GetIntDivers("Dotation", 0);
            DocNameLogbook = GetIntValue("JOURNAL", "DOCNAMELOGBOOK", 0);
            DisplayRefXInOrder = GetValue("ORDERS", "DISPLAY_REFX");
            EntreeAffaire = GetBoolDivers("EntreeAffaire", 0);
            EntreeClient = GetBoolDivers("EntreeClient", 0);
            EntreeClientBacodeValritix = GetBoolDivers("EntreeClientBarcodeValritix", 0);
            // Entree_CSV wins, and EntreeCSV is read only while the first key yields 0. Sortie_CSV
            // and SortieCSV below follow the same rule.
            EntreeCSV = GetIntDivers("Entree_CSV", 0);
            if (EntreeCSV == 0)
                EntreeCSV = GetIntDivers("EntreeCSV", 0);
            ERP = GetTextDivers("ERP", null);
            Etiquette = GetIntDivers("Etiquette", 0);
            Etiquette1_2 = GetIntDivers("Etiquette1_2", 0);
            ExternalData1 = GetTextDivers("EXTERNALDATA1", null);
            ExternalData2 = GetTextDivers("EXTERNALDATA2", null);
            ExportMultipleEmplacement = GetIntDivers("EXPORT_MULTIPLE_EMP", 0);
            ErrorOnBatch = GetIntValue("BATCH_OPH_01", "ERROR_ON_BATCH", 0);
            ErrorOnComboDisplay = GetBoolDivers("ERROR_ON_COMBO_DISPLAY", 0);
            Facturation = GetBoolDivers("Facturation", 0);
            FamilleEtReference = GetBoolDivers("FamilleEtReference", 0);
            FastDisplay = GetBoolDivers("FASTDISPLAY", 0);
            FastLogin = GetBoolDivers("FastLogin", 0);
            FiltreSQL = GetBoolDivers("FiltreSQL", 0);

            Fifo = GetIntDivers("Fifo", 0);
            Graphics = GetTextDivers("Graphics", "");
            HTML = GetBoolDivers("HTML", 0);
            HTML_LOT = GetBoolDivers("HTML_LOT", 0);
            HTML_GLOBAL = GetBoolDivers("HTML_GLOBAL", 0);
            Inventaire = GetBoolDivers("Inventaire", 0);
            InventaireInjection = GetIntValue("INVENTORIES", "INJECT", 0);
            InventorySubstock = GetBoolValue("INVENTORIES", "SUBSTOCK", 0);
            InventorySupplier = GetBoolValue("INVENTORIES", "SUPPLIER", 0);
            InventoryPlace = GetBoolValue("INVENTORIES", "PLACE", 0);

            // 12 is only a default here. Any other value shows that the old ImportCSV key is
            // present, which triggers a message, and the value is dropped.
            int everV7ImportCSV = GetIntDivers("ImportCSV", 12);
            if (everV7ImportCSV != 12)
                MessageBox.Show("ImportCSV remplacé par CSV_UTF7");
            ImportCSV_UTF7 = GetIntDivers("CSV_UTF7", 0);
            ImportLogBook = GetBoolDivers("IMPORTLOGBOOK", 0);
            ImportOrders = GetIntDivers("ImportOrders", 0);
            ImportCart = (ImportCartFormat)GetIntDivers("ImportCart", 0);
            Jobs = GetIntDivers("Job", 0);
            // With VERSION "5.184" the test is false, so Logbook is read. Both keys default to on.
            if (CConfig.VERSION.Contains("4."))
                Journal = GetBoolDivers("Journal", 1);
            else
                Journal = GetBoolDivers("Logbook", 1);
            Rental = GetIntDivers("Location", 0);
            // This runs after EntreeClient was read, so a non-zero Location forces EntreeClient on
            // whatever the file said for it.
            if (Rental != 0)
                EntreeClient = true;
            RentalUniqueProducts = GetBoolValue("RENTAL", "UNIQUEPRODUCTS", 0);
            RentalQuiet = GetBoolValue("RENTAL", "QUIET", 0);
            RentalCreateCustomer = GetBoolValue("RENTAL", "CREATECUSTOMER", 0);
            Login = GetBoolDivers("LOGIN", 0);
            Lot = (TypLot)GetIntDivers("LOT", 0);
            LotPrefixe = GetTextDivers("LOTPREFIXE", null);
            Logout = GetIntDivers("LOGOUT", 2000);
            LogbookImport = GetIntValue("PRODUITS", "IMPORT_LOGBOOK", 0);
            LogbookModif = GetIntValue("JOURNAL", "MODIF", 0);
            // The [LOGBOOK] section is consulted only while [JOURNAL] MODIF yields 0.
            if (LogbookModif == 0) LogbookModif = GetIntValue("LOGBOOK", "MODIF", 0);
            LogbookColumns = GetIntValue("JOURNAL", "OPTION", 0);
            LogbookInsertDocColumn = GetValue("JOURNAL", "INSERTDOCCOLUMN");
            LongDescription = GetBoolDivers("LONGDESCRIPTION", 0);
            Machines = GetBoolDivers("MACHINE", 0);
            // Default 1 here, while the field initializer is 0.
            Mini = GetIntDivers("MINI", 1);
            Maxi = GetIntDivers("MAXI", 0);
            MaxiAlarms = GetIntDivers("MAXIALARMS", 0);
            Messages = GetIntDivers("MESSAGE", 0);
            Money = GetTextDivers("MONNAIE", "€");
            Monthly = GetBoolDivers("MONTHLY", 0);
            MultiplePrices = GetIntDivers("PRIX_MULTIPLES", 0);
            MultiStocks = GetBoolDivers("MULTI_STOCK", 0);
            // MULTISTOCK is read only while MULTI_STOCK yields false.
            if (!MultiStocks)
                MultiStocks = GetBoolDivers("MULTISTOCK", 0);
            MultipleSuppliers = GetIntDivers("FOURNISSEURS_MULTIPLES", 0);
            MultipleSearch = GetIntValue("PRODUITS", "MULTIPLESEARCH", 0);
            MULTI_Trace = GetBoolValue("BATCH_MULTI_01", "TRACE", 0);
            MULTI_Fichier = GetBoolValue("BATCH_MULTI_01", "FICHIER", 0);
            MULTI_Comport = GetValue("BATCH_MULTI_01", "COMPORT", null);
            NoIncrementCompo = GetIntDivers("NOINCREMENTCOMPO", 0);
            Nolist = GetBoolDivers("NOLIST", 0);
            NoSearch = GetBoolDivers("NOSEARCH", 0);
            NumeroSerie = GetIntDivers("NUMEROSERIE", 0);
            NoErrorOnMailClient = GetBoolValue("BATCH_MAIL_01", "NO_ERROR", 0);
            NoDisplayZeroQte = GetBoolDivers("NO_DISPLAY_ZERO_QTE", 0);
            Operation = GetIntDivers("OPERATION", 0);
            Outils = GetBoolDivers("OUTILS", 1);
            // Pallet is assigned from this same key a few lines below.
            PALLET = GetIntDivers("PALLET", 0);
            Panier = GetIntDivers("PANIER", 0);
            PdfPrinter = GetTextDivers("PDF", null);
            PdfExcel = GetIntDivers("PDFEXCEL", 0);
            Pallet = GetIntDivers("PALLET", 0);
            Period = GetIntDivers("PERIOD", 24);
            // The loaded period, 24 by default, is handed to CPeriod right away, so CPeriod sees
            // the new value before any later code runs.
            CPeriod.Set(Period);
            Planning = GetIntDivers("PLANNING", 0);
            Prestashop = GetTextDivers("PRESTASHOP", null);
            PrevisionVisu = GetBoolDivers("PREVISION", 0);
            // Only a message is shown. PrevisionVisu itself stays true.
            if (PrevisionVisu)
                MessageBox.Show("L'option previsionVisu N'existe plus");
            PrixCSV = GetIntDivers("PRIX_CSV", 0);
            ProductSheet = GetIntDivers("PRODUCT_SHEET", 0);
            Produits = GetBoolDivers("PRODUCT", 1);
            Program = GetTextDivers("PROGRAM", null);
            ProjectFromClient = GetBoolDivers("PROJETCLIENT", 0);


            Placement = (Placements)GetIntDivers("Emplacement", 0);
            Photo = (PhotoDoc)GetIntDivers("Photo", 0);
            CConfig.PhotoCommon = GetTextDivers("PHOTO_COMMON", null);
            PlaceOnCreation = GetBoolDivers("PLACE_ON_CREATION", 0);
            PrintInventory = GetIntDivers("PRINT_INVENTORY", 0);
            PrintFormat = GetIntDivers("Journal_Format", 0);
            ProprieteDate = GetBoolDivers("ProprieteDate", 0);
            PUA = GetBoolDivers("PUA", 1);
            PUV = GetBoolDivers("PUV", 1);
            PUA_TVA_PUV = GetBoolDivers("PUA_TVA_PUV", 0);
            // TVA.txt is looked for relative to the current working directory. A missing file only
            // shows a message, and the flag stays on.
            if (PUA_TVA_PUV && !System.IO.File.Exists("TVA.txt"))
                System.Windows.Forms.MessageBox.Show("Fichier TVA.txt introuvable");
            Ref1_Ref2 = GetBoolDivers("Ref1_Ref2", 0);
            Ref2_Ref3 = GetBoolDivers("Ref2_Ref3", 0);
            Ref12345 = GetBoolDivers("Ref12345", 0);
            ReferenceAuto = GetIntDivers("REFERENCEAUTO", 0);
            RenameBordereau = GetIntValue("BORDEREAU", "RENAME", 0);
            Replace = GetBoolDivers("REPLACE", 0);
            Sage = GetIntDivers("SAGE", 0);
            SelectPlace = GetIntDivers("SELECTPLACE", 0);
            string strSep = GetTextDivers("SEPARATOR_CSV", SeparatorCSV.ToString());
            // Keeps only the first character of the configured text, so SEPARATOR_CSV=| gives '|'
            // and longer values lose everything after their first character.
            SeparatorCSV = strSep[0];
            Soda = GetIntDivers("SODA", 0);
            SortieAffaire = GetBoolDivers("SORTIEAFFAIRE", 1);
            SortieClient = GetIntDivers("SortieClient", 1);
            SortieCSV = GetIntDivers("Sortie_CSV", 0);
            if (SortieCSV == 0)
                SortieCSV = GetIntDivers("SortieCSV", 0);
            SousFamille = GetBoolDivers("Sous_Famille", 0);
            // SUBFAMILY is read only while Sous_Famille yields false. SUBSTOCK likewise fills
            // SousStock only while Sous_Stock yields 0.
            if (!SousFamille)
                SousFamille = GetBoolDivers("SUBFAMILY", 0);
            SousStock = GetIntDivers("Sous_Stock", 0);
            if (SousStock == 0)
                SousStock = GetIntDivers("SUBSTOCK", 0);
            SQL = GetBoolDivers("SQL", 0);
            Storage = GetIntDivers("STORAGE", 0);
            Supplier = GetIntDivers("SUPPLIER", 1);
            Synthese = (SynthesysLogbook)GetIntDivers("SYNTHESE", 0);
            Techs = GetBoolDivers("TECH", 0);
            Trace = GetBoolDivers("TRACE", 0);
            TraceImports = GetBoolDivers("TRACEIMPORT", 0);
            Unit = GetIntDivers("UNITE", 0);
            User_Client = GetIntDivers("USER_CLIENT", 0);
            UseFamily = GetBoolDivers("FAMILLE", 1);
            Volume = GetIntDivers("VOLUME", 0);
            WebServer = GetIntDivers("WEBSERVER", 0);
            WooCommerce = GetTextDivers("WOOCOMMERCE", null);
            Zero = GetIntDivers("ZERO", 0);
            // These fields are declared near the end of the class. They are loaded here from
            // [DIVERS] like the others.
            TTC = GetBoolDivers("TTC", 0);
            TVA = GetBoolDivers("TVA", 0);
            Devise = GetBoolDivers("Devise", 0);
            Enless = GetBoolDivers("Enless", 0);
            OrderCustomColisInfos = GetIntValue("ORDERS", "CUSTOM_COLIS_INFOS", 0);
            Nested_Locations = GetBoolValue("EMPLACEMENTS", "NESTED_LOCATIONS", 0);
            SFTP_URL = GetValue("SFTP", "URL", "");
            SFTP_USER = GetValue("SFTP", "USER", "");
            SFTP_PASSWORD = GetValue("SFTP", "PASSWORD", "");
            // The SFTP connection values come from [SFTP], with port 22 when PORT is missing.
            SFTP_PORT = GetIntValue("SFTP", "PORT", 22);

            MultipleOutput = GetIntValue("CLIENTS", "MULTIPLEOUTPUT", 0);
            Jobs_COL_NOM = GetValue("JOBS", "COL_NOM", "Nom");
            Jobs_COL_STATUT = GetValue("JOBS", "COL_STATUT", "Statut");
            Jobs_COL_MACHINE = GetValue("JOBS", "COL_MACHINE", "Machine");
            Jobs_COL_TECH = GetValue("JOBS", "COL_TECH", "Tech");
            Jobs_COL_DEBUT = GetValue("JOBS", "COL_DEBUT", "Debut");
            Jobs_COL_FIN = GetValue("JOBS", "COL_FIN", "Fin");
            Jobs_COL_DESCRIPTION = GetValue("JOBS", "COL_DESCRIPTION", "Description");
            Affaire_SPM = GetIntValue("AFFAIRES", "CREATE", 0);
            ApparenceBorder = GetBoolValue("APPARENCE", "Bordure", 1);
            WINDOWS_X = GetIntValue("APPARENCE", "WINDOWS_X", -1);
            WINDOWS_Y = GetIntValue("APPARENCE", "WINDOWS_Y", -1);
            WINDOWS_H = GetIntValue("APPARENCE", "WINDOWS_H", -1);
            WINDOWS_W = GetIntValue("APPARENCE", "WINDOWS_W", -1);
            // Each color has its own try, so one unreadable value leaves only that color
            // unchanged. The outer try covers the lookups themselves.
            try
            {
                string dt = "";
                dt = GetValue("APPARENCE", "WINDOWS", "B4B4FF");
                try { DesignColorWindow = FendatraDesign.GetColorFromString(dt); } catch { }
                dt = GetValue("APPARENCE", "BUTTONS", "8C8CD7 ");
                try { DesignColorButton = FendatraDesign.GetColorFromString(dt); } catch { }
                dt = GetValue("APPARENCE", "PANELS", "464646");
                try { DesignColorPanel = FendatraDesign.GetColorFromString(dt); } catch { }
                dt = GetValue("APPARENCE", "TABLES", "E0E0E0");
                try { DesignColorTable = FendatraDesign.GetColorFromString(dt); } catch { }
            }
            catch { }

            CreateProduct = GetIntValue("BATCH_MAIL_01", "CREATEPRODUCT", 0); // on ne peux pas la déplacer
            DesignationInSubject = GetIntValue("BATCH_MAIL_01", "DESIGNATION_SUBJECT", 0); // on ne peux pas la déplacer
            Specific = (FendatraScanSpecific)GetIntValue("BATCH_MAIL_01", "SPECIFIC", 0); // on ne peux pas la déplacer

            PrintPlace = GetBoolValue("BORDEREAU", "EMPLACEMENT", 0);
            Y_Bordereau_Page = GetIntValue("BORDEREAU", "Y_Bordereau_Page", 1200);
            Y_Bordereau_Line = GetIntValue("BORDEREAU", "LINE", 0);
            Bordereau_Entree = GetValue("BORDEREAU", "ENTREE", "Bon d'entrée");
            Bordereau_Sortie = GetValue("BORDEREAU", "SORTIE", "Bon de sortie");
            Bordereau_Mouvement = GetValue("BORDEREAU", "MOUVEMENT", "Bon de mouvement");
            BordereauSMS = GetIntValue("BORDEREAU", "SMS", 0);

            BudgetEndDate = GetValue("BUDGET", "END_DATE", "");
            BudgetFieldLogbook = GetValue("BUDGET", "FIELD_LOGBOOK", "Affaire");
            BudgetServiceName = GetValue("BUDGET", "NAMES", "Service");
            BudgetSource = GetValue("BUDGET", "FIELD_SOURCE", "Fax");
            BudgetStartDate = GetValue("BUDGET", "START_DATE", "");

            BudgetTable = GetValue("BUDGET", "BUDGET_TABLE", "t_affaires");
            BudgetGlobal = GetBoolValue("BUDGET", "GLOBAL", 0); // On ne peut pas le renommer


            // Although named Prod, this flag comes from [CARTS] RESERVATION.
            ProdCartReservation = GetBoolValue("CARTS", "RESERVATION", 0);
            CartAvailability = GetIntValue("CARTS", "AVAILABILITY", 0);
            // Start of the [CARTS]-then-[CART] fallbacks, each taken only while the [CARTS] value
            // is 0 or false.
            if (CartAvailability == 0)
                CartAvailability = GetIntValue("CART", "AVAILABILITY", 0);
            CartSplit = GetIntValue("CARTS", "SPLIT", 0);
            if (CartSplit == 0)
                CartSplit = GetIntValue("CART", "SPLIT", 0);
            CartAddProduct = GetBoolValue("CARTS", "ADDPRODUCT", 0);
            if (!CartAddProduct)
                CartAddProduct = GetBoolValue("CART", "ADDPRODUCT", 0);
            CartCopy = GetBoolValue("CARTS", "COPY", 0);
            if (!CartCopy)
                CartCopy = GetBoolValue("CART", "COPY", 0);
            CartCloseOnExecution = GetBoolValue("CARTS", "CLOSE_ON_EXECUTION", 0);
            if (!CartCloseOnExecution)
                CartCloseOnExecution = GetBoolValue("CART", "CLOSE_ON_EXECUTION", 0);
            CartCheckBeforeExecution = GetBoolValue("CARTS", "CHECK_BEFORE_EXECUTION", 0);
            if (!CartCheckBeforeExecution)
                CartCheckBeforeExecution = GetBoolValue("CART", "CHECK_BEFORE_EXECUTION", 0);
            // From PICKING onward, only [CARTS] is read.
            CartPicking = GetBoolValue("CARTS", "PICKING", 0);
            CartRepeat = GetBoolValue("CARTS", "REPEAT", 0);

            CartAutoOppositeCreation = GetBoolValue("CARTS", "AUTO_OPPOSITE_CREATION", 0);
            CartNoExecute = GetBoolValue("CARTS", "NO_EXECUTE", 0);
            CartInsertDecomposition = GetBoolValue("CARTS", "INSERTDECOMPOSITION", 0); // does not manage docs
            CartWithInitialQty = GetBoolValue("CARTS", "WITH_INITIAL_QTY", 0);
            CartWithPrice = GetBoolValue("CARTS", "WITH_PRICE", 0);
            CartPrintWithId = GetBoolValue("CARTS", "PRINTID", 0);
            CartNewStyle = GetBoolValue("CARTS", "NEWSTYLE", 0);
            CartOrder = GetBoolValue("CARTS", "ORDER", 0);
            CartPartialExecution = GetBoolValue("CARTS", "PARTIAL_EXECUTION", 0);

            ChartsBars = GetBoolValue("CHARTS", "BAR", 0);
            ChartsCircles = GetBoolValue("CHARTS", "CIRCLE", 0);
            ChartsMoves = GetBoolValue("CHARTS", "MOVE", 1);
            ChartsForecast = GetBoolValue("CHARTS", "FORECAST", 1);

            // Sums the old [COMMANDE] options only to detect whether any of them is set. A
            // non-zero total shows the message, and none of them is stored.
            int commandeV7 = GetIntValue("COMMANDE", "QUANTITE", 0);
            commandeV7 += GetIntValue("COMMANDE", "Mail", 0);
            commandeV7 += GetIntValue("COMMANDE", "PrintLabel", 0);
            commandeV7 += GetIntValue("COMMANDE", "Document", 0);
            if (commandeV7 != 0)
                MessageBox.Show("COMMANDE is replaced by ORDER");

            ProdComposAssociation = GetBoolValue("COMPOSITIONS", "ASSOCIATION", 0);
            Manufacturable = GetBoolValue("COMPOSITIONS", "MANUFACTURABLE", 0);
            CompoOfCompo = GetBoolValue("COMPOSITIONS", "COMPO_OF_COMPO", 0);
            CompoCustomizable = GetIntValue("COMPOSITIONS", "CUSTOMIZABLE", 0);
            CompoSpecific = (Compos)GetIntValue("COMPOSITIONS", "SPECIFIC", 0);
            CompoNoMove = GetIntValue("COMPOSITIONS", "NO_MOVE", 0);

            ConfigTable = GetBoolValue("CONFIG", "TABLE", 0);

            OperationPartial = GetBoolValue("OPERATIONS", "PARTIAL", 0);

            // Only a warning. Every order option below is still read from [ORDERS].
            if (SectionExists("ORDER"))
                Local.MsgBox("[ORDER] est remplacé par [ORDERS]", "[ORDER] is replaced by [ORDERS]");
            OrdersExportUnReceived = GetIntValue("ORDERS", "UNRECEIVED", 0);
            OrdersShowDispo = GetIntValue("ORDERS", "QUANTITY", 0);
            OrdersMail = GetIntValue("ORDERS", "Mail", 0);
            OrdersPrintLabel = GetIntValue("ORDERS", "PrintLabel", 0);
            OrdersDocument = GetIntValue("ORDERS", "Document", 0);
            OrderDocName = GetIntValue("ORDERS", "DOCNAME", 0);
            OrderCustomColQuantity = GetIntValue("ORDERS", "CUSTOM_COL", 0);
            // The array is sized from CUSTOM_COL before the loop fills it. With CUSTOM_COL=2 it
            // reads CUSTOM1 and CUSTOM2, defaulting to "CUSTOM1" and "CUSTOM2".
            OrderCustomColNames = new string[OrderCustomColQuantity];
            OrderMultiSuppliers = GetBoolValue("ORDERS", "MULTI_SUPPLIERS", 0);
            OrderTaskCol = GetIntValue("ORDERS", "TASKCOL", 0);
            for (int i = 0; i < OrderCustomColQuantity; i++)
            {
                OrderCustomColNames[i] = GetValue("ORDERS", "CUSTOM" + (i + 1), "CUSTOM" + (i + 1));
            }
            PrintDateLiv = GetIntValue("ORDERS", "PRINTDATELIV", 0);

            SendOrderByMail = GetValue("ORDERS", "EMAIL", null);
            DisplayOrdered = GetIntValue("ORDERS", "DISPLAYORDERED", 0);
            OrdersInProductsCartVisu = GetBoolValue("ORDERS", "PRODUCTS_VISU_IN_CARTS", 0);
            OrderWizardSST = GetBoolValue("ORDERS", "WIZARD_SST", 0);
            OrderWizardPlacement = GetBoolValue("ORDERS", "WIZARD_PLACEMENT", 0);
            OrderFromCompos = GetBoolValue("ORDERS", "FROMCOMPOS", 0);
            OrderPriceColumn = GetValue("ORDERS", "PRICECOLUMN", "PUA");
            OrderBE = GetBoolValue("ORDERS", "BE", 0);
            OrderProductsNotInStock = GetBoolValue("ORDERS", "NON_STOCK_PRODUCT", 0);



            // Order creation and batch placement options are read from [BATCH_OPH_01], like
            // ERROR_ON_BATCH above.
            CreateOrderFromBatch = GetIntValue("BATCH_OPH_01", "CREATEORDER", 0);
            BatchPlacement = GetBoolValue("BATCH_OPH_01", "PLACEMENT", 0);
            BatchGlobalPlace = GetBoolValue("BATCH_OPH_01", "GLOBAL_PLACE", 0);
            BatchAutoGlobalPlace = GetBoolValue("BATCH_OPH_01", "AUTO_GLOBAL_PLACE", 0);
            NoDeleteAfterDecharge = GetBoolValue("BATCH_OPH_01", "NO_DELETE", 0); // OPH2015 Temporaire

            OPN_Trace = GetBoolValue("BATCH_OPN2001_01", "TRACE", 0);

            // Journal
            Synthese_Export = GetValue("JOURNAL", "SYNTHESE_EXPORT");
            // [JOURNAL] Print is used only when Journal_Format left PrintFormat at 0.
            if (PrintFormat == 0)
                PrintFormat = GetIntValue("JOURNAL", "Print", 0);
            LogbookTaskCol = GetValue("JOURNAL", "TASKCOL");

            // CASH
            TVA_CASH = Tools.ConvToDecimal(GetValue("CASH", "TVA1", "").Replace("%", "")) / 100;

            // Client
            ProductsBase = GetValue("CLIENTS", "BASE", null);
            // The products-source settings are read from the [CLIENTS] section despite their
            // Products names.
            ProductsTable = GetValue("CLIENTS", "TABLE", null);
            ProductsApplication = GetValue("CLIENTS", "APPLICATION", null);
            ProductsColumn = GetValue("CLIENTS", "COLONNE", null);

            // FTP
            FTP_URL = GetValue("FTP", "URL", "");
            FTP_USER = GetValue("FTP", "USER", "");
            FTP_PASSWORD = GetValue("FTP", "PASSWORD", "");

            HTML_FTP = GetValue("HTML", "FTP", "");
            HTML_URL = GetValue("HTML", "URL", "");
            HTML_USER = GetValue("HTML", "USER", "");
            HTML_PASS = GetValue("HTML", "PASS", "");
            // The old [FTP2] section is only checked for a URL so the user can be told about
            // HTML2. Its values are not copied.
            if (Tools.IsValidString(GetValue("FTP2", "URL")))
                MessageBox.Show("Le paramètre FTP2 est remplacé par HTML2");
            HTML2_FTP = GetValue("HTML2", "FTP", "");
            HTML2_URL = GetValue("HTML2", "URL", "");
            HTML2_USER = GetValue("HTML2", "USER", "");
            HTML2_PASS = GetValue("HTML2", "PASS", "");

            HTML_FILTER_TABLE = GetBoolValue("HTML", "FILTER_TABLE", 0);

            LotsAreSerial = GetBoolValue("LOTS", "SERIALNUMBER", 0);
            LotsUnique = GetBoolValue("LOTS", "UNIQUE", 0);

            // Grid dimensions default to 5 alleys, 12 racks, 5 levels and 3 positions.
            Placements_nbAlleys = GetIntValue("EMPLACEMENTS", "ALLEES", 5);
            Placements_nbRacks = GetIntValue("EMPLACEMENTS", "RACKS", 12);
            Placements_nbLevels = GetIntValue("EMPLACEMENTS", "NIVEAUX", 5);
            Placements_nbPositions = GetIntValue("EMPLACEMENTS", "POSITIONS", 3);

            Placements_nbGroupe1 = GetIntValue("EMPLACEMENTS", "GROUPE1", 1000);
            // Each group bound adds its own size to the previous bound, so the order of these
            // lines matters.
            Placements_nbGroupe2 = Placements_nbGroupe1 + GetIntValue("EMPLACEMENTS", "GROUPE2", 1000);
            Placements_nbGroupe3 = Placements_nbGroupe2 + GetIntValue("EMPLACEMENTS", "GROUPE3", 1000);
            Placements_nbGroupe4 = Placements_nbGroupe3 + GetIntValue("EMPLACEMENTS", "GROUPE4", 1000);
            Placements_nbGroupe5 = Placements_nbGroupe4 + GetIntValue("EMPLACEMENTS", "GROUPE5", 1000);
            Placements_Quiet = GetBoolValue("EMPLACEMENTS", "QUIET", 0);
            Placements_Unique = GetBoolValue("EMPLACEMENTS", "UNIQUE", 0);
            Placements_Always = GetBoolValue("EMPLACEMENTS", "ALWAYS", 0);
            Placements_ComboCustom = GetValue("EMPLACEMENTS", "COMBO_CUSTOM", "Fournisseur");
            Placements_ComboRef = GetValue("EMPLACEMENTS", "COMBO_REF", "Reference");
            Placements_Separator = GetValue("EMPLACEMENTS", "SEPARATOR", "");
            Placements_Format = GetValue("EMPLACEMENTS", "FORMAT", "");
            // GetListFromConfig returns null for a missing key, so these list fields may stay null
            // after loading.
            Placements_VracLocations = GetListFromConfig("EMPLACEMENTS", "VRAC_LOCATIONS");
            Placements_LevelStart = GetIntValue("EMPLACEMENTS", "LEVELSTART", 0);
            Placements_Unauthorized = GetListFromConfig("EMPLACEMENTS", "UNAUTHORIZED_LOCATIONS");
            Placements_BlockMissing = GetBoolValue("EMPLACEMENTS", "BLOCKMISSING", 0);
            Placement_RackLevelInversion = GetBoolValue("EMPLACEMENTS", "RACK_LEVEL_INVERSION", 0);
            Placements_FormatItemsLength = GetListFromConfig("EMPLACEMENTS", "FORMAT_ITEMS_LENGTH");
            Placements_FromMap = GetBoolValue("EMPLACEMENTS", "INPUT_FROM_MAP", 0);

            PalMultipleCreation = GetBoolValue("PALLETS", "MULTIPLE_CREATION", 0);
            PalCreationInput = GetBoolValue("PALLETS", "CREATION_INPUT", 0);
            PalSheet = GetBoolValue("PALLETS", "PALLET_SHEET", 0);
            PalLabel = GetBoolValue("PALLETS", "PALLET_LABEL", 0);
            PalDeleteOutput = GetBoolValue("PALLETS", "DELETE_OUTPUT", 0);
            PalAutoOutput = GetBoolValue("PALLETS", "PAL_AUTO_OUTPUT", 0);
            PalAutoOutputFendatraScan = GetBoolValue("PALLETS", "PAL_AUTO_SOLTISCAN", 0);
            PalInputSelectPlace = GetBoolValue("PALLETS", "PAL_INPUT_SELECT_PLACE", 0);
            PalClientAuto = GetValue("PALLETS", "CLIENT_AUTO", "");
            PalDislock = GetBoolValue("PALLETS", "DISLOCK", 0);
            PalDislockField = GetValue("PALLETS", "DISLOCK_FIELD", "");
            PalDislockFieldColis = GetValue("PALLETS", "DISLOCK_FIELD_COLIS", "");
            PalTypeOutput = GetBoolValue("PALLETS", "PAL_TYPE_OUTPUT", 0);
            PalFullField = GetValue("PALLETS", "FULL_FIELD", "");

            AlarmsByPlace = GetBoolValue("PRODUITS", "ALARMS_BY_PLACE", 0);
            AlarmsBySubstock = GetBoolValue("PRODUITS", "ALARMS_BY_SUBSTOCK", 0);
            AlarmsWithOrders = GetBoolValue("PRODUITS", "ALARMSWITHORDERS", 0);

            AutoComplete = GetBoolValue("PRODUITS", "AUTOCOMPLETE", 0);
            ColTask1 = GetIntValue("PRODUITS", "TASK1", 0);
            ColTask2 = GetIntValue("PRODUITS", "TASK2", 0);
            ColTask3 = GetIntValue("PRODUITS", "TASK3", 0);
            DisplayQty = GetIntValue("PRODUITS", "DISPLAYQTY", 0);
            CommentIn = GetValue("PRODUITS", "COMMENTIN", null);
            CommentOut = GetValue("PRODUITS", "COMMENTOUT", null);

            CouleurFamille = GetIntValue("PRODUITS", "CouleurFamille", 0);
            // FAMILYCOLOR is read only while CouleurFamille yields 0.
            if (CouleurFamille == 0)
                CouleurFamille = GetIntValue("PRODUITS", "FAMILYCOLOR", 0);
            COL_REFERENCE = GetValue("PRODUITS", "COL_REFERENCE", "Référence");
            COL_REF2 = GetValue("PRODUITS", "COL_REF2", "Ref2");
            COL_REF3 = GetValue("PRODUITS", "COL_REF3", "Ref3");
            COL_REF4 = GetValue("PRODUITS", "COL_REF4", "Ref4");
            COL_REF5 = GetValue("PRODUITS", "COL_REF5", "Ref5");
            COL_REF6 = GetValue("PRODUITS", "COL_REF6", "Ref6");
            COL_REF7 = GetValue("PRODUITS", "COL_REF7", "Ref7");
            FilterFromLogin = GetValue("PRODUITS", "FILTERFROMLOGIN", null);
            PrintStock = GetValue("PRODUITS", "PRINT", null);
            AddProductToDGV = GetBoolValue("PRODUITS", "ADDPRODUCTTODGV", 0);
            ProdBlockingStatusColumn = GetValue("PRODUITS", "BLOCKING_STATUS_COLUMN", null);

            ProdBlockingStatus = GetValue("PRODUITS", "BLOCKING_STATUS", null);

            // Together with BLOCKING_STATUS and BLOCKING_STATUS_COLUMN, this decides what
            // ProdBlockingExists reports.
            ProdBlockingStatusMultiples = GetListFromConfig("PRODUITS", "BLOCKING_STATUS_MULTIPLE");
            ProdBlockingAutoFromDLC = GetBoolValue("PRODUITS", "BLOCKING_AUTO_FROM_DLC", 0);

            ProdAutoFilter = GetBoolValue("PRODUITS", "AUTOFILTER", 0);
            ProdAutoFilterColumn = GetValue("PRODUITS", "AUTOFILTERCOLUMN", null);
            ProdAutoFilterValues = GetListFromConfig("PRODUITS", "AUTOFILTERVALUES");
            ProdMultistockTransfer = GetBoolValue("PRODUITS", "MULTISTOCKTRANSFER", 0);
            ProdNewCartOrderVisu = GetBoolValue("PRODUITS", "NEWCARTORDERVISU", 0);
            ComboRef2AlwaysFill = GetBoolValue("PRODUITS", "COMBO_REF2_ALWAYS_FILL", 0);
            ProdDetails = GetIntValue("PRODUITS", "DETAIL", 0);
            ProprieteDateNullable = GetBoolValue("PRODUITS", "ProprieteDateNullable", 0);
            ProdPrintLabelA4 = GetBoolValue("PRODUITS", "PRINTLABELA4", 0);
            ProdWithCartsAndOrdersReservations = GetBoolValue("PRODUITS", "CARTS_AND_ORDERS_VISUALIZATION", 0);
            ProdToUpper = GetBoolValue("PRODUITS", "TO_UPPER", 0);

            PrintLogbook = GetValue("JOURNAL", "PRINT", null);

            // SubstockS
            if (SousStock == 1)
                MessageBox.Show("Please use SUBSTOCK = (n) instead of SUBSTOCK=1");
            // First pass: names from [SUBSTOCK], defaulting to "sst1" to "sst50".
            for (int i = 0; i < MAX_SOUS_STOCKS; i++)
            {
                SousStockNames[i] = GetValue("SUBSTOCK", "sst" + (i + 1),
                    "sst" + (i + 1));
            }
            // Second pass: [SUBSTOCKS] overrides, using the first pass as default, so a name set
            // in both sections comes from [SUBSTOCKS].
            for (int i = 0; i < MAX_SOUS_STOCKS; i++)
            {
                SousStockNames[i] = GetValue("SUBSTOCKS", "sst" + (i + 1), SousStockNames[i]);
            }
            // The older section names are only checked for an sst1 key so the user can be warned.
            // Their names are not loaded.
            if (GetValue("SOUS_STOCK", "sst1", null) != null)
                MessageBox.Show("SOUS_STOCK replaced by SUBSTOCK");
            if (GetValue("SOUSSTOCK", "sst1", null) != null)
                MessageBox.Show("SOUSSTOCK replaced by SUBSTOCK");
            SubstocksTable = GetBoolValue("SUBSTOCKS", "TABLE", 0);
            Sauvegarde = null;
            // [SAUVEGARDE] is consulted only when [BACKUP] DESTINATION gives null.
            Sauvegarde = GetValue("BACKUP", "DESTINATION", null);
            if (Sauvegarde == null)
                Sauvegarde = GetValue("SAUVEGARDE", "DESTINATION", null);

            // The default path is built from the working directory at load time.
            DeviceConnectionPath = GetValue("WINCE", "PATH", Directory.GetCurrentDirectory() + "\\Application Data\\");
            Photo7ColumnIndex = GetIntValue("PHOTOS", "COL_INDEX", 1);
            Photo7RowHeight = GetIntValue("PHOTOS", "ROW_HEIGHT", 50);
            // Correction
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                CConfig.Synthese = CConfig.SynthesysLogbook.IXVOTIA_20;
            // These overrides run after every ini value has been read. For the matching Custom
            // values they replace whatever the file set for Synthese, ComboMode, Placement and
            // Placements_Quiet.
            if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
                CConfig.ComboMode = CConfig.ModeCombo.DICO_3;
            if (CConfig.Custom == CConfig.OEM.NORSAVO_54)
            {
                CConfig.Placement = Placements.Simple1;
                CConfig.Placements_Quiet = true;
            }

            // Reached only when Open3 succeeded. Warnings shown above do not change this result.
            return 0;
        }
        #endregion


        #region Noms employés par les appelants
        // Valeurs comparées aux réglages entiers (ou aux enums pour 0)
        public static class Lots { public const int NOT_USED = 0, No = 0, No_0 = 0, Sans_lots = 0; }
        /// <summary>
        /// Like Lots above, these nested classes hold integer constants that callers compare with
        /// the int settings, e.g. Sous_stocks with SousStock. Many names alias 0, so Lots.No and
        /// Lots.Sans_lots both mean the setting is 0.
        /// </summary>
        public static class SST { public const int Sans_sous_stocks = 0; }
        /// <summary>
        /// Default is 1. The other names here share 0 and all mean the setting is unused.
        /// </summary>
        public static class Destinations { public const int NOT_USED = 0, No = 0, None = 0, Default = 1, Destination212 = 212; }
        public static class Compositions { public const int Non_gere = 0; }
        public static class NS { public const int Non_gere = 0; }
        public static class SousStocks { public const int None = 0; }
        public static class Units { public const int No = 0; }
        /// <summary>
        /// Integer values that callers compare with Pallet or PALLET, which Open fills from the
        /// same key.
        /// </summary>
        public static class Pallets { public const int Atlantic_2 = 2, Bsi_3 = 3; }
        public static class LOT { public const int NONE = 0; }
        public static class TypeUnit { public const int No_Unit = 0; }
        public static class TypDlc { public const int None = 0; }
        public static class TypeDLC { public const int No_DLC = 0; }
        public static class DLCs { public const int NONE = 0; }
        public static class DiffinDLC { public const int NOT_USED = 0; }
        public static class Photos { public const int NONE_0 = 0, Normal_0 = 0; }
        public static class P { public const int NONE_0 = 0; }
        public static class ORDERSMAIL { public const int MAPI = 1; }
        public static class FileSpecial { public const int NONE = 0; }
        public static class CUM { public const int No = 0; }
        public static class Affectations { public const int No = 0; }
        public static class eSst { public const int NONE = 0; }
        public static class UnitQty { public const int None = 0; }
        public static class TypeCode { public const int None = 0; }
        public static class TypComment { public const int Required = 2; }
        public static class TYPE_CONFIG { public const int NONE = 0; }
        public static class TYPE_BORDEREAU { public const int NONE = 0; }
        public static class Sages { public const int Sans_Sage = 0; }
        public static class Paniers { public const int NonGeres = 0; }
        public static class Operations { public const int Op_none = 0; }
        public static class NumSerie { public const int NOT_USED = 0; }
        public static class MSG { public const int Sans_Mobi = 0; }
        public static class Fifos { public const int FIFO_N1 = 1; }
        public static class EnumRental { public const int OFF = 0; }
        public static class EnumRename { public const int ON = 1; }
        public static class Critere { public const int NONE = 0; }
        public static class CStorage { public const int NONE = 0; }
        public static class CR { public const int Aucun = 0; }
        public static class CMD { public const int NONE = 0; }
        public static class Batchs { public const int Sans_mini_lots = 0; }
        /// <summary>
        /// Integer constant compared with a batch setting read as a plain int.
        /// </summary>
        public static class Batches { public const int CustomerStartdateNow = 2; }     // CSV horodaté (Time+Date)
        public static class AskLot { public const int NONE = 0; }
        public static class Alarm { public const int None = 0; }

        /// <summary>
        /// Loaded by Open from [DIVERS], like the fields above, with false as default.
        /// </summary>
        public static bool TTC = false;         // [DIVERS] TTC : montants TTC
        public static bool TVA = false;         // [DIVERS] TVA
        public static bool Devise = false;      // [DIVERS] Devise
        public static bool Enless = false;      // [DIVERS] Enless : stock négatif autorisé
        public static int OrderCustomColisInfos = 0;    // [ORDERS] CUSTOM_COLIS_INFOS
        public static bool Nested_Locations = false;    // [EMPLACEMENTS] NESTED_LOCATIONS
        /// <summary>
        /// Filled by Open from [SFTP] URL, USER and PASSWORD, each defaulting to empty. SFTP_PORT
        /// defaults to 22.
        /// </summary>
        public static string SFTP_URL = "", SFTP_USER = "", SFTP_PASSWORD = "";
        public static int SFTP_PORT = 22;

        // Paramètres de la section dont la clé contient Contains
        public static List<CParam> GetParamsLike(string Section, string Contains)
        {
            List<CParam> L = new List<CParam>();
            CParam p;
            // Reads the session's parameters by increasing index and stops at the first null from
            // GetAt. The section must match ignoring case, and the key only has to contain the
            // text, also ignoring case. Section "orders" with Contains "custom" picks [ORDERS]
            // CUSTOM1 and CUSTOM_COL, and an empty Contains picks every key of the section.
            for (int i = 0; (p = m_Session.GetAt(i)) != null; i++)
                if (String.Equals(p.GetSection(), Section, StringComparison.OrdinalIgnoreCase) && p.GetKey().IndexOf(Contains, StringComparison.OrdinalIgnoreCase) >= 0)
                    L.Add(p);
            // Parameters are returned in session order, and the list is empty rather than null
            // when nothing matches.
            return L;
        }

        /// <summary>
        /// Two-argument form: default 0.
        /// </summary>
        public static int GetIntValue(string section, string val)
        {
            return GetIntValue(section, val, 0);
        }

        /// <summary>
        /// Two-argument form: the default is false.
        /// </summary>
        public static bool GetBoolValue(string section, string val)
        {
            return GetBoolValue(section, val, 0);
        }

        public static bool GetBoolValue(string section, string val, bool def)
        {
            // Maps a flag default to the int form, true to 1 and false to 0, so all bool reads end
            // in m_Session.GetBoolValue.
            return GetBoolValue(section, val, def ? 1 : 0);
        }
        #endregion
    }
}
