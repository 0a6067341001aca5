/*
 * Plain record for an alert: an ID, an integer alert value, the affaire text it belongs to and a
 * modification date, starting at zeros, empty text and today.
 */
using System;

namespace OBDERO
{
    public class CAlertes
    {
        public DateTime LastModif;
        public int ID;
        public int Alerte;
        public string affaire;

        public CAlertes()
        {
            LastModif = DateTime.Today;
            ID = 0;
            Alerte = 0;
            affaire = "";
            
        }
    }
}
