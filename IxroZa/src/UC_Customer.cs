namespace IxroZa
{
    /// <summary>List page of table t_clients (section [CLIENTS]), a UC_Contacts like UC_Supplier.</summary>
    public class UC_Customer : UC_Contacts
    {
        public UC_Customer() :
            base()
        {
            Name = "UC_Customer";
            m_TableName = "t_clients";
            m_Section = "CLIENTS";
        }
    }
}
