/*
 * Writes a cart grid to a semicolon-separated CSV file in the local GSM_EBP folder and uploads it
 * by FTP. It also imports the first .csv file found in the remote EBP_GSM folder as a new cart
 * with one movement per line. Both public methods call Init first, which loads the FTP address,
 * login and HTTP base from the EBP_FTP configuration section. Import returns 0 on success, 1 if
 * the cart already exists or cannot be inserted, 2 for a bad header, and 3 if no file is found or
 * the download fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeldaTro;
using TelneRo;
using TaltalixLib;
using WellaNia;
using System.Data;
using System.IO;



namespace IxroZa
{
	public class CEBP
	{
		string m_URL = "";
		string m_User = "" ;
		string m_Password = "";
		string m_Http = "";


		/// <summary>
		/// Each configured value overrides the built-in default passed with it. Because m_URL is
		/// reset on every call, ImportEBP_FTP can append its folder without the path growing across
		/// calls.
		/// </summary>
		void Init()
		{
			m_URL = "ftp://ftp.files.example";
			m_URL = TelneRo.CConfig.GetValue("EBP_FTP", "FTP", m_URL) ;
			m_User = TelneRo.CConfig.GetValue("EBP_FTP", "USER", "ftpuser");
			m_Password = TelneRo.CConfig.GetValue("EBP_FTP", "PASSWORD", "YOUR_FTP_PASSWORD");
			m_Http = TelneRo.CConfig.GetValue("EBP_FTP", "HTTP", "https://files.example/EBP_GSM/");
		}

		/// <summary>
		/// Creating the StreamWriter replaces any earlier file of the same name. Every row is
		/// stamped with today's date rather than a date from the grid.
		/// </summary>
		private void MakeExport(System.Windows.Forms.DataGridView DGVMoves, string FileName, string Order, int Num)
		{
			Directory.CreateDirectory("GSM_EBP");
			StreamWriter sw = new StreamWriter("GSM_EBP\\" + FileName);
			try
			{

			sw.WriteLine("DATE;Libelle Complet Article;Code article;Quantite;Code client;Code Commande;Numero preparation FENDATRA");



			foreach (DataGridViewRow row in DGVMoves.Rows)
			{
				sw.Write(System.DateTime.Now.ToShortDateString() + ";");
				sw.Write(row.Cells["designation"].Value.ToString() + ";");  // Libelle Complet Article)
				sw.Write(row.Cells["reference"].Value.ToString() + ";");  // Code Article

				double Value = TelneRo.Tools.ConvToDouble(row.Cells["quantite"].Value);
				// In initial-quantity mode the exported value is the quantity taken, for example
				// initial 10 minus remaining 4 gives 6.
				if(TelneRo.CConfig.CartWithInitialQty == true)
				{
					double InitQty = TelneRo.Tools.ConvToDouble(row.Cells["initial"].Value);
					Value =  InitQty - Value;
				}

				sw.Write(Value.ToString() + ";");  // Quantité

				sw.Write(Order + ";");  // Client
				sw.Write(Order + ";");  // Panier		
				// A preparation number of 7 is written as 0007.
				sw.Write(Num.ToString("0000") + ";");  // Order Numéro préparation FENDATRA
				sw.WriteLine("");


			}
			}
			finally
			{
				sw.Close();
			}
		}

		/// <summary>
		/// An empty grid shows a message and returns before any file is written. Cart A12 becomes
		/// GSM_EBP_A12.csv, uploaded under /www/GSM_EBP/.
		/// </summary>
		public void ExportEBP_FTP(DataGridView DGVMoves, int Num, string Cart)
		{
			Init();
			WellaNia.CFtp.SetParams(m_URL, m_User, m_Password);
			if (DGVMoves.Rows.Count == 0)
			{
				MessageBox.Show("Selectionnez un panier");
				return;
			}
			string FileName = "GSM_EBP_" + Cart;
			string Order = Cart;
			if (FileName.Contains(".csv") == false)
				FileName += ".csv";

			MakeExport(DGVMoves, FileName, Order, Num);

			WellaNia.CFtp.SetLogin(m_User, m_Password);

			string RemotePath = m_URL + "/www/GSM_EBP/" + FileName;
			string LocalPath = "GSM_EBP\\" + FileName;

			int Ret = WellaNia.CFtp.CreateFileOnServer3(RemotePath, LocalPath, m_User, m_Password);
			if (Ret != 0)
				MessageBox.Show(WellaNia.CFtp.m_ErrorMsg + "\r\n" + RemotePath);
			else
				MessageBox.Show(RemotePath + "\r\nOK");

		}
		/// <summary>
		/// Each call consumes one line, and a line without exactly six fields is skipped. An
		/// unknown reference first creates a product named Libelle-TaillePointure in family
		/// Famille.
		/// </summary>
		void ImportCart(LibGSM GSM, StreamReader Sr ,int ID)
		{
			int Ret = 0;
			string Line = Sr.ReadLine();
			string[] d = Line.Split(';');
			if (d.Length != 6) return;
			string Date = d[0];
			string Famille = d[1];
			string Libelle = d[2];
			string TaillePointure = d[3];
			string Qty = d[4];
			string Reference = d[5];

			CBac bac = new CBac();
			bac.reference = Reference;
			bac.quantite = TelneRo.Tools.ConvToDecimal(Qty);
			bac.type = "";

			CProduct Product = GSM.GetProductByReference(Reference);
			if (Product == null)
			{
				Product = new CProduct();
				Product.Reference = Reference;
				Product.Designation = Libelle + "-" + TaillePointure;
				Product.Famille = Famille;
				Ret = GSM.InsertProduct(Product);
				GSM.Error(Ret);
			}

			CMouvement m = new CMouvement();
			m.id_cart = ID;
			m.bac = bac;
			Ret = GSM.InsertEntreeSortie(m);
			GSM.Error(Ret);

		}

		public int ImportEBP_FTP(LibGSM GSM)
		{
			string FileName = "";
			Init();
			m_URL += "/www/EBP_GSM/";
			CFtp.SetParams(m_URL, m_User, m_Password);

			List<string> Files = CFtp.GetFileList();
			foreach (string file in Files)
			{
				if (file.Contains(".csv"))
				{
					FileName = file;
					break;
				}
			}

			Directory.CreateDirectory("EBP_GSM");
			if (FileName == "") return 3;
			// The download uses the HTTP base address, not the FTP URL.
			int Ret = CFtp.GetFile(m_Http + FileName, "EBP_GSM");
			if (Ret != 0)
			{
				MessageBox.Show("Erreur: " + Ret.ToString());
				return 3;
			}
			
			string LocalPath = "EBP_GSM\\" + FileName;

			StreamReader Sr = new StreamReader(LocalPath);

			if(Sr == null)
			{
				MessageBox.Show("Cannot open " + LocalPath);
				return 3;
			}

			GSM.Open();

			// Control si existe
			string cart_name = FileName.Replace("EBP_GSM_", "");
			// The file EBP_GSM_A12.csv gives the cart name A12.
			cart_name = cart_name.Replace(".csv", "");
			int idCart = GSM.GetCartID(cart_name);
			if(idCart != 0)
			{
				MessageBox.Show(FileName + " existe deja");
				Sr.Close();
				GSM.Close();
				return 1;
			}

			string header = Sr.ReadLine();
			if (header == null || header.Contains("Code_EAN") == false)
			{
				MessageBox.Show("La première ligne ne contient pas 'Code_EAN'");
				Sr.Close();
				GSM.Close();
				return 2;
			}

			CPanier Panier = new CPanier();
			Panier.name = cart_name;
			Panier.name = Panier.name.Replace(".csv", "");
			Panier.jour = DateTime.Now;
			
			Ret = GSM.InsertPanier(Panier);
			GSM.Error(Ret);
			if(Ret != 0)
			{
				Sr.Close();
				GSM.Close();
				return 1;
			}
			// The new cart's id is read back by name so that each movement can be attached to it.
			Panier.id = GSM.GetCartID(Panier.name);

			while(!Sr.EndOfStream)
			{
				ImportCart(GSM, Sr, Panier.id);
			}
			Sr.Close();
			GSM.Close();

			string renamedFileName = FileName.Replace(".csv", ".txt");
			// Renaming the file to .txt keeps later imports from picking it up again, since only
			// .csv names are chosen.
			if (Ret == 0) CFtp.RenameFileOneServer(FileName, renamedFileName);

			return 0;
		}


	}
}
