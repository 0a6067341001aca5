using System;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Language of the user interface: 0 = French (default), 1 = the language of .\messages.txt.
	/// Texts are given in French and in English, or in French and a message number of messages.txt
	/// (FendatraText).
	/// </summary>
	public static class Local
	{
		/// <summary>
		/// SetLocal values of the v4 main window: ENGLISH (0) at start, FRENCH (1) when messages.txt
		/// is there, i.e. the same 0 and 1 as LOC.
		/// </summary>
		public enum Language { ENGLISH, FRENCH }
		public enum LOC { FR, EN }
		public enum Caption { ExistenceCheck, WriteError }
		public enum BtnSet { febOk }
		public enum GSM {
			MESSAGE_584 = 584,
			USER = 285, PASSWORD = 286, CANCEL = 287, CHANGE = 288, LOGIN = 273, ERROR = 284,
			NEW = 344, REPEAT = 345, BAD = 346, AIDER = 411,
			PRODUITS = 3, TT_PRODUITS = 6, FOURNISSEURS = 312, TT_FOURNISSEURS = 7, JOURNAL = 2,
			INVENTAIRE = 348, TT_INVENTAIRE = 8, OUTILS = 5, TT_OUTILS = 10, EMPLACEMENTS = 484, TT_EMPLACEMENTS = 620,
			CLIENTS = 340, TT_CLIENTS = 341, ETIQUETTES = 350, TT_ETIQUETTES = 351, AFFAIRES = 360, TT_AFFAIRES = 361,
			LOCATIONS = 426, PANIERS = 537, TT_PANIERS = 538, GRAPHIQUE = 590, TT_GRAPHIQUE = 598,
			COMMANDES = 600, TT_COMMANDES = 601, WOOCOMMERCE = 612, TT_WOOCOMMERCE = 613, COMPOSITIONS = 617, TT_COMPOSITIONS = 618
		}

		static int m_Local = 0;

		#region Language
		public static void SetLocal(int loc) { m_Local = loc; }
		public static LOC GetLocal() { return (LOC)m_Local; }
		public static bool IsFrench() { return m_Local == 0; }
		public static bool French() { return IsFrench(); }
		#endregion

		#region Texts
		public static string Text(int Num) { return FendatraText.Get(Num); }
		public static string Text(string fr, int Num) { return IsFrench() ? fr : FendatraText.Get(Num); }
		/// <summary>
		/// An empty English text falls back to the French one.
		/// </summary>
		public static string Text(string fr, string en) { return IsFrench() || String.IsNullOrEmpty(en) ? fr : en; }
		public static string Msg(string fr, string en, string arg = null) { return Text(fr, en) + arg; }
		public static string Msg(string fr, int Num, string arg = null) { return Text(fr, Num) + arg; }
		public static string Msg2(string fr, string en) { return Text(fr, en); }
		#endregion

		#region Message boxes
		static string Detail(string txt, string detail) { return detail == null ? txt : txt + "\r\n" + detail; }
		public static void MsgBox(string txt) { MessageBox.Show(txt); }
		public static void MsgBox(string fr, string en, string detail = null) { MessageBox.Show(Detail(Text(fr, en), detail)); }
		public static void MsgBox(string fr, int Num, string detail = null) { MessageBox.Show(Detail(Text(fr, Num), detail)); }
		/// <summary>
		/// Older form: the enum value (Caption, BtnSet) names the caption.
		/// </summary>
		public static void MsgBox(string txt, Enum caption, string detail = null) { MessageBox.Show(Detail(txt, detail), caption.ToString()); }
		#endregion

		#region Questions
		public static bool MyQuestion(IWin32Window owner, string txt, bool def = true) {
			MessageBoxDefaultButton b = def ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
			return MessageBox.Show(owner, txt, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, b) == DialogResult.Yes;
		}
		public static bool MyQuestion(IWin32Window owner, string fr, string en, bool def = true) { return MyQuestion(owner, Text(fr, en), def); }
		public static bool MyQuestion2(IWin32Window owner, string fr, string en) { return MyQuestion(owner, fr, en); }
		public static DialogResult MyQuestionCancel(IWin32Window owner, string txt) {
			return MessageBox.Show(owner, txt, "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
		#endregion

		/// <summary>
		/// Transient notice over the owner, closed after two seconds without waiting for the user.
		/// </summary>
		public static void Popup(Control owner, string fr, string en = null, string title = null) {
			Form f = new Form();
			f.FormBorderStyle = FormBorderStyle.None;
			f.StartPosition = FormStartPosition.CenterScreen;
			f.ShowInTaskbar = false;
			f.TopMost = true;
			Label l = new Label();
			l.Text = Detail(en == null ? fr : Text(fr, en), String.IsNullOrEmpty(title) ? null : title);
			l.AutoSize = true;
			l.Padding = new Padding(20);
			f.Controls.Add(l);
			f.AutoSize = true;
			f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Timer t = new Timer();
			t.Interval = 2000;
			t.Tick += (s, e) => { t.Stop(); t.Dispose(); f.Close(); };
			t.Start();
			f.Show(owner == null ? null : owner.FindForm());
		}
	}
}
