using System;
using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    // Clients, fournisseurs, affaires, techniciens, machines, jobs (tables de CContactGSM)
    public partial class LibGSM
    {
        static string ContactTable(string Table)
        {
            // le nom de table vient du code ; rien d'autre n'entre dans la requête
            foreach (char c in Table) if (!char.IsLetterOrDigit(c) && c != '_') throw new ArgumentException(Table);
            return Table;
        }

        CContactGSM ContactBy(string Table, string Column, object Value) { return One(ToContact, "SELECT * FROM " + ContactTable(Table) + " WHERE " + Column + " = @p0", Value); }

        public CContactGSM GetContactByTableAndId(string Table, int Id) { return ContactBy(Table, "ID", Id); }
        public CContactGSM GetContactByTableAndSigle(string Table, string Sigle) { return ContactBy(Table, "Sigle", Sigle); }
        public CContactGSM GetContactByTableAndSociete(string Table, string Societe) { return ContactBy(Table, "Societe", Societe); }
        public CContactGSM GetContactByTableAndCompanyName(string Table, string Societe) { return ContactBy(Table, "Societe", Societe); }
        public CContactGSM GetSigle(string Table, string Sigle) { return ContactBy(Table, "Sigle", Sigle); }
        public CContactGSM GetClientByCompany(string Societe) { return ContactBy("t_clients", "Societe", Societe); }
        public CContactGSM GetClientByNom(string Nom) { return ContactBy("t_clients", "Nom", Nom); }
        public CContactGSM GetClientBySigle(string Sigle) { return ContactBy("t_clients", "Sigle", Sigle); }
        public CContactGSM GetClientBySigleOPN(string Sigle) { return ContactBy("t_clients", "Sigle", Sigle); }
        public CContactGSM GetCustomerByCompany(string Societe) { return ContactBy("t_clients", "Societe", Societe); }
        public CContactGSM GetCustomerById(int Id) { return ContactBy("t_clients", "ID", Id); }
        public CContactGSM GetCustomerBySigle(string Sigle) { return ContactBy("t_clients", "Sigle", Sigle); }
        public CContactGSM GetSupplierByCompany(string Societe) { return ContactBy("t_fournisseurs", "Societe", Societe); }
        public CContactGSM GetSupplierById(int Id) { return ContactBy("t_fournisseurs", "ID", Id); }
        public CContactGSM GetProject(string Societe) { return ContactBy("t_affaires", "Societe", Societe); }
        public CContactGSM GetProjectByName(string Societe) { return ContactBy("t_affaires", "Societe", Societe); }
        public CContactGSM GetProjectByCompany(string Societe) { return ContactBy("t_affaires", "Societe", Societe); }
        public CContactGSM GetProjectById(int Id) { return ContactBy("t_affaires", "ID", Id); }
        public int GetProjectId(string Societe) { CContactGSM c = GetProject(Societe); return c == null ? 0 : c.Id; }
        // Affaire dont les 4 premiers caractères sont ceux du nom
        public CContactGSM GetProject4Digits(string Name) { return Tools.IsValidString(Name) && Name.Length >= 4 ? One(ToContact, "SELECT * FROM t_affaires WHERE Societe LIKE @p0", Name.Substring(0, 4) + "%") : null; }

        public int InsertContact(string Table, CContactGSM Contact)
        {
            int id = InsertGetId(ContactTable(Table), ContactFields(Contact));
            if (id == 0) return 1;
            Contact.Id = id;
            return 0;
        }

        public int InsertContactB(string Table, CContactGSM Contact)
        {
            Dictionary<string, object> f = ContactFields(Contact);
            f["ID"] = Contact.Id;
            return InsertB(ContactTable(Table), f);
        }

        public int UpdateContact(string Table, CContactGSM Contact)
        {
            if (Contact.Id == 0) { CContactGSM c = GetContactByTableAndSociete(Table, Contact.Societe); if (c != null) Contact.Id = c.Id; }
            return Update(ContactTable(Table), ContactFields(Contact), "ID", Contact.Id);
        }

        // Un contact de même société existe déjà dans la table des clients
        public bool VerifIfContactExist(LibGSM GSM, CContactGSM Contact) { return GSM.GetClientByCompany(Contact.Societe) != null; }

        #region Jobs (t_jobs : Sigle = statut, Web = machine, Adresse = technicien, Fax = couleur)
        public int InsertJob(CContactGSM Job) { return InsertContact("t_jobs", Job); }
        public CContactGSM GetJob(int Id) { return GetContactByTableAndId("t_jobs", Id); }
        public CContactGSM GetJobByName(string Societe) { return GetContactByTableAndSociete("t_jobs", Societe); }
        public int UpdateJob2(CContactGSM Job) { return UpdateContact("t_jobs", Job); }
        #endregion
    }
}
