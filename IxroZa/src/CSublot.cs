/*
 * Sublot record in public fields; GetSublotFieldsCount returns a hard-coded 5, equal to the fields
 * declared.
 */
namespace IxroZa
{
    public class CSublot
    {
        public int ID;
        public int LotId;
        public decimal Quantity;
        public int SubstockIndex;
        public string Place;

        public static int GetSublotFieldsCount()
        {
            return 5;
        }
    }
}
