/*
 * Holds a record keyed by an integer id, set by the constructor, plus 21 public string fields,
 * champ0 to champ20, which stay null until a caller assigns them.
 */
namespace ELMERIA
{
    public class CCustom
    {
        /// <summary>
        /// Public, so callers can still change the id after the constructor sets it.
        /// </summary>
        public int id;
        public string champ0;
        public string champ1;
        public string champ2;
        public string champ3;
        public string champ4;
        public string champ5;
        public string champ6;
        public string champ7;
        public string champ8;
        public string champ9;
        public string champ10;
        public string champ11;
        public string champ12;
        public string champ13;
        public string champ14;
        public string champ15;
        public string champ16;
        public string champ17;
        public string champ18;
        public string champ19;
        public string champ20;
        public CCustom(int ID) { id = ID; }
    }

}
