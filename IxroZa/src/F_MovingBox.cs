using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
	/// <summary>
	/// Move of a box (MovingBoxForm under the name the places table uses): destination and
	/// quantity, m_Cancel when nothing is to be moved.
	/// </summary>
	public class F_MovingBox : MovingBoxForm
	{
		/// <summary>No quantity or no destination given (cancelled or closed).</summary>
		public bool m_Cancel { get { return m_Quantity == 0 || string.IsNullOrEmpty(m_Destination); } }

		/// <summary>Starts from Place; Rich lists the reference's places instead of a typed destination.</summary>
		public void Set(LibGSM GSM, CBox Box, string Place, bool Rich)
		{
			Set(GSM, Box, Place);
			SetRichMode(Rich ? 1 : 0);
		}

		public void SetColors(Color Back, Color Buttons)
		{
			BackColor = Back;
			foreach (Control c in Controls)
				if (c is Button) c.BackColor = Buttons;
		}

		public void SetLabelReference(string Reference)
		{
			Text = "Déplacement : " + Reference;
		}
	}
}
