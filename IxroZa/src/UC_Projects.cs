namespace IxroZa
{
    /// <summary>List page of table t_affaires (section [AFFAIRES]), a UC_Contacts like UC_Supplier.</summary>
    public class UC_Projects : UC_Contacts
    {
        public UC_Projects() :
            base()
        {
            Name = "UC_Projects";
            m_TableName = "t_affaires";
            m_Section = "AFFAIRES";
        }
    }
}
