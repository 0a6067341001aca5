namespace IxroZa
{
    /// <summary>
    /// Bit numbers of the user rights (TelneRo.UC_Mother.m_Rights). Bits 0-27 are the rights listed
    /// by the administration screen (UC_ToolsConfig); the places rights follow them.
    /// </summary>
    public static class Users
    {
        public enum Rights
        {
            EmplacementsGeneration = 28,
            EmplacementsAffectation = 29,
        }
    }
}
