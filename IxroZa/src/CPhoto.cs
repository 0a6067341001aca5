/*
 * Plain record of a reference, type, content, other text and an id_logbook number.
 */
namespace IxroZa
{
    public class CPhoto
    {
        public int ID;
        public string reference;
        public string type;
        public string content;
        public string other;
        public int id_logbook;
    }
}
