using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fendatra
{
    /// <summary>
    /// Summary description for CConfig.
    /// </summary>
    public static class CConfig
    {
        #region variables

        /// <summary>
        /// Must equal the length of SousStockNames; the loop in Open writes indexes 0 to this value
        /// minus 1.
        /// </summary>
        private const int MAX_SOUS_STOCKS = 10;

        public static string m_ErrorMsg = "";

        /// <summary>
        /// The single INI session. Open fills it, and every getter reads from it afterwards.
        /// </summary>
        private static CSession m_Session = new CSession();
        public static int CouleurFamille = 0;

        public static bool Affaires = false;    //affaires
        public static bool Alarms = false;      //alarmes
        public static int ApparenceCouleur = 0; //couleur apparence
        public static int ApparenceBouton = 0; //couleur bouton
        public static bool ApparenceBorder = true;  //Bordure visible oui/non
        /// <summary>
        /// The INI integer is cast straight to this enum; a number outside the list becomes an
        /// unnamed value without error.
        /// </summary>
        public enum Devices { None, OPH2014, OPH2015, MEMOR, OPN2001, TerminalOPH, Universal };
        public static Devices Batch = Devices.None;         //DLL douchettes
        public static int Bordereau = 0;        //LE bordereau est il activé?
        public static bool Certificat = true;   //Certificat accompagnement
        public static bool Client = false; //Clients
        public static int CodeBarre = 0;        //Type de code barre utilisé
        public static bool CodeBarre_Tiret = false;        //On force le placement du code barre en dernière position.
        public static int Commandes = 0;        //Commandes : Oui/Non
        public static int Compositions = 0;     //Compositions : Aucune/Sortie/Entrée/SE
        public static bool CUMP = false;        //Cump
        public enum OEM { None, Lorvemex, Prironex, TALDERO, Talravik, Talvivik, Jalvirel, ObviVel, MelmeRex, Garlario, Vintage};
        public static OEM Custom = OEM.None;         //En cas de client spécifique, idu script
        public static bool DateBordereau = false; //Ajout de la date de l'évènement dans le bordereau
        public static int Destination = 0;    //Destination : non géré/démande fourniture et matériel, choix quand on veut et/ou Refus si fournitures
        public static bool Devise = false;  //Devise
        public static bool DLC = false;         //DLC : nb digit, nb mois, nb jours
        public static int DLC1 = 2;    //nb digit
        public static int DLC2 = 7;    //nb jours avant prévenance
        public static int DLC3 = 0;    //nb mois pour date par défaut
        public static int Decimals = 2;      //Décimales sur les nombre dans le stock (0,1,2 ou 3)
        public static bool Enless = false;     //On autorise le stock négatif
        public static bool EntreeAffaire = false; //Entrée en stock donne une affaire
        public static bool EntreeClient = false; //Entrée en stock possible en passant par un client
        public static bool EntreeClientBacodeValritix = false; //Entrée en stock passe forcément par le client suggéré par le barcode
        public static int EntreeCSV = 0;    //Chaien de manipulation entrée en stock
        public static int Etiquette = 0;
        public static bool Expedition = false; //Pour conserver les info de pré-expéditions de stocknet. On clique dedans pour revioir les dernières saisies.
        public static bool FamilleEtReference = false; //tri par famille + référence
        public static bool Facturation = false;  //Facturation
        public static bool FastDisplay = false; //Fast display
        public static bool FastLogin = false; //Pas d'affichage du logiciel en plus du login
        public static bool FiltreSQL = true; //Avec ou sans filtre pour SQL
        public static string FTP_URL = ""; //Site ou seront déposés les fichiers de sauvegarde
        public static string FTP_PASS = ""; 
        public static string FTP_USER = ""; 
        public static string FTP2_URL = ""; //Site ou seront déposés les logs d'exploitation
        public static string FTP2_PASS = ""; 
        public static string FTP2_USER = ""; 
        public static bool HTML = false;    //HTML
        public static bool Inventaire = false; //Inventaire oui/non
        public static int ImportCSV = 0; //Mode import CSV
        public static bool Login = false;    //Login
        public static string LoginUser = "";
        /// <summary>
        /// 0xFFF sets the 12 low bits (4095). Open does not reload it.
        /// </summary>
        public static uint LoginRights = 0xFFF;
        public static int Logout = 180;    //Logout, nb minutes
        public static bool LogSimple = true; //Journal de puces ou journal clinique
        public static int Lot = 0;    //Lot
        public static int Maxi = 0; //Entrée maxi par ligne
        public static string Money = "€"; //monnaie qui s'affichera avec les prix. €, mm, !$!, ...
        public static bool MultiplePrices = false; //En cas de prix multiple, il reste à gérer les familles de prix
        public static bool NoJournal = false; //Pas de journal grand public
        public static bool NoSearch = false; //Pas de barre de recherche rapide
        public static bool NumeroSerie = false; //N° série sur le fichier des stocks
        public static int Operation = 0;    //Chaien de manipulation : IN, OUT, INOUT
        public static int Option = 0; //Option des laboratoires
        public static bool Outils = false; //Onglet Outils activé oui/non
        public static bool Photo = false;    //Photo, On peut compléter de temps en temps la photo du produit
        public enum Placements { None, Simple1, RowCol2, Obrefen3, Jalvirel4 };
        public static Placements Placement = Placements.None;         //Mode présentation de la fiche utilisateur
        public static bool Planning = false;  //Prévisions
        public static int PrintFormat = 0; //Format du journal à imprimer
        public static int PrixCSV = 0;
        public static bool ProjectFromClient = false;
        public static bool PUA = true;  //Prix d'achat - client
        public static bool PUV = true;      //Prix de vente - personnel d'état
        public static bool References = false; //Affichage des références ou pas
        public static bool SousFamille = false; //sous-familles
        /// <summary>
        /// Open turns a stored 1 into 3; other values are kept as read.
        /// </summary>
        public static int SousStock = 0;   //Nb sous stock : 6, 12 ou 36
        public static int SpecialCSV = 0; //Spécial CSV
        public static int SortieCSV = 0; //Chaien de manipulation sortie de stock
        public static bool SQL = false;    //SQL
        public static bool Supplier = true;  //fournisseurs
        public static int X_Bordereau_Data = 1;
        public static int Y_Bordereau_Data = 7;
        public static int X_Operation_Data = 2;
        public static int Y_Operation_Data = 10;
        public static int X_Operation_Image = 2;
        public static int Y_Operation_Image = 10;
        /// <summary>
        /// Ten slots, filled by Open from the SOUS_STOCK section.
        /// </summary>
        public static string[] SousStockNames = new string[MAX_SOUS_STOCKS];
        public static bool Trace = false;   //Traçabilité des entrées et sorties
        public static bool TTC = false;  //Montants TTC
        public static bool TVA = false;  //Montants TVA
        public static bool Unit = false;     //Conditionnement: 1 et plus
        public static bool UseFamily = true;    // Oui, utilisation de tables familles en //
        public static bool VirguleExcel = false;
        public static bool Zero = false;

        #endregion variables

        #region méthodes

        /// <summary>
        /// Both helpers read the DIVERS section. Boolean defaults are given as 0 or 1.
        /// </summary>
        private static int GetIntDivers(string key, int def)
        {
            return CConfig.m_Session.GetIntValue("DIVERS", key, def);
        }
        private static bool GetBoolDivers(string key, int def)
        {
            return CConfig.m_Session.GetBoolValue("DIVERS", key, def);
        }

        /// <summary>
        /// Returns Open3's error unchanged, in which case every field keeps its previous value.
        /// Returns 0 after all fields have been loaded.
        /// </summary>
        public static int Open(string FileName)
        {
            int err = m_Session.Open3(FileName);
            if (err != 0)
            {
                return err;
            }

            Affaires = GetBoolDivers("Affaire",0);
            
            Alarms = GetBoolDivers("Alarmes", 0);

            ApparenceBorder = m_Session.GetBoolValue("APPARENCE", "Bordure", 1);

            CConfig.ApparenceCouleur = CConfig.m_Session.GetIntValue("APPARENCE", "Couleur", 0);
            string col;
            // A non-zero integer read is kept as it is. Only when it yields 0 is the raw text
            // re-read as hexadecimal. Example: "FF8000" gives 16744448.
            if (CConfig.ApparenceCouleur == 0)
            {
                //La couleur est stockée en hexadécimal dans le Gsm.ini
                col = CConfig.m_Session.GetValue("APPARENCE", "Couleur", "0");
                // int.Parse throws FormatException on text that is not hex, and the exception
                // leaves Open. Eight digits above 7FFFFFFF come out negative; "FFFFFFFF" gives -1.
                CConfig.ApparenceCouleur = int.Parse(col, System.Globalization.NumberStyles.HexNumber);
            }

            CConfig.ApparenceBouton = CConfig.m_Session.GetIntValue("APPARENCE", "Bouton", 0);
            string bou;
            if (CConfig.ApparenceBouton == 0)
            {
                //La couleur est stockée en hexadécimal dans le Gsm.ini
                bou = CConfig.m_Session.GetValue("APPARENCE", "Bouton", "0");
                CConfig.ApparenceBouton = int.Parse(bou, System.Globalization.NumberStyles.HexNumber);
            }

            int dev = CConfig.m_Session.GetIntValue("DIVERS", "Batch", 0);
            Batch = (Devices)dev;

            Bordereau= GetIntDivers("Bordereau", 0);

            Certificat = CConfig.GetBoolDivers("Certificat", 0);
            Client = CConfig.GetBoolDivers("Clients", 0);

            
            // Either key turns the option on; the older "Client" key is still honoured.
            Client = Client || CConfig.GetBoolDivers("Client", 0);      //Pour les versions antérieures
            
            CodeBarre = CConfig.GetIntDivers("CodeBarre", 0);

            CodeBarre_Tiret = CConfig.GetBoolDivers("CodeBarre_Tiret", 0);
            Commandes = GetIntDivers("Commande", 0);
            Compositions = CConfig.GetIntDivers("Composition", 0);

            CouleurFamille = CConfig.m_Session.GetIntValue("PRODUITS", "CouleurFamille", 0);

            CUMP = GetBoolDivers("CUMP", 0);
            // Only read here; it is cast to OEM at the end of Open.
            int cus = CConfig.m_Session.GetIntValue("Divers", "Custom", 0);
            DateBordereau = CConfig.m_Session.GetBoolValue("DIVERS", "Date_Bordereau", 0);
            Decimals = GetIntDivers("Decimales", 2);

            Destination= CConfig.m_Session.GetIntValue("DIVERS", "Destination", 0);
            Devise = CConfig.GetBoolDivers("Devise", 0);
            DLC = GetBoolDivers("DLC", 0);
            DLC1 = GetIntDivers("DLC1", 2);
            DLC2 = GetIntDivers("DLC2", 7);
            DLC3 = GetIntDivers("DLC3", 0);
            // Loading stops on a modal message until the user closes it, and the value is still
            // kept.
            if (CConfig.DLC3 != 0)
            {
                MessageBox.Show("L'option DLC3 n'est plus valide");
            }
            Enless = CConfig.GetBoolDivers("Enless", 0);
            EntreeAffaire = CConfig.GetBoolDivers("EntreeAffaire", 0);
            EntreeClient = CConfig.GetBoolDivers("EntreeClient", 0);
            EntreeClientBacodeValritix = CConfig.GetBoolDivers("EntreeClientBarcodeValritix", 0);
            EntreeCSV = GetIntDivers("Entree_CSV", 0);
            // Expedition, Inventaire, FiltreSQL, Log_Simple, Fournisseur, FAMILLE, Outils, PUA and
            // PUV default to true when the key is missing.
            Expedition = CConfig.GetBoolDivers("Expedition", 1);
            Etiquette = GetIntDivers("Etiquette", 0);
            Facturation = CConfig.GetBoolDivers("Facturation", 0);
            FamilleEtReference = CConfig.GetBoolDivers("FamilleEtReference", 0);
            FastDisplay = GetBoolDivers("AffichageRapide", 0);
            FastLogin = CConfig.GetBoolDivers("FastLogin", 0);
            FiltreSQL = CConfig.GetBoolDivers("FiltreSQL", 1);
            FTP_URL = CConfig.m_Session.GetValue("FTP", "URL");
            FTP_USER = CConfig.m_Session.GetValue("FTP", "USER");
            FTP_PASS = CConfig.m_Session.GetValue("FTP", "PASS");
            FTP2_URL = CConfig.m_Session.GetValue("FTP2", "URL");
            FTP2_USER = CConfig.m_Session.GetValue("FTP2", "USER");
            FTP2_PASS = CConfig.m_Session.GetValue("FTP2", "PASS");
            HTML = CConfig.m_Session.GetBoolValue("DIVERS", "HTML", 0);
            Inventaire = CConfig.GetBoolDivers("Inventaire", 1);
            ImportCSV = CConfig.GetIntDivers("ImportCSV", 0);
            Login = CConfig.GetBoolDivers("Login", 0);
            Lot = CConfig.GetIntDivers("Lot", 0);
            Logout = CConfig.GetIntDivers("Logout", 180);
            LogSimple = CConfig.GetBoolDivers("Log_Simple", 1);
            Maxi = CConfig.m_Session.GetIntValue("DIVERS", "Maxi", 0);
            Money = CConfig.m_Session.GetValue("DIVERS", "monnaie", "€");
            CConfig.MultiplePrices = CConfig.GetBoolDivers("PRIX_MULTIPLES", 0);
            NumeroSerie = CConfig.GetBoolDivers("NumeroSerie", 0);
            NoJournal = CConfig.GetBoolDivers("NoJournal", 0);
            NoSearch = CConfig.GetBoolDivers("NoSearch", 0);
            Option = CConfig.GetIntDivers("Option", 0);
            Operation = CConfig.GetIntDivers("Operation", 0);
            Outils = CConfig.m_Session.GetBoolValue("DIVERS", "Outils", 1);
            int pla = CConfig.m_Session.GetIntValue("DIVERS", "Emplacement", 0);
            // The cast maps 0 to Placements.None, 1 to Simple1, 2 to RowCol2, and so on.
            Placement = (Placements)pla;     //0, Simple emplacement; 1, RxC
            Photo = CConfig.GetBoolDivers("Photo", 0);
            Planning = GetBoolDivers("Prevision", 0);
            PrintFormat = CConfig.GetIntDivers("Journal_Format", 0);
            ProjectFromClient= GetBoolDivers("ProjetClient", 0);
            PrixCSV = CConfig.GetIntDivers("Prix_CSV", 0);
            PUA = CConfig.m_Session.GetBoolValue("Divers", "PUA", 1);
            PUV = CConfig.m_Session.GetBoolValue("Divers", "PUV", 1);
            References = CConfig.GetBoolDivers("References", 0);
            SousFamille = CConfig.GetBoolDivers("Sous_Famille", 0);
            SousStock = GetIntDivers("Sous_Stock", 0);
            // Maps the old value 1 to 3.
            if (CConfig.SousStock == 1)
            {
                CConfig.SousStock = 3;    // poru le passage à présent en mode 36 sous stocks
            }
            SortieCSV = CConfig.GetIntDivers("Sortie_CSV", 0);
            SQL = CConfig.GetBoolDivers("SQL", 0);
            Supplier = CConfig.GetBoolDivers("Fournisseur", 1);
            Trace = CConfig.m_Session.GetBoolValue("DIVERS", "Trace", 0);
            TTC = CConfig.m_Session.GetBoolValue("DIVERS", "TTC", 0);
            TVA= CConfig.m_Session.GetBoolValue("DIVERS", "TVA", 0);
            Unit = CConfig.GetBoolDivers("Unite", 0);
            UseFamily= GetBoolDivers("FAMILLE", 1);
            VirguleExcel = CConfig.GetBoolDivers("VirguleExcel", 0);
            X_Bordereau_Data= GetIntDivers("X_Bordereau_Data", 1);
            X_Operation_Data = GetIntDivers("X_Operation_Data", 2);
            Y_Bordereau_Data = GetIntDivers("Y_Bordereau_Data", 7);
            Y_Operation_Data = GetIntDivers("Y_Operation_Data", 10);
            X_Operation_Image = GetIntDivers("X_Operation_Image", 2);
            Y_Operation_Image = GetIntDivers("Y_Operation_Image", 12);

            Zero = CConfig.GetBoolDivers("Zero", 0);

            Custom= (OEM)cus;

            //les sous stock les uns après les autres
            for (int i = 0; i < MAX_SOUS_STOCKS; i++)
            {
                // Keys are 1-based (sst1 to sst10) while the array is 0-based. A missing key gives
                // the key name itself, for example "sst4" for index 3.
                CConfig.SousStockNames[i] = GetValue("SOUS_STOCK", "sst" + (i + 1).ToString(), "sst" + (i + 1).ToString());
            }

            return 0;
        }

        public static Color GetColor(string section)
        {
            return CConfig.m_Session.GetColor(section);
        }
        public static string GetValue(string section, string val)
        {
            return CConfig.m_Session.GetValue(section, val);
        }
        public static string GetValue(string section, string val, string def)
        {
            return CConfig.m_Session.GetValue(section, val, def);
        }

        public static int GetIntValue(string section, string val, int def)
        {
            return CConfig.m_Session.GetIntValue(section, val, def);
        }

        /// <summary>
        /// Example: Num 3 reads key "COLONNE3" in the given section.
        /// </summary>
        public static string GetColumnName(string Section, int Num, string DefaultText)
        {
            string Intit = "COLONNE" + Num.ToString();
            return m_Session.GetValue(Section, Intit, DefaultText);

        }

        /// <summary>
        /// Adds one for each listed test that holds: a flag that is true or a setting that is
        /// non-zero.
        /// </summary>
        public static int GetOptionsNb()
        {
            int Nb = 0;

            if (Affaires) Nb++;
            if (Alarms) Nb++;

            if (CConfig.Client) Nb++;
            if (Compositions != 0) Nb++;
            if (CUMP) Nb++;

            if (Bordereau != 0) Nb++;
            if (CConfig.Affaires) Nb++;
            if (CConfig.DLC) Nb++;
            if (CConfig.Facturation) Nb++;
            if (CConfig.Login) Nb++;
            if (CConfig.SQL) Nb++;
            if (CConfig.HTML) Nb++;

            if (SousStock != 0) Nb++;

            if (CConfig.Unit) Nb++;
            if (CConfig.CodeBarre != 0) Nb++;
            if (CConfig.Option != 0) Nb++;
            if (CConfig.NumeroSerie) Nb++;
            if (CConfig.PrintFormat != 0) Nb++;
            

            return Nb;
        }
        #endregion méthodes
    }
}
