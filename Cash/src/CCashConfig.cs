using System;
using TelneRo;

namespace Cash
{
    /// <summary>
    /// Settings of the till, read from the section [CASH] of GSM.ini: the key is the name of the
    /// field (any case), PRINTER for m_Printer. LoginUser and LoginRights are set by the login.
    /// </summary>
    public static class CCashConfig
    {
        public enum TRemise { None, Globale_1, Detaille_2, GlobaleDetaillee_3 }

        static CSession m_Session = new CSession();
        const string SECTION = "CASH";

        public static string NUM_VERSION = CConfig.VERSION;
        public static string LoginUser = "";
        public static uint LoginRights = 0;

        public static string Action, Col_HT, Col_TTC, Col_TVA, DisplayRefPrice, Price, KEY2, KEY3, Money;
        public static string MultiTVA1, MultiTVA2, MultiTVA3, PayPersonalized, Print_A4_Model, RemisePassword, m_Printer;
        public static bool Client, ClientAccount, CreateUnknownProduct, FastExit, FastLogin, FinalPriceToGSM, French, List, Login;
        public static bool Majuscule, MultiCashRegister, MultiTVA, PayAccount, PayCB, PayCheck, PayFidelity, PayGift, PlacementInGSM;
        public static bool Print_A4, Print_HT, Print_NoRef, Print_Small, Print_TableHeaders, ProductBuyFromPUA, ProductReturn;
        public static bool SaleCancelation, SaveTicketToPDF, Trace;
        public static int DefaultSousStock, FondDeCaisse, Logout, NF525, Print_Description, Print_Reference;
        public static int Print_Format, Print_Format_X, Print_Format_Y;
        public static decimal GSMPriceConversionRate, Print_TVA, Print_VAT;
        public static TRemise Remise = TRemise.None;

        public static int GetIntValue(string section, string key, int def)
        {
            return m_Session.GetIntValue(section, key, def);
        }
        public static bool GetBoolCash(string key, bool def)
        {
            return m_Session.GetBoolValue(SECTION, key, def ? 1 : 0);
        }
        static int GetInt(string key, int def) { return GetIntValue(SECTION, key, def); }
        // null when the key is absent or empty
        static string GetText(string key, string def = null)
        {
            string s = m_Session.GetValue(SECTION, key, def);
            return Tools.IsValidString(s) ? s : def;
        }
        static decimal GetDecimal(string key, decimal def)
        {
            string s = GetText(key);
            return s == null ? def : Tools.ConvToDecimal3(s.Replace("%", ""));
        }

        /// <summary>
        /// Reads the file: 0 ok, else the error of CSession.Open (2 = no file).
        /// </summary>
        public static int Open(string FileName)
        {
            int res = m_Session.Open(FileName);
            if (res != 0)
                return res;
            Action = GetText("ACTION");
            Col_HT = GetText("COL_HT");
            Col_TTC = GetText("COL_TTC", Col_HT == null ? "PUV" : null);
            Col_TVA = GetText("COL_TVA");
            DisplayRefPrice = GetText("DISPLAYREFPRICE");
            Price = GetText("PRICE", "PUV");
            KEY2 = GetText("KEY2", "");
            KEY3 = GetText("KEY3", "");
            Money = GetText("MONEY", "EUR");
            MultiTVA1 = GetText("MULTITVA1", "");
            MultiTVA2 = GetText("MULTITVA2", "");
            MultiTVA3 = GetText("MULTITVA3", "");
            PayPersonalized = GetText("PAYPERSONALIZED", "");
            Print_A4_Model = GetText("PRINT_A4_MODEL");
            RemisePassword = GetText("REMISEPASSWORD");
            m_Printer = GetText("PRINTER");

            Client = GetBoolCash("CLIENT", false);
            ClientAccount = GetBoolCash("CLIENTACCOUNT", false);
            CreateUnknownProduct = GetBoolCash("CREATEUNKNOWNPRODUCT", false);
            FastExit = GetBoolCash("FASTEXIT", false);
            FastLogin = GetBoolCash("FASTLOGIN", false);
            FinalPriceToGSM = GetBoolCash("FINALPRICETOGSM", false);
            French = GetBoolCash("FRENCH", Local.French());
            List = GetBoolCash("LIST", false);
            Login = GetBoolCash("LOGIN", false);
            Majuscule = GetBoolCash("MAJUSCULE", false);
            MultiCashRegister = GetBoolCash("MULTICASHREGISTER", false);
            MultiTVA = GetBoolCash("MULTITVA", false);
            PayAccount = GetBoolCash("PAYACCOUNT", false);
            PayCB = GetBoolCash("PAYCB", true);
            PayCheck = GetBoolCash("PAYCHECK", true);
            PayFidelity = GetBoolCash("PAYFIDELITY", false);
            PayGift = GetBoolCash("PAYGIFT", false);
            PlacementInGSM = GetBoolCash("PLACEMENTINGSM", false);
            Print_A4 = GetBoolCash("PRINT_A4", false);
            Print_HT = GetBoolCash("PRINT_HT", Col_HT != null);
            Print_NoRef = GetBoolCash("PRINT_NOREF", false);
            Print_Small = GetBoolCash("PRINT_SMALL", false);
            Print_TableHeaders = GetBoolCash("PRINT_TABLEHEADERS", true);
            ProductBuyFromPUA = GetBoolCash("PRODUCTBUYFROMPUA", false);
            ProductReturn = GetBoolCash("PRODUCTRETURN", false);
            SaleCancelation = GetBoolCash("SALECANCELATION", false);
            SaveTicketToPDF = GetBoolCash("SAVETICKETTOPDF", false);
            Trace = GetBoolCash("TRACE", false);

            DefaultSousStock = GetInt("DEFAULTSOUSSTOCK", -1);
            FondDeCaisse = GetInt("FONDDECAISSE", 0);
            Logout = GetInt("LOGOUT", 600);
            NF525 = GetInt("NF525", 0);
            Print_Description = GetInt("PRINT_DESCRIPTION", 20);
            Print_Reference = GetInt("PRINT_REFERENCE", 12);
            Print_Format = GetInt("PRINT_FORMAT", 15);
            Print_Format_X = GetInt("PRINT_FORMAT_X", 1);
            Print_Format_Y = GetInt("PRINT_FORMAT_Y", 1);
            Remise = (TRemise)GetInt("REMISE", 0);

            GSMPriceConversionRate = GetDecimal("GSMPRICECONVERSIONRATE", 1);
            Print_TVA = GetDecimal("PRINT_TVA", GetDecimal("TVA1", 20));
            Print_VAT = GetDecimal("PRINT_VAT", Print_TVA);
            return 0;
        }
    }
}
