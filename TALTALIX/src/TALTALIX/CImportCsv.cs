/*
 * Imports companies, contacts, custom data and actions into the database from semicolon-separated
 * text files, and updates fields of existing companies in bulk. Most public Input* entry points
 * let the user pick a file through SelectCsvFile, open the shared m_GP connection, pass the file
 * name to a private Load* method and close the connection afterwards. LoadFromWeb, InputCsv2023
 * and ResetBase open and close the connection themselves. Each Load* method reads the file line by
 * line and lets an ELMERIA parser fill company and contact objects. It filters them and writes
 * them through m_GP, then links each contact to its company by looking the company id up again by
 * name and activity. Progress is kept in the static m_ImportCount, which every loader resets at
 * its start and DisplayImportCount reads to show counts from a separate thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TelneRo;
using System.Threading;

namespace TALTALIX
{
    /// <summary>
    /// Class for importing data files in CSV file format in database
    /// </summary>
    public static class CImportCsv
    {

        /// <summary>
        /// Single database object shared by every method of the class; the Load* methods expect it
        /// to be opened already by their caller.
        /// </summary>
        private static ELMERIA.LibSQL_TALTALIX m_GP = new ELMERIA.LibSQL_TALTALIX();
        /// <summary>
        /// Holds the most recently started message thread; each call to LaunchThread or
        /// LaunchThread2 replaces it.
        /// </summary>
        private static Thread m_Thread = null;
        /// <summary>
        /// Count of records imported by the running loader, shared between the loaders,
        /// DisplayImportCount and the message thread that displays it.
        /// </summary>
        private static int m_ImportCount = 0;
        /// <summary>
        /// Names of companies reported as already existing; LoadFromWeb clears it at its start, and
        /// it is public so callers can read it after the import.
        /// </summary>
        public static string m_AlreadyExistList = "";

        /// <summary>
        /// Passes an optional connection string to the shared database object; with no argument,
        /// null is passed on.
        /// </summary>
        public static void SetTaltalixConnection(string str = null)
        {
            m_GP.SetTaltalixConnection(str);
        }

        /// <summary>
        /// Increments the import count and shows a progress message at round numbers. Below 1000 it
        /// shows one every 100 records (100, 200 … 900). From 1000 on it shows one every 500
        /// records (1000, 1500, 2000 …). For example, count 1200 shows nothing, and count 1500
        /// shows a message because 1500 % 500 is 0.
        /// </summary>
        static void DisplayImportCount()
        {
            m_ImportCount++;
            if (m_ImportCount < 1000)
            {
                if (m_ImportCount % 100 == 0)
                    LaunchThread();
            }
            else
            {
                if (m_ImportCount % 500 == 0)
                    LaunchThread();
            }
        }

        /// <summary>
        /// Reset the database before Imports
        /// </summary>
        public static int ResetBase()
        {
            int result = m_GP.Open();
            if (result == 0)
            {
                result = m_GP.ResetTable("t_societes");
            }
            if (result == 0)
            {
                result = m_GP.ResetTable("t_contacts");
            }
            m_GP.Close();
            return result;
        }

        /// <summary>
        /// Starts a thread running MethodeThread. The import loop that called DisplayImportCount
        /// does not wait for the message box, so it keeps importing.
        /// </summary>
        public static void LaunchThread()
        {
            m_Thread = new Thread(new ThreadStart(MethodeThread));
            m_Thread.Start();
        }

        /// <summary>
        /// Starts a second thread whose only task is to show the progress message box.
        /// </summary>
        public static void LaunchThread2()
        {
            m_Thread = new Thread(new ThreadStart(MethodeThread2));
            m_Thread.Start();
        }

        /// <summary>
        /// Hands the message box to yet another thread and then sleeps one second, so this thread
        /// ends without waiting for the user to close the box.
        /// </summary>
        public static void MethodeThread()
        {
            LaunchThread2();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Reads m_ImportCount when the box is built, so the number shown can already be higher
        /// than the count that triggered the message.
        /// </summary>
        public static void MethodeThread2()
        {
            MessageBox.Show("Importation de " + m_ImportCount.ToString() + " sociétés réussie");
        }

        /// <summary>
        /// Create a contact from a line in the file
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        static int CreateMyContact(ELMERIA.CContact Obj)
        {
            int iRes = m_GP.CreateContact(Obj);

            return iRes;
        }

        /// <summary>
        /// Create a company from a line in the file
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        static int CreateMyCompany(ELMERIA.CCompany Obj)
        {
            DateTime d = DateTime.Now;
            int iRes = m_GP.CreateCompany(Obj);

            return iRes;
        }

        /// <summary>
        /// Update a company from a line in the file
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        static int UpdateMyCompany(ELMERIA.CCompany Obj)
        {
            DateTime d = DateTime.Now;
            int iRes = m_GP.UpdateCompany(Obj);

            return iRes;
        }

        /// <summary>
        /// Load from a file
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>

        static int LoadSocieteFromFile(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF8);
                while ((Line = objReader.ReadLine()) != null)
                {
                    ELMERIA.CAction objAction = new ELMERIA.CAction();
                    // A fresh CAction is built for every line, so an action filled for one line
                    // never carries over to the next company.
                    ELMERIA.CCompany rObj = ELMERIA.CCompany.FromText(Line, m_ImportCount, ref objAction);
                    if (rObj != null)
                    {
                        ELMERIA.CImport.FiltreCompany(rObj);
                        result = CreateMyCompany(rObj);
                        if (result > 0)
                        {
                            // The line number shown is the count plus one, so it counts only the
                            // companies parsed so far, not skipped lines.
                            Local.MsgBox("Erreur création societé sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        // Takes the highest id in t_societes as the id of the company just
                        // created, so this must run right after CreateMyCompany, before anything
                        // else inserts into that table.
                        objAction.id_societe = m_GP.GetMaxID("t_societes");
                        if (result == 0)
                            m_GP.InsertAction(objAction);

                        // Post-increment: the test uses the value before it is raised. The very
                        // first company (0 % 4000) therefore triggers a message showing 1, and the
                        // next message comes at the 4001st company.
                        if ((m_ImportCount++ % 4000) == 0)
                        {
                            MessageBox.Show(m_ImportCount.ToString() + " articles importés");
                        }
                    }
                }

                objReader.Close();
                // After the loop the result is set to 0, so a creation error that ended the loop
                // with break is shown to the user but still returns 0; only an exception makes the
                // method return 1.
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            // The final count is shown after both normal end and exception, via Local.MsgBox with
            // a French and an English text.
            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }


        /// <summary>
        /// Load a file with company, contacts and custom data
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 
        static int LoadCustomFromFile(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    // Stops if ReadLine returns null even though EndOfStream was false, which
                    // guards the loop against a read at the very end of the file.
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();
                    ELMERIA.CContact objProfession = new ELMERIA.CContact();
                    CCustom objCustom = new CCustom(0);

                    result = ELMERIA.CImport.AnalyseSELTARIX(Line, objSociete, objContact, objProfession,objCustom);

                    if (result == 0)
                    {
                        //société
                        objSociete.pays = m_GP.GetCodeZone(objSociete.cp, false).ToString();
                        ELMERIA.CImport.FiltreCompany(objSociete);
                        result = CreateMyCompany(objSociete);
                        if (result > 0)
                        {
                            Local.MsgBox("Erreur création societé sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        // The custom record is keyed by the id found by company name and activity.
                        // If two companies share both values, the id that lookup returns is the
                        // one that is used.
                        objCustom.ID = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                        result = m_GP.InsertCustom(objCustom);
                        if (result > 0)
                        {
                            Local.MsgBox("Erreur création custom sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        //Contact
                        objContact.id_societe = objCustom.ID;
                        ELMERIA.CImport.FiltreContact(objContact);
                        result = m_GP.CreateContact(objContact);
                        if (result > 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }


                        //Profession
                        objProfession.id_societe = objCustom.ID;
                        // The second contact is created only when its name passes
                        // Tools.IsValidString2, so lines without that name yield one contact only.
                        if (Tools.IsValidString2(objProfession.nom))
                        {
                            ELMERIA.CImport.FiltreContact(objProfession);
                            result = m_GP.CreateContact(objProfession);
                            if (result > 0)
                            {
                                MessageBox.Show(m_GP.ErrorMsg);
                                break;
                            }
                        }
                        // Counts only lines whose records were all written, and may start a
                        // progress message thread.
                        DisplayImportCount();
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }

        /// <summary>
        /// Load a file with company, contact and custom data
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 
        static int LoadFromBelvera(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();
                    ELMERIA.CContact objProfession = new ELMERIA.CContact();
                    CCustom objCustom = new CCustom(0);

                    result = ELMERIA.CImport.AnalyseBelvera(Line, objSociete, objContact, objProfession, objCustom);

                    if (result == 0)
                    {
                        //société
                        objSociete.pays = TaltalixLib.CConfigTALTALIX.Country;
                        ELMERIA.CImport.FiltreCompany(objSociete);
                        result = CreateMyCompany(objSociete);
                        if (result > 0)
                        {
                            Local.MsgBox("Erreur création societé sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        objCustom.ID = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                        result = m_GP.InsertCustom(objCustom);
                        if (result > 0)
                        {
                            Local.MsgBox("Erreur création custom sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        //Contact
                        objContact.id_societe = objCustom.ID;
                        ELMERIA.CImport.FiltreContact(objContact);
                        result = m_GP.CreateContact(objContact);
                        if (result > 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }

                        DisplayImportCount();
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }


        /// <summary>
        /// Update Cotisation
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 
        static int LoadUpdateCA(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    string[] Fields = Line.Split(';');
                    // A first field that is not a number makes Convert.ToInt32 throw. A line
                    // without a second field makes Fields[1] throw. Either way the catch block
                    // ends the whole import with result 1.
                    ELMERIA.CCompany objSociete = m_GP.GetCompany(Convert.ToInt32(Fields[0]));
                    if (objSociete == null)
                    {
                        MessageBox.Show("La société ID = " + Fields[0] + " n'existe pas ");
                    }
                    else
                    {
                        objSociete.ca = Fields[1];
                        result = m_GP.UpdateCompany(objSociete);
                        if (result != 0)
                        {
                            MessageBox.Show("La société ID = " + Fields[0] + " COtisation = " + Fields[1] + " a un problème");
                        }
                        // Counts every company that was found, including those whose update
                        // reported a problem.
                        DisplayImportCount();
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }
        /// <summary>
        /// Load a file whose records span several lines
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 
        static int LoadFromRobinFile(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();
                    ELMERIA.CContact objProfession = new ELMERIA.CContact();

                    objReader.ReadLine();
                    objReader.ReadLine();
                    objReader.ReadLine();
                    objReader.ReadLine();
                    objReader.ReadLine();
                    // If the file ends inside a record, ReadLine returns null, and concatenating
                    // null with a string in C# adds nothing, so the analyser gets the first line
                    // alone.
                    string Line2 = objReader.ReadLine();

                    result = ELMERIA.CImport.AnalyseRobin(Line+Line2, objSociete, objContact, objProfession);

                    if (result == 0)
                    {
                        //société
                        objSociete.pays = TaltalixLib.CConfigTALTALIX.Country;
                        ELMERIA.CImport.FiltreCompany(objSociete);
                        result = CreateMyCompany(objSociete);
                        if (result > 0)
                        {
                            Local.MsgBox("Erreur création societé sur la ligne " + (m_ImportCount + 1).ToString() + "\r\n", "Error line\r\n", Line);
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        // The contact is linked by looking the company up again by name and
                        // activity, since the create call does not return an id here.
                        objContact.id_societe = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                        ELMERIA.CImport.FiltreContact(objContact);
                        result = m_GP.CreateContact(objContact);
                        if (result > 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }

                        DisplayImportCount();
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }

        /// <summary>
        /// Load file with a single company in two contacts
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 

        static int LoadSocieteContactFromFile(string Name)
        {
            int result = 0;
            string Line;
            bool HasID = false;
            int Index = 0;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF8);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();
                    Index++;

                    // Only the first line is checked. If its upper-cased text contains "ID", it is
                    // taken as a header and skipped, and HasID tells the analyser that every data
                    // line starts with an id column to ignore.
                    if (Index==1 && Line.ToUpper().Contains("ID"))
                    {
                        HasID = true;
                        MessageBox.Show("Les identifiants de la première colonne sont ignorés");
                        continue;
                    }
                    ELMERIA.CAction objAction = new ELMERIA.CAction();
                    result = ELMERIA.CImport.AnalyseSocieteContact(Line, objSociete, objContact, HasID,ref objAction);

                    if (result == 0)
                    {
                        int ID = m_GP.GetCompanyID(objSociete.Nom,objSociete.activite);
                        // When the company exists, result still holds the analyser's 0, so the
                        // error test below passes and the contact is attached to the existing
                        // company.
                        if (ID == 0)
                            result = CreateMyCompany(objSociete);
                        if (result > 0)
                        {
                            MessageBox.Show("Erreur à la création de la société " + objSociete.Nom + " " + objSociete.activite + "\r\n" + m_GP.ErrorMsg);
                            break;
                        }
                        objContact.id_societe = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                        objAction.id_societe = objContact.id_societe;
                        // The action is inserted for every accepted line. A failure here is only
                        // reported by m_GP.Error and does not stop the import, unlike company and
                        // contact failures.
                        result = m_GP.InsertAction(objAction);
                        m_GP.Error(result);

                        ELMERIA.CImport.FiltreContact(objContact);
                        result = m_GP.CreateContact(objContact);
                        if (result > 0)
                        {
                            MessageBox.Show("Erreur à la création du contact " + objContact.nom + " " + objContact.prenom + "\r\n" + m_GP.ErrorMsg);
                            break;
                        }

                        DisplayImportCount();
                    }
                }
                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }


        /// <summary>
        /// Load file from mail with a single company in two contacts
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 

        static int LoadSocieteContactFromMail(string Name)
        {
            int result = 0;
            // Starts as an empty string so the catch block can always print the last line read,
            // even if reading fails on the first line.
            string Line = "";
            int Index = 0;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();
                    Index++;

                    result = ELMERIA.CImport.AnalyseMail(Line, objSociete, objContact);

                    if (result != 0)
                    {
                        MessageBox.Show("Ligne incorrecte: " + Line);
                        continue;
                    }

                    int ID = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                    if (ID == 0)
                        result = CreateMyCompany(objSociete);
                    if (result > 0)
                    {
                        MessageBox.Show("Erreur à la création de la société " + objSociete.Nom + " " + objSociete.activite + "\r\n" + m_GP.ErrorMsg);
                        break;
                    }
                    objContact.id_societe = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);


                    ELMERIA.CImport.FiltreContact(objContact);
                    result = m_GP.CreateContact(objContact);
                    if (result > 0)
                    {
                        MessageBox.Show("Erreur à la création du contact " + objContact.nom + " " + objContact.prenom + "\r\n" + m_GP.ErrorMsg);
                        break;
                    }

                    DisplayImportCount();

                }
                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur: " + Line, "Error: " + Line, e.Message);
                result = 1;
            }

            // The French text says lines imported while the English text says companies, but both
            // show the same count of accepted lines.
            Local.MsgBox(m_ImportCount.ToString() + " lignes importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }


        /// <summary>
        /// Load file from web export with a single company and contact per line
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        /// 

        public static int LoadFromWeb(Form ParentWindow, string Name)
        {
            int result = 0;
            string Line;
            m_ImportCount = 0;
            m_AlreadyExistList = "";
            m_GP.Open();
            try
            {
                int Index = 0;

                StreamReader objReader = new StreamReader(Name, Encoding.UTF7);
                while (!objReader.EndOfStream)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;

                    ELMERIA.CCompany objSociete = new ELMERIA.CCompany();
                    ELMERIA.CContact objContact = new ELMERIA.CContact();

                    result = ELMERIA.CImport.AnalyseSocieteContactWeb(Line, objSociete, objContact);

                    // An analyser result of 2 ends the reading at once. Other non-zero results
                    // skip just that line.
                    if (result == 2)
                    {
                        break;
                    }

                    if (result == 0)
                    {
                        // Index counts the lines accepted by the analyser, separately from
                        // m_ImportCount, which counts only fully written records.
                        Index++;
                        ELMERIA.CCompany Obj2 = null;
                        if (Obj2 == null)
                        {
                            result = CreateMyCompany(objSociete);
                            if (result > 0)
                            {
                                Local.MsgBox("Erreur création societé sur la ligne\r\n", "Error line\r\n", Line);
                                MessageBox.Show(m_GP.ErrorMsg);
                                break;
                            }
                            objContact.id_societe = m_GP.GetCompanyID(objSociete.Nom, objSociete.activite);
                            ELMERIA.CImport.FiltreContact(objContact);
                            result = m_GP.CreateContact(objContact);
                            if (result > 0)
                            {
                                MessageBox.Show(m_GP.ErrorMsg);
                                break;
                            }
                            DisplayImportCount();
                        }
                        else
                        {
                            m_AlreadyExistList += objSociete.Nom + "\r\n";
                        }
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }
            // Closing here runs after both a normal end and an exception, because the catch block
            // does not return.
            m_GP.Close();
            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }


        /// <summary>
        /// Load from a file
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>

        static int LoadContactFromFile(string Name)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(Name, Encoding.UTF8);
                while (true)
                {
                    Line = objReader.ReadLine();
                    if (Line == null)
                        break;
                    // The current count is passed as the line index, so lines that produce no
                    // contact do not advance it.
                    ELMERIA.CContact rObj = ELMERIA.CContact.FromText(Line, m_ImportCount);
                    if (rObj != null)
                    {
                        ELMERIA.CImport.FiltreContact(rObj);
                        result = CreateMyContact(rObj);
                        if (result > 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        if (m_ImportCount++ > 300)
                        {
                            break;
                        }
                    }

                }

                objReader.Close();
                result = 0;

            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " contacts importés", m_ImportCount.ToString() + " imported contacts");

            return result;
        }

        /// <summary>
        /// Save last action
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>

        static string m_LastAction = "";
        /// <summary>
        /// Counts the actions saved by SaveLastAction during one InputCsv2023 run. The text buffer
        /// m_LastAction above collects the non-data lines waiting to be saved.
        /// </summary>
        static int m_actCount = 0;
        /// <summary>
        /// Saves the buffered text as one action for the given company id, then clears the buffer
        /// so the next company starts with no text.
        /// </summary>
        static int SaveLastAction(int ID)
        {
            ELMERIA.CAction objAction = new ELMERIA.CAction(m_LastAction, ID);
            m_LastAction = "";
            int iRes = m_GP.InsertAction(objAction);
            m_actCount++;
            return iRes;
        }


        /// <summary>
        /// Special import 2023
        /// </summary>
        /// <param name="OF"></param>
        /// <returns></returns>

        public static int InputCsv2023(OpenFileDialog OF)
        {
            int imp = 0;
            int contactimp = 0;
            m_actCount = 0;

            ELMERIA.CCompany objSociete = null;
            ELMERIA.CContact objContact = null;
            int ComId = 0;
            int CompanyId = 0;

            string FileName = "";

            int result = SelectCsvFile(OF, ref FileName);
            if (result != 0)
                return result;

            StreamReader sr = null;
            try
            {
                // The file is read with the StreamReader default encoding, unlike the UTF-7 and
                // UTF-8 loaders.
                sr = new StreamReader(FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 1;
            }
            Cursor.Current = Cursors.WaitCursor;
            result = m_GP.Open();
            m_GP.Error(result);
            while (!sr.EndOfStream)
            {
                string Line = sr.ReadLine();
                // Trailing semicolons are removed before splitting, so empty columns at the end of
                // a line do not produce extra fields.
                Line = Line.TrimEnd(';');
                string[] Fields = Line.Split(';');
                if (Tools.IsNum(Fields[0]))
                {
                    //Contact
                    if (Tools.ConvToInt(Fields[0]) == ComId)
                    {
                        objContact = ELMERIA.CContact.FromText2(Line, CompanyId);
                        result = m_GP.CreateContact(objContact);
                        contactimp++;
                    }
                    else
                    {
                        //Change COmpany
                        ComId = Tools.ConvToInt(Fields[0]);
                        objSociete = ELMERIA.CCompany.FromText(Line, false);
                        result = m_GP.CreateCompany(objSociete);
                        // The buffered text is saved with the previous CompanyId before it is
                        // replaced. For example, the rows "5;…", a note line, then "6;…" attach
                        // the note to company 5, and then CompanyId moves to the new company.
                        if (m_LastAction != "")
                            result += SaveLastAction(CompanyId);
                        // The new company's database id is taken as the highest id in t_societes,
                        // which holds only if nothing else inserted a company in between.
                        CompanyId = m_GP.GetMaxID("t_societes");
                        imp++;
                    }
                }
                else
                {
                    m_LastAction += Line + "\r\n";
                }

                // result sums the create codes of this line, so any non-zero code stops reading.
                // The counters still include the line that failed.
                if (result != 0)
                    break;
            }

            //This last time
            if (m_LastAction != "")
                result += SaveLastAction(CompanyId);

            m_GP.Error(result);

            sr.Close();
            m_GP.Close();
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Importé " + imp.ToString() + " sociétés" + " " + contactimp.ToString() + " contacts" + " " + m_actCount.ToString() + " actions");
            return 0;
        }




        /// <summary>
        /// Input a csv file and add to the database
        /// </summary>
        /// <param name="OF"></param>
        /// <param name="Societe"></param>
        /// <returns></returns>

        public static int InputCsv(OpenFileDialog OF, Boolean Societe)
        {
            Cursor.Current = Cursors.WaitCursor;
            int result = 0;

            string FileName = "";

            result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            // If the open fails, the method returns before loading, and the wait cursor set above
            // is not reset here.
            if (result > 0)
                return result;
            if (Societe)
                result = LoadSocieteFromFile(FileName);
            else
                result = LoadContactFromFile(FileName);

            m_GP.Close();
            Cursor.Current = Cursors.Default;
            return result;
        }


        /// <summary>
        /// Select a file name
        /// </summary>
        /// <param name="OF"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        /// 

        public static int SelectCsvFile(OpenFileDialog OF, ref string FileName)
        {
            FileName = FendatraFile.BrowseOpen(OF, FendatraFile.CSV);
            if (Tools.IsValidString(FileName))
                return 0;
            else
                return 1;
        }




        /// <summary>
        /// Input a csv file and add to the database
        /// </summary>
        /// <param name="OF"></param>
        /// <returns></returns>

        public static int InputCsvFull(OpenFileDialog OF)
        {
            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadSocieteContactFromFile(FileName);
            m_GP.Close();
            return result;
        }


        /// <summary>
        /// Input a csv file mail format and add to the database
        /// </summary>
        /// <param name="OF"></param>
        /// <returns></returns>

        public static int InputCsvMail(OpenFileDialog OF)
        {
            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadSocieteContactFromMail(FileName);
            m_GP.Close();
            return result;
        }

        /// <summary>
        /// Input a csv custom file and add to the database
        /// </summary>
        /// <param name="OF"></param>
        /// <returns></returns>

        public static int InputCustom(OpenFileDialog OF)
        {
            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadCustomFromFile(FileName);
            m_GP.Close();
            return result;
        }

        /// <summary>
        /// Runs LoadFromRobinFile, for files whose records span seven lines, between open and close
        /// of the shared connection.
        /// </summary>
        public static int InputSpecialRobin(OpenFileDialog OF)
        {

            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadFromRobinFile(FileName);
            m_GP.Close();
            return result;
        }

        /// <summary>
        /// Special import ("Sur mesure"): the columns of the file are named by the user in F_Import.
        /// </summary>
        public static int InputSpecialEvdadex(OpenFileDialog OF)
        {
            F_Import f = new F_Import();
            f.Set(m_GP);
            f.ShowDialog();
            return 0;
        }

        /// <summary>
        /// Runs LoadFromBelvera between open and close of the shared connection. A cancelled file
        /// choice returns 0.
        /// </summary>
        public static int InputBelvera(OpenFileDialog OF)
        {

            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadFromBelvera(FileName);
            m_GP.Close();
            return result;
        }


        /// <summary>
        /// Runs LoadUpdateCA to set the ca field of companies by id, between open and close of the
        /// shared connection.
        /// </summary>
        public static int InputCA(OpenFileDialog OF)
        {

            string FileName = "";
            int result = SelectCsvFile(OF, ref FileName);
            if (result == 1)
                return 0;
            else if (result != 0)
                return result;
            result = m_GP.Open();
            if (result > 0)
                return result;
            result = LoadUpdateCA(FileName);
            m_GP.Close();
            return result;
        }


        /// <summary>
        /// Update the turnover of companies by name from a file
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>

        public static int LoadSpecial(string FileName)
        {
            int result = 0;
            string Line;

            m_ImportCount = 0;

            try
            {
                StreamReader objReader = new StreamReader(FileName, Encoding.UTF7);
                while (true)
                {
                    if ((Line = objReader.ReadLine()) == null)
                        break;
                    if (Line.Contains("RAISON"))
                        continue;
                    string[] Fields = Line.Split(';');
                    if (Fields.Length > 1)
                    {
                        string Nom = Fields[0];
                        string CA = Fields[1];
                        // Single quotes are doubled so each value stays inside its single-quoted
                        // SQL literal. For example, L'Atelier becomes L''Atelier.
                        Nom = Nom.Replace("'", "''");
                        CA = CA.Replace("'", "''");
                        // The WHERE clause matches on exact name, so every company with that name
                        // gets the value, and a name with no match changes no row.
                        string Req = "UPDATE t_societes SET CA='" + CA + "' WHERE NOM = '" + Nom + "';";
                        result = m_GP.NonQuery(Req);
                        if (result != 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        // Counts every executed update, including ones that matched no company.
                        m_ImportCount++;
                    }
                }

                objReader.Close();
                result = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                result = 1;
            }

            Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");

            return result;
        }
    }
}
