/*
 * Plain data class of public fields with no behaviour, describing one field of a record.
 */
namespace IxroZa
{
    public class PelvanexEDIField
    {
        public int id;
        public string prefix;
        public int indexChamp;
        public int longueur;
        public string type;
        public int debut;
        public int fin;
        public string description;
    }

}
