/*
 * Holds a labelled date entry with an integer id, defaulting to now and an empty label.
 */
namespace IxroZa
{
    public class CPlanif
    {
        /// <summary>
        /// Neither constructor sets this, so it stays 0 until assigned.
        /// </summary>
        public int id;
        public string libelle;
        /// <summary>
        /// Both constructors overwrite this default.
        /// </summary>
        public System.DateTime jour = new System.DateTime();
        public CPlanif(System.DateTime dt, string lib)
        { jour = dt; libelle = lib; }

        public CPlanif() { jour = System.DateTime.Now; libelle = ""; }
    }
}
