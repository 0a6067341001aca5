/*
 * Authenticates a user against sections of a settings file read through CSession, then exposes
 * that user's rights as a bit mask. A caller sets texts, colours and the file name, runs ShowLogin
 * to fill m_User, m_Pass and m_Change from the dialog, then CheckPassword to verify them.
 * GetRights must run before Enabled, because Enabled only reads the m_Rights value that GetRights
 * last stored. All methods share one m_Session, and each Open call reloads it from the file named.
 */
using System;
using System.IO;
using System.Drawing;
namespace TelneRo
{
	public class CManager
    {
		CSession m_Session = new CSession();
		string m_User = null;
		uint m_Rights = 0;
		string m_File = ".\\Common.dll";
		string m_Pass = "";
		/// <summary>
		/// Set from the dialog's change checkbox; when true, CheckPassword opens the
		/// password-change dialog after a successful match.
		/// </summary>
		bool m_Change = false;
		public string ErrorMsg = "";
		string m_title = null;
		string m_usr = null;
		string m_mp = null;
		string m_chg = null;
		string m_abd = null;
		bool m_EnableChange = true;
		string m_Display = "Display";
		string m_s1 = "";
		string m_s2 = "";
		string m_s3 = "";
		string m_languageFile = null;
		/// <summary>
		/// Section read by GetRights; SetFromSoda switches it to RightsSODA for all later calls.
		/// </summary>
		string m_RightsSection = "Rights";

		Color m_Color1 = Color.Black;
		Color m_Color2 = Color.Black;
		
		public CManager()
		{
		}
		public string[] GetUserList()
		{
			return m_Session.GetSectionKeys("PassWords");
		}
		public void SetEnglish(bool e)
		{
		}
		public void EnableChange(bool enab)
		{
			m_EnableChange = enab;
		}
		//------------------------------------------------------------------
		public void SetColors(Color col1, Color col2)
		{
			// Equal colours are ignored and the previous pair is kept.
			if (col1 == col2) return;

			m_Color1 = col1;
			m_Color2 = col2;
		}
		//--------------------------------------------------------
		//		GetLanguage
		//--------------------------------------------------------
		string GetLanguage()
		{
			return m_languageFile;
		}
		//--------------------------------------------------------
		//		Set : initialisation des textes
		//--------------------------------------------------------
		public void Set(string title, string usr, string mp, string chg, string abd, string Dsp = "Afficher")
		{
			m_title = title;
			m_usr = usr;
			m_mp = mp;
			m_chg = chg;
			m_abd = abd;
			m_Display = Dsp;
		}
		//--------------------------------------------------------
		//		SetChanging
		//--------------------------------------------------------
		public void SetChanging(string s1, string s2, string s3)
		{
			m_s1 = s1;
			m_s2 = s2;
			m_s3 = s3;
		}
		//--------------------------------------------------------
		//		Open
		//--------------------------------------------------------
		public int Open()
		{
			return m_Session.Open(m_File);
		}
		//--------------------------------------------------------
		//		SetUser
		//--------------------------------------------------------
		public void SetUser(string Usr)
		{
			m_User = Usr;
			// Assigning a user or password directly clears the change request, so a later
			// CheckPassword does not open the change dialog.
			m_Change = false;
		}
		//--------------------------------------------------------
		//		SetPassword
		//--------------------------------------------------------
		public void SetPassword(string Pass)
		{
			m_Pass = Pass;
			m_Change = false;
		}
		//--------------------------------------------------------
		//		ShowLogin
		//--------------------------------------------------------
		public int ShowLogin()
		{
			int k;
			ManagerForm1 frm = new ManagerForm1();
			frm.SetColors(m_Color1, m_Color2);
			if (m_EnableChange == false)
				frm.checkBoxChange.Visible = false;
			frm.Location = new Point(300, 300);
			if (m_title != null) {
				frm.Set(m_title, m_usr, m_mp, m_chg, m_abd, m_Display);
			}
			// Loads the password file before the user list is filled; an Open result of 2 makes a
			// default file with a single ADMIN entry and its fixed rights value, which is then
			// reopened.
			k = m_Session.Open(m_File);

			if( k == 2)  {
				string s = "[PASSWORDS]\r\n" + "ADMIN=admin\r\n" + "[RIGHTS]\r\n" + "ADMIN=16777215\r\n";
				Persistant.Set(m_File, s);
				k = m_Session.Open(m_File);
			}
			frm.SetUserList(GetUserList());
			System.Windows.Forms.DialogResult result = frm.ShowDialog();
			frm.Dispose();
			// The form's fields stay readable after Dispose because they are plain fields. If the
			// typed password is exactly login=0 and matches the chosen user's stored password,
			// DIVERS/LOGIN in GSM.ini is set to 0 and saved, and 0 is returned without storing the
			// user.
			if( frm.password == "login=0" && frm.password.Equals(m_Session.GetValue("PassWords", frm.m_user)))	{
				k = m_Session.Open("GSM.ini");
				k = k + m_Session.Set("DIVERS", "LOGIN", 0);
				k = k + m_Session.Save();
				System.Windows.Forms.MessageBox.Show("Option LOGIN desactivée: " + k);
				return 0;
			}
			else if( result != System.Windows.Forms.DialogResult.OK) {
				return 1;
			}
			else {
				m_User = frm.m_user;
				m_Pass = frm.password;
				m_Change = frm.m_Change;
			}
			return 0;
		}
		//--------------------------------------------------------
		//		SetFileName
		//--------------------------------------------------------
		public void SetFileName(string str)
		{
			m_File = str;
		}
		//--------------------------------------------------------
		//		ChangePassword
		//--------------------------------------------------------
		void ChangePassword()
		{
			ManagerForm1 frm = new ManagerForm1();
			frm.SetColors(m_Color1, m_Color2);
			frm.Location = new Point(300, 300);
			// Change prefills the user and clears the password box; the new password is saved only
			// when the dialog closes with OK.
			frm.Change(m_User, m_Pass, m_s3);
			frm.Set(m_title, m_User, m_mp, m_chg, m_abd, m_Display);
			System.Windows.Forms.DialogResult result = frm.ShowDialog();
			frm.Dispose();
			if (result != System.Windows.Forms.DialogResult.OK)
				return;
			m_Pass = frm.password;
			m_Session.Set("PassWords", m_User, m_Pass);
			m_Session.Save();
		}
		//--------------------------------------------------------
		//		CheckPassword
		//--------------------------------------------------------
		public bool CheckPassword()
		{
			// Reopens the file so the comparison uses its current contents; any nonzero Open
			// result fails the check.
			if (m_Session.Open(m_File) != 0)
				return false;
			m_Rights = 0;
			if( m_Pass == null) return false;
			string sval = m_Session.GetValue("PassWords", m_User);
			if( !m_Pass.Equals(sval) )
				return false;
			// The change dialog runs only after the old password matched; the flag is cleared even
			// if that dialog is cancelled.
			if( m_Change )	{
				ChangePassword();
				m_Change = false;
			}
			// The previous name is kept so messages.txt is overwritten and texts reset only when
			// the user's LANGUAGE entry differs from the last one loaded; a missing file shows a
			// message and leaves messages.txt as it was.
			string language = m_languageFile;
			m_languageFile = m_Session.GetValue("LANGUAGE", m_User);
			if( m_languageFile != null) {
				CLog.Trace("LANGUAGE FILE for " + m_User + " is " + m_languageFile);
				if (m_languageFile != language) {
					if( !File.Exists(m_languageFile) )	Local.MsgBox("Le fichier n'existe pas", 89, m_languageFile);
					else {
						File.Copy(m_languageFile, "messages.txt", true);
						FendatraText.ResetTexts();
					}
				}
			}
			return true;
		}
		//--------------------------------------------------------
		//		GetRights : modifie et recupere les droits d'un autre utilisateur
		//--------------------------------------------------------
		public uint GetRights(string user)
		{
			// Overwrites the current user, so later GetUser, CheckPassword and ChangePassword
			// calls act on this user.
			m_User = user;
			return GetRights();
		}
		//--------------------------------------------------------
		//		GetUser
		//--------------------------------------------------------
		public string GetUser()
		{
			return m_User;
		}
		//--------------------------------------------------------
		//		GetPassword
		//--------------------------------------------------------
		public string GetPassword()
		{
			return m_Pass;
		}
		//--------------------------------------------------------
		//		GetRights
		//--------------------------------------------------------
		public uint GetRights()
		{
			string sval = m_Session.GetValue(m_RightsSection, m_User);
			// Convert.ToUInt32 returns 0 for a null string, so a user without a rights entry gets
			// no rights; non-numeric text throws FormatException.
			m_Rights = Convert.ToUInt32(sval);
			return m_Rights;
		}
		//--------------------------------------------------------
		//		SetFromSoda : les droits du module SODA sont lus dans [RightsSODA]
		//--------------------------------------------------------
		public void SetFromSoda()
		{
			m_RightsSection = "RightsSODA";
		}
		//--------------------------------------------------------
		//		Enabled
		//--------------------------------------------------------
		public bool Enabled(int Num)
		{
			// Num selects one bit: Num 3 gives mask 8, and rights 12 (binary 1100) returns true.
			// The int shift uses only the low five bits of Num, so Num 32 tests bit 0 again.
			uint mask = (uint)(1 << Num);
			if((mask & m_Rights) != 0)
				return true;
			return false;
		}
		//--------------------------------------------------------
		//		Settings
		//--------------------------------------------------------
		public void Settings(System.Collections.Generic.List<string> Lst)
		{			
			UserManagementForm frm = new UserManagementForm();
			
			frm.SetPassFile(m_File);			
			frm.SetLabels(Lst);
			frm.SetColors(m_Color1, m_Color2);
			
			frm.ShowDialog();		
		}
	}
}
