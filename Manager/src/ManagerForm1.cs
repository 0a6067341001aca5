/*
 * Login dialog that collects a user name, password and change-password flag into public fields its
 * caller reads after ShowDialog. The last user name and the show-password choice are restored from
 * small files through Persistant2 and stored again on closing and on toggle. When FendatraRFID.exe
 * exists, the constructor starts it hidden and opens or creates a private message queue, and an
 * Application.Idle handler copies each received string into the password box; Dispose detaches
 * that handler, releases the queue and ends the process.
 */
using System;
using System.Diagnostics;
using System.Messaging;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
namespace TelneRo
{
	public class ManagerForm1 : Form
	{
		public bool m_Change = false;
		public MessageQueue mq;
		/// <summary>
		/// Static, so the helper process is shared by every instance and any instance's Dispose
		/// ends it.
		/// </summary>
		public static System.Diagnostics.Process p;
		public string m_user;
		public string password;
		private string m_s1 = "";
		private string m_s2 = "";
		private string m_s3 = "";
		/// <summary>
		/// True once the helper process started; SaveAndQuit then reports admin/admin whatever was
		/// typed.
		/// </summary>
		private bool m_RFIDOK = false;

		private Label label1;
		private TextBox textBoxPassword;
		private Button button1;
		private Label labelPass;
		private Label labelUser;
		private Button buttonCancel;
		public CheckBox checkBoxChange;
		private ComboBox comboBoxUser;
		private CheckBox checkBoxShow;
		private System.ComponentModel.IContainer components = null;

		public ManagerForm1()
		{
			InitializeComponent();
			RFID_Init();
			// The box sets no PasswordChar; visibility is handled through this colour, which
			// checkBoxShow switches to black.
			textBoxPassword.ForeColor = Color.White;
		}

		public void SetColors(Color col1, Color col2)
		{
			FendatraDesign.ChangeAppearance(this, col1, col2);
		}
		public void SetUserList(string[] lst)
		{
			foreach( string s in lst)	{
				// Stops at the first entry rejected by Tools.IsValidString2; later entries are not
				// added even if valid.
				if (Tools.IsValidString2(s) == false)
					break;
				comboBoxUser.Items.Add(s);
			}
		}
		public void Change(string user, string pass, string newpass)
		{
			comboBoxUser.Text = user;
			textBoxPassword.Text = "";
			// With the checkbox hidden and unchecked, m_Change stays false when the change dialog
			// closes.
			checkBoxChange.Visible = false;
		}

		void SaveAndQuit()	{
			m_user = comboBoxUser.Text;
			password = textBoxPassword.Text;
			m_Change = checkBoxChange.Checked;
			if (m_RFIDOK)	{
				m_user = "admin";
				password = "admin";
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Holding Control while pressing OK asks to overwrite common.dll with the default
			// ADMIN sections instead of closing; the dialog stays open either way.
			if ((ModifierKeys & Keys.Control) == Keys.Control)	{
				bool v = Local.MyQuestion(this, "Reset to ADMIN password ?", false);
				if (v == false)	
					return;
				string s = "[PASSWORDS]\r\n" + "ADMIN = admin\r\n" + "[RIGHTS]\r\n" + "ADMIN = 16777215\r\n";
				FendatraFile.StringToFile(s, "common.dll");
			} else SaveAndQuit();
		}

		void RFID_Init()	{
			if (!File.Exists("FendatraRFID.exe"))	{
				return;
			}
			MessageBox.Show("RFID");
			Application.Idle += new EventHandler(Application_Idle);
			try	{
				if (MessageQueue.Exists(".\\Private$\\fendatraRFID"))	{
					mq = new MessageQueue(".\\Private$\\fendatraRFID");
				} else {
					mq = MessageQueue.Create(".\\Private$\\fendatraRFID");
				}
				p = new Process();
				p.StartInfo = new System.Diagnostics.ProcessStartInfo("FendatraRFID.exe");
				p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				p.Start();
				m_RFIDOK = true;
			}
			catch	{
				m_RFIDOK = false;
			}
		}

		string RFID_Read()
		{
			System.Messaging.Message msg;
			string retour;
			try	{
				// TimeSpan.Zero makes Receive throw at once when no message waits; that and a null
				// queue both end in the catch and yield null.
				msg = mq.Receive(TimeSpan.Zero);
				msg.Formatter = new System.Messaging.XmlMessageFormatter(new String[] {"System.String,mscorlib"});
				retour = msg.Body.ToString();
			}
			catch	{
				retour = null;
			}
			return retour;
		}
		
		public void Application_Idle(Object sender, EventArgs e)
		{
			string s = RFID_Read();
			if (s != null)	{
				textBoxPassword.Text = s;
			}
		}
		
		void ManagerForm1_Load(object sender, EventArgs e)
		{
			this.ActiveControl = comboBoxUser;
			comboBoxUser.Focus();
			// Prefills the user saved by FormClosing; m_user is overwritten again by SaveAndQuit
			// or Cancel.
			m_user = Persistant2.Get("DernierUtilisateur.txt");
			comboBoxUser.Text = m_user;
			checkBoxShow.Checked = Persistant2.GetBool("Password.txt");
			ToolTip toolTip = FendatraDesign.MyToolTip() ;
			toolTip.SetToolTip(button1, Local.Text("Valider la saisie", "Save settings"));
			toolTip.SetToolTip(buttonCancel, Local.Text("Travailler avec les droits minimums", "Start with minimum rights"));
			toolTip.SetToolTip(comboBoxUser, Local.Text("Nom d'utilisateur", "User name"));
			toolTip.SetToolTip(textBoxPassword, Local.Text("Mot de passe", "Password"));
		}
		
		void ManagerForm1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, including Cancel, so the typed name is remembered even when
			// login is abandoned.
			Persistant2.Set("DernierUtilisateur.txt", comboBoxUser.Text);
		}
		
		//buttonCancel_Click
		void buttonCancel_Click(object sender, System.EventArgs e)
		{
			m_user = "";
			password = "";
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		public void Set(string title, string usr, string mp, string chg, string abd)
		{
			Text = title;
			labelUser.Text = usr;
			labelPass.Text = mp;
			checkBoxChange.Text = chg;
			buttonCancel.Text = abd;
		}
		public void SetChanging(string s1, string s2, string s3)
		{
			m_s1 = s1;
			m_s2 = s2;
			m_s3 = s3;
		}
		public void Set(string title, string usr, string mp,string chg, string abd, string display)
		{
			Text = title;
			labelUser.Text = usr;
			labelPass.Text = mp;
			checkBoxChange.Text = chg;
			buttonCancel.Text = abd;
			checkBoxShow.Text = display;
			// When both the title and change text are invalid, every label falls back to built-in
			// texts chosen by Local.Text.
			if (Tools.IsValidString(title) == false && Tools.IsValidString(chg) == false)	{
				Text = "Login";
				labelUser.Text = Local.Text("Utilisateur", "User");
				labelPass.Text = Local.Text("Mot de passe", "Password");
				checkBoxChange.Text = Local.Text("Changer le mot de passe", "Change password");
				buttonCancel.Text = Local.Text("Quitter", "Exit");
				checkBoxShow.Text = Local.Text("Afficher", "Show");
			}
		}

		void textBox2_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the password box accepts like OK, without the Control reset check.
			if (e.KeyChar == '\r')	{
				SaveAndQuit();
			}
		}

		void checkBoxShow_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxShow.Checked)	{
				textBoxPassword.ForeColor = Color.Black;
			} else	{
				textBoxPassword.ForeColor = Color.White;
			}
			Persistant2.SetBool("Password.txt", checkBoxShow.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)	{
				components.Dispose();
			}
			if (disposing)	{
				// A new delegate for the same method removes the one added in RFID_Init.
				Application.Idle -= new EventHandler(Application_Idle);
				if (mq != null)	{
					mq.Dispose();
					mq = null;
				}
				if (p != null)	{
					// Kill may throw if the process ended meanwhile; the exception is ignored so
					// disposal continues.
					try	{
						if (!p.HasExited)
							p.Kill();
					}
					catch	{
					}
					p.Dispose();
					p = null;
				}
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBoxPassword = new TextBox();
			this.button1 = new Button();
			this.labelPass = new Label();
			this.labelUser = new Label();
			this.buttonCancel = new Button();
			this.checkBoxChange = new CheckBox();
			this.comboBoxUser = new ComboBox();
			this.checkBoxShow = new CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(-120, 99);
			this.label1.Margin = new Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(74, 19);
			this.label1.TabIndex = 13;
			this.label1.Text = "Utilisateur";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new Point(192, 53);
			this.textBoxPassword.Margin = new Padding(5);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new Size(304, 24);
			this.textBoxPassword.TabIndex = 2;
			this.textBoxPassword.KeyPress += new KeyPressEventHandler(this.textBox2_KeyPress);
			// 
			// button1
			// 
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = FlatStyle.Flat;
			this.button1.Location = new Point(347, 174);
			this.button1.Margin = new Padding(5);
			this.button1.Name = "button1";
			this.button1.Size = new Size(159, 56);
			this.button1.TabIndex = 3;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.buttonOK_Click);
			// 
			// labelPass
			// 
			this.labelPass.AutoSize = true;
			this.labelPass.Location = new Point(17, 56);
			this.labelPass.Margin = new Padding(5, 0, 5, 0);
			this.labelPass.Name = "labelPass";
			this.labelPass.Size = new Size(102, 19);
			this.labelPass.TabIndex = 16;
			this.labelPass.Text = "Mot de passe";
			// 
			// labelUser
			// 
			this.labelUser.AutoSize = true;
			this.labelUser.Location = new Point(17, 8);
			this.labelUser.Margin = new Padding(5, 0, 5, 0);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new Size(74, 19);
			this.labelUser.TabIndex = 15;
			this.labelUser.Text = "Utilisateur";
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatAppearance.BorderSize = 0;
			this.buttonCancel.FlatStyle = FlatStyle.Flat;
			this.buttonCancel.Location = new Point(151, 174);
			this.buttonCancel.Margin = new Padding(5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(174, 56);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Abandonner";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxChange
			// 
			this.checkBoxChange.AutoSize = true;
			this.checkBoxChange.Location = new Point(22, 136);
			this.checkBoxChange.Name = "checkBoxChange";
			this.checkBoxChange.Size = new Size(209, 23);
			this.checkBoxChange.TabIndex = 4;
			this.checkBoxChange.Text = "Changer de mot de passe";
			this.checkBoxChange.UseVisualStyleBackColor = true;
			// 
			// comboBoxUser
			// 
			this.comboBoxUser.FormattingEnabled = true;
			this.comboBoxUser.Location = new Point(192, 11);
			this.comboBoxUser.Name = "comboBoxUser";
			this.comboBoxUser.Size = new Size(304, 25);
			this.comboBoxUser.TabIndex = 1;
			// 
			// checkBoxShow
			// 
			this.checkBoxShow.AutoSize = true;
			this.checkBoxShow.Location = new Point(22, 94);
			this.checkBoxShow.Name = "checkBoxShow";
			this.checkBoxShow.Size = new Size(79, 23);
			this.checkBoxShow.TabIndex = 17;
			this.checkBoxShow.Text = "Afficher";
			this.checkBoxShow.UseVisualStyleBackColor = true;
			this.checkBoxShow.CheckedChanged += new EventHandler(this.checkBoxShow_CheckedChanged);
			// 
			// ManagerForm1
			// 
			this.AutoScaleDimensions = new SizeF(8F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(520, 243);
			this.ControlBox = false;
			this.Controls.Add(this.checkBoxShow);
			this.Controls.Add(this.comboBoxUser);
			this.Controls.Add(this.checkBoxChange);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelPass);
			this.Controls.Add(this.labelUser);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.button1);
			this.Font = new Font("Century Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(4);
			this.Name = "ManagerForm1";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Saisie des identifiants";
			this.FormClosing += new FormClosingEventHandler(this.ManagerForm1_FormClosing);
			this.Load += new EventHandler(this.ManagerForm1_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
