/*
 * Declares and builds the menu's parts: a component container, one strip and its single
 * logbook-preview item, wired to the Opening and Click handlers. Both constructors call
 * InitializeComponent, and Dispose releases the container, which also owns the strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa.Other
{
    public partial class GenericContextMenu
    {
        /// <summary>
        /// Variables nécessaires.
        /// </summary>
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem MenuItemLogbookPreview;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent has run, and it is disposed only on an
            // explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemLogbookPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();

            this.contextMenuStrip1.Font = new Font("Century Gothic", 9);

            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemLogbookPreview});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(187, 28);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1_Opening);
            // 
            // MenuItemLogbookPreview
            // 
            this.MenuItemLogbookPreview.Name = "MenuItemLogbookPreview";
            this.MenuItemLogbookPreview.Size = new System.Drawing.Size(186, 24);
            this.MenuItemLogbookPreview.Text = "Aperçu journal";
            this.MenuItemLogbookPreview.Click += new System.EventHandler(this.MenuItemLogbookPreview_Click);
            this.contextMenuStrip1.ResumeLayout(false);
        }
        #endregion
    }
}
