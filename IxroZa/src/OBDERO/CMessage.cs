/*
 * Holds one message row for t_messages; a new message is stamped with the current time, of which
 * LibObderoMessage writes only the date.
 */
using System;

namespace OBDERO
{
    public class CMessage
    {
        public int ID;
        public string Message;
        public string Auteur;
        public int id_affaire;
        public DateTime creation;

        public CMessage()
        {
            ID = 0;
            Message  = "";
            Auteur = "";
            id_affaire = 0;
            creation = DateTime.Now;
        }
    }
}
