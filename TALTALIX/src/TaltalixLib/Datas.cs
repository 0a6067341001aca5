namespace TaltalixLib
{
    /// <summary>
    /// Named by "using static TaltalixLib.Datas" in IxroZa UC_ToolsDB.2.cs, which uses no member of it.
    /// </summary>
    public static class Datas
    {
    }
}
