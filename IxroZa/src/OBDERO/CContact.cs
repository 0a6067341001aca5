/*
 * Holds one contact row of t_contacts, linked to a company by id_societe.
 */
namespace OBDERO
{
    public class CContact
    {
        public int id;
        public string nom;
        public string prenom;
        public string poste;
        public string mail;
        public string tel1;
        public string tel2;
        public string listes;
        public int id_societe;

        public CContact()
        {
           Init();
        }
        /// <summary>
        /// Clears only the text fields; id and id_societe keep their values, so a contact with a
        /// non-zero id still updates that same row in UpdateContact after Init.
        /// </summary>
        public void Init()
        {
            nom = "";
            prenom = "";
            poste = "";
            mail = "";
            tel1 = "";
            tel2 = "";
            listes = "";
    }
    }
}
