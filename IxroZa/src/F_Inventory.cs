using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Count of one inventory line: the quantity found and a comment. m_Action tells the page what
	/// follows: Quit (nothing saved), Save (this line only), Next (save and open the next line).
	/// </summary>
	public class F_Inventory : Form
	{
		public enum Action { Quit, Save, Next }
		public Action m_Action = Action.Quit;
		public decimal m_Quantity = 0;
		Label labelProduct = new Label();
		TextBox textBoxQty = new TextBox(), textBoxComment = new TextBox();

		public F_Inventory()
		{
			Text = Local.Text("Inventaire", "Inventory");
			Size = new Size(460, 230);
			labelProduct.SetBounds(10, 10, 420, 44);
			Label l1 = new Label { Text = Local.Text("Quantité comptée", "Counted quantity") }, l2 = new Label { Text = Local.Text("Commentaire", "Comment") };
			l1.SetBounds(10, 62, 130, 22);
			textBoxQty.SetBounds(145, 60, 120, 24);
			l2.SetBounds(10, 94, 130, 22);
			textBoxComment.SetBounds(145, 92, 285, 24);
			Button save = new Button { Text = Local.Text("Enregistrer", "Save") }, next = new Button { Text = Local.Text("Suivant", "Next") },
				quit = new Button { Text = Local.Text("Quitter", "Quit") };
			save.SetBounds(10, 135, 100, 28);
			next.SetBounds(120, 135, 100, 28);
			quit.SetBounds(230, 135, 100, 28);
			save.Click += (s, e) => Done(Action.Save);
			next.Click += (s, e) => Done(Action.Next);
			quit.Click += (s, e) => { m_Action = Action.Quit; Close(); };
			AcceptButton = next;
			Controls.AddRange(new Control[] { labelProduct, l1, textBoxQty, l2, textBoxComment, save, next, quit });
			CConfig.ChangeAppearance(this);
		}

		public void Init(string Family, string Reference, string Designation, string Place)
		{
			labelProduct.Text = Family + " - " + Reference + "\r\n" + Designation + (Tools.IsValidString(Place) ? " (" + Place + ")" : "");
			textBoxQty.Text = "";
			textBoxComment.Text = "";
		}

		public string GetComment() { return textBoxComment.Text; }

		void Done(Action A)
		{
			if (!decimal.TryParse(textBoxQty.Text, out m_Quantity) || m_Quantity < 0)
			{
				MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity"));
				return;
			}
			m_Action = A;
			Close();
		}
	}
}
