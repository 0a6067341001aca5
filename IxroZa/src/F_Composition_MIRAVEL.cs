using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
	public class F_Composition_MIRAVEL : F_Mother
	{
		// Composition N° (à récupérer dans un fichier puis incrémenter de 1)
		private int m_Number;

		// DataGridView qui contient la liste des composants
		private DataGridView DGV1;

		// Quantité de composition souhaitée
		private NumericUpDown numericUpDownQty;
		private Label labelComposition;
		private Label labelQty;
		private Label labelCompoName;

		// Button
		private Button buttonExecute;
		private Button buttonCancel;
		private Label labelComment;
		private TextBox textBoxComment;

		// Nom de la composition (= compoName = Reference)
		private LibGSM m_GSM = null;
		private string m_CompoName = "";

		// Composants de la composition avec la quantité demandée
		private Dictionary<string, decimal> m_ComponentsQty = new Dictionary<string, decimal>();

		// DataTable Agent
		private DataTable m_Table = new DataTable(); // utilisé pour GSM.LoadTable()

		// Une fois la vue sauvegardée et chargée, on test "grid.ColumnWidthChanged"
		// cette variable de classe empêche de sauvegarder la vue lors du chargement du fichier
		private bool m_LoadingColWidth = false;

		// Nom du fichier dans lequel est stocké le N° => Composition.txt
		private string m_FileName = "Composition.txt";
		
		private System.ComponentModel.IContainer components = null;

		// CONSTRUCTEUR
		public F_Composition_MIRAVEL()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Call before the form is shown: Load does nothing while m_CompoName is empty, and this
		/// method fills it only when the reference exists.
		/// </summary>
		public void Set(LibGSM GSM, string compoName)
		{
			// Connexion ADO.Net
			m_GSM = GSM;
			m_GSM.Open();
			
			// Vérification de la référence saisie
			CProduct product = m_GSM.GetProductByReference(compoName);
			if(product == null)
			{
				m_GSM.Close();
				MessageBox.Show("La référence de cette composition n'existe plus dans les produits");
				return;
			}
			
			// Récupère le libellé du produit (composition)
			m_CompoName = compoName;
			
			// On récupère les composants et leurs quantités en mémoire
			CCompo[] compos = m_GSM.GetCompos(m_CompoName);
			m_GSM.Close();
			// With no components the grid stays empty until Load calls RefreshAll.
			if(compos.Length < 1) return;
			foreach(CCompo curCompo in compos)
			{				
				// Add throws if a component appears twice in the result, and also if Set is called
				// a second time on the same form.
				m_ComponentsQty.Add(curCompo.composant, curCompo.nombre);
			}
			
			// Fonction qui rafraichit tout l'affichage
			// - Noms des composants
			// - Désignations
			// - Quantités nécessaires
			RefreshAll();
		}
		
		private void RefreshAll()
		{
			// Quotes are doubled so that a reference containing ' stays inside the SQL literal.
			string sqlSelect = "select composant, t_produits.designation, nombre from t_compos, t_produits " 
				+ "where composition ='" + m_CompoName.Replace("'", "''") + "' AND reference = composant";
			
			m_GSM.Open();
			int err = m_GSM.LoadTable(sqlSelect, m_Table);
			if(err > 0) MessageBox.Show(m_GSM.ErrorMsg);
			m_GSM.Close();
			
			// Pour être bindé, il faut créer manuellement les colonnes du DataGridView
			DGV1.DataSource = null;
			// Columns are created once; the checks below read cells by the names "Composant" and
			// "Quantite".
			if (DGV1.Columns.Count == 0) CreateColumns();
			
			// Rafraichissement
			DGV1.Rows.Clear();
			int nbRow = m_Table.Rows.Count;
			for(int i = 0; i < nbRow; i++)
			{
				DataRow row = m_Table.Rows[i];
				// Cell order must match the column order: component, designation, quantity.
				DGV1.Rows.Add(row[0], row[1], row[2]);
			}
		}
		
		/// <summary>
		/// Création manuelle des colonnes
		/// </summary>
		private void CreateColumns()
		{
			DGV1.Columns.Add("Composant", "Composant");
			DGV1.Columns.Add("Designation", "Désignation");
			DGV1.Columns.Add("Quantite", "Quantité");
			DGV1.Columns["Composant"].ReadOnly = true;
			DGV1.Columns["Designation"].ReadOnly = true;
		}
		
		/// <summary>
		/// Etape 1 - Contrôle de la cohérence des données avant génération de la composition
		/// </summary>
		/// <returns>Retourne la chaine des problèmes à nettoyer pour être passée en paramètre de MyQuestion</returns>
		private string CheckZeroOrNegativeQuantity()
		{
			string ret = "";
			
			// This only builds a warning; the user can still confirm and go on.
			if(numericUpDownQty.Value <= 0) ret += " - Quantité cible\r\n";
			foreach (DataGridViewRow row in DGV1.Rows)
			{
				// Quantité d'un composant <= 0
				if(Tools.ConvToDecimal(row.Cells["Quantite"].Value.ToString()) <= 0)
				 	ret += " - " +  row.Cells["Composant"].Value + "\r\n";
			}
			if(Tools.IsValidString(ret))
			{
				ret = "Votre saisie comporte au moins une quantité inférieure ou égale à 0 :\r\n" + ret;
				ret += "\r\nVoulez-vous générer la composition ?";
			}
			return ret;
		}
		
		/// <summary>
		/// Etape 2 - Contrôle de la cohérence des données avant génération de la composition
		/// </summary>
		/// <returns>Retourne la chaine des problèmes à nettoyer pour être passée en paramètre de MyQuestion</returns>
		private string CheckComponents()
		{
			string ret = "";
			
			m_GSM.Open();
			foreach (DataGridViewRow row in DGV1.Rows)
			{
				// Informations de chaque composant (dans la datagridview)
				string reference = row.Cells["Composant"].Value.ToString();
				decimal qty2 = Tools.ConvToDecimal(row.Cells["Quantite"].Value);
				
				// GetProductByReference()
				CProduct product = m_GSM.GetProductByReference(reference);
				
				// Existe dans la base ?
				if(product == null) ret += " - Produit inconnu : " + reference + "\r\n";
				
				// Le stock disponible suffit-il SI NON -> stock insuffisant = ce produit + quantité nécessaire
				else if(product.Quantite < qty2) 
					ret += " - Stock insuffisant : " + reference + " Necessaire/Stock -> " + qty2 + "/" + product.Quantite + "\r\n";
				
				// Mise à jour de la liste des composants (en mémoire) avec les quantités spécifiées dans la grid.
				m_ComponentsQty[reference] = Tools.ConvToDecimal(row.Cells["Quantite"].Value);
			}
			m_GSM.Close();
			
			if(Tools.IsValidString(ret))
			{
				ret = "Problèmes liés à la génération de cette composition :\r\n" + ret;
				ret += "\r\nVoulez-vous générer la composition ?";
			}
			return ret;
		}
		
		/// <summary>
		/// Etape 3 - Sortie de stock des composants de la composition
		/// </summary>
		private int OutputComponentsFromStock()
		{
			int err = 0;
			
			m_GSM.Open();
			foreach(var kvp in m_ComponentsQty)
			{
				string reference = kvp.Key;
				decimal qty =  kvp.Value;
				
				// Mise à jour du produit en base		
				// Ici un composant, il faut mettre sa quantité en négatif
				int res = UpdateProduct(reference, -qty, "SOF_" + m_Number.ToString());
				if(res != 0) err = res;
			}
			m_GSM.Close();
			return err;
		}
		
		/// <summary>
		/// Etape 4 - Entrée de cette composition en stock
		/// </summary>
		private int InputCompositionToStock()
		{
			int err = 0;
			
			// Récupération de la référence de la composition sous forme de string
			string reference = m_CompoName;
			// Récupération de la quantité cible souhaitée sous forme de decimal
			decimal qty = numericUpDownQty.Value;
			
			m_GSM.Open();
			// The composition enters with a positive quantity and no stock check.
			err = UpdateProduct(reference, qty, "EOF_" + m_Number.ToString());
			m_GSM.Close();
			return err;
		}
		
		/// <summary>
		/// Met à jour le stock des produits en base 
		/// - Enleve la quantité nécessaire des composants à leur stock actuel
		/// - Ajoute la quantité souhaitée en stock de la composition
		/// </summary>
		/// <param name="reference"></param>
		/// <param name="qty"></param>
		/// <param name="logType"></param>
		/// <returns></returns>
		private int UpdateProduct(string reference, decimal qty, string logType)
		{
			int err = 0;
			
			// Every movement of one run carries the same comment text.
			string comment = textBoxComment.Text; 
			
			// Récupération du produit en base
			CProduct product = m_GSM.GetProductByReference(reference);
			
			// Mise à jour du produit en base		
			if(product == null) return err;
			product.Quantite += qty;
			// qty is signed, so the same call serves both the output (negative) and the input
			// (positive).
			product.UpdateTotalPrices(qty);
			product.Comment = comment;
			err = m_GSM.UpdateProduct(product);
			if(err != 0) return err;
			
			// Création du log dans LOGBOOK
			err = m_GSM.InsertLogbook3(
				logType,
				product,
				qty,
				"",
				null,
				null,
				null,
				null
			);
			// The value returned is the logbook insert result.
			return err;
		}
		
		/// <summary>
		/// Méthode appelée par le bouton execute
		/// </summary>
		private void GenerateComposition()
		{
			const bool STOP = false; 
			
			// Contrôle avant génération de la composition
			// Etape 1
			string message = CheckZeroOrNegativeQuantity();
			int err;
			bool stop;
			
			if(Tools.IsValidString(message))
			{
				bool yes = Local.MyQuestion(new Form(), message, STOP); 
				if(!yes) return;
			}
			
			// Contrôle avant génération de la composition
			// Etape 2
			message = CheckComponents();
			if(Tools.IsValidString(message))
			{
				bool yes = Local.MyQuestion(new Form(), message, STOP); 
				if(!yes) return;
			}

			// Récupération du N° de la composition avant insertion
			if(!File.Exists(m_FileName)) 
			{
				// The handle is closed at once so that Persistant can open the file next.
				FileStream stream = File.Create(m_FileName);
				stream.Close();
			}
			// The counter is read and incremented in memory. It is written back only on success,
			// so a failed run reuses the same number. Example: the file holds 41, this run logs
			// SOF_42 and EOF_42, and 42 is stored.
			m_Number = Persistant.GetInt(m_FileName);
			m_Number++;
			
			// Etape 3 : Sortie de stock des composants
			err = OutputComponentsFromStock();
			
			// Etape 4 : Entrée de cette composition en stock (pas de vérif)
			int errInput = InputCompositionToStock();
			if(err == 0) err = errInput;
			
			// Tout est validé, on stocke l'incrément du bon de fabriquée dans le fichier 
			if(err != 0)
			{
				MessageBox.Show("Erreur lors de la mise à jour des produits");
			}
			else
			{
				// The new number is persisted only after both stock movements.
				Persistant.Set(m_FileName, m_Number.ToString());
				stop = Local.MyQuestion(new Form(), "Composition générée avec succès !\r\n\r\nQuitter la page ?", STOP); 
				
				if(stop) Close();
			}
		}

		#region "Gestion de la Grid et du SavePrefs : 3 procédures par composant"
		void F_Composition_MIRAVEL_Load(object sender, EventArgs e)
		{
			// Chargement uniquement si le produit n'est pas vide
			if(!Tools.IsValidString(m_CompoName)) return;
			
			// Récupération du nom de la composition dynamiquement au chargement de la fenêtre
			labelCompoName.Text = m_CompoName;
			labelCompoName.Location = new Point(labelComposition.Location.X + labelComposition.Width + 20, labelComposition.Location.Y);				
			numericUpDownQty.Location = new Point(labelQty.Location.X + labelComposition.Width + 20, labelQty.Location.Y);
			this.Text = m_CompoName;
			
			// Permet le chargement des colonnes dans la datagridview
			m_LoadingColWidth = true;
			FendatraGrid.LoadColWidth4(DGV1);
			m_LoadingColWidth = false;
			
			// Remplissage de la datagridview avec les données de la requête de componentReference en tant que paramètre de chargement
			RefreshAll();
			
			// Changement de la police de la fenêtre
			CConfig.ChangeAppearance(this);
		}		
		
		void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// Only width changes made by the user reach the preferences.
			if(!m_LoadingColWidth) FendatraGrid.SaveColWidth4(DGV1);
		}
		#endregion
		
		/// <summary>
		/// Méthode cancel 
		/// </summary>
		void buttonCancel_Click(object sender, EventArgs e)
		{
			// Creation simple d'un formulaire (ne fait pas la display de la fenêtre...)
			bool stop = Local.MyQuestion(new Form(), "Quitter la création de composition ?\r\n(Les données modifiées seront perdues)", false); 
			if(!stop) return;
			
			Close();
		}	
		
		/// <summary>
		/// Méthode execute
		/// </summary>
		void buttonExecute_Click(object sender, EventArgs e)
		{
			GenerateComposition();
		}
		
		#region "Code généré par le designer"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DGV1 = new System.Windows.Forms.DataGridView();
			this.numericUpDownQty = new System.Windows.Forms.NumericUpDown();
			this.labelComposition = new System.Windows.Forms.Label();
			this.labelQty = new System.Windows.Forms.Label();
			this.labelCompoName = new System.Windows.Forms.Label();
			this.buttonExecute = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelComment = new System.Windows.Forms.Label();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQty)).BeginInit();
			this.SuspendLayout();
			// 
			// DGV1
			// 
			this.DGV1.AllowUserToAddRows = false;
			this.DGV1.AllowUserToDeleteRows = false;
			this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGV1.Location = new System.Drawing.Point(53, 222);
			this.DGV1.Name = "DGV1";
			this.DGV1.RowHeadersWidth = 62;
			this.DGV1.RowTemplate.Height = 28;
			this.DGV1.Size = new System.Drawing.Size(796, 388);
			this.DGV1.TabIndex = 0;
			this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV1_ColumnWidthChanged);
			// 
			// numericUpDownQty
			// 
			this.numericUpDownQty.Location = new System.Drawing.Point(215, 84);
			this.numericUpDownQty.Name = "numericUpDownQty";
			this.numericUpDownQty.Size = new System.Drawing.Size(154, 32);
			this.numericUpDownQty.TabIndex = 1;
			// 
			// labelComposition
			// 
			this.labelComposition.AutoSize = true;
			this.labelComposition.Font = new System.Drawing.Font("Century Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelComposition.Location = new System.Drawing.Point(46, 27);
			this.labelComposition.Name = "labelComposition";
			this.labelComposition.Size = new System.Drawing.Size(227, 37);
			this.labelComposition.TabIndex = 2;
			this.labelComposition.Text = "Composition : ";
			// 
			// labelQty
			// 
			this.labelQty.AutoSize = true;
			this.labelQty.Location = new System.Drawing.Point(49, 86);
			this.labelQty.Name = "labelQty";
			this.labelQty.Size = new System.Drawing.Size(160, 23);
			this.labelQty.TabIndex = 3;
			this.labelQty.Text = "Quantité cible :";
			// 
			// labelCompoName
			// 
			this.labelCompoName.AutoSize = true;
			this.labelCompoName.Font = new System.Drawing.Font("Century Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCompoName.Location = new System.Drawing.Point(280, 27);
			this.labelCompoName.Name = "labelCompoName";
			this.labelCompoName.Size = new System.Drawing.Size(289, 37);
			this.labelCompoName.TabIndex = 4;
			this.labelCompoName.Text = "labelCompoName";
			// 
			// buttonExecute
			// 
			this.buttonExecute.Location = new System.Drawing.Point(890, 548);
			this.buttonExecute.Name = "buttonExecute";
			this.buttonExecute.Size = new System.Drawing.Size(207, 62);
			this.buttonExecute.TabIndex = 5;
			this.buttonExecute.Text = "Executer";
			this.buttonExecute.UseVisualStyleBackColor = true;
			this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(890, 459);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(207, 62);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelComment
			// 
			this.labelComment.AutoSize = true;
			this.labelComment.Location = new System.Drawing.Point(619, 60);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(145, 23);
			this.labelComment.TabIndex = 7;
			this.labelComment.Text = "Commentaire";
			this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxComment
			// 
			this.textBoxComment.Location = new System.Drawing.Point(623, 86);
			this.textBoxComment.Multiline = true;
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(473, 64);
			this.textBoxComment.TabIndex = 8;
			// 
			// F_Composition_MIRAVEL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 23F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1142, 654);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonExecute);
			this.Controls.Add(this.labelCompoName);
			this.Controls.Add(this.labelQty);
			this.Controls.Add(this.labelComposition);
			this.Controls.Add(this.numericUpDownQty);
			this.Controls.Add(this.DGV1);
			this.Name = "F_Composition_MIRAVEL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "F_Composition_MIRAVEL";
			this.Load += new System.EventHandler(this.F_Composition_MIRAVEL_Load);
			((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQty)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
