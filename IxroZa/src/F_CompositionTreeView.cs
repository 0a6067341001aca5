/*
 * A form built on FendatraTreeView that mirrors the tree's nodes into a grid and exports the
 * visible nodes to a text file. On load, each node from GetAllNodes becomes one grid row holding
 * the TreeNode itself, an expand marker and indented text. RefreshDGV then shows only rows whose
 * ancestors are all expanded, and flips each marker between ">" and "v". Clicking a marker cell
 * toggles that node before refreshing, and clicking in treeView1 also refreshes. The export button
 * writes GetVisibleNodes with two spaces per level and hands the path to Tools.Launcher.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroZa
{
    public class F_CompositionTreeView : FendatraTreeView
    {
        private Button buttonExport;
        private DataGridView DGV1;
        private IContainer components = null;

        public F_CompositionTreeView()
        {
            InitializeComponent();
        }

        private void SetDGVColumns()
        {
            DGV1.Columns.Clear();
            DGV1.Columns.Add("Node", "Node");
            // The Node column stores the TreeNode object as a lookup key for the row, so it is
            // hidden.
            DGV1.Columns["Node"].Visible = false;
            DGV1.Columns.Add("Image", "Image");
            DGV1.Columns.Add("Test", "Test");
        }

        private void InitDGV()
        {
            DGV1.Rows.Clear();
            List<TreeNode> Nodes = GetAllNodes();
            foreach (TreeNode Node in Nodes)
            {
                // Three spaces per level, so a level-2 node gets six spaces before both its marker
                // and its text.
                string space = new string(' ', Node.Level * 3);
                string expandImage = "";
                if(Node.FirstNode != null)//has children nodes
                    expandImage = space + ">";
                // The marker is built before this, so a root's marker has no indent, while its
                // text still gets one leading space.
                if (Node.Level == 0)//root
                    space = " ";
                // A visible first child means the node is drawn expanded, so the marker starts as
                // "v" instead of ">".
                if (Node.FirstNode != null && Node.FirstNode.IsVisible)
                    expandImage = expandImage.Replace(">", "v");
                //Node, image expand shape, Text
                DGV1.Rows.Add(Node, expandImage, space + Node.Text);
            }
            DGV1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            RefreshDGV();
        }

        private void RefreshDGV()
        {
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if (row.Cells["Node"].Value == null)
                    continue;

                object value = row.Cells["Node"].Value;
                // This is an exact type match, so a row holding a subclass of TreeNode is skipped.
                if (value.GetType() == typeof(TreeNode)) //cell
                {
                    TreeNode node = (TreeNode)value;
                    //root node
                    if (node.Level == 0)
                    {
                        row.Visible = true;
                        UpdateDGVImage(row, node.IsExpanded);
                    }
                    else
                    {
                        //show if the parent is extended
                        if (AncestorsExpanded(node))
                            row.Visible = true;
                        else
                            row.Visible = false;

                        // Only nodes with children have a marker to flip; leaf rows keep an empty
                        // Image cell.
                        if(node.FirstNode != null)
                            UpdateDGVImage(row, node.IsExpanded);
                    }
                }
            }
        }

        /// <summary>
        /// Walks up to the root, so a node is shown only if every ancestor is expanded, not just
        /// its parent; roots return true.
        /// </summary>
        private static bool AncestorsExpanded(TreeNode node)
        {
            for (TreeNode p = node.Parent; p != null; p = p.Parent)
                if (!p.IsExpanded)
                    return false;
            return true;
        }

        private void F_CompositionTreeView_Load(object sender, EventArgs e)
        {
            Text = "Composition TreeView";
            SetDGVColumns();
            InitDGV();
            DGV1.Visible = false;
        }

        private void ExportToTextFile()
        {
            string filter = "Export(.txt)|*.txt";
            string path = FendatraFile.BrowseSave(new SaveFileDialog(), filter);
            if (path == null)
                return;

            List<TreeNode> nodes = GetVisibleNodes();
            System.IO.StreamWriter objWriter = new 
                System.IO.StreamWriter(path);
            foreach (TreeNode node in nodes)
            {
                // The export indents by two spaces per level, unlike the grid's three.
                string space = new string(' ', node.Level * 2);
                objWriter.WriteLine(space + node.Text);
            }
            objWriter.Close();

            Tools.Launcher(path, true);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            ExportToTextFile();
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            RefreshDGV();
        }

        private void DGV1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;
            // Only clicks on the marker column toggle a node.
            if (e.ColumnIndex != DGV1.Columns["Image"].Index)
                return;

            int index = e.RowIndex;
            // Header clicks report row index -1.
            if (index < 0)
                return;
            DataGridViewRow row = DGV1.Rows[index];
            object value = DGV1.Rows[index].Cells["Node"].Value;

            if (value.GetType() == typeof(TreeNode)) //cell
            {
                TreeNode node = (TreeNode)DGV1.Rows[index].Cells["Node"].Value;
                // Leaf nodes are not toggled, but the grid is still refreshed and the clicked cell
                // reselected.
                if (node.FirstNode != null)
                {
                    node.Toggle();
                }
                RefreshDGV();
                DGV1.ClearSelection();
                DGV1.Rows[index].Cells["Image"].Selected = true;
            }
        }

        private void UpdateDGVImage(DataGridViewRow row, bool expanded)
        {
            // Replace works in both directions, so "   >" becomes "   v" when expanded and back
            // again when collapsed.
            string image = row.Cells["Image"].Value.ToString();
            if (expanded)
            {
                image = image.Replace('>', 'v');
            }
            else
                image = image.Replace('v', '>');
            row.Cells["Image"].Value = image;
            // Forces the grid to redraw the changed marker cell.
            DGV1.UpdateCellValue(DGV1.Columns["Image"].Index, row.Index);
        }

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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("");
            buttonExport = new System.Windows.Forms.Button();
            DGV1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(DGV1)).BeginInit();
            SuspendLayout();
            // 
            // treeView1
            // 
            treeView1.BackColor = System.Drawing.Color.White;
            treeView1.ForeColor = System.Drawing.Color.Black;
            treeView1.LineColor = System.Drawing.Color.Black;
            treeNode1.Name = "";
            treeNode1.Text = "";
            treeNode2.Name = "";
            treeNode2.Text = "";
            treeNode3.Name = "";
            treeNode3.Text = "";
            treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2, treeNode3 });
            treeView1.Size = new System.Drawing.Size(515, 538);
            treeView1.NodeMouseClick += treeView1_NodeMouseClick;
            // 
            // buttonExport
            // 
            buttonExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonExport.Location = new System.Drawing.Point(606, 441);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new System.Drawing.Size(154, 59);
            buttonExport.TabIndex = 1;
            buttonExport.Text = "Exporter";
            buttonExport.UseVisualStyleBackColor = true;
            buttonExport.Click += buttonExport_Click;
            // 
            // DGV1
            // 
            DGV1.AllowUserToAddRows = false;
            DGV1.AllowUserToDeleteRows = false;
            DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DGV1.Location = new System.Drawing.Point(348, 12);
            DGV1.Name = "DGV1";
            DGV1.ReadOnly = true;
            DGV1.RowHeadersVisible = false;
            DGV1.RowHeadersWidth = 51;
            DGV1.RowTemplate.Height = 24;
            DGV1.Size = new System.Drawing.Size(459, 346);
            DGV1.TabIndex = 2;
            DGV1.CellMouseClick += DGV1_CellMouseClick;
            // 
            // F_CompositionTreeView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(837, 576);
            Controls.Add(DGV1);
            Controls.Add(buttonExport);
            ForeColor = System.Drawing.Color.Black;
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            Name = "F_CompositionTreeView";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "F_CompositionTreeView";
            Load += F_CompositionTreeView_Load;
            Controls.SetChildIndex(treeView1, 0);
            Controls.SetChildIndex(buttonExport, 0);
            Controls.SetChildIndex(DGV1, 0);
            ((System.ComponentModel.ISupportInitialize)(DGV1)).EndInit();
            ResumeLayout(false);
        }
    }
}
