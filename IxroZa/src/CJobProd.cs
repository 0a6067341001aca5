/*
 * Record of a reference with a current and an initial quantity, a type and id_job2, plus localized
 * planned and unplanned labels.
 */
using TelneRo;

namespace IxroZa
{
    public class CJobProd
    {
        public int ID;
        public int id_job2;
        public string reference;
        public decimal quantite;
        public decimal initialQty;
        public string type;
        public static string PLANNED = Local.Text("Planifié", "Planned");
        public static string NOT_PLANNED = Local.Text("Hors plan", "Unplanned");
    }
}
