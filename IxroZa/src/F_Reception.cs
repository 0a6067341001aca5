/*
 * Runs a goods-reception form: the user enters product properties, each validated entry becomes a
 * row in the grid DGV1, and saving posts every row to the stock database. buttonAddClick routes to
 * ValidProduct, either once or once per pallet through AddMultiplePallets. ValidProduct checks the
 * input, may create unknown products, builds a CER row for AddToGrid, then runs per-configuration
 * follow-ups such as the next reference, sheets and labels. buttonSaveClick walks the grid and
 * calls SaveProduct4 per row to update product quantity, logbook, FIFO, sub-stocks, placements and
 * lots, then prints and closes. The static fields m_User1, m_NbPal and m_Cpt carry document name
 * and pallet counters between these calls, and database calls sit between m_GSM.Open and
 * m_GSM.Close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;
using FenviRia;
using System.Drawing.Text;
using System.Drawing;
using BarcodeLib;
using System.Drawing.Printing;
using BeldaTro;
using System.Data;

namespace IxroZa
{
	/// <summary>
	/// Reception variant of F_ExpeRecep; most behaviour branches on CConfig custom (OEM),
	/// placement, lot and pallet settings read at run time.
	/// </summary>
	public class F_Reception : F_ExpeRecep
	{
		/// <summary>
		/// Designer container, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Last placement used in BRAROVAN_72 mode, in "salle-allee-niveau-NN" form;
		/// GetPlaceAutoBRAROVAN splits it on '-' to propose the next slot.
		/// </summary>
		public string m_LastPlaceBRAROVAN = "";
		/// <summary>
		/// Set once a delivery note has been printed; afterwards checkBoxNote is checked again
		/// after every save.
		/// </summary>
		private bool m_CheckBoxNote;
		/// <summary>
		/// Same as m_CheckBoxNote, for the pro forma checkbox.
		/// </summary>
		private bool m_CheckBoxPF;
		private int newRefMultiPallets = 0;
		bool firstRefMultiPallets = true;
		/// <summary>
		/// Passed as the user/document field of every logbook row and to the EVRAVIA price check;
		/// buttonSaveClick sets it to "year_month_document.xls" when document renaming is on, and
		/// IXVOTIA_47 clears it.
		/// </summary>
		public static string m_User1;

		/// <summary>
		/// Builds the designer layout, switches the base form to reception mode and sets the
		/// properties panel to list input, so entries go to the grid instead of being saved at
		/// once.
		/// </summary>
		public F_Reception()
		{
			InitializeComponent();
			SetReception(true);
			// Overrides the designer title set by InitializeComponent.
			Text = "  Réception de produits";
			userControlProperties1.m_Mode = UC_Properties.EditMode.InputList;
			// With the grid's new-row line off, the row counts in the print loops and the
			// empty-grid check in buttonSaveClick change: the check is skipped for these same
			// configurations and the loops subtract no placeholder row.
			if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72) ||
				CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102) ||
				CConfig.Pallet==1)
				DGV1.AllowUserToAddRows = false;
		}
		
		/// <summary>
		/// Number of pallets in the current multi-pallet batch, set by AddMultiplePallets and shown
		/// as the denominator on Beldevik pallet labels.
		/// </summary>
		public static int m_NbPal = 0;
		/// <summary>
		/// 1-based index of the next Beldevik pallet label; PrepareLabelBeldevik increments it and
		/// buttonSaveClick resets it to 1.
		/// </summary>
		public static int m_Cpt = 1;
		private int SaveLot(string reference, string Serial)
		{
			CLot lot = new CLot();
			lot.Reference = reference;
			lot.Nom = Serial;
			lot.Qty = 1;
			lot.Dlc = DateTime.Now;
			return m_GSM.InsertLot(lot);
		}
		
		/// <summary>
		/// Puts the properties panel in callback mode: adding from the products tab calls
		/// ValidProductCallBack, which feeds the same ValidProduct path as the Add button.
		/// </summary>
		public void InitCallBack()
		{
			Text = "SORTIES: Vous pouvez ajouter les références avec \r\n"+
				"CTRL-clic depuis l'onglet PRODUITS";
			userControlProperties1.SetAddToList(new UC_Properties.MyDelegate(ValidProductCallBack));
		}
		
		/// <summary>
		/// The reference argument is ignored; ValidProduct reads the product again from the
		/// properties panel.
		/// </summary>
		public void ValidProductCallBack(string reference)
		{
			ValidProduct();
		}
		
		/// <summary>
		/// Returns "" for null and doubles each single quote so the value can sit inside a quoted
		/// SQL literal, e.g. "O'Brien" becomes "O''Brien".
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null)
				return("");
			return(value.Replace("'", "''"));
		}
		
		/// <summary>
		/// Posts one grid row: loads the product, applies per-configuration fields, writes the
		/// logbook, updates FIFO, totals and the product row, then sub-stock, placement and lot
		/// records. Returns 0 on success, 1 when the reference is unknown, otherwise the last
		/// database error code.
		/// </summary>
		private int SaveProduct4(string Ref, decimal qtnew, string Client, CLot Lot, 
		                         string Affaire, string Empl, string SST,
		                        string sPrice=null,string sPrice2=null)
		{
			CProduct prod = m_GSM.GetProductByReference(Ref);
			if(prod==null)
			{
				MessageBox.Show("La référence "+Ref+" est introuvable");
				return(1);
			}
			int err=0;
			prod.Client = Client;
			// Only raises the in-memory quantity; it reaches the database through UpdateProduct
			// further down.
			prod.Quantite += qtnew;
			if(Tools.IsValidString(Empl))
				prod.Emplacement = Empl;
			// Only null falls back to the panel's project; buttonSaveClick passes "" when projects
			// are disabled, and that empty value is stored.
			if(Affaire==null)
				prod.Project = userControlProperties1.GetProject();
			else
				prod.Project = Affaire;
			prod.Comment = userControlProperties1.GetComment();
			
			// IXVOTIA_47 stores the movement date in Facture, blanks client and user, and sets the
			// global LoginUser to the machine name, which also applies to later logbook writes in
			// this session.
			if(CConfig.Custom == CConfig.OEM.IXVOTIA_47)
			{
				prod.Facture = userControlProperties1.GetMovementDate();
				prod.Client = "";
				m_User1 = "";
				CConfig.LoginUser = System.Environment.MachineName;
			}
			
			if(CConfig.Synthese == CConfig.SynthesysLogbook.BOCAGE_22)
				prod.Client = "";

			//Champs destination!!!
			if(CConfig.Destination != CConfig.Destinations.None)
			{
				prod.Destination1 = GetDestination(1);
				prod.Destination2 = GetDestination(2);
				prod.Destination3 = GetDestination(3);
				prod.Destination4 = GetDestination(4);
				prod.Destination5 = GetDestination(5);
				prod.Destination6 = GetDestination(6);
			}
			// Runs after the IXVOTIA branch, so with billing on the billing date replaces the
			// movement date; it is also kept in m_Facture.
			if (CConfig.Facturation)
			{
				prod.Facture = dateTimePickerFacturation.Value.Date;
				m_Facture = prod.Facture;
			}
			// QUANEVIA_40 with a client: without rental the comment is tagged "AVOIR_"; with
			// rental, an open rental for product and client tags the comment with its id and
			// replaces qtnew by the rental length in days.
			if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
			{
				if (userControlProperties1.GetClient()!="")
				{
					if (CConfig.Rental == CConfig.EnumRental.OFF)
						prod.Comment = "AVOIR_"+prod.Comment;
					else
					{
						if (prod.NeedsRental())
						{
							err = m_GSM.Open();
							if(err!=0)
							{
								m_GSM.Error();
								return(err);
							}
							CRental rent = m_GSM.GetRental(prod.Reference,
							                                    userControlProperties1.GetClient());
							m_GSM.Close();
							if(rent!=null && rent.statut != CRental.SOLDEE)
							{
								prod.Comment = "FIN LOCATION_"+rent.id.ToString()+"_"+prod.Comment;
								// Example: debut on the 1st and fin on the 4th give 3 days; a
								// same-day rental gives 0, raised to 1. The stock quantity was
								// already raised by the received quantity above, so only the steps
								// below use the day count.
								int nbJours = Tools.ConvToInt((rent.fin - rent.debut).TotalDays);
								if(nbJours==0)
									nbJours = 1;
								qtnew = nbJours;
							}
						}
					}
				}
			}
			if (CConfig.CUSTOM(CConfig.OEM.LANVENOR_137))
			{
				prod.Ref[7]="";
			}
			// Grid prices, when present, replace the stored unit purchase and sale prices before
			// the logbook is written.
			if(sPrice!=null && sPrice!="")
				prod.PUA = Tools.ConvToDecimal2(sPrice);
			if(sPrice2!=null && sPrice2!="")
				prod.PUV = Tools.ConvToDecimal2(sPrice2);
			
			if(CConfig.CUSTOM(CConfig.OEM.BRALATRO44_116)) //tracabilité optionnelle
				prod.ProprieteDate = userControlProperties1.GetProprieteDate();
			
			// Pallet mode without input on creation logs the movement as a creation instead of an
			// entry.
			string code = "Entree";
			
			if(CConfig.Pallet==1 && !CConfig.PalCreationInput)
				code = "Creation";
			
			err = m_GSM.InsertLogbook3(code, prod, qtnew, SST, Lot, prod.Project, m_User1);
			
			// A logbook failure is reported but does not stop the save; err is normally replaced
			// by the UpdateProduct result below.
			if(err!=0)	m_GSM.ErrorLogbook();
			if(Tools.IsValidString2(sPrice))
				prod.PUA = Tools.ConvToDecimal2(sPrice);
			
			// FIFO_N1 records this receipt with its quantity and purchase price as a new FIFO
			// layer.
			if(CConfig.Fifo==CConfig.Fifos.FIFO_N1)
				m_GSM.FifoWrite(prod.Reference, qtnew, prod.PUA);


			// Totals are updated before UpdateProduct so the stored row includes the new value.
			prod.UpdateTotalPrices(qtnew); //calcule valeur totale


			// For TELRETIA_57 a row with a sub-stock does not write the product row, and err keeps
			// the logbook result; the sub-stock increment below still runs if that result is 0.
			if(CConfig.CUSTOM(CConfig.OEM.TELRETIA_57))//ajoute la quantité seulement si pas de SST
			{
				if(SST==""|| SST==null)
					err = m_GSM.UpdateProduct(prod);
			}
			else
				err = m_GSM.UpdateProduct(prod);
			
			if(err==0)
			{
				// The sub-stock name maps to column "sst" plus its 1-based position, e.g. the
				// second configured name gives "sst2"; if nothing matches, no increment is done
				// and err stays 0.
				if(CConfig.SousStock!=CConfig.SousStocks.None)
				{
					string cible="";
					for(int i=0;i<CConfig.SousStock;i++)
					{
						if(CConfig.SousStockNames[i]==SST)
							cible = "sst"+ (i+1);
					}
					if(cible!="")
						err = m_GSM.IncrementSST(prod.Id, cible, qtnew);
	
					if(err!=0)
						MessageBox.Show("Erreur dans la gestion du Sous stock");
				}
				// BRAROVAN_72 only warns when a pallet already occupies the location and still
				// proceeds; EVRAVIA_109 keeps the part of the location before '/'.
				if(CConfig.Placement!=0)
				{
					if(CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
					{
						CBox box = m_GSM.GetBoxByLocationOnly(Empl);
						if(box != null)
							MessageBox.Show("L'emplacement '"+Empl+"' contient déjà une palette");
					}
					if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
					{
						string[] conf = Empl.Split('/');
						Empl = conf[0];
					}
					// ajoute la quantité dans la bonne case
					m_GSM.UpdatePlacements(Ref, Empl, qtnew);
				}
				// Lots are only handled when lot tracking is on and the row carries a lot
				// (buttonSaveClick passes null for products that need none).
				if(CConfig.Lot!=CConfig.TypLot.NONE && Lot!=null)
				{
					CLot DbLot = m_GSM.GetLotByProdAndName(Lot.Reference, Lot.Nom);
					bool exist = false;
					if(DbLot!=null)
						exist = true;
					// With DLC tracking an existing lot of the same name is ignored and a new lot
					// row is always inserted.
					if(CConfig.DLC!=CConfig.TypDlc.None)
						exist = false;
					
					// Converts the 1-based sub-stock number to the 0-based index used by sub-lot
					// calls; -1 means no sub-stocks.
					int nbrSubsLot = -1;
					if(CConfig.SousStock!=CConfig.SousStocks.None)
						nbrSubsLot = CConfig.GetSousStockNum1N(SST)-1;
	
					if(!exist)
					{
						err = m_GSM.InsertLot(Lot);
						
						if(CConfig.SousStock!=CConfig.SousStocks.None)
						{
							// The new lot's id is taken as the highest id in t_lots, i.e. the row
							// just inserted.
							int nbr = m_GSM.GetMaxID("t_lots");
							Lot.Id=nbr;
							err = m_GSM.InsertSubLot(Lot, nbrSubsLot, "place");
						}
						
					}
					else
					{
						// Existing lot: the received quantity is added to the lot, then to its
						// sub-lot for this sub-stock, creating the sub-lot when GetSubLotID
						// returns 0.
						DbLot.Qty += Lot.Qty;
						err = m_GSM.UpdateLotQty(DbLot.Id, DbLot.Qty);
						if(CConfig.SousStock!=CConfig.SousStocks.None)
						{
							int subId = m_GSM.GetSubLotID(DbLot.Id, nbrSubsLot);
							if(subId!=0)
							{
								decimal subQty = m_GSM.GetSubLotsQuantity(subId);
								decimal total = subQty + Lot.Qty;
								err = m_GSM.UpdateSubLotsQuantity(DbLot.Id, 
										total, nbrSubsLot);
							}
							else
							{
								err = m_GSM.InsertSubLot(DbLot, nbrSubsLot,
								                         "place");
							}
						}
					}
					
					// Recomputes the product's oldest DLC after the lot change.
					if(CConfig.DLC!=CConfig.TypDlc.None)
						err = m_GSM.UpdateProductOldestDLC(prod);
				}
			}
			return(err);
		}
		
		/// <summary>
		/// Keys are product references (EVRAVIA: "reference;grid quantity") and values are copy
		/// counts; all labels are queued in one UC_BarCode2 and printed in one run.
		/// </summary>
		private void PrintLabel(Dictionary<string,decimal> dict)
		{
			UC_BarCode2 ucl = new UC_BarCode2();
			ucl.SetPages(new List<string>{"Produits"});
			ucl.InitParams(null);
			ucl.ClearList();
			
			foreach(KeyValuePair<string,decimal> item in dict)
			{
				CLabel4 label = null;
				if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
				{
					// The INPUT_LABEL.txt flag is set before the label is built and reset to false
					// after printing, so label code reading it sees a reception label only during
					// this call.
					Persistant2.Set("INPUT_LABEL.txt", "true");
					string[] str = item.Key.Split(';');
					string refprod = str[0];
					
					label = LibLabelFactory.MakeLabelFromProduct2(m_GSM, refprod, null, true);
				}
				else
					label = LibLabelFactory.MakeLabelFromProduct2(m_GSM, item.Key, null, true);
					
				if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) //Affichage
				{
					string[] str = item.Key.Split(';');
					string refprod = str[0];
					string qty = str[1];
					
					m_GSM.Open();
					CProduct prod = m_GSM.GetProductByReference(refprod);
					m_GSM.Close();
					
					// EVRAVIA labels show Ref[0], designation and today's date, and the date is
					// also persisted for the label code.
					label.line1 = prod.Ref[0];
					label.line2 = prod.Designation;
					string date = DateTime.Now.ToShortDateString();
					label.line4 = date;
					Persistant2.Set("INPUT_LABEL.txt", "true");
					Persistant2.Set("INPUT_LABEL_DATE.txt", date);
				}
				decimal qty1 = item.Value;
				// Fractional counts round up: for 2.5, j runs 0, 1, 2, giving 3 copies; 0 adds
				// none.
				for (int j=0;j<qty1;j++)
				{
					ucl.AddList(label);
				}
			}
			// Printer choice is called for every configuration, not only EVRAVIA.
			Specifique_EVRAVIA.ChoicePrinter();
			ucl.PrintLabels();
			if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
				Persistant2.Set("INPUT_LABEL.txt", "false");
		}
		
		private bool IsValidQty(string str)
		{
			decimal d = 0;
			return(decimal.TryParse(str, out d));
		}
		
		/// <summary>
		/// True when the properties panel rejects its inputs; ValidProduct then stops without a
		/// message of its own.
		/// </summary>
		private bool BadParam()
		{
			return(!userControlProperties1.CheckParams());
		}
		
		/// <summary>
		/// Prices from three text references: PUA = Ref[2] × Ref[0] and PUV = Ref[2] × Ref[0] ×
		/// Ref[1]; e.g. 2, 3 and 10 give PUA 20 and PUV 60. The same object is changed and
		/// returned.
		/// </summary>
		private CProduct CalculPrixCalrara(CProduct prod)
		{
			decimal metre1 = Tools.ConvToDecimal3(prod.Ref[0]);
			decimal metre2 = Tools.ConvToDecimal3(prod.Ref[1]);
			decimal prix = Tools.ConvToDecimal3(prod.Ref[2]);
			decimal total = prix * metre1;
			prod.PUA = total;
			
			decimal total2 = prix * metre1 * metre2;
			prod.PUV = total2;

			return(prod);
		}
		
		/// <summary>
		/// Opens the product editor modally in create mode with the unknown reference preset as
		/// barcode.
		/// </summary>
		protected void CreateBarcode(string Ref)
		{
			F_ProductModif2 ff = new F_ProductModif2();
			ff.SetCreate(true);
			ff.Set(m_GSM, -1);
			ff.SetBarCode(Ref);
			ff.ShowDialog();
		}
		
		/// <summary>
		/// Validates the panel input and turns it into one grid row; nothing is posted to stock
		/// here, that happens in buttonSaveClick.
		/// </summary>
		public void ValidProduct()
		{
			if(BadParam())
				return;
			int err = 0;
			CProduct prod = userControlProperties1.GetProduct();
			CER data = new CER();
			data.reference = prod.Reference;
			// Quantity is kept as text with two decimals and at least two integer digits, e.g. 5
			// becomes "05.00".
			data.qty = prod.Quantite.ToString("00.00");
			
			m_GSM.Open();
			CProduct dbprod = m_GSM.GetProductByReference(prod.Reference);
			if(dbprod==null)
			{
				// Unknown references are created with quantity 0 in these configurations, so stock
				// only comes from the later save.
				switch(CConfig.Custom)
				{
					case CConfig.OEM.BRAROVAN_72:
						CProduct registry = new CProduct();		        	 
						registry = userControlProperties1.GetProduct();
						registry.Quantite =0;
						registry.Famille = userControlProperties1.GetClient();
						m_GSM.InsertProduct(registry);
						break;
					case CConfig.OEM.TORDARIO_84:
						CProduct registry2 = new CProduct();		        	 
						registry2 = userControlProperties1.GetProduct();
						registry2.Quantite =0;
						registry2 = CalculPrixCalrara(registry2);
						
						m_GSM.InsertProduct(registry2);
						break;
					case CConfig.OEM.PELVANEX_101:
						CProduct registry3 = new CProduct();		        	 
						registry3 = userControlProperties1.GetProduct();
						registry3.Quantite =0;
						m_GSM.InsertProduct(registry3);
						break;
					case CConfig.OEM.ALSACE_LOGISTIQUE_102:
						string placement = userControlProperties1.GetPlacement();
						if(placement == "")
						{
							MessageBox.Show("Vous devez remplir l'emplacement");
							return;
						}
						CProduct registry4 = new CProduct();		        	 
						registry4 = userControlProperties1.GetProduct();
						registry4.Famille = userControlProperties1.GetClient();
						registry4.Quantite =0;
						// The reference is appended as " (Ref[0])" to the designation;
						// PrintEtiquetteLogistiqueAlsace cuts the designation at "(" again. Mini
						// becomes Maxi times the numeric unit.
						registry4.Designation = registry4.Designation + " (" +registry4.Ref[0] +")";
						registry4.Mini = registry4.Maxi * Tools.ConvToDecimal3(registry4.Unit);
						m_GSM.InsertProduct(registry4);
						break;
					default:
						// In pallet mode the question is skipped because the product is created
						// just below; otherwise refusing ends the entry and accepting opens the
						// editor, after which the entry continues.
						if(CConfig.Pallet==1)
						{
							break;
						}
						
						bool ok = Local.MyQuestion(this, "Unknown product\r\nDo you want to create it ?");
						if(!ok)	return;
						CreateBarcode(prod.Reference);
						break;
				}
				// Pallet mode inserts the panel's product with quantity 0 and uses it as dbprod.
				if(CConfig.Pallet==1)
				{
					CProduct product = new CProduct();		        	 
					product = userControlProperties1.GetProduct();
					product.Famille = userControlProperties1.GetClient();
					product.Quantite =0;
					m_GSM.InsertProduct(product);
					dbprod = product;
				}
			}
			// TALDATRO_73 requires the client to exist as a company and the placement to exist in
			// t_custom_places.
			if(CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))//test absence client et emplacement
			{
				string client = userControlProperties1.GetClient();
				CContactGSM contact = m_GSM.GetClientByCompany(client);
				if(contact == null)
				{
					MessageBox.Show("Le client sélectionné n'existe pas");
					m_GSM.Close();
					return;
				}
				string placement = userControlProperties1.GetPlacement();
				string strplace = "SELECT ID FROM t_custom_places WHERE emplacement = '"+SqlText(placement)+"'";
				object idplace = m_GSM.GetValue(strplace);
				if(idplace == null)
				{
					MessageBox.Show("L'emplacement sélectionné n'existe pas");
					m_GSM.Close();
					return;
				}
			}
			
			// From here the panel's product is used, not the database lookup; BRAROVAN_72 re-reads
			// the stored product instead.
			dbprod = userControlProperties1.GetProduct();
			if(CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
				dbprod = m_GSM.GetProductByReference(prod.Reference);
	
			if(CConfig.CUSTOM(CConfig.OEM.ZENNENO_88))
				err = m_GSM.UpdateProduct(dbprod);
			
			data.unit = dbprod.Unit;
			data.sst = userControlProperties1.GetSousStock();
			// The location source depends on the placement mode; Flexible_19 aborts when CMapping
			// rejects the place.
			if(CConfig.Placement==CConfig.Placements.RowCol2 ||
			   	CConfig.Placement==CConfig.Placements.Simple1)
			{
				data.location = userControlProperties1.GetPlacement();
			}
			switch(CConfig.Placement)
			{
				case CConfig.Placements.Standard:
				case CConfig.Placements.Flexible3:
					data.location = userControlProperties1.comboBoxLocation.Text;
					break;
				case CConfig.Placements.BRARETEC_14:
				case CConfig.Placements.OBRITIA_15:
				case CConfig.Placements.BRAROVAN_16:
					data.location = userControlProperties1.GetPlacement();
					break;
				case CConfig.Placements.Flexible_19:
					data.location = userControlProperties1.GetPlacement();
					if(!CMapping.IsValidPlaceXX(data.location, true))
					{
						m_GSM.Close();
						return;
					}
					break;
			}

			// EVRAVIA_109 requires a configured price file path; the row's price comes from
			// Specifique_EVRAVIA.CheckPriceEvravia.
			if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
			{
				//lire la config pour le chemin d'accès du fichier des prix

				string path = CConfig.GetValue("EVRAVIA", "PRICE");
				if(path=="")
				{
					MessageBox.Show("Il faut configurer le chemin d'accès au fichier des prix");
					return;
				}
				string newprice = Specifique_EVRAVIA.CheckPriceEvravia(data.reference, path,
				                                                         m_User1, m_GSM, this);
				data.price = newprice;
			}
			else
				data.price = userControlProperties1.GetPUA().ToString();

			data.pur = userControlProperties1.GetPUV().ToString();
			data.client = userControlProperties1.GetClient();
			data.affaire = userControlProperties1.GetProject();
			if(CConfig.Destination== CConfig.Destinations.Destination212)
				data.destination = GetFullDestination();
			
			// In TYV_33 Code128 mode Ref[0] goes to the destination field and the designation
			// stays unset; otherwise the panel designation wins over the stored one when filled.
			if(CConfBC.m_Code128==CBarCode2.TypeCode128.TYV_33)
				data.destination = dbprod.Ref[0];
			else
			{
				if(!Tools.IsValidString(userControlProperties1.GetDesignation()))
					data.designation = dbprod.Designation;
				else 
					data.designation = userControlProperties1.GetDesignation();
			}
			// Products needing a lot require a lot name; an existing name asks for confirmation
			// except for "0000". The DLC is stored as a short date string.
			if(dbprod.NeedsLot())
			{
				string LotName = userControlProperties1.GetLot();
				if(!Tools.IsValidString2(LotName))
				{
					MessageBox.Show("Entrez un No de lot");
					return;
				}
				
				CLot lotdb = m_GSM.GetLotByProdAndName(dbprod.Reference, LotName);
				if(lotdb != null && LotName!="0000")
				{
					bool ok = Local.MyQuestion(this, "Ce nom de lot existe déja. Continuer ?");
					if(!ok)
					{
						m_GSM.Close();
						return;
					}
				}
				data.lot = LotName;
				data.date = userControlProperties1.GetDLC().ToShortDateString();
			}
			m_GSM.Close();
			// Lorvivel_12 forces the panel placement, replacing whatever the switch above chose.
			if(CConfig.Placement==CConfig.Placements.Lorvivel_12) //force placement selected
			{
				data.location = userControlProperties1.GetPlacement();
			}
			// Calverel_4 takes the lot from Ref[0] and the date from ProprieteDate, overriding the
			// panel values.
			if(CConfig.Lot==CConfig.TypLot.Calverel_4)
			{
				data.lot = dbprod.Ref[0];
				data.date = dbprod.ProprieteDate.ToString("dd.MM.yyyy");
			}
			if(CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
			{
				data.unit= prod.Unit;
			}
			// PRIVONEX_117: a family containing "§" marks serial tracking; the row reference
			// becomes "reference_serial" and must not exist yet. buttonSaveClick creates it from
			// the base product.
			if(CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
			{
				if(dbprod.Famille.Contains("§"))
				{
					string serial = userControlProperties1.GetLot();
					if(serial == null || serial=="")
					{
						Local.MsgBox("Vous devez indiquer un numéro de série",
						"You need specify a serial number");
						return;
					}
					data.reference = prod.Reference + "_" +serial;
					m_GSM.Open();
					CProduct prod2 = m_GSM.GetProductByReference(data.reference);
					m_GSM.Close();
					if(prod2!=null)
					{
						MessageBox.Show("This reference with this serial number already exist");
						return;
					}
				}
			}
			
			// After the row is added the quantity and reference fields are reset according to
			// configuration.
			AddToGrid(data);
			if(!CConfig.DefaultInputQty)
				userControlProperties1.SetQty("");
				
			if(CConfig.CodeBarre != CConfig.TypeCode.None)
				userControlProperties1.SetReferenceReady("");
				
			if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
			{
				userControlProperties1.ResetRef2();
				userControlProperties1.SetQty("");
				userControlProperties1.SetReferenceReady("");
			}
			
			int next=0;
			switch(CConfig.Custom)
			{
				// The next reference is the last grid row's reference plus 1, e.g. 120 after 119;
				// with the new-row line off the last row is the one just added.
				case CConfig.OEM.BRAROVAN_72:
					m_GSM.Open();
					int idxRef = DGV1.Rows.Count - 1;
					int nextRef = Tools.ConvToInt(DGV1.Rows[idxRef].Cells[0].Value);
					nextRef += 1;
					
					next = nextRef;
					userControlProperties1.SetReferenceReady(next.ToString());
					string place = userControlProperties1.GetPlacement();
					m_LastPlaceBRAROVAN = place;
					// The product with the highest id is taken as the one just created; its Ref[3]
					// adds to m_TotalRef5 and its sheet is printed.
					int id = m_GSM.GetMaxID("t_produits");
					CProduct prod7 = m_GSM.GetProductById(id);
					m_TotalRef5 = m_TotalRef5 + Tools.ConvToDecimal3(prod7.Ref[3]);
					
					string newplace = "";
					// A place containing "-X" is kept for the next entry; otherwise the next free
					// slot is computed from the last place.
					if(place.Contains("-X"))
						newplace = place;
					else
						newplace = GetPlaceAutoBRAROVAN();
					
					ExpeRecepPrintClass p3 = new ExpeRecepPrintClass();
					p3.ProductSheetBrarovan(prod7.Id, prod7.Ref[5], place, userControlProperties1.GetClient());
					ResetFieldBrarovan();
					userControlProperties1.SetPlace(newplace);
					m_GSM.Close();
					break;
				// The next reference is the last stored reference plus 1.
				case CConfig.OEM.TORDARIO_84:
					m_GSM.Open();
					next = m_GSM.GetLastReference();
					next++;
					userControlProperties1.SetReferenceReady(next.ToString());
					userControlProperties1.ResetRef2();
					m_GSM.Close();
					break;
				// Suggests the next reference, prints a label for the newest product and clears
				// the place for the next pallet.
				case CConfig.OEM.ALSACE_LOGISTIQUE_102:
					m_GSM.Open();
					int BAR = m_GSM.GetLastReference();
					BAR++;
					userControlProperties1.SetReferenceReady(BAR.ToString());
					int id2 = m_GSM.GetMaxID("t_produits");
					CProduct prod5 = m_GSM.GetProductById(id2);
					PrintEtiquetteLogistiqueAlsace(prod5);
					
					ResetFieldAlsaceLogistique();
					m_GSM.Close();
					break;
			}


			// Pallet mode suggests the next reference; with PalSheet the newest product's pallet
			// sheet is printed, and with PalLabel a label is printed from the panel's product.
			if(CConfig.Pallet==1)
			{
				m_GSM.Open();
				next = m_GSM.GetLastReference();
				next++;
				userControlProperties1.SetReferenceReady(next.ToString());
				m_GSM.Close();
			}
			if(CConfig.Pallet==1 && CConfig.PalSheet) //impression fiche palette
			{
				List<string> list = new List<string>();
				m_GSM.Open();
				int BAR = m_GSM.GetLastReference();
				BAR++;
				userControlProperties1.SetReferenceReady(BAR.ToString());
				int idd = m_GSM.GetMaxID("t_produits");
				CProduct prod7 = m_GSM.GetProductById(idd);
				
				ExpeRecepPrintClass p = new ExpeRecepPrintClass();
				p.ProductSheetPalette(prod7.Id, userControlProperties1.GetClient());
				m_GSM.Close();
			}
			if(CConfig.Pallet==1 && CConfig.PalLabel) //impression étiquette palette
			{
				PrintPalLabel(dbprod);
			}
		}
		
		/// <summary>
		/// Only BELDEVIK_104 has a label layout; other configurations get a message and still print
		/// with no fields and an empty barcode value.
		/// </summary>
		private void PrintPalLabel(CProduct prod)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			string refBarcode = "";
			int beginX = 0;
			int beginY = 0;
			int spacing = 0;
			switch(CConfig.Custom)
			{
				case CConfig.OEM.BELDEVIK_104:
					Tuple<Dictionary<string, string>, string> tuple = PrepareLabelBeldevik(prod, dict);
					dict = tuple.Item1;
				refBarcode = tuple.Item2;
					break;
				default:
					MessageBox.Show("Il faut paramétrer l'étiquette palette");
					break;
			}
			
			PrinterPalLabel(dict, refBarcode);
			
		}

		/// <summary>
		/// Fills the label fields; "Nbr palette" shows m_Cpt/m_NbPal, e.g. "2/5", then m_Cpt moves
		/// on. The product reference is returned as the barcode value.
		/// </summary>
		private Tuple<Dictionary<string, string>, string> PrepareLabelBeldevik(CProduct prod, 
		                                                                    Dictionary<string, string> dict)
		{
			dict.Add("Client", prod.Client);
			dict.Add("Ref palette", prod.Ref[0]);
			dict.Add("Nom", prod.Designation);
			dict.Add("Nbr colis", prod.Unit);
			dict.Add("Nbr palette", m_Cpt + "/" + m_NbPal);
			dict.Add("Emplacement", prod.Emplacement);
			m_Cpt++;
			return(Tuple.Create(dict,prod.Reference));
		}

		/// <summary>
		/// Each label gets the next number from FP.txt (0 treated as 1) and a document path like
		/// DOC\FP_00042; fields are printed one per line, spaced LABEL_SPACING apart from
		/// LABEL_X/LABEL_Y (defaults 5, 5, 40), with the barcode below the last line, shown in a
		/// print preview.
		/// </summary>
		private void PrinterPalLabel(Dictionary<string, string> dict, string refBarcode, 
		                             bool bold=false, int textSize=15)
		{
			ExpeRecepPrintClass.m_CounterFile="FP.txt";
			Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
			int counter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
			if(counter==0)
				counter=1;
			CLinePrinter2 lp = null;
			string docpath = System.IO.Directory.GetCurrentDirectory()+"\\DOC\\FP_"+counter.ToString("00000");
			lp = new CLinePrinter2(docpath);
			int maxpage = CConfig.GetIntValue("ETIQUETTE", "LP_MAXPAGE",600);
			lp.m_YMaxPage=maxpage;
			
			int beginX = CConfig.GetIntValue("PALLETS", "LABEL_X",5);
			int beginY = CConfig.GetIntValue("PALLETS", "LABEL_Y",5);
			int spacing = CConfig.GetIntValue("PALLETS", "LABEL_SPACING",40);
			
			foreach(var item in dict)
    		{
				lp.AddTextXY(beginX, beginY, item.Key + " : " + item.Value,bold);
				beginY += spacing;
    		}
			Bitmap bmp = PrepaBarcode(refBarcode);
			lp.AddImageXY(beginX,beginY, bmp);
			PrintPreviewDialog pd = new PrintPreviewDialog () 
			{ 
				Document = lp 
			};
			pd.ShowDialog();
		}
		
		/// <summary>
		/// Same numbering as PrinterPalLabel; lays out family, reference, lot, designation, pallet
		/// number, weight, count and location, then barcodes of the location and the pallet
		/// reference. A null product gives an empty preview.
		/// </summary>
		private void PrintEtiquetteLogistiqueAlsace(CProduct prod)
		{
			ExpeRecepPrintClass.m_CounterFile="FP.txt";
			Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
			int counter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
			if(counter==0)
				counter=1;
			CLinePrinter2 lp = null;
			string docpath = System.IO.Directory.GetCurrentDirectory()+"\\DOC\\FP_"+counter.ToString("00000");
			lp = new CLinePrinter2(docpath);
			int maxpage = CConfig.GetIntValue("ETIQUETTE", "LP_MAXPAGE",600);
			lp.m_YMaxPage=maxpage;
			if(prod!=null)
			{
				int xx=5;
				int yy=10;
				lp.SetSize(15);
				xx=2;
				lp.AddTextXY(xx, yy, prod.Famille,true);
				yy+=80;
				lp.SetSize(15);
				xx=5;
				lp.AddTextXY(xx, yy, "REF : " + prod.Ref[0]);
				yy+=40;
				lp.AddTextXY(xx, yy, "LOT : " + prod.Ref[1]);
				yy+=40;
				string desi2 = "";
				// Drops the " (Ref[0])" suffix added at creation, e.g. "Vis (AB12)" prints as "Vis
				// ".
				if(prod.Designation.Contains("("))
				{
					string[] str = prod.Designation.Split('(');
					desi2 = str[0];
				}
				else
					desi2 = prod.Designation;
				lp.AddTextXY(xx, yy, "DESI : " + desi2);
				yy+=40;
				lp.SetSize(16);
				lp.AddTextXY(xx, yy, "N° PAL : " + prod.Reference,true);
				yy+=80;
				lp.SetSize(15);
				lp.AddTextXY(xx, yy, "Poids : " + prod.Ref[2]);
				yy+=40;
				lp.AddTextXY(xx, yy, "Nb : " + prod.Unit);
				yy+=40;
				lp.AddTextXY(xx, yy, "Emplacement : " + prod.Emplacement);
				yy+=40;
				xx=10;
				Bitmap bmp = PrepaBarcode(prod.Emplacement, 0);
				lp.AddImageXY(xx,yy, bmp);
				xx=100;
				yy+=100;
				Bitmap bmp2 = PrepaBarcode(prod.Reference, 0);
				lp.AddImageXY(xx,yy, bmp2);
				
			}
			
			PrintPreviewDialog pd = new PrintPreviewDialog () 
			{ 
				Document = lp 
			};
			pd.ShowDialog();
		}
		
		/// <summary>
		/// Canvas size for one barcode: 180×60 pixels, or 500×150 for the two label layouts that
		/// print larger barcodes.
		/// </summary>
		private Bitmap GetBarcodeBitmap(int num)
		{
			int cx = 180;
			int cy = 60;
			switch(CConfig.Custom)
			{
				case CConfig.OEM.ALSACE_LOGISTIQUE_102:
					cx=500;
					cy=150;
					break;
				case CConfig.OEM.BELDEVIK_104:
					cx=500;
					cy=150;
					break;
			}
			return(new Bitmap(cx, cy));
		}
		
		/// <summary>
		/// Draws BCValue as a Code128 barcode on a white bitmap using the Etiquette settings of
		/// GSM.ini; the caller owns the returned bitmap.
		/// </summary>
		public Bitmap PrepaBarcode(string BCValue, int num=0)
		{
			int err=0;
			
			CConfBC.Open("GSM.ini","Etiquette",false);
			if(CConfBC.m_Hauteur==0)
				MessageBox.Show("Barcode height parameter incorrect");
			// Height, width and zoom are shared static settings; they are saved here and restored
			// after drawing so nothing the drawing leaves in them carries over.
			int curR = CConfBC.m_Hauteur;
			int curL = CConfBC.m_Largeur;
			int curZoom = CConfBC.m_Zoom;
			
			Bitmap myBitmap = GetBarcodeBitmap(num);
			Graphics g = Graphics.FromImage(myBitmap); 
			g.Clear(Color.White);
			// Drawing is in millimetres scaled by 0.4, or 0.6 with product sheets enabled.
			g.PageUnit = GraphicsUnit.Millimeter;
			g.PageScale = 0.4f;
			if(CConfig.ProductSheet==1)
				g.PageScale = 0.6f;
			CLinePrinter2.PageScaleMono(g);

			CLabel4 label = new CLabel4("","",BCValue, "","","");
			CLabel2.InitFont();
			if(label!=null)
				err+=CLabel2.Draw128(g,label, new PointF(-CConfBC.X3,-CConfBC.Y3));
			
			CConfBC.m_Hauteur = curR;
			CConfBC.m_Largeur = curL;
			CConfBC.m_Zoom = curZoom;
			g.Dispose();
			return(myBitmap);
		}
		
		private void ResetFieldAlsaceLogistique()
		{
			userControlProperties1.SetPlace("");
		}
		
		/// <summary>
		/// Clears the per-pallet fields after a BRAROVAN_72 entry while keeping client and other
		/// shared values.
		/// </summary>
		private void ResetFieldBrarovan()
		{
			userControlProperties1.ResetRef2();
			userControlProperties1.ResetRef4();
			userControlProperties1.ResetRef5();
			userControlProperties1.ResetRef6();
			userControlProperties1.ResetRef7();
			userControlProperties1.ResetMini();
			userControlProperties1.SetPlace("");
		}
		
		/// <summary>
		/// Proposes the slot after m_LastPlaceBRAROVAN, which must have four '-' parts. The panel's
		/// place mode picks type and capacity column: 1 FP/p100, 2 FN/p100, 3 FP/p80, 4 FN/p80.
		/// Example: "S1-A-2-07" with capacity 10 gives "S1-A-2-08"; full or unknown capacity shows
		/// a message and returns "".
		/// </summary>
		public string GetPlaceAutoBRAROVAN()
		{
			string place = "";
			string[] str = m_LastPlaceBRAROVAN.Split('-');
			string salle = str[0];
			string allee = str[1];
			string niveau = str[2];
			int nbre = Tools.ConvToInt(str[3]);
			int dispo = 0;
			string emplacement = "";
			int val2 = 0;
			string colum="";
			int idx = userControlProperties1.m_BRAROVAN_PLACE_MODE;
			string str2 = "SELECT ";
			string suf = " FROM t_custom_places WHERE salle = '"+SqlText(salle)+"' "+
				"AND allee = '"+SqlText(allee)+"' AND niveau = '"+SqlText(niveau)+"'";
			switch(idx)
			{
				case 1:
					emplacement = "FP";
					val2 = 1;
					break;
				case 2:
					emplacement = "FN";
					val2 = 1;
					break;
				case 3:
					emplacement = "FP";
					val2 = 2;
					break;
				case 4:
					emplacement = "FN";
					val2 = 2;
					break;
			}
			switch(val2)
			{
				case 1:
					colum = "p100";
					break;
				case 2:
					colum = "p80";
					break;
			}
			
			string str3 = str2 + colum + suf + " AND type = '"+emplacement+"'";
			List<object> list = m_GSM.ExecuteReader(str3);
			if(list.Count>0)
				dispo = Tools.ConvToInt(list[0]);

			if(dispo != 0)
			{
				if(dispo > nbre)
				{
					nbre++;
					string numplace = "";
					// Slot numbers are padded to two digits, e.g. 8 becomes "08".
					if(nbre.ToString().Length==1)
					{
						numplace = "0"+nbre.ToString();
					}
					if(nbre.ToString().Length==2)
					{
						numplace = nbre.ToString();
					}
					place = salle + "-" + allee + "-" + niveau + "-" + numplace;
				}
				else
				{
					MessageBox.Show("Plus de place dispo dans la salle "+salle+
					              " allée : "+ allee + " niveau : "+niveau);
				}
			}
			else
				MessageBox.Show("Impossible de déterminer l'emplacement suivant !");
			return(place);
		}

		/// <summary>
		/// Returns "" when all Pelvanex inputs are valid, a message to show, or "STOP" when the
		/// user cancelled or the placement check refused. A DK number needs 8 characters, "DK" then
		/// six digits, e.g. "DK123456"; the duplicate question comes before the format checks.
		/// </summary>
		private string CheckInputsPelvanex()
		{
			string ret = "";
			string ref2 = userControlProperties1.GetReference("ref2");
			if(!Tools.IsValidString(ref2)) return("Veuillez renseigner une référence client");

			string ref3 = userControlProperties1.GetReference("ref3");
			if(!Tools.IsValidString(ref3)) return("Veuillez saisir un DK");
			if(ref3.Length!=8) return("Le numéro de DK ne comporte pas le bon nombre de caractères");
			m_GSM.Open();
			bool exist = m_GSM.Exists("t_produits", ref3, "ref3");
			m_GSM.Close();
			if(exist)
			{
				bool ok = Local.MyQuestion(this, "ATTENTION, ce numéro de DK existe déjà. Continuer ?");
				if(!ok) return("STOP");
			}
			string tools = ref3.Substring(0,2);
			if(tools!="DK") return("Le numéro de DK doit commencer par \"DK\"");
			string numbers = ref3.Substring(2,ref3.Length-2);
			foreach(char c in numbers)
			{
				if(!Char.IsNumber(c)) return("Les six derniers caractères du numéro de DK doivent être des chiffres");
			} 
			string ref5 = userControlProperties1.GetReference("ref5");
			if(!Tools.IsValidString(ref5)) return("Veuillez saisir un numéro IMA");

			string ref7 = userControlProperties1.GetReference("ref7");
			if(!Tools.IsValidString(ref7)) return("Veuillez saisir un numéro EUR1");

			string fournisseur = userControlProperties1.GetSupplier();
			if(!Tools.IsValidString(fournisseur)) return("Veuillez selectionner un fournisseur");
			string emplacement = userControlProperties1.GetPlacement();
			int quantity = Tools.ConvToInt(userControlProperties1.GetQty());
			m_GSM.Open();
			bool placeOk = CMapping.IsValidPlacePelvanex(emplacement, m_GSM, quantity);
			m_GSM.Close();
			if(!placeOk) return("STOP");
			return(ret);
		}
		
		/// <summary>
		/// PELVANEX_101 always goes through the multi-pallet path after its checks; other pallet
		/// setups do so only with PalMultipleCreation.
		/// </summary>
		public override void buttonAddClick()
		{
			if(CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
			{
				string verif = CheckInputsPelvanex();
				if(verif!="")
				{
					if(verif!="STOP")
						MessageBox.Show(verif);
					return;
				}
				else
					AddMultiplePallets();
			}
			else if(CConfig.PALLET==1 && CConfig.PalMultipleCreation)
			{
				AddMultiplePallets();
			}
			else
				ValidProduct();
		}
		
		/// <summary>
		/// Reads the quantity field as a pallet count and, after confirmation, calls ValidProduct
		/// once per pallet, each with a fresh reference; a count of 0 adds nothing.
		/// </summary>
		public void AddMultiplePallets()
		{
			int nbPal = Tools.ConvToInt(userControlProperties1.GetQty());
			m_NbPal = nbPal;
			string artPal = "Vous êtes sur le point de créer : \r\n";
			switch(CConfig.Custom)
			{
				case CConfig.OEM.PELVANEX_101:
				case CConfig.OEM.GALVEZA_106:
					artPal += nbPal.ToString()+" Palettes de référence "+userControlProperties1.GetReference("ref2")+"\r\n";
					break;
				default:
					artPal += nbPal.ToString()+" palettes";
					break;
			}
			artPal += "\r\nContinuer ?";
			bool valid = Local.MyQuestion(new Form(), artPal);
			if(!valid)
				return;
			for(int i=0;i<nbPal;i++)
			{
				if(!m_GSM.IsOpen())
					m_GSM.Open();
				// The reference is ReferenceAuto plus the highest product id plus 1, e.g. 1000 +
				// 41 + 1 = 1042; each ValidProduct inserts a product, so the next pass gets a
				// higher id.
				int BAR = CConfig.ReferenceAuto+m_GSM.GetMaxProdID()+1;
				userControlProperties1.SetReferenceReady(BAR.ToString());
				int qte = 0;
				// Each pallet row carries quantity 1 with input on creation or for PELVANEX,
				// otherwise 0.
				if(CConfig.PalCreationInput || CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
					qte = 1;
				userControlProperties1.SetQty(qte.ToString());
				if(CConfig.CUSTOM(CConfig.OEM.GALVEZA_106))
				{
					// Placeholders "SET" and "X" fill empty fields, and always replace them for
					// batches of more than one pallet.
					if(!Tools.IsValidString(userControlProperties1.GetPlacement())||nbPal>1)
						userControlProperties1.SetPlace("SET");
				}
				if(CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
				{
					if(!Tools.IsValidString(userControlProperties1.GetPlacement())||nbPal>1)
						userControlProperties1.SetPlace("SET");
					if(!Tools.IsValidString(userControlProperties1.comboBoxRef3.comboBox.Text)||nbPal>1)
						userControlProperties1.SetRef3("X");
				}
				ValidProduct();
			}
			// Restores the quantity field to the pallet count after the loop overwrote it.
			userControlProperties1.SetReferenceReady("");
			userControlProperties1.SetQty(nbPal.ToString());
			return;
		}
		
		/// <summary>
		/// Posts every grid row to stock, or records it as a cart, then prints documents and labels
		/// and closes the form.
		/// </summary>
		public override void buttonSaveClick()
		{
			m_TotalRef5 = 0;
			m_TotalRef4 = 0;
			m_Cpt = 1;
			if(CConfig.Comment == CConfig.TypComment.Required)
			{
				if(userControlProperties1.GetComment()=="")
				{
					MessageBox.Show("Vous devez remplir le commentaire");
					return;
				}
			}
			if(checkBoxCart.Checked)
			{
				if(userControlProperties1.GetComment().Length==0)
				{
					FendatraMessageForm form = new FendatraMessageForm();
					userControlProperties1.SetComment(form.GetString(Local.Msg("Nom de panier", "Cart identifier")));
				}
			}
			if(checkboxProForma.Checked)
				MessageBox.Show("Pro-Format: pas de mouvement réel");

			// Open return code 2 is accepted alongside 0.
			int err = m_GSM.Open();
			if(err!=0 && err!=2)
			{
				m_GSM.Error();
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			if(	!CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72) && 
				!CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102) &&
				CConfig.Pallet!=1)
			{
				// A count of 1 means only the new-row line is present.
				if(DGV1.Rows.Count==1)
				{
					Local.MsgBox("Aucune sélection!", "No selection!");
					return;
				}
			}
			switch(CConfig.RenameBordereau)
			{
				case CConfig.EnumRename.ON:
					ExpeRecepPrintClass.TypeIO Type1 = ExpeRecepPrintClass.TypeIO.Recep;
					m_Header = GetDocumentHeader(ref Type1);
					
					m_User1 = GetNextDocument(m_Header);
					string mois = DateTime.Now.Year+ "_" + DateTime.Now.Month + "_" + m_User1 + ".xls";
					m_User1 = mois; //nommage export compte rendu fin excel
					break;
				default:
					break;
			}
			if(CConfig.Lot!=CConfig.TypLot.NONE)
			{
				if(!AllLotsOK())
					return;
			}
				
			// Rows are read until the first one without a reference, which is the new-row line.
			foreach (DataGridViewRow row in DGV1.Rows)
			{
				string refprod = (string)row.Cells[0].Value;
				if(refprod == null)
					break;
				decimal newqty = Tools.ConvToDecimal2((string)row.Cells[1].Value);
				string unitqty="";
				if(CConfig.Unit!=CConfig.UnitQty.None)
					unitqty = (string)row.Cells["unit"].Value;
				string sst = (string)row.Cells["sst"].Value;
				string location="";
				if(CConfig.Placement!=CConfig.Placements.Standard)
					location = (string)row.Cells["location"].Value;
				
				string price = null;
				if(CConfig.CUMP!=CConfig.CUM.No)
					price = (string)row.Cells["prix"].Value;
				string price2 = null;
				if(CConfig.CUMP2!=CConfig.CUM.No)
					price2 = (string)row.Cells["pur"].Value;
				string affaire = "";
			
				if(CConfig.Affaire)
					affaire = (string)row.Cells["affaire"].Value;		
				//Designation
				string designation = (string)row.Cells["designation"].Value;

				// A serial reference "base_serial" not yet stored is inserted as a copy of the
				// base product's data under the new reference.
				if(CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
				{
					if(refprod.Contains("_"))
					{
						CProduct prod2 = m_GSM.GetProductByReference(refprod);
						if(prod2==null)
						{
							string[] conf = refprod.Split('_');
							string refpre = conf[0];
							prod2 = m_GSM.GetProductByReference(refpre);
							CProduct prod3 = prod2;
							prod3.Reference = refprod;
							m_GSM.InsertProduct(prod3);
						}
					}
				}
				//Préparation du LOT
				CLot Lot = new CLot();
				// Only products that need lots get a lot carrying the row's name, DLC and
				// quantity; others get null.
				if(CConfig.Lot!=CConfig.TypLot.NONE)
				{
					CProduct prod4 = m_GSM.GetProductByReference(refprod);
					
					if(prod4!=null && prod4.NeedsLot())
					{
						Lot.Reference = refprod;
						Lot.Nom = Tools.ConvToString(row.Cells["lot"].Value);
						Lot.Dlc = Tools.ConvToDate(row.Cells["dlc"].Value);
						Lot.Qty = newqty;
					}
					else
					Lot = null;
				}
				// Pro forma and cart saves move no stock; a failing row is reported and the next
				// row is still processed.
				if(!checkboxProForma.Checked && !checkBoxCart.Checked)
				{
					err = SaveProduct4(refprod, newqty,
						(string)row.Cells["client"].Value, Lot, affaire, location, sst, price, price2);

					if(err!=0)
						Local.MsgBox("Erreur pour le produit "+refprod, 254, m_GSM.ErrorMsg);
	
					if(CConfig.CUSTOM(CConfig.OEM.DRAREDOR_100))
					{
						err = m_GSM.SpecialProductUpdateDraredor(refprod);
						m_GSM.Error(err);
					}
				}
			}
			// A cart is stored as planning and future movements instead of stock entries.
			if(checkBoxCart.Checked)
			{
				CreatePlanif(false);
				FutureMovement(false);
			}
			m_GSM.Close();
			if(CConfig.Placement==CConfig.Placements.Lorvivel_12)
				Specifique_Lorvivel.SendWMSFile(DGV1, "Entree");
			Cursor.Current = Cursors.Arrow;
			if(checkBoxNote.Checked)
			{
				m_CheckBoxNote = true;
				ExpeRecepPrintClass.m_ARCM_DOC_TYPE = (int)ExpeRecepPrintClass.TCRbordereau.BON_RECEPTION;
				PrintExpeRecep(userControlProperties1.GetSupplier(), 
			               ExpeRecepPrintClass.TypeIO.Recep, checkboxProForma.Checked);
			}
			if(checkboxProForma.Checked)
			{
				m_CheckBoxPF = true;
				ExpeRecepPrintClass.m_ARCM_DOC_TYPE = (int)ExpeRecepPrintClass.TCRbordereau.PF;
				PrintExpeRecep(userControlProperties1.GetSupplier(), 
			               ExpeRecepPrintClass.TypeIO.Recep, checkboxProForma.Checked);
			}
				
			// Once set, these flags re-check the boxes after each save for the life of the form.
			if(m_CheckBoxNote)
				checkBoxNote.Checked = true;
			if(m_CheckBoxPF)
				checkboxProForma.Checked = true;
				
			if(CConfig.CUSTOM(CConfig.OEM.EVBENOR_75))
			{
				if(checkboxProForma.Checked)
				{
					m_GSM.Open();
					m_GSM.WriteSodaEVBENOR(DGV1, "Devis", userControlProperties1.GetClient());
					m_GSM.Close();
				}
			}
			// PELVANEX_101 can print one pallet sheet per grid row.
			if(CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
			{
				bool print = Local.MyQuestion(new Form(), "Souhaitez-vous imprimer la totalité des fiches palettes ?");
				if(print)
				{
					for(int i=0;i<DGV1.RowCount-(DGV1.AllowUserToAddRows?1:0);i++)
					{
						string refs = DGV1.Rows[i].Cells["reference"].Value.ToString();
						
						m_GSM.Open();
						CProduct prod = m_GSM.GetProductByReference(refs);
						m_GSM.Close();
						ExpeRecepPrintClass p3 = new ExpeRecepPrintClass();
						p3 = new ExpeRecepPrintClass();
						p3.ProductSheetPelvanex(prod.Id);
					}
				}
			}
			// Reloads the barcode settings before label printing.
			CConfBC.Open("GSM.ini");
			PrintRecep();
			this.Close();
		}
		
		/// <summary>
		/// Mode 1 offers all labels at once, mode 2 asks per row, any other value prints nothing.
		/// </summary>
		private void PrintRecep()
		{
			switch(CConfBC.m_PrintRecep)
			{
				case 1:
					PrintRecep1();
					break;
				case 2:
					PrintRecep2();
					break;
			}
		}
		
		/// <summary>
		/// One copy per unit of the row quantity; a reference on two rows makes Dictionary.Add
		/// throw.
		/// </summary>
		private void PrintRecep1()
		{
			bool printAll = Local.MyQuestion(new Form(), 
				"Souhaitez-vous imprimer la totalité des étiquettes ?");
			if(printAll)
			{
				Dictionary<string, decimal> dict = new Dictionary<string,decimal>();
				for(int i=0;i<DGV1.RowCount-(DGV1.AllowUserToAddRows?1:0);i++)
				{
					string refs = DGV1.Rows[i].Cells["reference"].Value.ToString();
					decimal qty = Tools.ConvToDecimal3(DGV1.Rows[i].Cells[1].Value);
					dict.Add(refs, qty);
				}
				PrintLabel(dict);
			}
		}
		
		/// <summary>
		/// Asks the label count for each row; 0 skips the row. EVRAVIA keys carry ";grid quantity"
		/// for PrintLabel to split.
		/// </summary>
		private void PrintRecep2()
		{
			int i=0;
			while(i<DGV1.RowCount-(DGV1.AllowUserToAddRows?1:0))
			{
				string refs = DGV1.Rows[i].Cells["reference"].Value.ToString();
				string qtystr = DGV1.Rows[i].Cells["qty"].Value.ToString();
				FendatraMessageForm form = new FendatraMessageForm();
				string message = "Nombre d'étiquettes ?";
				if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
				{
					m_GSM.Open();
					CProduct prod = m_GSM.GetProductByReference(refs);
					message = "Nombre d'étiquettes pour la référénce (" + prod.Ref[0] +")";
					m_GSM.Close();
				}
				string strqty = form.GetString2(message, "");
				decimal qty = Tools.ConvToDecimal3(strqty);
				if(qty==0)
				{
				}
				else
				{
					Dictionary<string, decimal> dict = new Dictionary<string, decimal>();
					if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
					{
						string refspe = refs+";"+qtystr;
						dict.Add(refspe, qty);
					}
					else
						dict.Add(refs, qty);
					PrintLabel(dict);
				}
				i++;
			}
		}

		
		/// <summary>
		/// Restores the saved grid column widths; FormClosing saves them again.
		/// </summary>
		private void F_Reception_Load(object sender, EventArgs e)
		{
			CLog.TraceTime("Reception_Load");
			FendatraGrid.LoadColWidth4(DGV1);
		}

		private void F_Reception_FormClosing(object sender, FormClosingEventArgs e)
		{
			FendatraGrid.SaveColWidth4(DGV1);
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
		/// Designer layout: positions and sizes controls and hooks the Load and FormClosing
		/// handlers; the title set here is replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(854, 345);
            this.labelCount.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            // 
            // dateTimePickerFacturation
            // 
            this.dateTimePickerFacturation.Location = new System.Drawing.Point(813, 492);
            // 
            // userControlProperties1
            // 
            this.userControlProperties1.Location = new System.Drawing.Point(24, 0);
            this.userControlProperties1.Margin = new System.Windows.Forms.Padding(16);
            this.userControlProperties1.MaximumSize = new System.Drawing.Size(2416, 736);
            this.userControlProperties1.MinimumSize = new System.Drawing.Size(2416, 398);
            this.userControlProperties1.Size = new System.Drawing.Size(2416, 404);
            this.userControlProperties1.TabIndex = 1;
            // 
            // F_Reception
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1348, 687);
            this.Margin = new System.Windows.Forms.Padding(20, 19, 20, 19);
            this.MaximumSize = new System.Drawing.Size(1364, 726);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1364, 726);
            this.Name = "F_Reception";
            this.Text = "Reception de marchandises";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_Reception_FormClosing);
            this.Load += new System.EventHandler(this.F_Reception_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		
	}
}
