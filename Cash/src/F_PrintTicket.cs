/*
 * A checkout dialog that prints the current ticket in the layout chosen by
 * CCashConfig.Print_Format and then runs an optional configured action. The caller passes the
 * ticket and its grid through Set before showing the form, since printing and the no-price
 * checkbox both use them. On load the receipt count and preview flag are read back from two text
 * files, and their change handlers write them again. PrintTicket looks up the client contact,
 * picks a print class for the format, prints one or more copies, and then launches
 * CCashConfig.Action. Save and the Double button both call PrintTicket, but only Save and Cancel
 * close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZentaLin;
using TelneRo;
using IxroZa;
using static Cash.CashTools;

namespace Cash
{
	/// <summary>
	/// Checkout receipt dialog. The chosen count and the preview flag are saved to small text files
	/// and restored on load; the no-price choice is written straight into the ticket.
	/// </summary>
	public class F_PrintTicket : System.Windows.Forms.Form
	{
		#region constructor

		public F_PrintTicket()
		{
			InitializeComponent();
		}

		#endregion constructor

		#region passing parameters

		/// <summary>
		/// Leaves the grid null, and every print format receives that grid.
		/// </summary>
		public void Set( CTicketData Ticket ) {
			m_Ticket = Ticket;
		}

		/// <summary>
		/// Use this overload so the print classes receive the grid's rows.
		/// </summary>
		public void Set( DataGridView DGV, CTicketData Ticket ) {
			m_Ticket = Ticket;
			m_Data = DGV;
		}

		/// <summary>
		/// c1 colours the form and C2 colours Cancel and Double; the Save button keeps its designer
		/// colour.
		/// </summary>
		public void SetColors( Color c1, Color C2 ) {
			BackColor = c1;
			buttonCancel.BackColor = C2;
			buttonPrint.BackColor = C2;
		}

		#endregion passing parameters

		#region action

		private void buttonPrint_Click( object sender, EventArgs e ) {
			PrintTicket();
		}

		/// <summary>
		/// Closes without printing or running the configured action.
		/// </summary>
		private void buttonCancel_Click( object sender, EventArgs e ) {
			DialogResult = DialogResult.Cancel;
            Close();
		}

		/// <summary>
		/// Prints then closes with OK, while the Double button prints without closing so another
		/// copy can follow.
		/// </summary>
		private void buttonSave_Click( object sender, EventArgs e ) {
			PrintTicket();
			DialogResult = DialogResult.OK;
            Close();
		}

		/// <summary>
		/// Apart from the gate below, the chosen count matters only in format 11 without A4, which
		/// passes the two-ticket flag on, and in the format 15 receipt path, which prints again.
		/// Formats 2, 3, 10 and 12 print once whatever count is chosen.
		/// </summary>
		private void PrintTicket() {
			// Printing and the follow-up action are skipped only when no count is chosen and
			// preview is off; with preview on, even "none" goes through.
			if( radioButtonOneTicket.Checked==false && radioButtonTwoTickets.Checked==false && checkBoxPreview.Checked==false ) return;

			// The connection is opened only around this one lookup and is closed before any
			// printing starts.
			m_GSM.Open();
			// The contact is passed only on the A4 invoice paths of formats 11 and 15.
			CContactGSM c=m_GSM.GetContactByTableAndCompanyName( "t_clients", m_Ticket.Client );
			m_GSM.Close();

			switch( CCashConfig.Print_Format ) 
			{
				case 2:
					CPrint5 p2 = new CPrint5();
					p2.Set( m_Data );
					p2.m_Total = DV( m_Ticket.Total, true );
					// Format 3 below takes no preview flag, so the preview choice does nothing
					// there.
					p2.PrintWithGraphics5( checkBoxPreview.Checked );
					break;
				case 3:
					CPrint6 p3 = new CPrint6();
					p3.Set( m_Data );
					p3.m_Total = DV( m_Ticket.Total, true );
					p3.PrintWithGraphics6();
					break;
				case 10:
					CPrintTicketA4 pa4 = new CPrintTicketA4();
					// Format 10 gets no contact and reads neither the no-price box nor the count.
					pa4.Set( m_Data, m_Ticket, checkBoxPreview.Checked, null, CCashConfig.Print_A4_Model, 1 );
					pa4.PrintFactureExcel();
					break;
				case 11:
					if( CCashConfig.Print_A4 ) {
						CPrintTicketA4 pa=new CPrintTicketA4();
						pa.Set( m_Data, m_Ticket, checkBoxPreview.Checked, c, CCashConfig.Print_A4_Model, 1 );
						pa.PrintFactureExcel();

						// A second pass with prices hidden, after the priced one, so this yields
						// two documents.
						if( checkBoxNoPrice.Checked ) {
							pa.m_NoPrice=true;
							pa.PrintFactureExcel();
						}
					}
					else
					{
						// Without A4, format 11 gives no-price to Set and the two-ticket choice to
						// the print call, and the preview choice is not used.
						CPrintRemi pr=new CPrintRemi();
						pr.Set( m_Data, m_Ticket, checkBoxNoPrice.Checked, false );
						pr.PrintTalvivik( radioButtonTwoTickets.Checked );
					}
					break;
				case 12:
					CPrintZenneno pg=new CPrintZenneno();
					pg.Set( m_Data, m_Ticket );
					pg.PrintZenneno( checkBoxPreview.Checked );
					break;
				case 15:
					// Format 15 needs both the configuration switch and the checkbox to print A4.
					if( CCashConfig.Print_A4 && checkBoxPrintA4.Checked ) {
						CPrintTicketA4 pa=new CPrintTicketA4();
						pa.Set( m_Data, m_Ticket, checkBoxPreview.Checked, c, CCashConfig.Print_A4_Model, 1 );
						pa.PrintFactureExcel();

						if( checkBoxNoPrice.Checked ) {
							pa.m_NoPrice=true;
							pa.PrintFactureExcel();
						}
					}
					else {
						// The number of copies adds up. With two tickets and no-price both chosen,
						// this path prints three times: two priced copies and then one without
						// prices.
						CPrint p1521 = new CPrint();
						p1521.Set( m_Data, m_Ticket );
						p1521.PrintWithGraphics2021( checkBoxPreview.Checked );
						if( radioButtonTwoTickets.Checked )
							p1521.PrintWithGraphics2021( checkBoxPreview.Checked );
						if( checkBoxNoPrice.Checked )
							p1521.PrintWithGraphics2021NoPrice( checkBoxPreview.Checked );
					}
					break;
				default:
					// The configured action below still runs after this message.
					MessageBox.Show( "Ce format d'impression n'est pas geré: " + CCashConfig.Print_Format.ToString() );
					break;
			}
			
			// action
			if( Tools.IsValidString( CCashConfig.Action ) ) {
				try {
					Tools.Launcher( CCashConfig.Action, true );					
				} catch {
					// A failing action only shows a message; the dialog still closes when called
					// from Save.
					MessageBox.Show( "L'action ne s'est pas executée correctement\r\n" + CCashConfig.Action );
				}
			}

			return;
		}

		#endregion action

		#region buttons

		/// <summary>
		/// The Double button is hidden as well as disabled, so it shows only while a count of 1 or
		/// 2 is selected.
		/// </summary>
		private void EnablePrintButton( bool enable ) {
			buttonPrint.Enabled = enable;
			buttonPrint.Visible = enable;
		}

		private void checkBoxPreview_CheckedChanged(object sender, EventArgs e)
		{
			Persistant2.Set( PREVIEW_FILE, checkBoxPreview.Checked.ToString() );
			return;
		}

		/// <summary>
		/// Like the other radio handlers, it writes its value even when it fires on being
		/// unchecked.
		/// </summary>
		private void radioButtonNoTicket_CheckedChanged(object sender, EventArgs e)
		{
			Persistant2.Set( TICKET_FILE, "0" );
			if( radioButtonNoTicket.Checked ) EnablePrintButton( false );
			else EnablePrintButton( true );
			return;
		}

		private void radioButtonOneTicket_CheckedChanged(object sender, EventArgs e)
		{
			// This also fires when the button is being unchecked, so the stored count is right
			// only if the newly checked button's handler writes last.
			Persistant2.Set( TICKET_FILE, "1" );
			if( radioButtonOneTicket.Checked ) EnablePrintButton( true );
			else EnablePrintButton( false );
			return;
		}

		private void radioButtonTwoTickets_CheckedChanged(object sender, EventArgs e)
		{
			Persistant2.Set( TICKET_FILE, "2" );
			if( radioButtonTwoTickets.Checked ) EnablePrintButton( true );
			else EnablePrintButton( false );
			return;
		}

		private void checkBoxNoPrice_CheckedChanged(object sender, EventArgs e)
		{
			// Changes the caller's ticket at once, even if the dialog is then cancelled.
			m_Ticket.NoPrice = checkBoxNoPrice.Checked;
			return;
		}

		/// <summary>
		/// Setting Checked below raises the matching CheckedChanged handlers. These write the same
		/// value back to the file and set whether the Double button shows.
		/// </summary>
		private void F_PrintTicket_Load(object sender, EventArgs e)
		{
			FendatraFile.CreateFileIfNotExists( TICKET_FILE, "" );
			FendatraFile.CreateFileIfNotExists( PREVIEW_FILE, "" );
			
			// For example, a stored 2 checks the two-ticket button, and that button's handler then
			// shows the Double button.
			int n = Persistant2.GetInt( TICKET_FILE );
			// Any other stored value leaves no count selected.
			switch( n ) {
				case 0: radioButtonNoTicket.Checked=true; break;
				case 1: radioButtonOneTicket.Checked=true; break;
				case 2: radioButtonTwoTickets.Checked=true; break;
			}

			checkBoxPreview.Checked = Persistant2.GetBool( PREVIEW_FILE );

			// The checkbox has effect only in format 15.
			if( CCashConfig.Print_Format!=15 && CCashConfig.Print_A4==false ) checkBoxPrintA4.Visible=false;

            // The radio texts "1" and "2", the Double button and the A4 checkbox keep their
            // designer texts.
            if( CCashConfig.French==false ) RenameTexts();
            return;
		}

        private void RenameTexts() {
            labelTicket.Text = "Receipt";
            radioButtonNoTicket.Text = "No";
            checkBoxPreview.Text = "Preview";
            checkBoxNoPrice.Text = "No Price";

            buttonCancel.Text = "No Receipt";
            buttonSave.Text = "Print";
        }

		#endregion buttons

		#region fields

        /// <summary>
        /// The preview file holds the bool's ToString text, and the ticket file holds "0", "1" or
        /// "2".
        /// </summary>
        private const string PREVIEW_FILE = "cash_preview.txt";
        private const string TICKET_FILE = "cash_tickets.txt";

		CTicketData m_Ticket = null;
		DataGridView m_Data = null;
		/// <summary>
		/// Created with the form and reused by each PrintTicket call.
		/// </summary>
		LibGSM m_GSM = new LibGSM();

		#endregion fields

		#region components

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox checkBoxPreview;
		private System.Windows.Forms.CheckBox checkBoxNoPrice;
		private System.Windows.Forms.Label labelTicket;
		private System.Windows.Forms.RadioButton radioButtonTwoTickets;
		private System.Windows.Forms.RadioButton radioButtonOneTicket;
		private System.Windows.Forms.RadioButton radioButtonNoTicket;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonCancel;
		private CheckBox checkBoxPrintA4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) {
				components.Dispose();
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
            this.checkBoxPreview = new System.Windows.Forms.CheckBox();
            this.checkBoxNoPrice = new System.Windows.Forms.CheckBox();
            this.labelTicket = new System.Windows.Forms.Label();
            this.radioButtonTwoTickets = new System.Windows.Forms.RadioButton();
            this.radioButtonOneTicket = new System.Windows.Forms.RadioButton();
            this.radioButtonNoTicket = new System.Windows.Forms.RadioButton();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxPrintA4 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxPreview
            // 
            this.checkBoxPreview.AutoSize = true;
            this.checkBoxPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPreview.Location = new System.Drawing.Point(229, 66);
            this.checkBoxPreview.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.checkBoxPreview.Name = "checkBoxPreview";
            this.checkBoxPreview.Size = new System.Drawing.Size(97, 29);
            this.checkBoxPreview.TabIndex = 157;
            this.checkBoxPreview.Text = "Aperçu";
            this.checkBoxPreview.UseVisualStyleBackColor = true;
            this.checkBoxPreview.CheckedChanged += new System.EventHandler(this.checkBoxPreview_CheckedChanged);
            // 
            // checkBoxNoPrice
            // 
            this.checkBoxNoPrice.AutoSize = true;
            this.checkBoxNoPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxNoPrice.Location = new System.Drawing.Point(229, 102);
            this.checkBoxNoPrice.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.checkBoxNoPrice.Name = "checkBoxNoPrice";
            this.checkBoxNoPrice.Size = new System.Drawing.Size(146, 29);
            this.checkBoxNoPrice.TabIndex = 156;
            this.checkBoxNoPrice.Text = "Sans les prix";
            this.checkBoxNoPrice.UseVisualStyleBackColor = true;
            this.checkBoxNoPrice.CheckedChanged += new System.EventHandler(this.checkBoxNoPrice_CheckedChanged);
            // 
            // labelTicket
            // 
            this.labelTicket.AutoSize = true;
            this.labelTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTicket.Location = new System.Drawing.Point(55, 26);
            this.labelTicket.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTicket.Name = "labelTicket";
            this.labelTicket.Size = new System.Drawing.Size(102, 31);
            this.labelTicket.TabIndex = 149;
            this.labelTicket.Text = "Tickets";
            // 
            // radioButtonTwoTickets
            // 
            this.radioButtonTwoTickets.AutoSize = true;
            this.radioButtonTwoTickets.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTwoTickets.Location = new System.Drawing.Point(73, 124);
            this.radioButtonTwoTickets.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.radioButtonTwoTickets.Name = "radioButtonTwoTickets";
            this.radioButtonTwoTickets.Size = new System.Drawing.Size(44, 29);
            this.radioButtonTwoTickets.TabIndex = 148;
            this.radioButtonTwoTickets.TabStop = true;
            this.radioButtonTwoTickets.Text = "2";
            this.radioButtonTwoTickets.UseVisualStyleBackColor = true;
            this.radioButtonTwoTickets.CheckedChanged += new System.EventHandler(this.radioButtonTwoTickets_CheckedChanged);
            // 
            // radioButtonOneTicket
            // 
            this.radioButtonOneTicket.AutoSize = true;
            this.radioButtonOneTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOneTicket.Location = new System.Drawing.Point(73, 98);
            this.radioButtonOneTicket.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.radioButtonOneTicket.Name = "radioButtonOneTicket";
            this.radioButtonOneTicket.Size = new System.Drawing.Size(44, 29);
            this.radioButtonOneTicket.TabIndex = 147;
            this.radioButtonOneTicket.TabStop = true;
            this.radioButtonOneTicket.Text = "1";
            this.radioButtonOneTicket.UseVisualStyleBackColor = true;
            this.radioButtonOneTicket.CheckedChanged += new System.EventHandler(this.radioButtonOneTicket_CheckedChanged);
            // 
            // radioButtonNoTicket
            // 
            this.radioButtonNoTicket.AutoSize = true;
            this.radioButtonNoTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNoTicket.Location = new System.Drawing.Point(73, 68);
            this.radioButtonNoTicket.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.radioButtonNoTicket.Name = "radioButtonNoTicket";
            this.radioButtonNoTicket.Size = new System.Drawing.Size(69, 29);
            this.radioButtonNoTicket.TabIndex = 146;
            this.radioButtonNoTicket.TabStop = true;
            this.radioButtonNoTicket.Text = "Non";
            this.radioButtonNoTicket.UseVisualStyleBackColor = true;
            this.radioButtonNoTicket.CheckedChanged += new System.EventHandler(this.radioButtonNoTicket_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(419, 186);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(226, 71);
            this.buttonSave.TabIndex = 131;
            this.buttonSave.Text = "Imprimer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrint.Location = new System.Drawing.Point(419, 106);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(226, 71);
            this.buttonPrint.TabIndex = 130;
            this.buttonPrint.Text = "Double";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Visible = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(419, 26);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(226, 71);
            this.buttonCancel.TabIndex = 129;
            this.buttonCancel.Text = "Sans ticket";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxPrintA4
            // 
            this.checkBoxPrintA4.AutoSize = true;
            this.checkBoxPrintA4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPrintA4.Location = new System.Drawing.Point(229, 139);
            this.checkBoxPrintA4.Margin = new System.Windows.Forms.Padding(5);
            this.checkBoxPrintA4.Name = "checkBoxPrintA4";
            this.checkBoxPrintA4.Size = new System.Drawing.Size(125, 29);
            this.checkBoxPrintA4.TabIndex = 158;
            this.checkBoxPrintA4.Text = "Format A4";
            this.checkBoxPrintA4.UseVisualStyleBackColor = true;
            // 
            // F_PrintTicket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 283);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxPrintA4);
            this.Controls.Add(this.checkBoxPreview);
            this.Controls.Add(this.checkBoxNoPrice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelTicket);
            this.Controls.Add(this.radioButtonTwoTickets);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.radioButtonOneTicket);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.radioButtonNoTicket);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "F_PrintTicket";
            this.Text = "FormPrintTicket";
            this.Load += new System.EventHandler(this.F_PrintTicket_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#endregion components
	}
}
