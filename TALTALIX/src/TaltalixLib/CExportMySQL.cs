/*
 * Copies a TALTALIX database from a source connection to a destination connection, recreating the
 * destination tables first. ExportDataBase creates both LibSQL_TALTALIX objects, reads the
 * connection strings, opens them through SetSqlConnection, then drops and recreates five tables
 * before calling ExportCompany and ExportDocuments. ExportCompany walks the source companies in
 * list order, writes each one and then its contacts, actions and sales, giving those children the
 * destination company number it tracks in AfterID. Progress and failures are reported through
 * message boxes, and the counters feed the closing summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaltalixLib
{
    public class CExportMySQL
    {
        // Loaded from Source
        ELMERIA.LibSQL_TALTALIX m_GP = null;
        // Destination
        ELMERIA.LibSQL_TALTALIX m_Dest = null;
        // Counters
        int m_ContactsCount = 0;
        /// <summary>
        /// The counters are never reset by ExportDataBase, so a second run on the same object adds
        /// to the earlier totals; each counts only successful inserts, except m_CompanyCount, which
        /// also counts companies that could not be read.
        /// </summary>
        int m_ActionsCount = 0;
        int m_VentesCount = 0;
        int m_CompanyCount = 0;
        int m_DocCount = 0;
        //
        // Contact export
        //
        private void ExportContacts(int BeforeID, int AfterID)
        {   List<object> contactList = m_GP.RecupContactList(BeforeID);
            if (contactList != null)
            {   foreach (object Obj in contactList)
                {   ELMERIA.CContact Contact = m_GP.GetContact((int)Obj);
                    if (Contact != null)
                    {   Contact.id_societe = AfterID;
                        int RetCode = m_Dest.CreateContactB(Contact);
                        // The first failed insert skips the remaining contacts of this company;
                        // the message shows the source company id, not the contact id.
                        if (RetCode != 0)
                        {   m_Dest.Error();
                            // Contact
                            System.Windows.Forms.MessageBox.Show("Contact:" + BeforeID.ToString());
                            break;
                        }
                        m_ContactsCount += 1;
                    }
                }
            }
        } // ExportContacts
        //
        // Actions export
        //
        private void ExportActions(int BeforeID,int AfterID)
        {   List<object> actionList = m_GP.RecupActionList(BeforeID);
            if (actionList != null)
            {   foreach (object Obj in actionList)
                {   // Each action is read by its own id (ID, id_societe, texte): a company may have several
                    // fields[2] is therefore the action text, and the new action is built from
                    // only that text and AfterID, so the source company key is replaced.
                    object[] fields = m_GP.GetFromLabelInt("t_actions", (int)Obj, "ID");
                    if (fields != null)
                    {   // Adapter la clé de la société
                        ELMERIA.CAction Action = new ELMERIA.CAction(fields[2].ToString(), AfterID);
                        int RetCode = m_Dest.InsertActionB(Action);
                        // Unlike contacts and sales, a failed action insert is reported and the
                        // loop carries on with the next action.
                        if (RetCode != 0)
                        {   m_Dest.Error();
                            // Action
                            System.Windows.Forms.MessageBox.Show("Action: " + BeforeID.ToString());
                        }
                        else
                        {   m_ActionsCount += 1;
                        }
                    }
                }
            }
        } // ExportActions
        //
        // Ventes
        //
        private void ExportVentes(int CompanyID, int AfterID)
        {   List<object> ventesList = m_GP.RecupVenteList(CompanyID);
            foreach(object Obj in ventesList)
            {   // id may change
                // Each sale is loaded in full and only its societe field is changed to AfterID
                // before insertion.
                ELMERIA.CVente Vente = m_GP.GetVente((int)Obj);
                if (Vente != null)
                {   Vente.societe = AfterID;
                    int RetCode = m_Dest.InsertVenteB(Vente);
                    if (RetCode != 0)
                    {   m_Dest.Error();
                        // On failure two boxes show the sale id and then the already remapped
                        // company id, and the remaining sales of this company are skipped.
                        System.Windows.Forms.MessageBox.Show(Vente.id.ToString());
                        System.Windows.Forms.MessageBox.Show("Vente: " + Vente.societe.ToString());
                        break;
                    }
                    m_VentesCount += 1;
                }
            }
        }
        //
        // Export Company
        //
        private void ExportCompany(System.Windows.Forms.Form MyForm)
        {   // We must write data to exchange sure
            // Drops and recreates t_societes and t_contacts so they are empty before the first
            // company is written; an error on either table leaves the company loop unrun.
            int RetCode = 0;
            m_Dest.DropTableB("t_societes");
            RetCode = m_Dest.CreateTableCompanyB();
            if (RetCode != 0)
            {   m_Dest.Error();
            }
            else
            {   m_Dest.DropTableB("t_contacts");
                RetCode = m_Dest.CreateTableContactsB();
                if (RetCode != 0)
                {   m_Dest.Error();
                }
                else
                {   // Loop within
                    // BeforeID is the source company id; AfterID counts company rows written to
                    // the destination, real or Dummy, starting at zero.
                    int BeforeID = 0;
                    int AfterID = 0;
                    // Placeholder company written to fill gaps in the source id sequence.
                    ELMERIA.CCompany ComDummy = new ELMERIA.CCompany();
                    ComDummy.Nom = "Dummy";
                    // Proceed each Company
                    List<object> ComList = m_GP.RecupCompanyList();
                    foreach (object ObjCompany in ComList)
                    {   
                        BeforeID = (int)ObjCompany;
                        ELMERIA.CCompany Company = m_GP.GetCompany(BeforeID);
                        if (Company != null)
                        {   if (Company.documents == "C:\\")
                            {   Company.documents = "";
                            }
                            // With the previous check, clears a documents field holding only a
                            // drive root: the regular literal is C:\ and this verbatim one is C:\\
                            // with two backslashes.
                            if (Company.documents == @"C:\\")
                            {   Company.documents = "";
                            }
                            RetCode = m_Dest.CreateCompanyB(Company);
                            if (RetCode != 0)
                            {   m_Dest.Error();
                                // Sociétés
                                System.Windows.Forms.MessageBox.Show("Société: " + BeforeID.ToString() + Company.Nom.ToString());
                                // A failed company insert ends the whole company loop, so no later
                                // company or child rows are exported.
                                break;
                            }
                            // where my company id is
                            AfterID += 1;
                            // Example: source ids 1, 2, 5 in that order; writing company 5 makes
                            // AfterID 3, two Dummy rows then bring it to 5, and the children of
                            // company 5 are exported with 5.
                            if (AfterID != BeforeID)
                            {   if (AfterID > BeforeID)
                                {    System.Windows.Forms.MessageBox.Show("Gros problème AfterID = " + AfterID.ToString() + " BeforeID = " + BeforeID.ToString());
                                }
                                // When AfterID already exceeds BeforeID, only the warning above is
                                // shown, this loop does not run, and the children use the larger
                                // AfterID.
                                while (AfterID < BeforeID)
                                {   int RC = m_Dest.CreateCompanyB(ComDummy);
                                    if (RC != 0)
                                    {   m_Dest.Error();
                                        break;
                                    }
                                    AfterID += 1;
                                }
                                // AfterID can still trail here only if a Dummy insert failed, and
                                // the company loop is then abandoned.
                                if (AfterID < BeforeID)
                                {   break;
                                }
                            }
                            //
                            // Now we recup Contacts
                            //
                            ExportContacts(BeforeID, AfterID);
                            //
                            // Now we recup Actions
                            //
                            ExportActions(BeforeID, AfterID);
                            //
                            // Now we recup Ventes
                            //
                            ExportVentes(BeforeID, AfterID);
                        }
                        // Counted even when GetCompany returned null; such a company writes
                        // nothing and does not advance AfterID, so the next company fills its slot
                        // with a Dummy.
                        m_CompanyCount += 1;
                        // Every 500th company shows a modal progress box, which pauses the export
                        // until it is closed.
                        if ((m_CompanyCount % 500) == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Exporté " + m_CompanyCount.ToString() + " sociétés");
                        }
                    }
                }
            }
        } // ExportCompany
        //
        // Document export
        //
        private void ExportDocuments()
        {   int DocCounter = 0;
            // Documents are copied as read, with no company id remapping.
            List<object> docList = m_GP.RecupDocumentList();
            foreach (object Obj in docList)
            {   int DocID = (int)Obj;
                ELMERIA.CDocument MyDoc = m_GP.GetDocument(DocID);
                if (MyDoc != null)
                {   int RetCode = m_Dest.CreateDocumentB(MyDoc);
                    if (RetCode != 0)
                    {   m_Dest.Error();
                        // Document
                        System.Windows.Forms.MessageBox.Show("Document: " + DocID.ToString());
                        // A failed insert stops all remaining documents, whereas a document that
                        // cannot be read is only reported and skipped.
                        break;
                    }
                    // DocCounter is local and only mirrors m_DocCount.
                    DocCounter += 1;
                    m_DocCount += 1;
                }
                else
                {   System.Windows.Forms.MessageBox.Show("Cannot get document ID = " + DocID.ToString());
                }
            }
        }
        //
        // Opens source and destination connections
        //
        public int SetSqlConnection(string source,string destination)
        {   m_GP.SetConnexionString(source);
            // m_GP and m_Dest must already exist, as ExportDataBase creates them. Returns 1 when
            // the source cannot be opened, otherwise OpenB's code; a destination failure closes
            // the source again, so 0 means both are open.
            int RetCode = m_GP.Open();
            if (RetCode != 0)
            {   m_GP.Error();
                return 1;
            }
            // Destination
            m_Dest.SetConnexionStringB(destination);
            RetCode = m_Dest.OpenB();
            if (RetCode != 0)
                m_GP.Close();
            return RetCode;
        }
        //
        // Main export function
        //
        public void ExportDataBase(System.Windows.Forms.Form MyForm)
        {   m_GP = new ELMERIA.LibSQL_TALTALIX();
            string sConnexionString1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= .\GSM.mdb";
            // The built-in strings are defaults that DIVERS/Connection1 and DIVERS/Connection2 in
            // the configuration replace, and both are shown in a box before anything is opened or
            // dropped.
            sConnexionString1 = CConfigTALTALIX.GetValue("DIVERS", "Connection1", sConnexionString1);
            //
            m_Dest = new ELMERIA.LibSQL_TALTALIX();
            string sConnexionString2 = "SERVER=203.0.113.10; DATABASE=TALTALIX01; UID=user; PASSWORD=; PORT=3306";
            sConnexionString2 = CConfigTALTALIX.GetValue("DIVERS", "Connection2", sConnexionString2);
            //
            System.Windows.Forms.MessageBox.Show("Export depuis\r\n" + sConnexionString1 + "\r\nVers\r\n" + sConnexionString2);
            //
            try
            {   int RetCode = 0;
            if (RetCode != 0)
            {   m_GP.Error();
            }
            else
            {   RetCode = SetSqlConnection(sConnexionString1,sConnexionString2);
                if (RetCode != 0)
                {   m_Dest.Error();
                }
                else
                {   // We must write data to exchange sure
                    // Each table is dropped and recreated in turn; the first failure is reported
                    // and skips every later table and the whole export.
                    m_Dest.DropTableB("t_societes");
                    RetCode = m_Dest.CreateTableCompanyB();
                    if (RetCode != 0)
                    {   m_Dest.Error();
                    }
                    else
                    {   m_Dest.DropTableB("t_contacts");
                        RetCode = m_Dest.CreateTableContactsB();
                        if (RetCode != 0)
                        {   m_Dest.Error();
                        }
                        else
                        {   m_Dest.DropTableB("t_documents");
                            RetCode = m_Dest.CreateTableDocumentsB();
                            if (RetCode != 0)
                            {   m_Dest.Error();
                            }
                            else
                            {   m_Dest.DropTableB("t_ventes");
                                RetCode = m_Dest.CreateTableVentesB();
                                if (RetCode != 0)
                                {   m_Dest.Error();
                                }
                                else
                                {   m_Dest.DropTableB("t_actions");
                                    RetCode = m_Dest.CreateTableActionB();
                                    if (RetCode != 0)
                                    {   m_Dest.Error();
                                    }
                                    else
                                    {   System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                        //
                                        // Export company with contacts
                                        //
                                        ExportCompany(MyForm);
                                        //
                                        // Export documents
                                        //
                                        ExportDocuments();
                                        //
                                        // Done !
                                        //
                                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                        //
                                        // Summary
                                        //
                                        string Message = "Vous avez exporté\r\n";
                                        // Totals come from the instance counters, so they include
                                        // any earlier run on this object.
                                        Message += m_CompanyCount.ToString() + " sociétés\r\n";
                                        Message += m_ContactsCount.ToString() + " contacts\r\n";
                                        Message += m_ActionsCount.ToString() + " actions\r\n";
                                        Message += m_DocCount.ToString() + " documents\r\n";
                                        Message += m_VentesCount.ToString() + " ventes";
                                        System.Windows.Forms.MessageBox.Show(Message);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            }
            finally
            {   m_GP.Close();
                // Reached after an exception or a failed open too, so both connections are closed
                // on every path.
                m_Dest.CloseB();
            }
        } // ExportDataBase
    }
}
