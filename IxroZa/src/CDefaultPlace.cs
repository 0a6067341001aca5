/*
 * Pairs a reference with an emplacement under an integer ID; fields only.
 */
namespace IxroZa
{
    public class CDefaultPlace
    {
        public int ID;
        public string reference;
        public string emplacement;
    }
}
