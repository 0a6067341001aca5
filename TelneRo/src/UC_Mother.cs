using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Base of every module page hosted by the main window (tab page or display panel).
	/// </summary>
	public class UC_Mother : UserControl
	{
		/// <summary>
		/// Rights mask of the logged user, shared by all pages (all rights until SetRights).
		/// </summary>
		public static uint m_Rights = UInt32.MaxValue;

		public void SetRights(uint rights)
		{
			m_Rights = rights;
		}

		/// <summary>
		/// Called before the page is added to its host: the page starts at the host's corner.
		/// </summary>
		public void Design()
		{
			Location = new Point(0, 0);
			Margin = new Padding(0);
		}

		/// <summary>
		/// With a host, the page takes the host's size; pages override it to reload their data.
		/// </summary>
		public virtual void RefreshAll(Control Mother = null)
		{
			if (Mother != null) MakeSize(Mother.Size);
		}

		protected virtual void MakeSize(Size newSize)
		{
			Size = newSize;
		}

		/// <summary>
		/// Closes the host window (the main window, which ends the program), or the program when no
		/// window is given. Pages override it to save their state first.
		/// </summary>
		public virtual void MyClose(Control Mother = null)
		{
			Form f = Mother as Form;
			if (f != null) f.Close();
			else Application.Exit();
		}

		/// <summary>
		/// Starts the update program first, then closes as MyClose(Mother).
		/// </summary>
		public void MyClose(string updatePath, Control Mother)
		{
			if (Tools.IsValidString(updatePath)) FendatraProcess.Start(updatePath);
			MyClose(Mother);
		}
	}

	/// <summary>
	/// Base form of the TelneRo dialogs.
	/// </summary>
	public class F_MotherTelneRo : Form
	{
	}
}
