/*
 * Copies per-product quantities from another stock database into one sub-stock of the current
 * database. Load lists the source stocks from multistock.ini and the sub-stock names from CConfig.
 * Synchro reads reference and quantity pairs from the chosen source's GSM.mdb into
 * TEMP\remote.csv, then replays that file against m_GSM, which must be supplied through Set
 * beforehand. References not found locally are written to TEMP\remote.txt.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TelneRo;

namespace IxroZa
{
	public class F_MultiStock : F_Mother
	{
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.ComboBox comboBoxSource;
		private System.Windows.Forms.Button buttonSynchro;
		private System.Windows.Forms.ComboBox comboBoxDestination;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Load stores every entry it reads, including the one whose null ButtonText stops it;
		/// GetPath stops at the first null slot.
		/// </summary>
		CStarter[] m_Stocks = new CStarter[30];
		LibGSM m_GSM = null;
		private System.ComponentModel.IContainer components = null;

		public F_MultiStock()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		public void Set(LibGSM Lib)
		{
			m_GSM = Lib;
		}

		public void SetDestination(string Destination)
		{
			comboBoxDestination.Text = Destination; // this is the destination !
			comboBoxDestination.Text = Destination;
		}

		/// <summary>
		/// Returns the directory of the stock whose button text equals the source combo text. If
		/// none matches it returns an empty string, and the database path becomes \GSM.mdb.
		/// </summary>
		string GetPath()
		{
			string Path = "";

			for (int i = 0; i < 20; i++)
			{
				if (m_Stocks[i] == null) break;
				if (comboBoxSource.Text == m_Stocks[i].ButtonText)
				{
					Path = m_Stocks[i].Directory;
					break;
				}
			}

			return Path;
		}

		private void buttonSynchro_Click(object sender, System.EventArgs e)
		{
			LibGSM lib = new LibGSM();
            string SourceConnexionString = ZentaLin.LibSQL.GetConnectionOledb4(GetPath() + "\\GSM.mdb");

            lib.SetConnexionStringB(SourceConnexionString);

			int Result = lib.OpenB();
			if (Result != 0)
			{
				lib.Error();
				return;
			}

			string s1 = null;
			// The loop treats the list as alternating reference and quantity values. The first of
			// each pair waits in s1 and the second completes the line, e.g. REF1 and 12 give
			// "REF1\t12\t". An unpaired last value is never written.
			List<object> ar = lib.ExecuteReaderB("SELECT reference, quantite FROM t_produits ORDER by reference");
			System.IO.StreamWriter sw = null;
			try
			{
			sw = new System.IO.StreamWriter("TEMP\\remote.csv");
			foreach(object Obj in ar)
			{
				string s2 = Obj.ToString() + "\t";
				if (s1 == null) s1 = s2;
				else
				{
					sw.WriteLine(s1 + s2);
					s1 = null;
				}
			}
					
			}
			finally
			{
			if (sw != null) sw.Close();
			lib.CloseB();
			}

			// transfering the datas
			string DestinationStock = comboBoxDestination.Text;
			// The sub-stock number picks the column name, e.g. 2 gives sst2.
			int iDestinationStock = CConfig.GetSousStockNum1N(DestinationStock);

			Result = m_GSM.Open(null);
			if (Result != 0)
			{
				m_GSM.Error();
				return;
			}

			Cursor.Current = Cursors.WaitCursor;

			int k = 0;
			System.IO.StreamReader sr = null;
			try
			{
			sw = new System.IO.StreamWriter("TEMP\\remote.txt");
			sr = new System.IO.StreamReader("TEMP\\remote.csv");
			while(!sr.EndOfStream)
			{
				s1 = sr.ReadLine();
				string[] Splits = s1.Split('\t');

				CProduct Product = m_GSM.GetProductByReference(Splits[0]);
				if (Product == null)
				{
					sw.WriteLine("Inconnu: " + Splits[0] + "\t" + Splits[1]);
				}
				else
				{
					decimal Quantity = Tools.ConvToDecimal(Splits[1]);
					decimal StockSousStock = m_GSM.GetSST(Product.Id, "sst" + iDestinationStock);

					// new quantity
					Product.Quantite = Product.Quantite - StockSousStock + Quantity;
					m_GSM.UpdateProduct(Product);

					// new souss stock
					m_GSM.UpdateSST(Product.Id, iDestinationStock, Quantity);
					k++;
				}
			}

			}
			finally
			{
			if (sr != null) sr.Close();
			sw.Close();

			Cursor.Current = Cursors.Default;
			m_GSM.Close();
			}

			MessageBox.Show(k.ToString() + " réferences mises à jour");
		}

		private void MultiStockForm_Load(object sender, System.EventArgs e)
		{
			CConfig.ChangeAppearance(this);

			int Result = CStarter.Open(".\\multistock.ini");
			if (Result != 0) return;

			string StockPath = System.IO.Directory.GetCurrentDirectory();

			// Reads at most the keys Stock01 to Stock20 and stops at the first one with no button
			// text. The stock whose directory equals the working directory is preselected as
			// source.
			for (int i = 0; i < 20; i++)
			{
				m_Stocks[i] = CStarter.GetParam("Stock" + (i+1).ToString("00"));
				string StockName = m_Stocks[i].ButtonText;
				if (StockName == null) break;
				comboBoxSource.Items.Add(StockName);

				if (StockPath == m_Stocks[i].Directory) comboBoxSource.Text = StockName;
			}

			// filling dest
			int j = 0;
			foreach(string StockName in CConfig.SousStockNames)
			{
                // The check runs before the increment, so names at positions 0 through SousStock
                // are added: with SousStock 3, four names are listed.
                if (j++ > CConfig.SousStock) break;
				comboBoxDestination.Items.Add(StockName);
			}
		}

		/// <summary>
		/// Preselects the sub-stock whose name equals the chosen source stock; otherwise the
		/// destination is left blank.
		/// </summary>
		private void ComboBoxSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBoxDestination.Text = "";
			string Text = comboBoxSource.Text;
			foreach (string SubStockName in comboBoxDestination.Items)
			{
				if (SubStockName == Text)
				{
					comboBoxDestination.Text = SubStockName;
					break;
				}
			}
		}

		private void InitializeComponent()
		{
			this.buttonQuit = new System.Windows.Forms.Button();
			this.comboBoxSource = new System.Windows.Forms.ComboBox();
			this.buttonSynchro = new System.Windows.Forms.Button();
			this.comboBoxDestination = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonQuit
			// 
			this.buttonQuit.Location = new System.Drawing.Point(685, 126);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(158, 61);
			this.buttonQuit.TabIndex = 0;
			this.buttonQuit.Text = "Quitter";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// comboBoxSource
			// 
			this.comboBoxSource.FormattingEnabled = true;
			this.comboBoxSource.Location = new System.Drawing.Point(330, 48);
			this.comboBoxSource.Name = "comboBox1";
			this.comboBoxSource.Size = new System.Drawing.Size(288, 31);
			this.comboBoxSource.TabIndex = 1;
			this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSource_SelectedIndexChanged);
			// 
			// buttonSynchro
			// 
			this.buttonSynchro.Location = new System.Drawing.Point(685, 33);
			this.buttonSynchro.Name = "buttonSynchro";
			this.buttonSynchro.Size = new System.Drawing.Size(158, 61);
			this.buttonSynchro.TabIndex = 2;
			this.buttonSynchro.Text = "Synchroniser";
			this.buttonSynchro.UseVisualStyleBackColor = true;
			this.buttonSynchro.Click += new System.EventHandler(this.buttonSynchro_Click);
			// 
			// comboBoxDestination
			// 
			this.comboBoxDestination.FormattingEnabled = true;
			this.comboBoxDestination.Location = new System.Drawing.Point(330, 137);
			this.comboBoxDestination.Name = "comboBox2";
			this.comboBoxDestination.Size = new System.Drawing.Size(288, 31);
			this.comboBoxDestination.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "GSM source";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 142);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(222, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Sous stock destination";
			// 
			// MultiStockForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(888, 224);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxDestination);
			this.Controls.Add(this.buttonSynchro);
			this.Controls.Add(this.comboBoxSource);
			this.Controls.Add(this.buttonQuit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "MultiStockForm";
			this.Text = "MultiStockForm";
			this.Load += new System.EventHandler(this.MultiStockForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}        

		/// <summary>
		/// Used to be removed when InitializeComponent is updated !!!!
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
