/*
 * Books stock leaving the warehouse lot by lot, on a shipping form built on the reception/shipping
 * base with reception turned off. Adding a product checks its quantity against lot availability
 * and opens the lot output dialog, whose chosen affectations and quantities become tab-separated
 * lines in the list box. Saving opens the connection, replays each line through RemoveProduct4 as
 * a negative movement, closes, prints the shipping label and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Fendatra;

namespace IxroZa
{
	/// <summary>
	/// Summary description for ExpeditionFormTALDERO.
	/// </summary>
	public class ExpeditionFormTALDERO : F_ExpeRecep
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One dialog instance lives for the whole form, so OutputWithLots reads m_Affectations and
		/// m_Quantities from it after ShowDialog returns.
		/// </summary>
		private F_LotOutput m_LotOutputFormTALDERO = new F_LotOutput();

		public ExpeditionFormTALDERO()
		{
			InitializeComponent();
			// False switches the shared base form to shipping mode.
			SetReception(false);
		}

		// Ref, qt, lot, source, destination
		private int RemoveProduct3(string Ref, decimal MvtQty, string Client, CLot Lot, string Source, string Destination)
		{
			// MvtQty is signed: callers pass a negative quantity for an output, so every update
			// below adds it rather than subtracting.
			CProduct p = m_GSM.GetProductByReference(Ref);

			if (p == null)
				{
				MessageBox.Show("La référence " + Ref + " est introuvable");
				return(1);
				}

			int Status = 0;

			p.Client	= Client;

			// Only warns: with Quantite 3 and MvtQty -5 the sum is -2, a message appears when
			// CConfig.Zero is above 0, and the movement still goes on.
			if (TelneRo.CConfig.Zero > 0 && ((p.Quantite + MvtQty) < 0))
				{
				MessageBox.Show("Quantité insuffisante pour " + Ref);
				}

			p.Quantite = p.Quantite + MvtQty;

			// A null source falls back to the project chosen on the form.
			if (Source == null)
				p.Project = userControlProperties1.GetProject();
			else
				p.Project = Source;	
			
			p.Comment	= userControlProperties1.GetComment();
			
			// Logbook errors are reported but do not stop the product update.
			Status = m_GSM.InsertLogbook3(LibGSM.LOG_OUTPUT, p, MvtQty, "SousStock", Lot, Destination);

			if (Status != 0)
				m_GSM.ErrorLogbook();
			
			p.UpdateTotalPrices(MvtQty);		
			Status = m_GSM.UpdateProduct(p);

			// Only a failed product update ends the method early; later step failures show a
			// message and go on.
			if (Status != 0)
				{
				m_GSM.Error();
				return(Status);
				}

			// Sub-stock slot 0 is used for the LIBRE project and slot 1 for any other source.
			if (Source == "LIBRE")
				Status = m_GSM.IncrementSST(p.Id, 0, MvtQty);
			else
				Status = m_GSM.IncrementSST(p.Id, 1, MvtQty);

			if (Status != 0)
				MessageBox.Show("Erreur dans la gestion du Sous stock");

			Status = m_GSM.AddAffectation2(p.Id, m_GSM.GetProjectId(Source), MvtQty, Lot.Id);

			if (Status != 0)
				MessageBox.Show("Erreur à l'enregistrement de l'affectation : " + m_GSM.ErrorMsg);

			// The status returned is that of this final lot update alone.
			Status = m_GSM.ExpeditionUpdateLot(Lot, MvtQty);

			return(Status);
		}
	
		// Ref, Qty, Client, Affectation, Source, Dest
		private int RemoveProduct4(string Ref, decimal MvtQty, string Client, CAffectation Aff, 
								   string Source, string Destination)
		{
			// Same steps as RemoveProduct3, except the lot is loaded from the affectation's
			// Lot_Id.
			CProduct p = m_GSM.GetProductByReference(Ref);

			if (p == null)
				{
				MessageBox.Show("La référence " + Ref + " est introuvable");
				return(1);
				}

			int Status = 0;

			p.Client	= Client;

			if (TelneRo.CConfig.Zero > 0 && ((p.Quantite + MvtQty) < 0))
				{
				MessageBox.Show("Quantité insuffisante pour " + Ref);
				}

			p.Quantite = p.Quantite + MvtQty;

			if (Source == null)
				p.Project = userControlProperties1.GetProject();
			else
				p.Project = Source;	
			
			p.Comment	= userControlProperties1.GetComment();

			CLot Lot = m_GSM.GetLotById(Aff.Lot_Id);
			
			Status = m_GSM.InsertLogbook3(LibGSM.LOG_OUTPUT, p, MvtQty, "SousStock", Lot, Destination);

			if (Status != 0)
				m_GSM.ErrorLogbook();
			
			p.UpdateTotalPrices(MvtQty);		
			Status = m_GSM.UpdateProduct(p);

			if (Status != 0)
				{
				m_GSM.Error();
				return(Status);
				}

			if (Source == "LIBRE")
				Status = m_GSM.IncrementSST(p.Id, 0, MvtQty);
			else
				Status = m_GSM.IncrementSST(p.Id, 1, MvtQty);

			if (Status != 0)
				MessageBox.Show("Erreur dans la gestion du Sous stock");

			Status = m_GSM.AddAffectation2(p.Id, m_GSM.GetProjectId(Source), MvtQty, Lot.Id);

			if (Status != 0)
				MessageBox.Show("Erreur à l'enregistrement de l'affectation : " + m_GSM.ErrorMsg);

			Status = m_GSM.ExpeditionUpdateLot(Lot, MvtQty);

			return(Status);
		}

		private int OutputLotsSelection(CProduct Current, decimal qt)
		{
			// Returns 1 for zero quantity and 2 when lots hold too little; 0 means the dialog was
			// shown.
			if (qt == 0)
				return(1);

			CProduct p = Current;
			p.Project = userControlProperties1.GetProject();
			Current.Project = userControlProperties1.GetProject();

			int ProjetLibreId, ProjectId = m_GSM.GetProjectId(Current.Project);
		
			if (ProjectId == 0)
				{
				MessageBox.Show("Pas de project");
				}

			ProjetLibreId = m_GSM.GetProjectId("LIBRE");
		
			// Availability is computed over both the chosen project and the LIBRE project.
			decimal QtyInLots = m_GSM.GetAffectationAvaibleQty(Current.Id, ProjectId, ProjetLibreId);

			if (QtyInLots < qt)
				{
				MessageBox.Show("Seulement " + QtyInLots + " produits dans les lots disponibles");
				return(2);
				}

			m_LotOutputFormTALDERO.SetData(p, qt);
			m_LotOutputFormTALDERO.ShowDialog();

			// After the dialog, a reference with nothing left in any lot has its empty lots
			// cleared.
			QtyInLots = m_GSM.GetRefQtyInAllLots(p.Id);

			if (QtyInLots == 0)
				m_GSM.ClearEmptyLots(p.Id);

			return(0);
		}

		private int OutputWithLots()
		{
			// The caller must not have the connection open; every exit path closes it.
			m_GSM.Open();

			CProduct current = m_GSM.GetProductByReference(userControlProperties1.GetReference());
		
			if (current == null)
				{
				m_GSM.Close();
				MessageBox.Show("Produit inconnu: " + userControlProperties1.GetReference());
				return(1);
				}

			decimal qt = userControlProperties1.GetQty();

			// The return code is ignored, so the loop below runs on whatever the dialog currently
			// holds.
			OutputLotsSelection(current, qt);

			m_GSM.Close();

			// Reopened because the selection step closed and reused the same connection.
			m_GSM.Open();
			int ProjectId = m_GSM.GetProjectId(userControlProperties1.GetProject());
		
			int no = 0;

			foreach (CAffectation aff in m_LotOutputFormTALDERO.m_Affectations)
				{
				// m_Quantities is read in step with m_Affectations, so both lists must have the
				// same order and length.
				decimal lotqt = m_LotOutputFormTALDERO.m_Quantities[no++];
			
				CContactGSM prj = m_GSM.GetProjectById(aff.Proj_Id);

				CLot lot = m_GSM.GetLotById(aff.Lot_Id);
			
				// Columns are reference, quantity, lot name, then DLC date and unit only when
				// those options are on, then project company and affectation id.
				String ss = userControlProperties1.GetReference() + "\t" + lotqt.ToString() + "\t" + lot.Nom;

				if (TelneRo.CConfig.DLC != 0)
					ss = ss + "\t" + lot.Dlc.ToShortDateString();

                if (TelneRo.CConfig.Unit != 0)               
				    ss = ss + "\t" + current.Unit;

				ss = ss + "\t" + prj.Societe;
				ss = ss + "\t" + aff.Id.ToString();

				AddToList(ss);
				}

			m_GSM.Close();
			return(0);
		}

		private void ValidProduct()
		{
			if (userControlProperties1.CheckParams() == false)
				return;			// Invalid params

			OutputWithLots();

			// Client and sub-stock are locked once a line is added, so all lines share them at
			// save.
			userControlProperties1.comboBoxSubStock.Enabled = false;
			userControlProperties1.comboBoxClient.Enabled = false;
		}
	
		public void BarCode(string Affectation)
		{
		}

		public override void buttonAddClick()
		{
			ValidProduct();
		}

		private void textBoxSerial_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				ValidProduct();
		}

		private void comboBoxSerial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The lot value is copied into the quantity field.
			userControlProperties1.SetQty(userControlProperties1.GetLot());
		}

		public override void buttonSaveClick()
		{
			// Nonzero status aborts silently, before the cursor changes.
			int Status = m_GSM.Open();

			if (Status != 0)		return;

			Cursor.Current = Cursors.WaitCursor;

			foreach (String s in listBox1.Items)
				{
				String[] infos = s.Split('\t');
				
				int AffId = 0;				
				String Source = "";
				// Unit adds one column, and DLC one more, before the source and affectation id
				// columns.
				int UnitOffset = (TelneRo.CConfig.Unit != 0) ? 1 : 0;

				if (TelneRo.CConfig.DLC != 0)
				{
				    Source = infos[5 + UnitOffset];
				    AffId = TelneRo.Tools.ConvToInt(infos[6 + UnitOffset]);
				}
				else
				{
				    Source = infos[4 + UnitOffset];
				    AffId = TelneRo.Tools.ConvToInt(infos[5 + UnitOffset]);
				}

				if (AffId == 0)
					MessageBox.Show("No d'affectation incorrect");
				else
				{
	                CAffectation aff = m_GSM.GetAffectationById(AffId);

					// For a list line with quantity 5, RemoveProduct4 receives -5, taking stock
					// from 12 to 7.
					decimal qty = TelneRo.Tools.ConvToDecimal2(infos[1]);

					Status = RemoveProduct4(infos[0], -qty, userControlProperties1.GetClient(), aff, Source, userControlProperties1.GetProject());

					if (Status != 0)
						TelneRo.Local.MsgBox("Erreur pour le produit produit " + infos[1], 
										254, m_GSM.ErrorMsg);
				}
				}

			m_GSM.Close();

			Cursor.Current = Cursors.Arrow;

			// Edition de l'étiquette
			PrintExpeRecep(userControlProperties1.GetClient(), ExpeRecepPrintClass.TypeIO.Expe, checkboxProForma.Checked);

			// The form closes after printing, even when some lines failed.
			Close();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpeditionFormTALDERO));
			this.SuspendLayout();
			//
			// ExpeditionFormTALDERO
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 439);
			this.Name = "ExpeditionFormTALDERO";
			this.Text = "ExpeditionFormTALDERO";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
