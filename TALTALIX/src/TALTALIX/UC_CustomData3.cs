/*
 * Loads, shows and saves one company's custom record, then lists the distinct product, purchase
 * and used values for that company in combo boxes. SetData must run first, because it stores the
 * SQL helper, the company and the record that DataToForm, FormToData, SaveData and the buttons all
 * use. Each method opens the helper's connection and closes it again before returning. Each
 * "Modifier" button opens F_BelveRa as a modal dialog, then reloads the combo boxes.
 */
using System;
using System.Windows.Forms;

using TelneRo;
using CCustom = TelneRo.CCustom;
using ELMERIA;

namespace TALTALIX
{	
	public partial class UC_CustomData3 : UserControl
	{
		private LibSQL_TALTALIX m_GP = null;
		private CCompany    m_Company = null;
		private CCustom m_Custom = null;
		private bool m_FirstLoad = true;

		public UC_CustomData3()
		{
			InitializeComponent();


		}

		/// <summary>
		/// Returns 1 if Open fails and 2 if creating the table fails. Otherwise it returns the last
		/// Code: 0, or InsertCustom's result when a new record was inserted.
		/// </summary>
		public int SetData( LibSQL_TALTALIX GP, CCompany Comp )
		{
			m_GP = GP;
			m_Company = Comp;

			// routine que si les tables ne sont pas encore créées !
			int Code = m_GP.Open(null);
			if ( Code != 0 ) 
				return 1;

			// A count of -1 is taken to mean that t_custom does not exist yet.
			if ( m_GP.GetCount("t_custom") == -1 )
			{
				Code = m_GP.CreateTableCustom();
				if ( Code == 0 )
					m_GP.SetCustomized( true );
				else
				{
					m_GP.Close();
					return 2;
				}
			}
			
			// With an id of -1 the lookup is skipped, so a new record for id -1 is inserted.
			if ( Comp.id != -1 )
				m_Custom = m_GP.GetCustom( Comp.id );
			if ( m_Custom == null )
			{
				m_Custom = new CCustom( Comp.id );
				Code = m_GP.InsertCustom( m_Custom );
			}

			m_GP.Close();
			m_FirstLoad = false;
			return Code;
		}

		/// <summary>
		/// Returns 1 with no loaded record, 2 if FormToData fails, 3 if Open fails, and otherwise
		/// UpdateCustom's result.
		/// </summary>
		public int SaveData( CCompany Comp )
		{
			if ( m_Custom == null )
				return 1;

			if ( m_Custom.ID == -1 )
				m_Custom.ID = Comp.id;

			int iRetCode = FormToData();
			if ( iRetCode != 0 )
				return 2;
				
			iRetCode = m_GP.Open(null);
			if ( iRetCode != 0 )
				return 3;

			iRetCode = m_GP.UpdateCustom( m_Custom );
			m_GP.Close();
			return iRetCode;
		}

		private void RefreshCombos()
		{
			m_GP.Open(null);
			string sSql = "SELECT DISTINCT produit FROM t_produits where id_societe = ";
			sSql += m_Company.id.ToString();
			sSql += " ORDER BY produit";
			m_GP.FillComboBox2(this.comboBoxProduits,sSql,true);
			// The combo text shows the item count: for example, three distinct products display
			// "3".
			this.comboBoxProduits.Text = this.comboBoxProduits.Items.Count.ToString();

			sSql = "SELECT DISTINCT achat FROM t_achats where id_societe = ";
			sSql += m_Company.id.ToString();
			sSql += " ORDER BY achat";
			m_GP.FillComboBox2(this.comboBoxAchats,sSql,true);
			this.comboBoxAchats.Text = this.comboBoxAchats.Items.Count.ToString();

			sSql = "SELECT DISTINCT utilise FROM t_utilises where id_societe = ";
			sSql += m_Company.id.ToString();
			sSql += " ORDER BY utilise";
			m_GP.FillComboBox2(this.comboBoxUtilises,sSql,true);
			this.comboBoxUtilises.Text = this.comboBoxUtilises.Items.Count.ToString();
			m_GP.Close();
		}

		public CCustom GetCustom()
		{
			return m_Custom;
		}

		public int DataToForm()
		{
			if ( m_Custom == null )
				return 1;

			// Each load resets the record's ID to the current company's id.
			m_Custom.ID = m_Company.id;
			
			labelCompany.Text = m_Company.Nom;

			this.textBoxProduit.Text = m_Custom.champ00;
			this.textBoxUtilise.Text = m_Custom.champ01;
			this.textBoxAchats.Text = m_Custom.champ02;
			this.textBoxAdresse.Text = m_Custom.champ09;
			this.textBoxCP.Text = m_Custom.champ10;
			this.textBoxVille.Text = m_Custom.champ11;

			RefreshCombos();

			return 0;
		}

		public int FormToData()
		{
			m_Custom.champ00 = this.textBoxProduit.Text;
			m_Custom.champ01 = this.textBoxUtilise.Text;
			m_Custom.champ02 = this.textBoxAchats.Text;

			// The address fields change only when the text passes IsValidString; otherwise the
			// stored value stays. The first three fields are always copied.
			if ( Tools.IsValidString( this.textBoxAdresse.Text ) ) m_Custom.champ09 = this.textBoxAdresse.Text ;
			if ( Tools.IsValidString( this.textBoxCP.Text ) ) m_Custom.champ10 = this.textBoxCP.Text ;
			if ( Tools.IsValidString( this.textBoxVille.Text ) ) m_Custom.champ11 = this.textBoxVille.Text ;

			return 0;
		}

		private void buttonProduit_Click(object sender, EventArgs e)
		{
			F_BelveRa f = new F_BelveRa();
			// Each button passes a different one of the three flags as true, along with its own
			// current field value.
			f.Set(m_GP, m_Company, false, true, false);
			f.SetCurrent( m_Custom.champ00 );
			f.ShowDialog();
			f.Dispose();
			// The reload runs after the dialog closes, so the counts include any edits made in it.
			RefreshCombos();
		}

		private void buttonUtilise_Click(object sender, EventArgs e)
		{
			F_BelveRa f = new F_BelveRa();
			f.Set(m_GP, m_Company, true, false, false);
			f.SetCurrent( m_Custom.champ01 );
			f.ShowDialog();
			f.Dispose();
			RefreshCombos();
		}

		private void buttonAchats_Click(object sender, EventArgs e)
		{
			F_BelveRa f = new F_BelveRa();
			f.Set(m_GP, m_Company, false, false, true);
			f.SetCurrent( m_Custom.champ02 );
			f.ShowDialog();
			f.Dispose();
			RefreshCombos();
		}

		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			RefreshCombos();
		}

		private void buttonImport_Click(object sender, EventArgs e)
		{
		}
	}
}
