/*
 * Shows projects in the inherited contacts grid, using the table "t_affaires". Action opens the
 * store, looks up the selected row's project, and then runs one of four actions: edit, create,
 * mail or web site. After any of these it closes the store and refreshes the list. On Load, the
 * grid's headers and visible columns are changed according to the OEM build and the
 * AFFAIRES/FORMAT setting. Later steps can rename or show columns that earlier steps set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
//
using TelneRo;
using BeldaTro;

namespace IxroZa
{
    public class UserControlProjects : UserControlContacts
    {
        private System.ComponentModel.IContainer components;

        public UserControlProjects()
        {
            InitializeComponent();

            // This is set after InitializeComponent, so the base class sees the project table name
            // once the constructor has run.
            m_TableName = "t_affaires";
        }

        public override void Action(ActionGSM Type)
        {
            int Error = 0;
           
            // A null result means there is no usable selection for this action, so the method ends
            // before the store is opened.
            object ContactId = SelectionOK(Type);
            if (ContactId == null)
                return;

            // This is a direct unboxing cast, so it works only if SelectionOK returned a boxed
            // int.
            int contactId = (int)ContactId;

            m_GSM.Open();

            CContactGSM Contact = new CContactGSM();
            Contact = m_GSM.GetProjectById(contactId);

            // For New, a missing project is expected and the method goes on. For every other
            // action it ends here with a message.
            if (Contact == null && Type != ActionGSM.New)
            {
                TelneRo.Local.MsgBox("Affaire introuvable en base : " + contactId,
                                   TelneRo.Local.Caption.ExistenceCheck);
                return;
            }

                switch (Type)
                {
                    case ActionGSM.Modif:
                        // The form is modal. Its m_Contact is read after ShowDialog returns, and a
                        // null value is treated as nothing to save.
                        ContactForm Form = new ContactForm();

                        Form.SetLabels(m_ColumnHeader);
                        Form.m_Table = m_TableName;
                        Form.StartPosition = FormStartPosition.CenterParent;
                        Form.SetCustom();
                        Form.Set(Contact, ContactForm.Mode.Modification);
                        Form.ShowDialog();

                        if (Form.m_Contact != null)
                        {
                            // A company name that contains a space is only warned about here. It
                            // is not changed or refused.
                            if (Form.m_Contact.Societe != null && Form.m_Contact.Societe.Contains(" "))
                            {
                                MessageBox.Show("Supprimez l'espace dans " + Form.m_Contact.Societe);
                            }

                            // This flag is cleared only when the edit form returns a contact.
                            UC_Inventory.DeleteProduct = false;
                        }

                        break;

                    case ActionGSM.New:
                        ContactForm newForm = new ContactForm();

                        newForm.SetLabels(m_ColumnHeader);
                        newForm.m_Table = m_TableName;
                        newForm.SetCustom();
                        // A null contact with Nouveau mode gives an empty form. Unlike Modif, no
                        // start position is set.
                        newForm.Set(null, ContactForm.Mode.Nouveau);
                        newForm.ShowDialog();

                        if (newForm.m_Contact != null)
                        {
                            string societe = newForm.m_Contact.Societe;

                            if (societe != null && societe.Contains(" "))
                            {
                                MessageBox.Show("Supprimez l'espace dans " + societe);
                            }
                        }

                        // This refresh runs inside the case, and a second RefreshAll follows at
                        // the end of the method.
                        RefreshAll();

                        break;

                    case ActionGSM.Mail:
                        SendMail(Contact);
                        break;

                    case ActionGSM.Web:
                        EditWebSite(Contact);
                        break;
                }

                // Erreur d'enregistrement
                if (Error != 0)
                    TelneRo.Local.MsgBox("Ecriture dans le journal impossible : ", 
                                       TelneRo.Local.Caption.WriteError, 
                                       m_GSM.ErrorMsg);

                // Every path that gets past the lookup reaches this point, so the store opened
                // above is closed here.
                m_GSM.Close();
                RefreshAll();
        }

        /// <summary>
        /// Each step here can overwrite the earlier ones. The OEM blocks run first, then
        /// ProjectFromClient, then the FORMAT setting. The string indexer on the column collection
        /// returns null for an unknown name, so a missing column such as "Web" would throw here.
        /// </summary>
        private void UserControlProjects_Load(object sender, EventArgs e)
        {
            // Formatage des affaires
            if (CConfig.Custom == CConfig.OEM.Veolia && dataGridView1.Columns.Count > 8)
            {
                dataGridView1.Columns[2].Visible = false;
                dataGridView1.Columns[3].Visible = false;
            }

            if (CConfig.Custom == CConfig.OEM.TALDERO && dataGridView1.Columns.Count > 11)
            {
                dataGridView1.Columns[1].HeaderText = "No d'affaire";
                dataGridView1.Columns[2].Visible = false; // Code client

                dataGridView1.Columns["Web"].HeaderText = "Client";
                dataGridView1.Columns["Nom"].HeaderText = "Chargé d'affaire";

                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.Columns["Ville"].Visible = false;
                dataGridView1.Columns["Prenom"].Visible = false;
                dataGridView1.Columns["Poste"].Visible = false;      
                dataGridView1.Columns["Tel2"].Visible = false; // Tel2
                dataGridView1.Columns["Fax"].Visible = false;
            }

            if (CConfig.Custom == CConfig.OEM.TechnoDimension)
            {
                dataGridView1.Columns[1].HeaderText = "No d'affaire";
                dataGridView1.Columns[2].Visible = false; // Code client

                dataGridView1.Columns["Web"].HeaderText = "Client";
                dataGridView1.Columns["Nom"].HeaderText = "Chargé d'affaire";

                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.Columns["Ville"].Visible = false;
                dataGridView1.Columns["Prenom"].Visible = false;
                dataGridView1.Columns["Poste"].Visible = false;
                dataGridView1.Columns["Tel2"].Visible = false; // Tel2
                dataGridView1.Columns["Fax"].Visible = false;
            }

            // Lier le client à l'affaire
            if (CConfig.ProjectFromClient)
            {
                // This runs after the OEM blocks, so it overrides their column 2 title. For TALDERO
                // and TechnoDimension column 2 stays hidden. A CISCO format later renames it again
                // to "Site".
                dataGridView1.Columns[2].HeaderText = "Client";
            }

            // The setting defaults to an empty string, and the switch below is skipped when that
            // value fails Tools.IsValidString.
            string clientFormat = CConfig.GetValue("AFFAIRES", "FORMAT", "");
            if (Tools.IsValidString(clientFormat))
            {
                switch (clientFormat)
                {
                    // GREENCLEAN and CDE-SA are known formats that leave the grid as it is.
                    case "GREENCLEAN":
                        break;

                    case "CDE-SA":
                        break;

                    // Le N° d'affaire = Site Client
                    case "CISCO":
                        // CISCO hides the contact columns but leaves column 2, which it labels
                        // "Site", visible.
                        dataGridView1.Columns[1].HeaderText = "Projet";  
                        dataGridView1.Columns[2].HeaderText = "Site"; // Code client
                        dataGridView1.Columns["Web"].HeaderText = "Client";
                        dataGridView1.Columns["Nom"].Visible = false; // Chargé d'affaires

                        dataGridView1.Columns[4].Visible = false;
                        dataGridView1.Columns[5].Visible = false;
                        dataGridView1.Columns["Ville"].Visible = false;
                        dataGridView1.Columns["Prenom"].Visible = false;
                        dataGridView1.Columns["Poste"].Visible = false;
                        dataGridView1.Columns["Tel2"].Visible = false; // Tel2
                        dataGridView1.Columns["Tel1"].Visible = false; 
                        dataGridView1.Columns["Mail"].Visible = false;  
                        dataGridView1.Columns["Fax"].Visible = false; 

                        break;

                    default:
                        // Any other value becomes the title of column 1. For example, FORMAT =
                        // "Chantier" gives a column 1 header of "Chantier".
                        dataGridView1.Columns[1].HeaderText = clientFormat;
                        break;
                }
            }

        }

        /// <summary>
        /// This disposes the designer container only on an explicit dispose, then passes the call
        /// on to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This only sets scaling and name and connects UserControlProjects_Load, so the column
        /// formatting runs when the control loads, not when it is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlProjects";
            this.Load += new System.EventHandler(this.UserControlProjects_Load);
            this.ResumeLayout(false);
        }
    }
}
