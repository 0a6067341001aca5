namespace IxroZa
{
    // Ligne de nomenclature (t_compos) : Nombre composants dans une composition
    public class CCompo
    {
        public string composition = "";
        public string composant = "";
        public decimal nombre = 0;
    }
}
