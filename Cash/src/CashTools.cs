////////////////////////////////////////////////////////////////////
//
// CCashTools
// Cash management tools
// 
// ATTENTION: ce programme est destine a la gestion d'un point de vente (POS)
// dont l'application "GSM Portable" est la maison mere.
// Il communique avec GSM pour le transfert des donnees et autres
// operations diverses
////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using ZentaLin;
using TelneRo;
using IxroZa;

namespace Cash {
	public static class CashTools {

		#region Structures

		public enum Reglement { None, Cash, Check, Card, Credit, GiftCard, Fidelity, Account, Rendu, Personalized };

		// Structure des donnees d'un ticket
		public class CTicketData {
			// ID du ticket
			public int ID;
			// Quantite de produits achetes
			public decimal Quantite;
			// Total
			public decimal Total;
			// Total HT
			public decimal HT;
			// Total TTC
			public decimal TTC;
			// Nom du client
			public string Client;
			// Mode de reglement
			public Reglement ModeReglement;
			// TVA multiple
			public decimal MultiTVA;
			// Reglement en espece
			public decimal Cash;
			// Reglement en CCB
			public decimal CCB;
			// Reglement a credit
			public decimal Credit;
			// Remise globale hors taxe
			public decimal RemiseGlobale;
			// Reglement en carte cadeau
			public decimal GiftCard;
			// Reglement en carte fidelite
			public decimal Fidelity;
			// Rendu
			public decimal Rendu;
			// Reglement en cheque
			public decimal Check;
			// Reglement en compte
			public decimal Account;
			// Reglement en perso
			public decimal Personalized;
			// < 0, no price for this receipt
			public bool NoPrice;
			// Sale number in the chrono (= money flow)
			public int SaleNumber;
			// Duplicata
			public bool Duplicata = false;
			// Dump for debug
			public string ToMyString() {
				string Line = "Ticket Data: " + HT.ToString() + "/" + TTC.ToString();
				Line += "/" + Client + "/" + ModeReglement.ToString() + "/" + MultiTVA.ToString();
				Line += "/" + Cash.ToString() + "/" + CCB.ToString() + "/" + Credit.ToString() + "/" + RemiseGlobale.ToString();
				Line += "/" + GiftCard.ToString() + "/" + Fidelity.ToString() + "/" + Rendu.ToString() + "/" + Check.ToString();
				Line += "/" + Account.ToString() + "/" + Personalized.ToString();
				return Line;
			}
			public Dictionary<string, decimal> GetPaymentList() {
				Dictionary<string, decimal> Dic = new Dictionary<string, decimal>();
				if (Cash != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Cash),Cash);
				// Change is always listed as a positive amount whatever its sign. Credit is not
				// listed.
				if (Rendu < 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Rendu),-Rendu);
				if (Rendu > 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Rendu), Rendu);
				if (CCB != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Card),CCB);
				if (GiftCard != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.GiftCard),GiftCard);
				if (Fidelity != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Fidelity),Fidelity);
				if (Check != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Check),Check);
				if (Account != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Account),Account);
				if (Personalized != 0) Dic.Add(CashTools.StringTypeFromMode(CashTools.Reglement.Personalized),Personalized);
				return Dic;
			}
		};

		// Structure des valeurs de TVA
		public class CTVA {
			public decimal Taux = 0;
			public decimal Val = 0;
			public CTVA(decimal valtva,decimal tauxtva) {
				Val = valtva;
				Taux = tauxtva;
			}
		};
		private static List<CTVA> m_ListTVA=null;

		// Totaux
		public static decimal m_Tva_9 = 0;
		public static decimal m_Tva_18 = 0;

		public const string TYPE_CASH = "Espèces";
		public const string TYPE_CB = "Carte";
		public const string TYPE_CHECK = "Chèque";
		public const string TYPE_CREDIT = "Crédit";
		public const string TYPE_GIFTCARD = "Carte cadeau";
		public const string TYPE_FIDELITY = "Carte fidélité";
		public const string TYPE_ACCOUNT = "En compte";
		public const string TYPE_RENDU = "Rendu";

		public const string CASH_TYPE_CASH = "CASH Espèces";
		public const string CASH_TYPE_CB = "CASH Carte";
		public const string CASH_TYPE_CHECK = "CASH Chèque";
		public const string CASH_TYPE_CREDIT = "CASH Crédit";
		public const string CASH_TYPE_GIFTCARD = "CASH Carte cadeau";
		public const string CASH_TYPE_FIDELITY = "CASH Carte fidélité";
		public const string CASH_TYPE_ACCOUNT = "CASH En compte";
		public const string CASH_TYPE_RENDU = "CASH Rendu";
		#endregion

        public static IxroZa.CContactGSM GetCustomerGSM(string myCustomer, LibGSM m_GSM)
        {
            CContactGSM c = new CContactGSM();
            Boolean hasopen = false;
            // The connection is opened only if it was closed, and closed again only in that case,
            // so a caller's open connection is left open.
            if (m_GSM.IsOpen() == false)
            {
                hasopen = true;
                m_GSM.Open();
            }
            c = m_GSM.GetClientByCompany(myCustomer);
            if (hasopen) m_GSM.Close();
            return c;
        }

        public static int GetNbRemiseByCustomer(CContactGSM myCustomer, LibGSM m_GSM,string fieldNBRemises,string tableName,string fieldClientName)
        {
            int nbRemises = 0;
            string strSQL = "SELECT "+fieldNBRemises+" FROM "+tableName;
            strSQL += " WHERE "+fieldClientName+" = '" + (myCustomer.Societe ?? "").Replace("'", "''")+"'";
            Boolean hasopen = false;
            if (m_GSM.IsOpen() == false)
            {
                hasopen = true;
                m_GSM.Open();
            }
            nbRemises = Tools.ConvToInt(m_GSM.GetValue(strSQL));
            if (hasopen) m_GSM.Close();
            return nbRemises;
        }

        public static decimal GetExpensesByCustomer(CContactGSM myCustomer, LibGSM m_GSM, LibGSM m_CASH)
        {
            decimal expenses = 0;
            string strSQL = "SELECT sum(PTV) FROM t_journal";
            strSQL += " WHERE Client = '" + (myCustomer.Societe ?? "").Replace("'", "''") + "'";
            Boolean hasopen = false;
            // The C connection of m_CASH is opened around the query under the same
            // open-only-if-closed rule.
            if (m_CASH.IsOpenC() == false)
            {
                hasopen = true;
                m_CASH.OpenC();
            }
            expenses = Tools.ConvToDecimal3(m_GSM.GetValue3(strSQL));
            if (hasopen) m_CASH.CloseC();
            return expenses;
        }

        /// <summary>
        ///Retourne le client de la sortie 
        /// </summary>
        /// <param name="GSM"></param>
        /// <returns>Client de la sortie</returns>
        public static string GetCustomerBySaleNumber(LibGSM GSM, int saleNumber)
        {
            //Ligne generant la requete SQL
            string Request = "SELECT Client FROM t_journal WHERE Type = 'CASH_"+saleNumber.ToString()+"' ORDER BY Dates DESC";
            //Connexion a la base GSM
            GSM.Open();
            object objValue = GSM.GetValue(Request);
            GSM.Close();
            return Tools.ConvToString(objValue);
        }

        /// <summary>
        /// Mise ? jour du compte du client
        /// </summary>
        /// <param name="GSM">Base de donnee GSM</param>
        /// <param name="ticket">Ticket de vente</param>
        /// <returns>0 en cas de reussite</returns>
        public static int UpdateClientAccount(LibGSM GSM, CTicketData ticket) {
            int iErr=0;
            // When there is no client name, no account payment or no matching contact, nothing is
            // written and 0 is returned.
            if( !Tools.IsValidString(ticket.Client) ) return iErr;
            if( ticket.Account == 0 ) return iErr;
		
			CContactGSM pClient = GSM.GetClientByCompany(ticket.Client);
			if(pClient==null) return iErr;
            // Maj de l'etat du compte client
            decimal cumpAct = Tools.ConvToDecimal3(pClient.Fax); // utilisation live d'un truc inutilise (pour GSM)
            // The account balance lives in the contact's Fax field. The ticket's Account amount is
            // subtracted from it, e.g. a balance of "50" with Account 20 becomes "30".
            decimal cumpRets = cumpAct-ticket.Account;
			pClient.Fax = cumpRets.ToString();
			iErr = GSM.UpdateContact("t_clients", pClient);
            return iErr;
        }

        /// <summary>
        /// Fonction de sortie de stock
        /// </summary>
        /// <param name="ticket">Data du ticket</param>
        /// <param name="Vente">Vente a transferer</param>
        /// <returns>O en cas de reussite</returns>
        public static int SortieStock(LibGSM GSM, CashLog NF525, CashTools.CTicketData ticket, COutputGSM Vente,bool cancelation=false,string placement="") {
			int iErr=0;

            // Si on utilise le prix final comme base de GSM ET
            // Que l'on utilise le PRC comme base de ce prix final ET
            // Que l'on a bien une vente a 0 et un systeme CUMP?
            bool bCumpOverMode = CCashConfig.FinalPriceToGSM && CCashConfig.ProductBuyFromPUA && (Vente.m_Qty < 0) && (CConfig.CUMP > 0)
                && !cancelation;

            if( CConfig.Placement > 0 && CCashConfig.PlacementInGSM) {
                if( Tools.IsValidString(placement) ) {
                    // The box quantity moves by the negated sale quantity, the same sign
                    // convention as the logbook and substock calls.
                    iErr = GSM.UpdateCreateRemoveBoxQty(Vente.m_Prod.Reference,placement,-Vente.m_Qty,true);
                    Vente.m_Prod.Emplacement = placement;
                }
            }
            
            // The product's stock quantity drops by the sold quantity, so a negative m_Qty (a
            // return) raises it. This runs before either UpdateProduct call so that both write the
            // new quantity.
            Vente.m_Prod.Quantite -= Vente.m_Qty;
            Vente.m_Prod.Client = ticket.Client;

            // En mode CUMP over on ne maj pas le produit avant la mise a jourdu prix
            if( !bCumpOverMode) {
                iErr += GSM.UpdateProduct(Vente.m_Prod);
                // On met a jour sans le CUMP pour ne pas le regresser
                // voir pour le log plus bas
                Vente.m_Prod.UpdateTotalPricesNoCUMP();
            }

			// Enregistrement du log
			string strMode = "CASH_";
            // A cancellation is logged under the original sale number with a suffix, e.g. sale 42
            // gives "CASH_42_CANCELATION". A normal sale uses the ticket ID, e.g. "CASH_17".
            if (cancelation)
            { //Si on a annulé une vente, l'écriture logbook doit avoir le numéro de vente
                strMode += ticket.SaleNumber.ToString();
                strMode += "_CANCELATION";
            }else
			    strMode+=ticket.ID.ToString();

            // Modif pour le stock en cours 2
            string substockName = "";
            if (CConfig.SousStock != 0)
            {
                if (CCashConfig.DefaultSousStock < 0) MessageBox.Show("Please set SUBSTOCK parameter");
                // DefaultSousStock is 1-based while SousStockNames is 0-based, so setting 3
                // updates index 2. The warning above does not stop execution.
                int nSousStock = CCashConfig.DefaultSousStock - 1;
                int iErrSST = GSM.IncrementSST0N(Vente.m_Prod.Id, nSousStock,- Vente.m_Qty);
                if (iErrSST != 0) MessageBox.Show("Erreur dans la gestion du Sous stock");
                else substockName = CConfig.SousStockNames[nSousStock];
                iErr += iErrSST;
            }
            
            // Prices are divided by the conversion rate to undo the multiplication done in
            // GetHT/GetTTC. For example, a TTC of 30 with a rate of 1.5 is logged as 20.
            if (CCashConfig.FinalPriceToGSM) {
                // Mode de conversion??
                if( CCashConfig.GSMPriceConversionRate != 1 ) {
                    // on divise par le taux de conversion pour obtenir
                    // UN prix final promotionnel que nous allons tracer dans le logbook
                    Vente.m_HT/=CCashConfig.GSMPriceConversionRate;
                    Vente.m_TTC/=CCashConfig.GSMPriceConversionRate;
                }
                // The unit price is the line total divided by the quantity. For example, m_HT of
                // -24 over m_Qty of -2 gives 12. A zero quantity would fail on this division.
                if( CCashConfig.ProductBuyFromPUA && (Vente.m_Qty < 0)) {
                    // Dans GSM on a alors un prix de reference = PUV au lieu d'un prix d'achat PUA
                    // Le PUV reste sauve meme apres l'ecriture dans le logbook
                    if(CCashConfig.Print_HT) Vente.m_Prod.PUA = Vente.m_HT/Vente.m_Qty;
                    else Vente.m_Prod.PUA = Vente.m_TTC/Vente.m_Qty;
                } 
                else {
                    if(CCashConfig.Print_HT) Vente.m_Prod.PUV = Vente.m_HT/Vente.m_Qty;
                    else Vente.m_Prod.PUV = Vente.m_TTC/Vente.m_Qty;
                }
            }
            
            // Each lot chosen at the exit (F_LotOutput kept on the row) is lowered by the quantity taken
            // from it and logged; else the lot named on the row (GetVente's sLot) gives the quantity sold.
            if (Vente.m_Lots != null)
                for (int i = 0; i < Vente.m_Lots.m_Selection.Count; i++) {
                    decimal q = Math.Sign(Vente.m_Qty) * Vente.m_Lots.m_Quantities[i];
                    CLot chosen = GSM.GetLotById(Vente.m_Lots.m_Selection[i].Id);
                    if (chosen != null) iErr += GSM.ExpeditionUpdateLot(chosen, -q);
                    iErr += GSM.InsertLogbook3(strMode, Vente.m_Prod, -q, substockName, chosen);
                }
            else {
            CLot lot = Tools.IsValidString(Vente.sLot) ? GSM.GetLotByNameAndProdID(Vente.sLot, Vente.m_Prod.Id) : null;
            if (lot != null) iErr += GSM.ExpeditionUpdateLot(lot, -Vente.m_Qty);
            iErr+=GSM.InsertLogbook3(strMode,Vente.m_Prod,-Vente.m_Qty,substockName,lot);
            }
            GSM.Error(iErr);

            // Dans ce mode on maj le produit
            // apres l'ecriture dans le logbook pour ne pas regresser le CUMP
            if( bCumpOverMode) {
                
                Vente.m_Prod.UpdateTotalPrices(-Vente.m_Qty);
                // Si on est en mode cump over on maj le CUMP auparavant sur le prix final
                
                iErr += GSM.UpdateProduct(Vente.m_Prod);
            }
            // The NF525 record gets the line total from the final unit price times the quantity,
            // e.g. 12.50 x 2 = 25.00, with the quantity negated like the stock movement.
            iErr += NF525.Insert(ticket.ID, strMode, Vente.m_Prod.Reference, -Vente.m_Qty, Vente.m_FinalUnitPrice * Vente.m_Qty, Vente.m_TVA);
            return iErr;
        }

        /// <summary>
        /// Fonction de rcupration de l'emplacement de la vente
        /// </summary>
        /// <param name="GSM"></param>
        /// <returns>L'emplacement d'une vente</returns>
        public static string GetSalePlacement(LibGSM GSM, int saleNumber)
        {
            //Ligne generant la requete SQL
            string Request = "SELECT Emplacement FROM t_journal WHERE Type = 'CASH_"+saleNumber.ToString()+"'";
            //Connexion a la base GSM
            GSM.Open();
            object objValue = GSM.GetValue(Request);
            GSM.Close();
            return Tools.ConvToString(objValue);
        }

        // Test sur le mode de reglement 
        public static string StringTypeFromMode(Reglement mode) {
            switch (mode) {
                case Reglement.Cash: return TYPE_CASH;
                case Reglement.Check: return TYPE_CHECK;
                case Reglement.Card: return TYPE_CB;
                case Reglement.Credit: return TYPE_CREDIT;
                case Reglement.GiftCard: return TYPE_GIFTCARD;
                case Reglement.Fidelity: return TYPE_FIDELITY;
                case Reglement.Account: return TYPE_ACCOUNT;
                case Reglement.Rendu: return TYPE_RENDU;
                case Reglement.Personalized: return CCashConfig.PayPersonalized;
                default: return "?";
            }
        }

        public static string StringTypeFromMode(string mode)
        {
            // Both the English enum names and the French labels are accepted. Fidelity and Account
            // are matched only by their French label.
            switch (mode)
            {
                case "Cash": return TYPE_CASH;
                case "Check": return TYPE_CHECK;
                case "Card": return TYPE_CB;
                case "Credit": return TYPE_CREDIT;
                case "GiftCard": return TYPE_GIFTCARD;
                case TYPE_GIFTCARD: return TYPE_GIFTCARD;
                case TYPE_FIDELITY: return TYPE_FIDELITY;
                case TYPE_ACCOUNT: return TYPE_ACCOUNT;
                case TYPE_RENDU: return TYPE_RENDU;
                default: return "?";
            }
        }

        // Calcul d'un reste
        static private int Reste( int reste, int billet, string format ) {
            int n = reste/billet;
            reste-=n*billet;
            if( n != 0 ) {
                if( n == 1 ) format = format.Remove(format.Length-2)+" ";
                    m_Txt+= n.ToString()+format+"de "+billet.ToString();
                    m_Txt+="\r\n";
                }
            return reste;
        }

        // Affichage du rendu monnaie
        static private string m_Txt="";
        /// <summary>
        /// Only the integer part of euros is used and the text is rebuilt from empty on each call.
        /// Because m_Txt is static, two overlapping calls would share it.
        /// </summary>
        public static string RenduMonnaie( decimal euros, decimal centime ) {
            m_Txt="";
            int euro = (int) euros;
            switch(CCashConfig.Money) {
                // Zero-decimal currencies have no centime step. Anything below their smallest unit
                // is left out of the text.
                case "GNF":
                    euro = Reste(euro,20000," billets ");
                    euro = Reste(euro,10000," billets ");
                    euro = Reste(euro,5000," billets ");
                    euro = Reste(euro,2000," billets ");
                    euro = Reste(euro,1000," billets ");
                    euro = Reste(euro,500," billets ");
                    euro = Reste(euro,100," pièces ");
                    euro = Reste(euro,50," pièces ");
                    euro = Reste(euro,10," pièces ");
                    break;
                case "CFA":
                case "FC":
                    euro = Reste(euro,10000," billets ");
                    euro = Reste(euro,5000," billets ");
                    euro = Reste(euro,2000," billets ");
                    euro = Reste(euro,1000," billets ");
                    euro = Reste(euro,500," billets/pièces ");
                    euro = Reste(euro,100," pièces ");
                    euro = Reste(euro,50," pièces ");
                    euro = Reste(euro,25," pièces ");
                    euro = Reste(euro,10," pièces ");
                    euro = Reste(euro,5," pièces ");
                    break;
                default:
                    euro = Reste(euro,500," billets ");
                    euro = Reste(euro,200," billets ");
                    euro = Reste(euro,100," billets ");
                    euro = Reste(euro,50," billets ");
                    euro = Reste(euro,20," billets ");
                    euro = Reste(euro,10," billets ");
                    euro = Reste(euro,5," billets ");

                    // After the 1-unit coins the euro remainder is always 0, so the chain restarts
                    // from the centime value. For example, 85 cents gives 50, 20, 10 and 5.
                    euro = Reste(euro, 1, " pièces ");
                    euro = Reste((int)centime, 50, " pièces ");
                    euro = Reste(euro, 20, " pièces ");
                    euro = Reste(euro, 10, " pièces ");
                    euro = Reste(euro, 5, " pièces ");
                    euro = Reste(euro, 2, " pièces ");
                    euro = Reste(euro, 1, " pièces ");
                    break;
            }
            return m_Txt;
        }

		#region Gestion des numeros de tickets
		// Numero des tickets de caisse sur 1 chiffre
		// Par rapport au programme de base (Ticket.cs) on gere un chronologique séparé
		// afin de pouvoir le remettre a zero par exemple et identifier les tickets
		// caisse (pour les envois en PC mail)
		const string CHRONO_TICKET_FILE = "NumeroTicketCash.txt";

		static public int TicketNumberSet(int Num) {
            return Persistant.Set(CHRONO_TICKET_FILE,Num.ToString());
		}

        static public int TicketNumberGet() {
            return Persistant.GetInt(CHRONO_TICKET_FILE);
		}

        static public string TicketNumberName() {
            // The number is padded to four digits, e.g. 7 becomes "0007".
            return TicketNumberGet().ToString("0000");
		}
        static public int TicketNumberInc() {
            // This increments the number stored in the file and returns the result of
            // Persistant.Add.
            return Persistant.Add(CHRONO_TICKET_FILE, 1);
		}
		#endregion

		#region Gestion de la TVA

        // Calcul de valeur TTC & optimisation des fractions de cts 
        static public decimal AddTax( decimal val, decimal tax ) {
            // For CHF the result is rounded to the nearest 0.05, e.g. 10.03 x 20 = 200.6, rounded
            // to 201, then divided by 20 gives 10.05.
            decimal rslt = (val*(100+tax))/100;
            if( CCashConfig.Money == "CHF" ) {
                rslt = (Math.Round(rslt*20,0))/20;
            }
            return rslt;
        }
		// Calcul de valeur HT & optimisation des fractions de cts 
		static public decimal RemoveTax( decimal val, decimal tax ) {
			decimal rslt = (val*100)/(100+tax);
			if( CCashConfig.Money == "CHF" ) {
				rslt = (Math.Round(rslt*20,0))/20;
			}
			return rslt;
		}

		// Remise a zero des TVA
		// Mode entree classique
		static public void ClearTVA() {
			m_ListTVA = new List<CTVA>();
			m_Tva_9 = 0;
			m_Tva_18 = 0;
		}
	
		// Sauvegarde de TVA
		// mode entree externe
		static public void SaveTVA(string sHT,string sTTC,string sTaux) {
			// The stored VAT value is the second argument minus the first.
			decimal valttc = Tools.ConvToDecimal(sHT);
			decimal valhttc = Tools.ConvToDecimal(sTTC);
			decimal taux = Tools.ConvToDecimal(sTaux);
			CTVA tva = new CTVA(valhttc-valttc,taux);
			// Entries are kept only after ClearTVA has created the list. Before that they are
			// silently dropped, unlike the two-argument overload, which needs the list to exist.
			if (m_ListTVA != null) m_ListTVA.Add(tva);
		
		}
		// version mode interne
		static public void SaveTVA(string sTTC,string sTaux) {
			decimal valttc = Tools.ConvToDecimal(sTTC);
			decimal taux = Tools.ConvToDecimal(sTaux);
			// This extracts the VAT from a tax-inclusive amount. For example, at rate 20 the
			// factor is 20/1.2 = 16.67, and for TTC 120 the VAT is 120 x 16.67 / 100 = 20.
			decimal tauxTTCHT = taux/(1+taux/100);
			decimal tvaVal = (valttc*tauxTTCHT)/100;
			CTVA tva = new CTVA(tvaVal,taux);
			m_ListTVA.Add(tva);
		}
		// Cumul des TVA par taux
		static public void UpdateTotalTVA() {
			// Rates above 15 go to m_Tva_18, rates above 5 up to 15 go to m_Tva_9, and rates of 5
			// or less are not totalled. The list is not cleared here, so calling this twice counts
			// each entry twice.
			foreach(CTVA tva in m_ListTVA ) {
				if( tva.Taux > 15 ) m_Tva_18 += tva.Val;
				else if( tva.Taux > 5 ) m_Tva_9 += tva.Val;
			}
		}
		#endregion

        #region Conversion des prix

        static bool m_PriceReconversion = true;
    
        static public void EnablePriceConversion() {
            m_PriceReconversion = true;
        }
        static public void DisablePriceConversion() {
            m_PriceReconversion = false;
        }

        static public void InitFace2(Button button,Stream image) {
		
            button.FlatStyle = FlatStyle.Popup;
            try {
                button.BackgroundImage = Image.FromStream(image);
            }
            catch {}
        }
   
        // Calcul du prix de base
        static public decimal GetBasePrice( CProduct Prod ) {
            decimal val=0;
            switch( CCashConfig.Price ) {
                case "PUA": val  = Prod.PUA; break;
                case "PU1": val = Prod.PU1; break;
                case "PUV2": val = Prod.PU2; break;
                case "PUV": val = Prod.PUV; break;
                default: val = Prod.PUV; break;
            }
            return val;
        }

        // Calcul du prix TTC
        static public decimal CalculTTC( CProduct Prod ) {
            decimal val = GetHT(Prod);
            decimal tval = GetTVA(Prod);
            return (val*(100+tval))/100;
        }

        // Calcul du prix HT
        static public decimal CalculHT( CProduct Prod ) {
            decimal val = GetTTC(Prod);
            decimal tval = GetTVA(Prod);
            return (val*100)/(100+tval);
        }

        // Recuperation du prix TTC
        static public decimal GetTTC( CProduct Prod, bool forcePUA=false ) {
            decimal val = 0;
            switch( CCashConfig.Col_TTC ) {
                case "PUA": val = Prod.PUA; break;
                case "PU1": val = Prod.PU1; break;
                case "PUV": val = Prod.PUV; break;
                case "PUV2": val = Prod.PU2; break;
                // With no TTC column the price is derived from the HT column. If neither column is
                // set, 0 is returned before any recursion between GetTTC and GetHT.
                default: if( CCashConfig.Col_HT == null ) return 0; 
                    else val = CalculTTC(Prod); break;
            }
            // forcePUA replaces the looked-up price with PUA plus VAT, e.g. PUA 10 at 20% gives
            // 12.
            if( forcePUA ) {
                if( CCashConfig.Col_HT == null ) return Prod.PUA;
                val = (Prod.PUA*(100+GetTVA(Prod)))/100;
            }
            // Prices read from GSM are multiplied by the conversion rate unless
            // DisablePriceConversion was called, e.g. 20 x 1.5 = 30.
            if( m_PriceReconversion ) {
                if( CCashConfig.Col_TTC != null && CCashConfig.GSMPriceConversionRate != 1 )
                    val*= CCashConfig.GSMPriceConversionRate;
            }
            return val;
        }

        // Recuperation du prix HT
        static public decimal GetHT( CProduct Prod, bool forcePUA=false ) {
            decimal val = 0;
            switch( CCashConfig.Col_HT ) {
                case "PUA": val = Prod.PUA; break;
                case "PU1": val = Prod.PU1; break;
                case "PUV": val = Prod.PUV; break;
                case "PUV2": val = Prod.PU2; break;
                default: if( CCashConfig.Col_TTC == null ) return 0; 
                    else val = CalculHT(Prod); break;
            }
            if( forcePUA ) {
                if( CCashConfig.Col_TTC == null ) return Prod.PUA;
                val = (Prod.PUA*100)/(100+GetTVA(Prod));
            }
            if( m_PriceReconversion ) {
                if( CCashConfig.Col_HT != null && CCashConfig.GSMPriceConversionRate != 1 )
                    val*= CCashConfig.GSMPriceConversionRate;
            }
            return val;
        }

        // Calcul de la TVA
        static public decimal GetTVA( CProduct Prod ) {
            decimal val=0;
            switch( CCashConfig.Col_TVA ) {
                // The VAT rate is read from one of the product's extra reference fields, or from
                // the fixed configured rate otherwise.
                case "REF2": val = Tools.ConvToDecimal(Prod.Ref[0]); break;
                case "REF3": val = Tools.ConvToDecimal(Prod.Ref[1]); break;
                case "REF4": val = Tools.ConvToDecimal(Prod.Ref[2]); break;
                case "REF5": val = Tools.ConvToDecimal(Prod.Ref[3]); break;
                default: val = CCashConfig.Print_TVA; break;
            }
            return val;
        }

        #endregion
		#region Autre

		// Recuperation des images "buttonXX.jpg" du projet
		static public Stream ButtonImage2(int i) {
			// Only 16 button images are cycled, e.g. index 18 loads button02.jpg.
			i %= 16; // rotation sur 16
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			string boutton = "Cash.Resources."+ "button"+i.ToString("00")+".jpg";
			Stream myStream = myAssembly.GetManifestResourceStream(boutton);
			return myStream ?? Properties.Resources.Button();
		}

		// Calcul des divisions valeurs
		static public string DV(decimal val,bool Unit=true) {
			string rslt="";
            // These currencies are shown without decimals and all others with two. Rounding goes
            // to even, so 2.345 shows as 2.34.
            if (CCashConfig.Money == "CFA" || CCashConfig.Money == "GNF" || CCashConfig.Money == "BIF" || CCashConfig.Money == "FC" || CCashConfig.Money == "FB" || CCashConfig.Money == "RWF")
                rslt = (Math.Round(val, 0, MidpointRounding.ToEven)).ToString();
            else rslt = (Math.Round(val, 2, MidpointRounding.ToEven)).ToString();
			if(Unit) rslt+=" "+CCashConfig.Money;
			return rslt;
		}
        static public string DV(double val,bool Unit=true) {
            return DV((decimal) val,Unit);
        }
        static public decimal ConvToDecimal(this string str) {
		
			// The currency code and percent sign are stripped before parsing, e.g. "12,50 EUR"
			// with Money "EUR" gives 12.50.
			str = str.Replace(CCashConfig.Money,"");
			str = str.Replace("%","");
			// Dans le magasin on utilise "," et pas "."
			return Tools.ConvToDecimal3(str);
		}
		#endregion

        #region Gestion des numeros de rapports
        const string CHRONO_BILLING_FILE = "NumeroRapportCash.txt";

        static public int BillingNumberSet(int Num) {
            return Persistant.Set(CHRONO_BILLING_FILE,Num.ToString());
        }

        static public int BillingNumberGet() {
            return Persistant.GetInt(CHRONO_BILLING_FILE);
        }

        static public string BillingNumberName() {
            return BillingNumberGet().ToString("0000");
        }
        static public int BillingNumberInc() {
            return Persistant.Add(CHRONO_BILLING_FILE, 1);
        }
        #endregion
       
        static private string m_Password = null;
        static public bool PasswordRemiseOK() { // Test de mot de passe
            // Once the correct password has been entered, it is cached and later calls return true
            // without asking again. A wrong entry clears it.
            if( CCashConfig.RemisePassword != null && m_Password==null ) {
				FendatraMessageForm f = new FendatraMessageForm();
                m_Password = (f.GetString2("Mot de passe", ""));
                if( m_Password != CCashConfig.RemisePassword ) {
                    MessageBox.Show("Mot de passe incorrect");
                    m_Password = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mise a jour du fond de caisse
        /// </summary>
        /// <param name="ticket"></param>
        static public void UpdateCashRegister(CTicketData ticket) {
            decimal encaissement = 0;
            if (ticket.Cash != 0)
            {
                // Rendu is added with its own sign, so negative change lowers the day's cash. For
                // example, Cash 50 with Rendu -12.50 adds 37.50.
                encaissement += ticket.Cash;
            }
            if (ticket.Rendu != 0)
            {
                encaissement += ticket.Rendu;
            }
            // The daily cash total is read from a file, increased, and written back on each
            // ticket.
            decimal totalDuJour = Tools.ConvToDecimal(Persistant2.Get("EncaissementEspecesJourCash.txt"));
            decimal updateTotalDuJour = totalDuJour + encaissement;
            Persistant2.Set("EncaissementEspecesJourCash.txt", updateTotalDuJour.ToString());
        }
    }
}
