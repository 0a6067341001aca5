using System.Collections.Generic;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Base form holding a tree (treeView1, at the left), with the node lists its subclasses show.
	/// </summary>
	public class FendatraTreeView : Form
	{
		protected TreeView treeView1;

		public FendatraTreeView()
		{
			treeView1 = new TreeView();
			treeView1.Name = "treeView1";
			treeView1.Location = new System.Drawing.Point(12, 12);
			treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			Controls.Add(treeView1);
		}

		/// <summary>
		/// Every node, each parent before its children.
		/// </summary>
		protected List<TreeNode> GetAllNodes()
		{
			List<TreeNode> l = new List<TreeNode>();
			AddNodes(treeView1.Nodes, l, false);
			return l;
		}

		/// <summary>
		/// The nodes shown: the roots and the children of expanded nodes, in display order.
		/// </summary>
		protected List<TreeNode> GetVisibleNodes()
		{
			List<TreeNode> l = new List<TreeNode>();
			AddNodes(treeView1.Nodes, l, true);
			return l;
		}

		void AddNodes(TreeNodeCollection nodes, List<TreeNode> l, bool onlyExpanded)
		{
			foreach (TreeNode n in nodes) {
				l.Add(n);
				if (!onlyExpanded || n.IsExpanded) AddNodes(n.Nodes, l, onlyExpanded);
			}
		}
	}
}
