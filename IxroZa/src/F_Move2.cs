/*
 * Thin subclass of F_Move that only creates a component container, released again in Dispose, and
 * sets its own caption; everything else is inherited.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxroZa
{
    public class F_Move2 : F_Move
    {
		private System.ComponentModel.IContainer components = null;
		public F_Move2()
		{
			InitializeComponent();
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
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "MoveForm2";
		}
    }
}
