namespace TaltalixLib
{
    /// <summary>
    /// Named by "using static TaltalixLib.Datas" in IxroZa UC_ToolsDB.Buttons.cs, which uses no member of it.
    /// </summary>
    public static class Datas
    {
    }
}
