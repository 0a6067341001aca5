/*
 * Collects how a sale ticket's total is split across payment modes and records the payment. Set
 * must be called before the form loads, because the Load handler and every recalculation read the
 * ticket and total it stores. Each mode pairs a checkbox with an amount box. Ticking a box runs
 * PayMode, which saves the choice and recomputes, and editing an amount clears the cash-back
 * confirmation before recomputing. UpdateDisplay writes every amount into the shared ticket and
 * decides whether Save is allowed. Save logs the ticket through CashLog and updates the cash
 * register before closing with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IxroZa;
using TelneRo;
namespace Cash
{
	public class F_Payment : Form
	{
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxCash;
		private System.Windows.Forms.TextBox textBoxCash;
		private System.Windows.Forms.Label labelTotal;
		private System.Windows.Forms.Label labelTotalBig;
		private System.Windows.Forms.TextBox textBoxCB;
		private System.Windows.Forms.CheckBox checkBoxCB;
		private System.Windows.Forms.TextBox textBoxCheck;
		private System.Windows.Forms.CheckBox checkBoxCheck;
		private System.Windows.Forms.TextBox textBoxGift;
		private System.Windows.Forms.CheckBox checkBoxGift;
		private System.Windows.Forms.Label labelRemaining;
		private System.Windows.Forms.Label labelRemainBig;
		private System.Windows.Forms.Label labelHTBig;
		private System.Windows.Forms.Label labelHT;
		private System.Windows.Forms.TextBox textBoxFidelity;
		private System.Windows.Forms.CheckBox checkBoxFidelity;
		private System.Windows.Forms.CheckBox checkBoxRemise; // Non utilisé
		private System.Windows.Forms.TextBox textBoxAccount;
		private System.Windows.Forms.CheckBox checkBoxAccount;
		private System.Windows.Forms.Label labelCashBack;
		private System.Windows.Forms.Label labelCashBackValue;
		/// <summary>
		/// Amount to collect, set by Set; every remainder calculation starts from it.
		/// </summary>
		decimal	m_TotalPrice = 0;
		/// <summary>
		/// Shared ticket: UpdateDisplay overwrites its payment fields on every change, and Save
		/// logs it as it stands.
		/// </summary>
		CashTools.CTicketData m_Ticket = null;
		DataGridView m_Data = null;
		private System.Windows.Forms.Button buttonCashBackOK;
		private System.Windows.Forms.GroupBox groupBoxCashBack;
		private System.Windows.Forms.TextBox textBoxPersonalized;
		private System.Windows.Forms.CheckBox checkBoxPersonalized;
		private System.Windows.Forms.Label labelAccountRunning;
		/// <summary>
		/// True once the cashier has confirmed handing back change; any amount edit clears it, so a
		/// new overpayment must be confirmed again.
		/// </summary>
		bool	m_CashBackGiven = false;
		private System.ComponentModel.IContainer components = null;

		public F_Payment()
		{
			InitializeComponent();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		public void SetColors(Color c1, Color C2)
		{
			BackColor = c1;
		}
		
		/// <summary>
		/// Replaced by the instance passed to Set; used at load to look up the client's running
		/// credit.
		/// </summary>
		IxroZa.LibGSM m_GSM = new LibGSM();
		/// <summary>
		/// Opened and closed around each save.
		/// </summary>
		CashLog m_NF525 = new CashLog();
		/// <summary>
		/// Must run before the form is shown: it stores the ticket, grid and GSM instance and fills
		/// the total and tax-free labels. Nothing is paid yet, so the remaining amount starts equal
		/// to the total.
		/// </summary>
		public void Set(LibGSM GSM, DataGridView DGV, CashTools.CTicketData Ticket)
		{
			m_GSM = GSM;
			CLog.Trace(Ticket.ToMyString());
			m_Ticket = Ticket;
			if( m_Ticket.Total != m_Ticket.TTC )
				m_TotalPrice = m_Ticket.Total;
			else
				m_TotalPrice = m_Ticket.TTC;
			labelTotalBig.Text = CashTools.DV(m_TotalPrice, true);
			labelRemainBig.Text = labelTotalBig.Text;
			labelHTBig.Text = CashTools.DV(m_Ticket.HT, true);
			m_Data = DGV;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Open returns 0 on success. A nonzero code is reported, and the user may then rebuild
			// the table. The insert runs whatever the answer, and its code is reported after the
			// log is closed.
			int err = m_NF525.Open();
			m_NF525.Error(err);
			if( err != 0 )
			{
				bool yes = Local.MyQuestion(this, "Voulez-vous créer la base NF525", false);
				if( yes )m_NF525.ResetTable();
			}
			err = m_NF525.InsertPayment(m_Ticket);
			m_NF525.Close();
			m_NF525.Error(err);
			// The register is updated and the dialog closes with OK even when the insert returned
			// a nonzero code.
			CashTools.UpdateCashRegister(m_Ticket);
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Recomputes from scratch. Every payment field is zeroed first, so an unticked mode with a
		/// hidden box contributes nothing. Then each visible box is parsed into the ticket.
		/// </summary>
		void UpdateDisplay()
		{
			decimal TPrice = m_TotalPrice;
			m_Ticket.Cash = 0;
			m_Ticket.CCB = 0;
			m_Ticket.Check = 0;
			m_Ticket.GiftCard = 0;
			m_Ticket.Fidelity = 0;
			m_Ticket.Account = 0;
			m_Ticket.Personalized = 0;
			if( textBoxCash.Visible ) 		m_Ticket.Cash = Tools.ConvToDecimal(textBoxCash.Text);
			if( textBoxCB.Visible ) 		m_Ticket.CCB = Tools.ConvToDecimal(textBoxCB.Text);
			if( textBoxCheck.Visible ) 		m_Ticket.Check = Tools.ConvToDecimal(textBoxCheck.Text);
			if( textBoxGift.Visible ) 		m_Ticket.GiftCard = Tools.ConvToDecimal(textBoxGift.Text);
			if( textBoxFidelity.Visible ) 	m_Ticket.Fidelity = Tools.ConvToDecimal(textBoxFidelity.Text);
			if( textBoxAccount.Visible ) 	m_Ticket.Account = Tools.ConvToDecimal(textBoxAccount.Text);
			if( textBoxPersonalized.Visible ) 	m_Ticket.Personalized = Tools.ConvToDecimal(textBoxPersonalized.Text);			

			// Example: a total of 20 with cash 15 and card 5 gives 0 and enables Save. A total of
			// 20 with cash 50 gives -30.
			decimal Remainder = TPrice
				- m_Ticket.Cash - m_Ticket.CCB - m_Ticket.Check - m_Ticket.GiftCard - m_Ticket.Fidelity 
				- m_Ticket.Account - m_Ticket.Personalized;
			labelRemainBig.Text = CashTools.DV(Remainder, true);
			buttonSave.Enabled = (Remainder == 0);
			// Overpayment counts as change only when cash is ticked. With a total of 20 and cash
			// 50, the group shows 30, Rendu becomes -30, and Save stays disabled until the OK
			// button sets m_CashBackGiven; the remaining label then reads 0. An overpayment
			// without cash leaves Save disabled.
			if( Remainder < 0 && checkBoxCash.Checked ) // Rendu de monnaie
			{
				groupBoxCashBack.Visible = true;
				labelCashBackValue.Text = (-Remainder).ToString();
				if( m_CashBackGiven )
				{
					labelRemainBig.Text = CashTools.DV(0d, true);
					buttonSave.Enabled = true;
				}
				m_Ticket.Rendu = Tools.ConvToDecimal(Remainder);
			}
			else
			{
				// No change is due: hide the group and clear Rendu so an earlier overpayment is
				// not kept on the ticket.
				groupBoxCashBack.Visible = false;
				labelCashBackValue.Text = "0";
				m_Ticket.Rendu = 0;
			}
			labelCashBackValue.Text = (-m_Ticket.Rendu).ToString();	
			// Lime marks an enabled Save; otherwise the button copies the Cancel button's colour.
			if( buttonSave.Enabled )
				buttonSave.BackColor = Color.Lime;
			else
				buttonSave.BackColor = buttonCancel.BackColor;
		}

		/// <summary>
		/// Each amount handler resets the confirmation before recomputing, so an amount changed
		/// after confirming change needs a new confirmation.
		/// </summary>
		private void textBoxCash_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxCB_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxCheck_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxGift_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxFidelity_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxAccount_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		private void textBoxPersonalized_TextChanged(object sender, System.EventArgs e)
		{
			m_CashBackGiven = false;
			UpdateDisplay();
		}

		/// <summary>
		/// Ticking a mode fills its box with the whole total, so ticking two modes starts at twice
		/// the total and the cashier lowers one of them. Unticking writes 0. Setting the text fires
		/// the box's TextChanged handler as well. The checked state is saved under the given name
		/// and restored at the next load.
		/// </summary>
		void PayMode(CheckBox CBox, TextBox TB, string File)
		{
			if( CBox.Checked ) 
				TB.Text = m_TotalPrice.ToString();
			else
				TB.Text = "0";
			Persistant2.SetBool(File, CBox.Checked);
			TB.Visible = CBox.Checked;
			UpdateDisplay();		
		}

		/// <summary>
		/// Each checkbox handler passes its own pair and storage name, and these names must match
		/// the ones read in FormPayment_Load.
		/// </summary>
		private void checkBoxCash_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxCash, textBoxCash, "BoxCash.txt");
		}

		private void checkBoxCB_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxCB, textBoxCB, "BoxCB.txt");
		}

		private void checkBoxCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxCheck, textBoxCheck, "BoxCheck.txt");
		}

		private void checkBoxGift_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxGift, textBoxGift, "BoxGift.txt");
		}

		private void checkBoxFidelity_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxFidelity, textBoxFidelity, "BoxFidelity.txt");
		}

		private void checkBoxAccount_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxAccount, textBoxAccount, "BoxAccount.txt");
		}

		private void checkBoxPersonalized_CheckedChanged(object sender, System.EventArgs e)
		{
			PayMode(checkBoxPersonalized, textBoxPersonalized, "BoxPersonalized.txt");
		}

		/// <summary>
		/// English labels, applied at load when the French setting is off. The personalized mode
		/// keeps its configured label.
		/// </summary>
		void SetTexts()
		{
			buttonCancel.Text = " Cancel";
			buttonSave.Text = "Save";
			labelHT.Text = "Tax free";
			labelTotal.Text = " total to pay";
			labelRemaining.Text = " Remaining";

			checkBoxCash.Text = "Cash";
			checkBoxCB.Text = "Credit Card";
			checkBoxCheck.Text = "Check";
			checkBoxAccount.Text = "Account";
			checkBoxFidelity.Text = "Fidelity";
			checkBoxGift.Text = "Gift";

			labelCashBack.Text = "Cash Back";

			this.Text = "Payment mode";
		}

		/// <summary>
		/// Modes disabled in the configuration are hidden. The personalized mode is also hidden
		/// when its configured label is not a valid string.
		/// </summary>
		private void FormPayment_Load(object sender, System.EventArgs e)
		{
			if( ! CCashConfig.PayCB )checkBoxCB.Visible = false;
			if( ! CCashConfig.PayCheck )checkBoxCheck.Visible = false;
			if( ! CCashConfig.PayAccount )checkBoxAccount.Visible = false;
			if( ! CCashConfig.PayFidelity )checkBoxFidelity.Visible = false;
			if( ! CCashConfig.PayGift )checkBoxGift.Visible = false;
			if( !Tools.IsValidString(CCashConfig.PayPersonalized) )checkBoxPersonalized.Visible = false;
			
			// A saved choice is restored only for a visible mode, so a mode disabled in the
			// configuration cannot come back ticked.
			checkBoxCash.Checked = ( Persistant2.GetBool("BoxCash.txt") && checkBoxCash.Visible );
			checkBoxCheck.Checked = ( Persistant2.GetBool("BoxCheck.txt") && checkBoxCheck.Visible );
			checkBoxCB.Checked = ( Persistant2.GetBool("BoxCB.txt") && checkBoxCB.Visible );
			checkBoxAccount.Checked = ( Persistant2.GetBool("BoxAccount.txt") && checkBoxAccount.Visible );
			checkBoxGift.Checked = ( Persistant2.GetBool("BoxGift.txt") && checkBoxGift.Visible );
			checkBoxFidelity.Checked = ( Persistant2.GetBool("BoxFidelity.txt") && checkBoxFidelity.Visible );
			checkBoxPersonalized.Checked = ( Persistant2.GetBool("BoxPersonalized.txt") && checkBoxPersonalized.Visible );
			checkBoxPersonalized.Text = CCashConfig.PayPersonalized;

			// Only ticked modes show an amount box, and a visible box is what makes UpdateDisplay
			// count that mode.
			textBoxCash.Visible = checkBoxCash.Checked;
			textBoxGift.Visible = checkBoxGift.Checked;
			textBoxCheck.Visible = checkBoxCheck.Checked;
			textBoxAccount.Visible = checkBoxAccount.Checked;
			textBoxCB.Visible = checkBoxCB.Checked;
			textBoxFidelity.Visible = checkBoxFidelity.Checked;
			textBoxPersonalized.Visible = checkBoxPersonalized.Checked;
		
			// When cash, cheque or card is the only one of those three shown and gift is hidden,
			// that box receives the whole total, formatted with at least two integer digits (5
			// becomes 05.00).
			string sTotal = m_TotalPrice.ToString("00.00");
			groupBoxCashBack.Visible = false;
			if( textBoxCash.Visible && !textBoxGift.Visible && !textBoxCheck.Visible && !textBoxCB.Visible ) 
				textBoxCash.Text = sTotal;
			if( textBoxCheck.Visible && !textBoxGift.Visible && !textBoxCash.Visible && !textBoxCB.Visible ) 		
				textBoxCheck.Text = sTotal;
			if( textBoxCB.Visible && !textBoxGift.Visible && !textBoxCheck.Visible && !textBoxCash.Visible ) 		
				textBoxCB.Text = sTotal;

			if( !CCashConfig.French )
				SetTexts();

			this.Text = "Mode de paiement";
			// With client accounts and account payment both enabled, the title shows the ticket's
			// client and the label shows that client's running credit, read from the contact's Fax
			// field as a decimal. Without a valid client name, an empty contact is used instead.
			if( CCashConfig.ClientAccount && CCashConfig.PayAccount )
			{
				this.Text  = this.Text + " / Client : " + m_Ticket.Client;
				IxroZa.CContactGSM cl = new CContactGSM();
				if( Tools.IsValidString(m_Ticket.Client) )
				{
					m_GSM.Open(null);
					cl = m_GSM.GetClientByCompany(m_Ticket.Client);
					m_GSM.Close();
				}
				string sLeft = CashTools.DV( Tools.ConvToDecimal3(cl.Fax) , true);
				labelAccountRunning.Text = labelAccountRunning.Text + " " + sLeft ;
			}
			else
				labelAccountRunning.Visible = false;
			// Save is enabled only once the modes cover the total
			UpdateDisplay();
		}

		/// <summary>
		/// Confirms that change was handed back, and the recalculation then enables Save while the
		/// overpayment stands.
		/// </summary>
		private void buttonCashBackOK_Click(object sender, System.EventArgs e)
		{
			m_CashBackGiven = true;
			UpdateDisplay();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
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
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxCash = new System.Windows.Forms.CheckBox();
			this.textBoxCash = new System.Windows.Forms.TextBox();
			this.labelTotal = new System.Windows.Forms.Label();
			this.labelTotalBig = new System.Windows.Forms.Label();
			this.textBoxCB = new System.Windows.Forms.TextBox();
			this.checkBoxCB = new System.Windows.Forms.CheckBox();
			this.textBoxCheck = new System.Windows.Forms.TextBox();
			this.checkBoxCheck = new System.Windows.Forms.CheckBox();
			this.textBoxGift = new System.Windows.Forms.TextBox();
			this.checkBoxGift = new System.Windows.Forms.CheckBox();
			this.labelRemaining = new System.Windows.Forms.Label();
			this.labelRemainBig = new System.Windows.Forms.Label();
			this.labelHTBig = new System.Windows.Forms.Label();
			this.labelHT = new System.Windows.Forms.Label();
			this.textBoxFidelity = new System.Windows.Forms.TextBox();
			this.checkBoxFidelity = new System.Windows.Forms.CheckBox();
			this.textBoxAccount = new System.Windows.Forms.TextBox();
			this.checkBoxAccount = new System.Windows.Forms.CheckBox();
			this.labelCashBack = new System.Windows.Forms.Label();
			this.labelCashBackValue = new System.Windows.Forms.Label();
			this.buttonCashBackOK = new System.Windows.Forms.Button();
			this.groupBoxCashBack = new System.Windows.Forms.GroupBox();
			this.textBoxPersonalized = new System.Windows.Forms.TextBox();
			this.checkBoxPersonalized = new System.Windows.Forms.CheckBox();
			this.labelAccountRunning = new System.Windows.Forms.Label();
			this.groupBoxCashBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSave.Location = new System.Drawing.Point(784, 486);
			this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(204, 80);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "Enregistrer";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(784, 377);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(204, 80);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Abandonner";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxCash
			// 
			this.checkBoxCash.AutoSize = true;
			this.checkBoxCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxCash.Location = new System.Drawing.Point(62, 99);
			this.checkBoxCash.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxCash.Name = "checkBoxCash";
			this.checkBoxCash.Size = new System.Drawing.Size(110, 29);
			this.checkBoxCash.TabIndex = 2;
			this.checkBoxCash.Text = "Espèces";
			this.checkBoxCash.UseVisualStyleBackColor = true;
			this.checkBoxCash.CheckedChanged += new System.EventHandler(this.checkBoxCash_CheckedChanged);
			// 
			// textBoxCash
			// 
			this.textBoxCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCash.Location = new System.Drawing.Point(232, 97);
			this.textBoxCash.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxCash.Name = "textBoxCash";
			this.textBoxCash.Size = new System.Drawing.Size(159, 30);
			this.textBoxCash.TabIndex = 3;
			this.textBoxCash.TextChanged += new System.EventHandler(this.textBoxCash_TextChanged);
			// 
			// labelTotal
			// 
			this.labelTotal.AutoSize = true;
			this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTotal.Location = new System.Drawing.Point(62, 39);
			this.labelTotal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelTotal.Name = "labelTotal";
			this.labelTotal.Size = new System.Drawing.Size(139, 25);
			this.labelTotal.TabIndex = 4;
			this.labelTotal.Text = "Total à payer";
			// 
			// labelTotalBig
			// 
			this.labelTotalBig.AutoSize = true;
			this.labelTotalBig.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTotalBig.Location = new System.Drawing.Point(237, 36);
			this.labelTotalBig.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelTotalBig.Name = "labelTotalBig";
			this.labelTotalBig.Size = new System.Drawing.Size(44, 31);
			this.labelTotalBig.TabIndex = 5;
			this.labelTotalBig.Text = "00";
			// 
			// textBoxCB
			// 
			this.textBoxCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCB.Location = new System.Drawing.Point(232, 157);
			this.textBoxCB.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxCB.Name = "textBoxCB";
			this.textBoxCB.Size = new System.Drawing.Size(159, 30);
			this.textBoxCB.TabIndex = 7;
			this.textBoxCB.TextChanged += new System.EventHandler(this.textBoxCB_TextChanged);
			// 
			// checkBoxCB
			// 
			this.checkBoxCB.AutoSize = true;
			this.checkBoxCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxCB.Location = new System.Drawing.Point(62, 159);
			this.checkBoxCB.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxCB.Name = "checkBoxCB";
			this.checkBoxCB.Size = new System.Drawing.Size(137, 29);
			this.checkBoxCB.TabIndex = 6;
			this.checkBoxCB.Text = "Carte Bleue";
			this.checkBoxCB.UseVisualStyleBackColor = true;
			this.checkBoxCB.CheckedChanged += new System.EventHandler(this.checkBoxCB_CheckedChanged);
			// 
			// textBoxCheck
			// 
			this.textBoxCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCheck.Location = new System.Drawing.Point(232, 218);
			this.textBoxCheck.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxCheck.Name = "textBoxCheck";
			this.textBoxCheck.Size = new System.Drawing.Size(159, 30);
			this.textBoxCheck.TabIndex = 9;
			this.textBoxCheck.TextChanged += new System.EventHandler(this.textBoxCheck_TextChanged);
			// 
			// checkBoxCheck
			// 
			this.checkBoxCheck.AutoSize = true;
			this.checkBoxCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxCheck.Location = new System.Drawing.Point(62, 220);
			this.checkBoxCheck.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.checkBoxCheck.Name = "checkBoxCheck";
			this.checkBoxCheck.Size = new System.Drawing.Size(104, 29);
			this.checkBoxCheck.TabIndex = 8;
			this.checkBoxCheck.Text = "Chèque";
			this.checkBoxCheck.UseVisualStyleBackColor = true;
			this.checkBoxCheck.CheckedChanged += new System.EventHandler(this.checkBoxCheck_CheckedChanged);
			// 
			// textBoxGift
			// 
			this.textBoxGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxGift.Location = new System.Drawing.Point(231, 400);
			this.textBoxGift.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxGift.Name = "textBoxGift";
			this.textBoxGift.Size = new System.Drawing.Size(159, 30);
			this.textBoxGift.TabIndex = 11;
			this.textBoxGift.TextChanged += new System.EventHandler(this.textBoxGift_TextChanged);
			// 
			// checkBoxGift
			// 
			this.checkBoxGift.AutoSize = true;
			this.checkBoxGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxGift.Location = new System.Drawing.Point(62, 402);
			this.checkBoxGift.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxGift.Name = "checkBoxGift";
			this.checkBoxGift.Size = new System.Drawing.Size(104, 29);
			this.checkBoxGift.TabIndex = 10;
			this.checkBoxGift.Text = "Cadeau";
			this.checkBoxGift.UseVisualStyleBackColor = true;
			this.checkBoxGift.CheckedChanged += new System.EventHandler(this.checkBoxGift_CheckedChanged);
			// 
			// labelRemaining
			// 
			this.labelRemaining.AutoSize = true;
			this.labelRemaining.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRemaining.Location = new System.Drawing.Point(63, 541);
			this.labelRemaining.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelRemaining.Name = "labelRemaining";
			this.labelRemaining.Size = new System.Drawing.Size(145, 25);
			this.labelRemaining.TabIndex = 12;
			this.labelRemaining.Text = "Reste à payer";
			// 
			// labelRemainBig
			// 
			this.labelRemainBig.AutoSize = true;
			this.labelRemainBig.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRemainBig.Location = new System.Drawing.Point(224, 538);
			this.labelRemainBig.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelRemainBig.Name = "labelRemainBig";
			this.labelRemainBig.Size = new System.Drawing.Size(44, 31);
			this.labelRemainBig.TabIndex = 13;
			this.labelRemainBig.Text = "00";
			// 
			// labelHTBig
			// 
			this.labelHTBig.AutoSize = true;
			this.labelHTBig.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHTBig.Location = new System.Drawing.Point(670, 37);
			this.labelHTBig.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelHTBig.Name = "labelHTBig";
			this.labelHTBig.Size = new System.Drawing.Size(44, 31);
			this.labelHTBig.TabIndex = 15;
			this.labelHTBig.Text = "00";
			// 
			// labelHT
			// 
			this.labelHT.AutoSize = true;
			this.labelHT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHT.Location = new System.Drawing.Point(435, 39);
			this.labelHT.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelHT.Name = "labelHT";
			this.labelHT.Size = new System.Drawing.Size(167, 25);
			this.labelHT.TabIndex = 14;
			this.labelHT.Text = "Total hors taxes";
			// 
			// textBoxFidelity
			// 
			this.textBoxFidelity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxFidelity.Location = new System.Drawing.Point(231, 461);
			this.textBoxFidelity.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxFidelity.Name = "textBoxFidelity";
			this.textBoxFidelity.Size = new System.Drawing.Size(159, 30);
			this.textBoxFidelity.TabIndex = 17;
			this.textBoxFidelity.TextChanged += new System.EventHandler(this.textBoxFidelity_TextChanged);
			// 
			// checkBoxFidelity
			// 
			this.checkBoxFidelity.AutoSize = true;
			this.checkBoxFidelity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxFidelity.Location = new System.Drawing.Point(62, 463);
			this.checkBoxFidelity.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxFidelity.Name = "checkBoxFidelity";
			this.checkBoxFidelity.Size = new System.Drawing.Size(96, 29);
			this.checkBoxFidelity.TabIndex = 16;
			this.checkBoxFidelity.Text = "Fidélité";
			this.checkBoxFidelity.UseVisualStyleBackColor = true;
			this.checkBoxFidelity.CheckedChanged += new System.EventHandler(this.checkBoxFidelity_CheckedChanged);
			// 
			// textBoxAccount
			// 
			this.textBoxAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxAccount.Location = new System.Drawing.Point(232, 340);
			this.textBoxAccount.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAccount.Name = "textBoxAccount";
			this.textBoxAccount.Size = new System.Drawing.Size(159, 30);
			this.textBoxAccount.TabIndex = 19;
			this.textBoxAccount.TextChanged += new System.EventHandler(this.textBoxAccount_TextChanged);
			// 
			// checkBoxAccount
			// 
			this.checkBoxAccount.AutoSize = true;
			this.checkBoxAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxAccount.Location = new System.Drawing.Point(62, 342);
			this.checkBoxAccount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.checkBoxAccount.Name = "checkBoxAccount";
			this.checkBoxAccount.Size = new System.Drawing.Size(132, 29);
			this.checkBoxAccount.TabIndex = 18;
			this.checkBoxAccount.Text = "En Compte";
			this.checkBoxAccount.UseVisualStyleBackColor = true;
			this.checkBoxAccount.CheckedChanged += new System.EventHandler(this.checkBoxAccount_CheckedChanged);
			// 
			// labelCashBack
			// 
			this.labelCashBack.AutoSize = true;
			this.labelCashBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCashBack.Location = new System.Drawing.Point(9, 22);
			this.labelCashBack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelCashBack.Name = "labelCashBack";
			this.labelCashBack.Size = new System.Drawing.Size(95, 25);
			this.labelCashBack.TabIndex = 20;
			this.labelCashBack.Text = "A rendre";
			// 
			// labelCashBackValue
			// 
			this.labelCashBackValue.AutoSize = true;
			this.labelCashBackValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCashBackValue.Location = new System.Drawing.Point(142, 18);
			this.labelCashBackValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelCashBackValue.Name = "labelCashBackValue";
			this.labelCashBackValue.Size = new System.Drawing.Size(27, 29);
			this.labelCashBackValue.TabIndex = 21;
			this.labelCashBackValue.Text = "0";
			// 
			// buttonCashBackOK
			// 
			this.buttonCashBackOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCashBackOK.Location = new System.Drawing.Point(346, 11);
			this.buttonCashBackOK.Margin = new System.Windows.Forms.Padding(4);
			this.buttonCashBackOK.Name = "buttonCashBackOK";
			this.buttonCashBackOK.Size = new System.Drawing.Size(124, 47);
			this.buttonCashBackOK.TabIndex = 22;
			this.buttonCashBackOK.Text = "OK";
			this.buttonCashBackOK.UseVisualStyleBackColor = true;
			this.buttonCashBackOK.Click += new System.EventHandler(this.buttonCashBackOK_Click);
			// 
			// groupBoxCashBack
			// 
			this.groupBoxCashBack.Controls.Add(this.labelCashBackValue);
			this.groupBoxCashBack.Controls.Add(this.buttonCashBackOK);
			this.groupBoxCashBack.Controls.Add(this.labelCashBack);
			this.groupBoxCashBack.Location = new System.Drawing.Point(451, 75);
			this.groupBoxCashBack.Name = "groupBoxCashBack";
			this.groupBoxCashBack.Size = new System.Drawing.Size(479, 65);
			this.groupBoxCashBack.TabIndex = 23;
			this.groupBoxCashBack.TabStop = false;
			// 
			// textBoxPersonalized
			// 
			this.textBoxPersonalized.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxPersonalized.Location = new System.Drawing.Point(231, 278);
			this.textBoxPersonalized.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxPersonalized.Name = "textBoxPersonalized";
			this.textBoxPersonalized.Size = new System.Drawing.Size(159, 30);
			this.textBoxPersonalized.TabIndex = 25;
			this.textBoxPersonalized.TextChanged += new System.EventHandler(this.textBoxPersonalized_TextChanged);
			// 
			// checkBoxPersonalized
			// 
			this.checkBoxPersonalized.AutoSize = true;
			this.checkBoxPersonalized.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxPersonalized.Location = new System.Drawing.Point(62, 280);
			this.checkBoxPersonalized.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.checkBoxPersonalized.Name = "checkBoxPersonalized";
			this.checkBoxPersonalized.Size = new System.Drawing.Size(136, 29);
			this.checkBoxPersonalized.TabIndex = 24;
			this.checkBoxPersonalized.Text = "Personalisé";
			this.checkBoxPersonalized.UseVisualStyleBackColor = true;
			this.checkBoxPersonalized.CheckedChanged += new System.EventHandler(this.checkBoxPersonalized_CheckedChanged);
			// 
			// labelAccountRunning
			// 
			this.labelAccountRunning.AutoSize = true;
			this.labelAccountRunning.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAccountRunning.Location = new System.Drawing.Point(435, 343);
			this.labelAccountRunning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAccountRunning.Name = "labelAccountRunning";
			this.labelAccountRunning.Size = new System.Drawing.Size(194, 31);
			this.labelAccountRunning.TabIndex = 26;
			this.labelAccountRunning.Text = "Crédit en cours :";
			// 
			// F_Payment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1052, 611);
			this.ControlBox = false;
			this.Controls.Add(this.labelAccountRunning);
			this.Controls.Add(this.textBoxPersonalized);
			this.Controls.Add(this.checkBoxPersonalized);
			this.Controls.Add(this.groupBoxCashBack);
			this.Controls.Add(this.textBoxAccount);
			this.Controls.Add(this.checkBoxAccount);
			this.Controls.Add(this.textBoxFidelity);
			this.Controls.Add(this.checkBoxFidelity);
			this.Controls.Add(this.labelHTBig);
			this.Controls.Add(this.labelHT);
			this.Controls.Add(this.labelRemainBig);
			this.Controls.Add(this.labelRemaining);
			this.Controls.Add(this.textBoxGift);
			this.Controls.Add(this.checkBoxGift);
			this.Controls.Add(this.textBoxCheck);
			this.Controls.Add(this.checkBoxCheck);
			this.Controls.Add(this.textBoxCB);
			this.Controls.Add(this.checkBoxCB);
			this.Controls.Add(this.labelTotalBig);
			this.Controls.Add(this.labelTotal);
			this.Controls.Add(this.textBoxCash);
			this.Controls.Add(this.checkBoxCash);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "F_Payment";
			this.Text = "FormPayment";
			this.Load += new System.EventHandler(this.FormPayment_Load);
			this.groupBoxCashBack.ResumeLayout(false);
			this.groupBoxCashBack.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
