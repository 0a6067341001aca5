/*
 * Dialog that composes a message to one user and stores it in table t_messages. Load fills the
 * receiver list from the user manager when CConfig.Login is set, otherwise from the distinct user
 * names in t_journal. The send button checks that both fields are filled before it opens the
 * database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TelneRo;

namespace IxroZa
{
	public class F_NewMessage : F_Mother
	{
		private System.Windows.Forms.ComboBox comboBoxReceiver;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RichTextBox textBoxMessages;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonSendMessage;
		private System.Windows.Forms.Button button1;
		private LibGSM m_GSM = new LibGSM();
		private CSession m_Session = new CSession();
		private System.ComponentModel.IContainer components = null;

		public F_NewMessage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void buttonSendMessage_Click(object sender, System.EventArgs e)
		{
			if (comboBoxReceiver.Text == "")
			{
				MessageBox.Show("Vous devez choisir un destinataire !");
				return;
			}

			if (textBoxMessages.Text == "")
			{
				MessageBox.Show("Vous devez saisir du texte !");				
				return;
			}

			m_GSM.Open(null);

			CFendatraMessage Messages = new CFendatraMessage();
			Messages.Set(CConfig.LoginUser, comboBoxReceiver.Text, textBoxMessages.Text);
			// The connection is closed before the result is checked. A nonzero result is reported
			// through m_GSM.Error and sets the dialog result to Abort; success sets OK and closes
			// the form.
			int Result = m_GSM.InsertMessages("t_messages", Messages);
			m_GSM.Close();

			if (Result != 0)
			{
				m_GSM.Error();
				this.DialogResult = DialogResult.Abort;
				return;
			}

			MessageBox.Show("Message envoyé !");
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void NewMessageForm_Load(object sender, System.EventArgs e)
		{
			// either we have a login and the mmidiware
			if (CConfig.Login) 
			{
				CManager Manager = new CManager();
				Manager.Open();
				string[] Users = Manager.GetUserList();
				if (Users.Length == 0)
				{
					MessageBox.Show("Aucun utilisateur présent !");
				}
				else
				{
					foreach(string User in Users)
					{
						// A null entry ends the list, so only users before the first null are
						// offered.
						if (User == null) break;
						comboBoxReceiver.Items.Add(User);
					}
				}
			}
			else // or we get the users from the history
			{
				m_GSM.Open(null);
				m_GSM.FillComboBox2(comboBoxReceiver, "SELECT DISTINCT Utilisateur FROM t_journal", true);
				m_GSM.Close();
			}

			SetText();
			CConfig.ChangeAppearance(this);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		public void SetText()
		{
			// Only the receiver label and the two buttons are translated; the message label and
			// the caption keep their French designer text.
			if (!Local.French())
			{
				label1.Text = "Receiver :";
				buttonSendMessage.Text = "Send";
				button1.Text = "Quit";
			}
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
		private void InitializeComponent()
		{
			this.comboBoxReceiver = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMessages = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonSendMessage = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxReceiver
			// 
			this.comboBoxReceiver.FormattingEnabled = true;
			this.comboBoxReceiver.Location = new System.Drawing.Point(157, 9);
			this.comboBoxReceiver.Name = "comboBoxReceiver";
			this.comboBoxReceiver.Size = new System.Drawing.Size(267, 25);
			this.comboBoxReceiver.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 17);
			this.label1.TabIndex = 1;
			this.label1.Text = "Destinataire :";
			// 
			// textBoxMessages
			// 
			this.textBoxMessages.Location = new System.Drawing.Point(157, 75);
			this.textBoxMessages.Name = "textBoxMessages";
			this.textBoxMessages.Size = new System.Drawing.Size(532, 393);
			this.textBoxMessages.TabIndex = 2;
			this.textBoxMessages.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(32, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 17);
			this.label2.TabIndex = 3;
			this.label2.Text = "Message :";
			// 
			// buttonSendMessage
			// 
			this.buttonSendMessage.Location = new System.Drawing.Point(724, 349);
			this.buttonSendMessage.Name = "buttonSendMessage";
			this.buttonSendMessage.Size = new System.Drawing.Size(140, 49);
			this.buttonSendMessage.TabIndex = 4;
			this.buttonSendMessage.Text = "Envoyer";
			this.buttonSendMessage.UseVisualStyleBackColor = true;
			this.buttonSendMessage.Click += new System.EventHandler(this.buttonSendMessage_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(724, 417);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(140, 51);
			this.button1.TabIndex = 5;
			this.button1.Text = "Quitter";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// NewMessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(912, 504);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonSendMessage);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxMessages);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxReceiver);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.Name = "NewMessageForm";
			this.Text = "Nouveau message";
			this.Load += new System.EventHandler(this.NewMessageForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
