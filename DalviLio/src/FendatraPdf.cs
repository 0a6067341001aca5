namespace TelneRo
{
	/// <summary>
	/// Name under which the importers read PDF text: the same class as DalviLio (GetFromPdf, MergePDFs).
	/// </summary>
	public class FendatraPdf : DalviLio
	{
	}
}
