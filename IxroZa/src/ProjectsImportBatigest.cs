/*
 * Copies Batigest projects (ChantierDef rows with Etat 'T') into the GSM t_affaires table. Rows
 * whose societe matches a project's analytic code are updated and the rest are inserted. Run reads
 * the Batigest connection string from configuration and pulls the rows as a flat value list, which
 * is regrouped into ProjectBatigest records. It then loads a letter-to-name map from a text file
 * and writes each project through the GSM connection passed in. A message box reports the counts
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BeldaTro;
using TelneRo;
using TaltalixLib;

namespace IxroZa
{
    public class ProjectsImportBatigest
    {
        private string USERS_FILE = "UsersBatigest.txt";
        private string m_BatigestConnectionString = "";
        /// <summary>
        /// Replaced by the connection passed to Run, so the instance created here is not used once
        /// Run starts.
        /// </summary>
        LibGSM m_BATI = new LibGSM();  // Batigest
        LibGSM m_GSM = new LibGSM();
        Dictionary<string, string> m_UsersLetters = new Dictionary<string, string>();

        class ProjectBatigest
        {
            public string ReferenceChantier;
            public string NomClient;
            public string Code;
            public string Responsable;
            public string CodeAnalytique;
            public string Etat;
        }

        public void Run(LibGSM GSM)
        {
            m_GSM = GSM;
            m_BatigestConnectionString = TelneRo.CConfig.GetValue("BATIGEST", "CONNECTION", "");
            if (!TelneRo.Tools.IsValidString(m_BatigestConnectionString))
            {
                System.Windows.Forms.MessageBox.Show("Paramètre manquant [BATIGEST] CONNECTION=");
                return;
            }
            // Every later Batigest call uses this connection string, so it must be set before
            // GetProjectsBatigest runs.
            m_BATI.SetConnexionStringB(m_BatigestConnectionString);
            List<ProjectBatigest> projBatigests = GetProjectsBatigest();
            if(projBatigests == null || projBatigests.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Impossible de trouver les projets dans Batigest");
                return;
            }
            // The letter map must be filled before InsertBatiProjInGSM, because GetResponsableName
            // reads it for every project.
            SetUsersLetters();
            InsertBatiProjInGSM(projBatigests);
        }

        private void InsertBatiProjInGSM(List<ProjectBatigest> projBatigests)
        {
            string sql;
            // Existing societe values are read through their own open and close before the write
            // loop opens the connection. The analytic code of each project is matched against them
            // to choose UPDATE or INSERT.
            List<string> names = GetProjectsGSM();
            int nbInsert = 0, nbUpdate = 0, nbError = 0;
            m_GSM.Open();
            foreach (ProjectBatigest pb in projBatigests)
            {
                // A responsible letter missing from the users file yields an empty name, which is
                // still written to the code column.
                string responsable = GetResponsableName(pb.Responsable);
                bool update = true;
                if (names.Contains(pb.CodeAnalytique))
                {
                    sql = "UPDATE t_affaires SET ";
                    sql += " sigle = '" + FilteredForSQL(pb.ReferenceChantier) + "'";
                    sql += ", web = '" + FilteredForSQL(pb.NomClient) + "'";
                    sql += ", code = '" + FilteredForSQL(responsable) + "'";
                    sql += ", ville = '" + FilteredForSQL(pb.Etat) + "'";
                    sql += " WHERE societe = '" + FilteredForSQL(pb.CodeAnalytique) + "'";
                }
                else
                {
                    sql = "INSERT INTO t_affaires (societe, sigle, web, code, ville)";
                    sql += " VALUES ('" + FilteredForSQL(pb.CodeAnalytique) + "', '" + FilteredForSQL(pb.ReferenceChantier) + "'";
                    sql += ", '" + FilteredForSQL(pb.NomClient) + "', '" + FilteredForSQL(responsable) + "', '" + FilteredForSQL(pb.Etat) + "')";
                    update = false;
                }
                int res = m_GSM.NonQuery(sql);
                if (res > 0) nbError++;
                else
                {
                    if (update) nbUpdate++; else nbInsert++;
                }
            }
            m_GSM.Close();
            // Example: 10 Batigest projects and 7 GSM projects, giving 4 inserts, 6 updates and 0
            // errors, produce four lines with those figures.
            string info = projBatigests.Count.ToString() + " projets Batigest ---- " + names.Count.ToString() + " projets GSM\r\n";
            info += nbInsert.ToString() + " projets créés\r\n";
            info += nbUpdate.ToString() + " projets mis à jour\r\n";
            info += nbError.ToString() + " erreurs";
            MessageBox.Show(info);
        }

        private string FilteredForSQL(string text)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so
            // "l'atelier" becomes "l''atelier".
            return text.Replace("'", "''");
        }

        private List<string> GetProjectsGSM()
        {
            string sql = "SELECT societe FROM t_affaires";
            m_GSM.Open();
            List<string> projects = m_GSM.GetMyStringList(sql);
            m_GSM.Close();
            return projects;
        }

        string GetResponsableName(string letter)
        {
            if (m_UsersLetters.ContainsKey(letter)) return m_UsersLetters[letter];
            return "";
        }

        void SetUsersLetters()
        {  // User file like : AB:First Last
            // A missing users file is created empty, so the reader below always finds a file to
            // open.
            TelneRo.FendatraFile.CreateFileIfNotExists(USERS_FILE, "");
            using (System.IO.StreamReader sr = new System.IO.StreamReader(USERS_FILE))
            {
                while(!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // Lines without a colon are skipped. For "AB:First Last" the key is "AB" and
                    // the name is "First Last". Text after a second colon is dropped, and a
                    // repeated key keeps the last line's name.
                    if (!line.Contains(":")) continue;
                    string[] lines = line.Split(':');
                    m_UsersLetters[lines[0]] = lines[1];
                }
                sr.Close();
            }
            // An empty map only triggers a warning, and the import still continues with blank
            // names.
            if(m_UsersLetters.Count < 1) MessageBox.Show("Aucun utilisateur renseigné dans le fichier " + USERS_FILE);
        }

        private List<ProjectBatigest> GetProjectsBatigest()
        {
            List<ProjectBatigest> projBatigests = new List<ProjectBatigest>();
            string sql = "select [reference chantier], CodeClient, Code, Responsable, CodeAnalytique, Etat FROM ChantierDef WHERE Etat='T'";
            int res = m_BATI.OpenB();
            // The reader returns every column value of every row in one flat list, six values per
            // row in the SELECT order.
            List<object> list = m_BATI.ExecuteReaderB(sql);
            m_BATI.CloseB();
            if (list == null) return null;
            ProjectBatigest p = new ProjectBatigest();
            for(int i=0; i<list.Count; i++)
            {
                // The index modulo 6 picks the field. Index 0 starts a new record and index 5 adds
                // it to the result. With 13 values, two projects are added and the thirteenth
                // value starts a record that is never added.
                switch(i%6)
                {
                    case 0: 
                        p = new ProjectBatigest();
                        p.ReferenceChantier = list[i].ToString();
                        break;
                    // The CodeClient column is stored in NomClient and later written to the web
                    // column.
                    case 1: p.NomClient = list[i].ToString(); break;
                    case 2: p.Code = list[i].ToString(); break;
                    case 3: p.Responsable = list[i].ToString(); break;
                    case 4: p.CodeAnalytique = list[i].ToString(); break;
                    case 5: 
                        p.Etat = list[i].ToString();
                        projBatigests.Add(p);
                        break;
                }
            }
            return projBatigests;
        }
    }

}
