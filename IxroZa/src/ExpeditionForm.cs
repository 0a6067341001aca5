/*
 * Records stock shipments: products are first collected as tab-separated lines in listBox1 and
 * then saved as outgoing movements. ValidProduct builds each line from the properties control,
 * with fields in an order set by CConfig flags. When a product needs lots, it calls OutputWithLots
 * and OutputLotsSelection to pick them through the shared lot dialog. buttonSaveClick later splits
 * each line in that same order and passes the negated quantity to RemoveProduct3, or to
 * RemoveProduct4 for the TALDERO build. Those methods update the product, logbook, sub-stock,
 * allocations and lots through m_GSM, which each batch opens and closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using TelneRo;
using FenviRia;

namespace IxroZa
{
	/// <summary>
	/// Summary description for ExpeditionForm.
	/// </summary>
	public class ExpeditionForm : F_ExpeRecep
	{
		private System.ComponentModel.IContainer components;
	
		/// <summary>
		/// A single lot dialog is reused for every selection; OutputWithLots reads its
		/// m_Affectations, m_Selection and m_Quantities after ShowDialog returns.
		/// </summary>
		F_LotOutput m_LotOutputForm=new F_LotOutput();
		
		public ExpeditionForm()
		{
			InitializeComponent();
			// Sets up the shared base form for outgoing movements rather than receptions.
			SetReception(false);
			this.userControlProperties1.m_Mode=UC_Properties.EditMode.OutputList;
		}
	
		/// <summary>
		/// Applies one outgoing movement to a product and returns 0 on success or the code of the
		/// failing step. MvtQty is expected to be negative (buttonSaveClick passes -qt), so
		/// Quantite 10 with MvtQty -3 becomes 7.
		/// </summary>
		int RemoveProduct3
		(
			string Ref, 
			decimal MvtQty, 
			string Client, 
			CLot Lot, 
			string Source, 
			string SousStock, 
			string sEmpl
		)
		{
			CProduct Current=this.m_GSM.GetProductByReference(Ref);
			if (Current==null)
			{
				MessageBox.Show("La référence "+Ref+" est introuvable");
				return 1;
			}
			int iRes=0;
			if (CConfig.Facturation)
			{
				Current.Facture=this.dateTimePickerFacturation.Value;
			}
			Current.Client=Client;
			if (CConfig.Placement==CConfig.Placements.RowCol2)
			{
				Current.Emplacement=sEmpl;
			}
			if (CConfig.Placement==CConfig.Placements.Simple1)
			{
				Current.Emplacement=sEmpl;
			}
			// A shortfall only warns; the movement still goes ahead and the quantity can become
			// negative.
			if (CConfig.Zero > 0 && Current.Quantite+MvtQty < 0)
			{
				MessageBox.Show("Quantité insuffisante pour "+Ref);
			}
			Current.Quantite+=MvtQty;
			Current.Project=Source;
			Current.Comment=userControlProperties1.GetComment();
			if(CConfig.Destination!=CConfig.Destinations.No)
			{
				Current.Destination1=this.GetDestination(1);
				Current.Destination2=this.GetDestination(2);
				Current.Destination3=this.GetDestination(3);
				Current.Destination4=this.GetDestination(4);
				Current.Destination5=this.GetDestination(5);
			}

			//Prix multiples
			if (CConfig.MultiplePrices!=0)
			{
				string client=this.userControlProperties1.GetClient();
				if (client!=null) client=client.Replace("'","''");
				object result=this.m_GSM.GetValue("SELECT sigle FROM t_clients WHERE societe = '"+client+"'", true);
				// The client's sigle picks the sale price: 2 uses PU1 and 3 uses PU2. Any other
				// value, or no matching client, leaves PUV unchanged.
				if (result!=null)
				{
					int ind=Tools.ConvToInt(result);
					switch(ind)
					{
						// Client Normal
						case 2:
							Current.PUV=Current.PU1;
							break;
							// Client Grossiste
						case 3:
							Current.PUV=Current.PU2;
							break;
					}
				}
			}
			iRes=m_GSM.InsertLogbook3("Sortie",Current,MvtQty,SousStock,Lot, null, null, null);
			// A logbook failure is reported but does not stop the update; only a failing
			// UpdateProduct returns early.
			if (iRes!=0)
			{
				m_GSM.ErrorLogbook();
			}
			Current.UpdateTotalPrices(MvtQty);
			
			iRes=m_GSM.UpdateProduct(Current);
			if (iRes!=0)
			{
				m_GSM.Error();
				return iRes;
			}
			//Gestion du Sous stock
			if (CConfig.SousStock!=0)
			{
				if (CConfig.Custom==CConfig.OEM.TALDERO)
				{
					// Column 0 of the sub-stock takes movements from the LIBRE project and column
					// 1 takes all others.
					if (Source=="LIBRE")
						iRes=m_GSM.IncrementSST(Current.Id,0,MvtQty);
					else
						iRes=m_GSM.IncrementSST(Current.Id,1,MvtQty);
					if (iRes!=0)
					{
						MessageBox.Show("Erreur dans la gestion du Sous stock");
					}
					// This overwrites the IncrementSST result, so the check after the branch sees
					// only the allocation result.
					iRes=m_GSM.AddAffectation2(Current.Id,m_GSM.GetProjectId(Source),MvtQty,Lot.Id);
				}
				else
				{
					// on n'a pas forcément un nom docd les SST doicvent être datés
					string colName="";
					// Maps the sub-stock name to its column by position, e.g. the name at index 0
					// gives "sst1". With no match, colName stays empty; with duplicates, the last
					// match wins.
					for (int i=0;i<CConfig.SousStock;i++)
					{
						if (CConfig.SousStockNames[i]==SousStock)
						{
							colName="sst"+(i+1).ToString();
						}
					}
					iRes=m_GSM.IncrementSST(Current.Id,colName,MvtQty);	
				}
			
				if (iRes!=0)
				{
					MessageBox.Show("Erreur dans la gestion du Sous stock");
				}
			}
			if (Lot!=null)
			{
				iRes=m_GSM.ExpeditionUpdateLot(Lot,MvtQty);
			}
			// The value returned comes from the last step that ran: the lot update when a lot is
			// given, otherwise the sub-stock step.
			return(iRes);
		}

		/// <summary>
		/// Applies an outgoing movement tied to an allocation. The lot comes from Aff.Lot_Id rather
		/// than from a parameter, and the logbook entry carries the literal sub-stock "SousStock"
		/// and the given Destination.
		/// </summary>
		int RemoveProduct4
			(
			string Ref, 
			decimal MvtQty, 
			string Client, 
			CAffectation Aff, 
			string Source, 
			string Destination
			)
		{
			if (Aff==null)
			{
				MessageBox.Show("Affectation nulle (1)");
				return 1;
			}
			CProduct Current=this.m_GSM.GetProductByReference(Ref);
			if (Current==null)
			{
				MessageBox.Show("La référence "+Ref+" est introuvable");
				return 1;
			}
			int iRes=0;
			Current.Client=Client;
			if (CConfig.Zero > 0 && Current.Quantite+MvtQty < 0)
			{
				MessageBox.Show("Quantité insuffisante pour "+Ref);
			}
			Current.Quantite+=MvtQty;
			if(Source==null)
			{
				Current.Project=this.userControlProperties1.GetProject();
			}
			else
			{
				Current.Project=Source;
			}
			Current.Comment=this.userControlProperties1.GetComment();
			CLot lot=this.m_GSM.GetLotById(Aff.Lot_Id);
			iRes=m_GSM.InsertLogbook3("Sortie",Current,MvtQty,"SousStock",lot, Destination, null, null);
			if (iRes!=0)
			{
				m_GSM.ErrorLogbook();
			}
			Current.UpdateTotalPrices(MvtQty);
			iRes=m_GSM.UpdateProduct(Current);
			if (iRes!=0)
			{
				m_GSM.Error();
				return iRes;
			}
			// ToUpper makes the LIBRE test case-insensitive, unlike the exact comparison in
			// RemoveProduct3.
			if(Source.ToUpper()=="LIBRE")
			{
				iRes=this.m_GSM.IncrementSST(Current.Id,0,MvtQty);
			}
			else
			{
				iRes=this.m_GSM.IncrementSST(Current.Id,1,MvtQty);
			}
			if (iRes!=0)
			{
				MessageBox.Show("Erreur dans la gestion du Sous stock");
			}
			iRes=this.m_GSM.AddAffectation2(Current.Id,m_GSM.GetProjectId(Source),MvtQty,lot.Id);
			if (iRes!=0)
			{
				MessageBox.Show("Erreur à l'enregistrement de l'affectation : "+this.m_GSM.ErrorMsg);
			}
			iRes=this.m_GSM.ExpeditionUpdateLot(lot, MvtQty);
			return(iRes);
		}
	
		//Sélection des lots pour sorties
		int OutputLotsSelection(CProduct Current,decimal qt)
		{
			if (qt==0) return 1;
			// tmp and Current refer to the same object, so setting Project on either changes both.
			CProduct tmp=Current;
			CProduct src=this.userControlProperties1.GetProduct();
			tmp.Project=src.Project;
			Current.Project=src.Project;
			decimal iTotalQty2=0;
			if (CConfig.Custom==CConfig.OEM.TALDERO)
			{
				int iLibre=this.m_GSM.GetProjectId("LIBRE");
				int iProj=this.m_GSM.GetProjectId(Current.Project);
				// For TALDERO, the available quantity counts allocations of the current project
				// together with those of LIBRE.
				iTotalQty2=this.m_GSM.GetAffectationAvaibleQty(Current.Id,iProj,iLibre);
			}
			else
			{
				iTotalQty2=m_GSM.GetRefQtyInAllLots(tmp.Id);
			}
			if (iTotalQty2<qt)
			{
				MessageBox.Show("Seulement "+iTotalQty2+" produits dans les lots disponibles");
				return 2;
			}
			m_LotOutputForm.SetData(tmp, qt);

			m_LotOutputForm.ShowDialog();
			// The dialog may have consumed lot stock, so the total is read again. When it reaches
			// 0, the emptied lots of this reference are cleared.
			iTotalQty2=this.m_GSM.GetRefQtyInAllLots(tmp.Id);
			
			if (iTotalQty2==0)
			{
				m_GSM.ClearEmptyLots(tmp.Id);
			}
			return(0);
		
		}
	
		/// <summary>
		/// Returns the lot-specific tail of the entry: one tab-led segment per lot, each ended by
		/// '\r'. Returns null when the product is unknown or lot selection fails; a null result
		/// makes ValidProduct abort.
		/// </summary>
		string OutputWithLots()
		{
			string sEntry=null;
			CProduct Current=m_GSM.GetProductByReference(userControlProperties1.GetReference());
			if (Current==null)
			{
				this.m_GSM.Close();
				MessageBox.Show("Produit inconnu: "+this.userControlProperties1.GetReference());
				return null;
			}
			decimal qt=userControlProperties1.GetQty();
			if (this.OutputLotsSelection(Current, qt)!=0) {return null;}

			if (CConfig.Custom==CConfig.OEM.TALDERO)
			{
				int iProj=this.m_GSM.GetProjectId(this.userControlProperties1.GetProject());
				int j=0;
				foreach (CAffectation aff in m_LotOutputForm.m_Affectations)
				{
					// m_Quantities runs in step with m_Affectations, so index j gives the quantity
					// taken from each allocation.
					decimal q=m_LotOutputForm.m_Quantities[j++]; 
					
					CContactGSM projVendor=this.m_GSM.GetProjectById(aff.Proj_Id);
					CLot lot=m_GSM.GetLotById(aff.Lot_Id);
					sEntry=userControlProperties1.GetReference()+"\t"+
						q.ToString()+"\t"+lot.Nom;
					if (CConfig.DLC!=0)
					{
						sEntry=sEntry+"\t"+lot.Dlc.ToShortDateString();
					}
					if (CConfig.Unit!=CConfig.Units.No)
					{
						sEntry=sEntry+"\t"+Current.Unit;
					}
					sEntry=sEntry+"\t"+projVendor.Societe;
					sEntry=sEntry+"\t"+aff.Id;
					this.AddToList(sEntry);
				} 
				// Each allocation is listed above, so none is left for the caller to add again.
				if (sEntry!=null) sEntry="";
			}
			else
			{
				List<CLot> selection=m_LotOutputForm.m_Selection;
				// Without a lot selection, the returned text starts with the reference itself,
				// followed by the quantity when serial numbers are off and today's date when DLC
				// is on.
				if (selection==null)
				{
					sEntry=userControlProperties1.GetReference();
					if (CConfig.NumeroSerie==0)
					{
						sEntry=sEntry+"\t"+qt.ToString();
					}
					if (CConfig.DLC != 0)
					{
						sEntry = sEntry + "\t" + DateTime.Now.ToShortDateString();
					}
				}
				else
				{
					int iInd=0;
					sEntry="";
					foreach(CLot lot in selection)
					{
						if (lot!=null)
						{
							// Null lots are skipped without advancing iInd, so quantities are
							// paired only with the lots that are present.
							decimal qt2=m_LotOutputForm.m_Quantities[iInd++]; 
							if (CConfig.NumeroSerie==0)
							{
								sEntry+="\t"+qt2.ToString();
							}
							sEntry+="\t"+lot.Nom;
							if (CConfig.DLC != 0)
							{
								sEntry+="\t"+lot.Dlc.ToShortDateString();
							}
							sEntry+="\r";
						}
					}
				}
			}
			
			return(sEntry);
		}
	

		/// <summary>
		/// Builds the base entry from the reference, the quantity and the fields enabled in
		/// CConfig. buttonSaveClick reads the fields back in exactly this order, so any change here
		/// must be made there too.
		/// </summary>
		void ValidProduct()
		{
			if (!userControlProperties1.CheckParams()) return;
			// With serial numbers enabled, each line must stand for exactly one item.
			if(CConfig.NumeroSerie!=0 && userControlProperties1.GetQty()!=1)
			{
				MessageBox.Show("Vous ne pouvez sortir qu'un produit à la fois");
				return;
			}
			string sRef=userControlProperties1.GetReference();
			string sEntry=sRef+"\t"+userControlProperties1.GetQty().ToString();
				
			m_GSM.Open();
			CProduct currentProduct = m_GSM.GetProductByReference(sRef);
			if(currentProduct==null)
			{
				TelneRo.Local.MsgBox("Référence inconnue!", 90);
				m_GSM.Close();
				return;
			}
			if (CConfig.Unit!=CConfig.Units.No)
			{
				sEntry=sEntry+"\t"+currentProduct.Unit;
			}
			if (CConfig.SousStock!=0)
			{
				sEntry=sEntry+"\t"+userControlProperties1.GetSousStock();
			}
			if (CConfig.Placement==CConfig.Placements.Simple1)
			{
				sEntry=sEntry+"\t"+userControlProperties1.GetPlacement();
			}
			if (CConfig.Placement==CConfig.Placements.RowCol2)
			{
				sEntry=sEntry+"\t"+userControlProperties1.GetPlacement();
			}
			if (CConfig.Client)
			{
				sEntry=sEntry+"\t"+userControlProperties1.GetClient();
			}
			if (CConfig.Affaire)
			{
				sEntry=sEntry+"\t"+this.userControlProperties1.GetProject();
			}
			if (CConfig.Affectation!=CConfig.Affectations.No)
			{
				sEntry+="\tAffectation";
			}
			// For the TYV_33 barcode type, Ref2 takes the place of the designation. Otherwise, the
			// typed designation is used when valid and the product's own designation when not.
			if (CConfBC.m_Code128==CBarCode2.TypeCode128.TYV_33)
			{
				sEntry=sEntry+"\t"+currentProduct.Ref2; 
			}
			else
			{
				if (!Tools.IsValidString(userControlProperties1.GetDesignation()))
				{
					sEntry=sEntry+"\t"+currentProduct.Designation; 
				}
				else
				{
					sEntry=sEntry+"\t"+userControlProperties1.GetDesignation();

				}
			}
			if (currentProduct.NeedsLot())
			{
				string entries=OutputWithLots();
				if (entries==null) {m_GSM.Close(); return;}
				
				// The split leaves a last piece after the final '\r'; the loop stops at the first
				// piece that IsValidString rejects.
				string[] aEntry=entries.Split('\r');
				foreach(string ent in aEntry)
				{
					if (!Tools.IsValidString(ent)) break;
					this.AddToList(sEntry+ent);
				}

			}
			else
			{
				this.AddToList(sEntry);
			}
			m_GSM.Close();
			// Clearing the quantity after each addition prevents the same line from being added
			// twice by accident.
			userControlProperties1.SetQty("");
		}

		public override void buttonAddClick()
		{
			ValidProduct();
		}
		public override void buttonSaveClick()
		{
			if (this.checkBoxCart.Checked && this.userControlProperties1.GetComment().Length==0)
			{
				MessageBox.Show("Vous devez saisir un identifiant de panier");
				this.userControlProperties1.textBoxComment.Focus();
				return;
			}
			if (this.checkBoxCart.Checked && this.userControlProperties1.GetComment().Length==0)
			{
				MessageBox.Show("Vous devez saisir un identifiant de panier");
				this.userControlProperties1.textBoxComment.Focus();
				return;
			}
			// In pro forma mode, RemoveProduct3 is skipped below; the lines are still printed.
			if (this.checkboxProForma.Checked)
			{
				MessageBox.Show("Pro-Format: pas de mouvement réel");
			}
			
			int iRes=m_GSM.Open();
			if (iRes!=0)
			{m_GSM.Error();return;}
			Cursor.Current=Cursors.WaitCursor;
			foreach(string entry in this.listBox1.Items)
			{   
				int ind=0;
				CLot lot=null;
				string[] aField=entry.Split('\t');
				
				string Ref=aField[ind++];
				decimal qt=Tools.ConvToDecimal2(aField[ind++]);
				// The unit column is only skipped, because RemoveProduct3 and RemoveProduct4 take
				// the unit from the product.
				if (CConfig.Unit!=CConfig.Units.No) ind++;
				string SousStock="";
				if (CConfig.SousStock!=0)
				{
					SousStock=aField[ind++];
				}
				// The place stands before the client in the line (ValidProduct)
				string sPlacement="";
				if (CConfig.Placement==CConfig.Placements.RowCol2)
				{
					sPlacement=aField[ind++];
				}
				if (CConfig.Placement==CConfig.Placements.Simple1)
				{
					sPlacement=aField[ind++];
				}
				string Client="";
				if (CConfig.Client)
				{
					Client=aField[ind++];
				}
				string Source="";
				if (CConfig.Affaire)
				{
					Source=aField[ind++];
				}
				string Aff="";
				if (CConfig.Affectation!=CConfig.Affectations.No)
				{
					Aff=aField[ind++];
				}
				// Designation ou Ref2
				string design=aField[ind++];
				// Lot lines end with a quantity and a lot name after the designation. A non-zero
				// lot quantity replaces the line quantity, e.g. "...\tdesign\t3\tL1" removes 3
				// from lot L1.
				if (CConfig.Lot!=CConfig.Lots.No)
				{
					int iRefQty=0;
					if (ind<aField.Length)
					{
						iRefQty=Tools.ConvToInt(aField[ind++]);
					}
					if (ind<aField.Length)
					{
						lot=m_GSM.GetLotByName(aField[ind++]);
					}
					if (iRefQty!=0) qt=(decimal)iRefQty;
				}
				if (CConfig.Custom==CConfig.OEM.TALDERO)
				{
					CAffectation aff2=this.m_GSM.GetAffectationById(Tools.ConvToInt(Aff));
					iRes=RemoveProduct4(aField[0],-qt, this.userControlProperties1.GetClient(),aff2,Source,this.userControlProperties1.GetProject());
				}
				else
				{
					// Cart and pro forma saves do not move stock in this branch, and iRes keeps
					// its earlier value.
					if (!this.checkboxProForma.Checked && !this.checkBoxCart.Checked)
					{
						iRes=RemoveProduct3(Ref,-qt, Client, lot, Source, SousStock,sPlacement);
					}
				}
				if (iRes!=0)
				{
					TelneRo.Local.MsgBox("Erreur pour le produit produit "+aField[1],254, m_GSM.ErrorMsg);
				}
			}
			// Planning and future movements are created only after every line has been processed,
			// while m_GSM is still open.
			if (this.checkBoxCart.Checked)
			{
				this.CreatePlanif();
				this.FutureMovement();
			}
			
			m_GSM.Close();
			Cursor.Current=Cursors.Arrow;
			string cli=this.userControlProperties1.GetClient();
			// Printing happens after m_GSM is closed and uses the client from the control, not the
			// one stored in each line.
			PrintExpeRecep(cli, ExpeRecepPrintClass.TypeIO.Expe, this.checkboxProForma.Checked);
			Cursor.Current=Cursors.Default;
			this.Close();
		}

		/// <summary>
		/// Disposes the designer container before the base form releases its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// labelCount
			// 
			this.labelCount.Location = new System.Drawing.Point(116, 295);
			// 
			// listBox1
			// 
			this.listBox1.CustomTabOffsets.AddRange(new int[] {
            10});
			this.listBox1.Location = new System.Drawing.Point(20, 315);
			this.listBox1.Size = new System.Drawing.Size(598, 104);
			this.listBox1.TabIndex = 3;
			this.listBox1.UseCustomTabOffsets = true;
			// 
			// userControlProperties1
			// 
			this.userControlProperties1.Location = new System.Drawing.Point(16, 10);
			this.userControlProperties1.TabIndex = 1;
			// 
			// ExpeditionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(834, 430);
			this.MaximumSize = new System.Drawing.Size(850, 469);
			this.MinimumSize = new System.Drawing.Size(850, 469);
			this.Name = "ExpeditionForm";
			this.Text = "ExpeditionForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
