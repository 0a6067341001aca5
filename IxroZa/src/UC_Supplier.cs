/*
 * Turns the inherited contact-editing control into a supplier editor by setting the inherited
 * m_TableName and m_Section to the supplier table and its configuration section.
 */
namespace IxroZa
{
    public class UC_Supplier : UC_Contacts
    {
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlSupplier";
            this.ResumeLayout(false);

        }

        #endregion
        //---------------------------------------------------------------------
        public UC_Supplier() :
            base()
        {
            InitializeComponent();
            // Assigned after the base constructor has run, so these values replace any set there.
            m_TableName = "t_fournisseurs";
            m_Section = "FOURNISSEURS";
        }
    }
}
