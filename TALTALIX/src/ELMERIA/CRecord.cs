/*
 * Holds one flat record of eight text fields and converts it to and from a semicolon line in the
 * same order.
 */
using System;
using TelneRo;

namespace ELMERIA
{
    public class CRecord
    {
        public string raisonSociale;
        public string nom;
        public string prenom;
        public string adresse;
        public string ville;
        public string codePostal;
        public string telephone;
        public string mel;

        public CRecord()
        {

        }
        /// <summary>
        /// The line needs at least eight fields or indexing throws IndexOutOfRangeException; extra
        /// fields are ignored.
        /// </summary>
        public CRecord(string Line)
        {
            string[] cp=Line.Split(';');
            int j = 0;
            raisonSociale = cp[j++];
            nom = cp[j++];
            prenom = cp[j++];
            adresse = cp[j++];
            ville = cp[j++];
            codePostal = cp[j++];
            telephone = cp[j++];
            mel = cp[j++];
        }
        /// <summary>
        /// Writes the same order with a trailing ';', so new CRecord(r.ToCSV()) reads back the same
        /// values unless a field contains ';'.
        /// </summary>
        public string ToCSV()
        {
            string str = this.raisonSociale + ";";
            str += this.nom + ";";
            str += this.prenom + ";";
            str += this.adresse + ";";
            str += this.ville + ";";
            str += this.codePostal + ";";
            str += this.telephone + ";";
            str += this.mel + ";";
            return str;
        }
    }
     
}
