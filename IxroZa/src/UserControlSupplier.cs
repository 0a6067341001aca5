/*
 * Supplier list control built on UserControlContacts, pointed at the "t_fournisseurs" table, which
 * routes each contact action to a ContactForm dialog, a mail helper or a web helper. Action
 * resolves the selected id through SelectionOK, loads the supplier through m_GSM between Open and
 * Close, then opens ContactForm in a mode number chosen by the action type. Unless it returns
 * early, it closes m_GSM again and refreshes the list. On load, some grid column headers are
 * renamed according to the FOURNISSEURS/FORMAT configuration value.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using TelneRo;


namespace IxroZa
{
    public partial class UserControlSupplier : UserControlContacts
    {   
      
         
        public UserControlSupplier()
        {
            InitializeComponent();
            // Set after InitializeComponent; each ContactForm opened by Action receives this table
            // name through m_Table.
            m_TableName = "t_fournisseurs";
        }
        
        public override void Action(ActionGSM Type)
        {
            int iRes = 0;
            // A null result means the selection was rejected; otherwise the value is cast to int
            // below, so it must be a boxed int.
            object Id = SelectionOK(Type);

            if (Id == null)
                return;  //Sélection erronée
            int iId = (int)Id;

             // Récupèration des informations du contact
            m_GSM.Open();
            CContactGSM Contact = new CContactGSM();
            Contact = m_GSM.GetSupplierById(iId);
            m_GSM.Close();
                       
            // For New, a missing supplier is accepted, since that form is opened with a null
            // contact.
            if (Contact == null && Type != ActionGSM.New)
            {
                TelneRo.Local.MsgBox("Fournisseur introuvable en base : " + iId, TelneRo.Local.BtnSet.febOk);
                return;
            }
     
            switch (Type)
            {
                case ActionGSM.In:
                    ContactForm FormIn = new ContactForm();
                    FormIn.m_Table = m_TableName;
                   
                    FormIn.StartPosition = FormStartPosition.CenterParent;
                    // Mode numbers passed to Set are 1 for In, 2 for Out, 3 for Modif and 4 for
                    // New.
                    FormIn.Set(Contact, 1); 
                    FormIn.ShowDialog();                   
                    break;

                case ActionGSM.Out:
                    ContactForm FormOut = new ContactForm();
                    FormOut.m_Table = m_TableName;
                    
                    FormOut.StartPosition = FormStartPosition.CenterParent;
                    FormOut.Set(Contact, 2);
                    FormOut.ShowDialog();               
                    break;

                case ActionGSM.Modif:
                    ContactForm FormMod = new ContactForm();
                    FormMod.SetLabels(m_ColumnHeader);
                    FormMod.m_Table = m_TableName;                    
                    FormMod.StartPosition = FormStartPosition.CenterParent;
                    FormMod.Set(Contact,3);                   
                    FormMod.ShowDialog(); 
                  
                    // A non-null m_Contact after the dialog closes causes the shared
                    // UC_Inventory.DeleteProduct flag to be cleared.
                    if (FormMod.m_Contact != null)
                    {
                        //Réinitialisation pour éviter erreur sur enregistrement
                        UC_Inventory.DeleteProduct = false;
                    }
                    break;

                case ActionGSM.New:
                    ContactForm FormNew = new ContactForm();
                    FormNew.SetLabels(m_ColumnHeader);
                    FormNew.m_Table = m_TableName;
                    FormNew.Set(null, 4);
                    FormNew.ShowDialog(); 
                    // The list is refreshed here and again at the end of Action, so New reloads it
                    // twice.
                    RefreshAll();
                    break;

                case ActionGSM.Mail:
                    SendMail(Contact);
                    break;

                case ActionGSM.Web:
                    EditWebSite(Contact);
                    break;
            }
            

            if (iRes != 0)
                TelneRo.Local.MsgBox("Ecriture dans le journal impossible : ", TelneRo.Local.BtnSet.febOk, m_GSM.ErrorMsg);

            m_GSM.Close();
            RefreshAll();
        }

        private void UserControlSupplier_Load(object sender, EventArgs e)
        {
            string sFormat = CConfig.GetValue("FOURNISSEURS", "FORMAT", "");
            // Any other value, including the empty default, leaves the designer headers unchanged.
            if (sFormat == "CISCO")
                dataGridView1.Columns["Fax"].HeaderText = "Mail2";
            if (sFormat == "IDEM")
            {
                dataGridView1.Columns["Poste"].HeaderText = "Désignation";
                dataGridView1.Columns["Sigle"].HeaderText = "Numéro";
            }
        }


    }
}
