/*
 * Keeps product data in step between a local database reached through LibGSM and a remote product
 * API wrapped by CAPIBelnenorBuy. On load, init sets the connection defaults, fills the ID combo
 * with distinct Ref2 values, reads the token from config and passes it to the API wrapper, in that
 * order. The buttons push local quantities to the API for one or every product, pull remote
 * products to create or update local rows, show one remote product, or request orders between two
 * dates. Every result goes to the rich text log through AddDatasToLogs, and m_GSM is the one
 * connection all methods share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BarcodeLib;
using LibJson;
using TelneRo;

namespace IxroZa
{
	public partial class UC_BelnenorBuy_API: UC_Mother
	{
		/// <summary>
		/// Shared database helper; each step opens it before querying and closes it after, so it
		/// must be closed before calling a method that opens it itself.
		/// </summary>
		LibGSM m_GSM = new LibGSM();
		/// <summary>
		/// Filled by CheckCConfigParams; when it stays empty, init returns before the API wrapper
		/// receives it.
		/// </summary>
		string	m_Token = "";
		string m_UrlProducts;
		string m_UrlOrders;
		public UC_BelnenorBuy_API()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Resizes the control to its host; with no host nothing changes.
		/// </summary>
		public override void RefreshAll( Control Mother = null )
		{
			if( Mother == null ) return;
			Width = Mother.Width;
			Height = Mother.Height;
		}

		/// <summary>
		/// The connection defaults must be set before FillComboRef queries, and the token only
		/// reaches the API wrapper once CheckCConfigParams has found one.
		/// </summary>
		private void init()
		{
			m_GSM.SetDefaultConnection();
			FillComboRef();
			if( !CheckCConfigParams() ) return;
			CAPIBelnenorBuy.SetAPIBelnenorBuy( m_Token );
		}

		private void FillComboRef()
		{
			string query = "SELECT DISTINCT Ref2 FROM t_produits";
			m_GSM.Open();
			List<string> raws = m_GSM.GetMyList( query );
			m_GSM.Close();
			// When the query returns no valid list, the combo keeps the items it already had.
			if( Tools.IsValidList( raws ) ) FendatraCombo.CopyListToCombo( raws, comboBoxIdBelnenorBuy, true );
		}

		/// <summary>
		/// Returns false and shows one message naming the missing key when the token is not a valid
		/// string.
		/// </summary>
		private bool CheckCConfigParams()
		{
			bool ok = true;
			string msg = Local.Msg( "Paramètre manquant", "Param missing" ) + " : \r\n[NATURABUY] ";
			m_Token = CConfig.GetValue( "NATURABUY", "TOKEN" );
			if( !Tools.IsValidString( m_Token ) ) 
				if( !Tools.IsValidString( m_Token ) ) 
				{
					msg += "\r\nTOKEN=";
					ok = false;
				}
			if( !ok ) MessageBox.Show( msg );
			return ok;
		}

		/// <summary>
		/// Inserts a local product for each remote item whose Id finds no local product; known
		/// items are skipped but still advance the progress bar. Example: 10 remote items, 7 known
		/// and 3 inserted with code 0 logs "3/10 articles importés".
		/// </summary>
		private async void ProcessImportProductNotExist()
		{
			string msg = "";
			var result = await CAPIBelnenorBuy.GetAllProduct();
			int cpt = 0;
			if( result != null )
			{
				UC_ProgressBar progress = new UC_ProgressBar();
				progress.Set( this, result.ItemCount, "Importation des produits inexistant en cours ..." );
				m_GSM.Open();
				foreach( LibJson.Item i in result.Items )
				{
					CProduct checkProd = m_GSM.GetProductByRef2( i.Id.ToString() );
					if( checkProd != null ) //-> No need to create this product
					{
						progress.StepForward();
						continue;
					}
					CProduct newProd = new CProduct();
					// The remote Id is stored as the first reference and the physical quantity, as
					// text, as the second.
					newProd.Ref[ 0 ] = i.Id.ToString();
					newProd.Designation = Tools.FilterApos( i.Title );
					newProd.Famille = i.Category.ToString();
					newProd.PUA = i.Price;
					newProd.Ref[ 1 ] = i.PhysicalQuantity.ToString();
					newProd.Quantite = i.PhysicalQuantity;
					int err = m_GSM.InsertProduct( newProd );
					if( err == 0 )
					{
						cpt++;
						AddDatasToLogs( "ID BelnenorBuy : " + i.Id.ToString(), Color.Black, "Création" );
					}
					progress.StepForward();
				}
				m_GSM.Close();
				progress.Close();
				msg = cpt.ToString() + "/" + result.ItemCount.ToString() + " articles importés";
				AddDatasToLogs( msg, Color.Green );
			}
			else AddDatasToLogs( "Impossible de récupérer les produits", Color.Red, "Erreur" );
		}

		private async void ProcessDisplayProd()
		{
			// An ID that converts to 0 is treated as no selection.
			int idBelnenorBuy = Tools.ConvToInt(comboBoxIdBelnenorBuy.Text);
			if( idBelnenorBuy == 0 ) 
			{
				AddDatasToLogs( "Vous devez sélectionner un ID Produit", Color.Red, "Erreur" );
				return;
			}
			LibJson.Item prod = await CAPIBelnenorBuy.GetProductById( idBelnenorBuy );
			if( prod == null )
			{
				AddDatasToLogs( "Impossible de récupérer le produit : " + idBelnenorBuy.ToString(), Color.Red, "Erreur" );
				return;
			}
			AddDatasToLogs( CAPIBelnenorBuy.DisplayProd( prod ), Color.Black, "Affichage produit - " + prod.Id.ToString() );
		}

		/// <summary>
		/// Sends the local quantity as both quantity arguments for the remote item, then writes
		/// that quantity into Ref3 so the last value sent is kept locally. It opens and closes the
		/// connection itself.
		/// </summary>
		private void UpdateProductQtyFromGsmQty( CProduct prod )
		{
			// The client URL must point at this item's endpoint before the update call runs.
			CAPIClient.SetURL( CAPIBelnenorBuy.m_UrlApiProduct + "/items/" + prod.Ref[ 0 ] );
			bool exist = CAPIBelnenorBuy.UpdateProductQty( m_Token, prod.Ref[ 0 ], prod.Quantite, prod.Quantite );
			if( !exist )
			{
				AddDatasToLogs( "Impossible de mettre à jour le produit", Color.Black, "Mise à jour produit" );
				return;
			}
			m_GSM.Open();
			UpdateLastQtyUpdateGsm( prod );
			m_GSM.Close();
			string msg = "Quantité mis à jour pour le produit : " + prod.Ref[ 0 ] + "\r\n";
			msg += "Quantité : " + prod.Quantite.ToString() + "\r\n";	
			msg += "Quantité physique : " + prod.Quantite.ToString() + "\r\n";	
			AddDatasToLogs( msg, Color.Black, "Mise à jour produit" );			
		}

		private void UpdateLastQtyUpdateGsm( CProduct prod )
		{
			string query = "UPDATE t_produits SET Ref3 = '" + prod.Quantite.ToString() + "' WHERE ID = " + prod.Id.ToString();
			m_GSM.NonQuery( query );
		}

		/// <summary>
		/// Appends a timestamped entry in the given colour; any colour other than black is drawn
		/// bold, and the view scrolls to the newest entry.
		/// </summary>
		private void AddDatasToLogs( string newLog, System.Drawing.Color color, string type = "" )
		{
			DateTime now = DateTime.Now;
			// Collapsing the selection at the end makes the colour and font apply only to the text
			// appended next.
			textBoxLogs.Select( textBoxLogs.TextLength, 0 );
			textBoxLogs.SelectionColor = color;
			if( textBoxLogs.SelectionColor != Color.Black ) textBoxLogs.SelectionFont = new Font( textBoxLogs.Font, FontStyle.Bold );
			else textBoxLogs.SelectionFont = new Font( textBoxLogs.Font, FontStyle.Regular );
			textBoxLogs.AppendText( now.ToString( "g" ) + " : " + type );
			textBoxLogs.AppendText( "\r\n" + newLog + "\r\n\r\n" );
			textBoxLogs.ScrollToCaret();
		}

		/*
		*
		********** Events 
		*
		*/
		private void buttonCreateProdNotExist_Click( object sender, EventArgs e )
		{
			ProcessImportProductNotExist();
		}

		private void UC_BelnenorBuy_API_Load( object sender, EventArgs e )
		{
			init();
		}

		private void buttonRefreshProd_Click( object sender, EventArgs e )
		{
			ProcessDisplayProd();
		}

		private void buttonDeleteLogs_Click( object sender, EventArgs e )
		{
			textBoxLogs.Text = "";
		}

		/// <summary>
		/// The two picker values bound the requested order interval.
		/// </summary>
		private async void buttonImportOrders_Click( object sender, EventArgs e )
		{
			CAPIBelnenorBuy.GetOrderFromIntervalDate( m_Token, dateTimePickerDebut.Value, dateTimePickerFin.Value );
		}

		private async void buttonForceQty_Click(object sender, EventArgs e)
		{
			// Unlike ProcessDisplayProd, the combo text is used as a string and rejected only when
			// empty.
			string idBelnenorBuy = comboBoxIdBelnenorBuy.Text;
			if( idBelnenorBuy == "" ) 
			{
				AddDatasToLogs( "Vous devez sélectionner un ID Produit", Color.Red, "Erreur" );
				return;
			}
			m_GSM.Open();
			CProduct prod = m_GSM.GetProductByRef2( idBelnenorBuy );
			m_GSM.Close();
			if( prod == null )
			{
				AddDatasToLogs( "Impossible de récupérer le produit (" + idBelnenorBuy + ") depuis GSM", Color.Red, "Erreur" );
				return;
			}
			UpdateProductQtyFromGsmQty( prod );
		}

		/// <summary>
		/// Pushes the quantity of each distinct Ref2 found locally to the API, one progress step
		/// per value.
		/// </summary>
		private void buttonForceQtyAll_Click(object sender, EventArgs e)
		{
			UC_ProgressBar	progress = new UC_ProgressBar();
			string query = "SELECT DISTINCT Ref2 FROM t_produits";
			m_GSM.Open();
			// The connection is open for every lookup in the loop below.
			List<object> raws = m_GSM.ExecuteReader( query );

			if( raws != null && raws.Count > 0 )
			{
				progress.Set( this, raws.Count, "" );
				foreach( object raw in raws )
				{
					CProduct prod = m_GSM.GetProductByRef2( raw.ToString() );
					// Closed before UpdateProductQtyFromGsmQty because that method opens and
					// closes the connection itself, then reopened for the next lookup.
					m_GSM.Close();
					if( prod != null ) UpdateProductQtyFromGsmQty( prod );
					m_GSM.Open();
					progress.StepForward();
				}	
			}
			m_GSM.Close();
			progress.Close();
		}

		/// <summary>
		/// Pulls every remote item: known ones get their title and quantity overwritten, unknown
		/// ones are inserted as in ProcessImportProductNotExist, and only calls returning 0 are
		/// counted. Example: 10 items, 6 updated and 4 created logs "4/10 articles crées" and "6/10
		/// articles mis à jour". When the API returns null nothing is logged.
		/// </summary>
		private async void buttonUpdateQtyFromBelnenorBuy_Click( object sender, EventArgs e )
		{
			var result = await CAPIBelnenorBuy.GetAllProduct();
			int cptCreate = 0;
			int cptUpdate = 0;

			if( result != null )
			{
				UC_ProgressBar progress = new UC_ProgressBar();
				progress.Set( this, result.ItemCount, "Importation des produits inexistant en cours ..." );
				m_GSM.Open();
				foreach( LibJson.Item i in result.Items )
				{
					CProduct prod = m_GSM.GetProductByRef2( i.Id.ToString() );
					if( prod != null ) //-> Update
					{
						prod.Designation = Tools.FilterApos( i.Title );
						prod.Ref[ 1 ] = i.PhysicalQuantity.ToString();
						prod.Quantite = i.PhysicalQuantity;
						int err = m_GSM.UpdateProduct( prod );
						if( err == 0 )
						{
							cptUpdate++;
							AddDatasToLogs( "ID BelnenorBuy : " + i.Id.ToString(), Color.Black, "Mise à jour" );
						}
						progress.StepForward();
						continue;
					}
					CProduct checkProd = m_GSM.GetProductByRef2( i.Id.ToString() );
					if( checkProd != null ) //-> No need to create this product
					{
						progress.StepForward();
						continue;
					}
					CProduct newProd = new CProduct();
					newProd.Ref[ 0 ] = i.Id.ToString();
					newProd.Designation = Tools.FilterApos( i.Title );
					newProd.Famille = i.Category.ToString();
					newProd.PUA = i.Price;
					newProd.Ref[ 1 ] = i.PhysicalQuantity.ToString();
					newProd.Quantite = i.PhysicalQuantity;
					int err2 = m_GSM.InsertProduct( newProd );
					if( err2 == 0 )
					{
						cptCreate++;
						AddDatasToLogs( "ID BelnenorBuy : " + i.Id.ToString(), Color.Black, "Création" );
					}
					progress.StepForward();
				}
				m_GSM.Close();
				progress.Close();
				string msg = cptCreate.ToString() + "/" + result.ItemCount.ToString() + " articles crées\r\n";
				msg += cptUpdate.ToString() + "/" + result.ItemCount.ToString() + " articles mis à jour";
				AddDatasToLogs( msg, Color.Green );
			}
		}
	}
}
