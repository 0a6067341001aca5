using System.Drawing;

namespace TelneRo
{
	/// <summary>
	/// Images of the module buttons. The pictures are not shipped: each name holds a blank
	/// placeholder and convertBase64toImage gives a blank (transparent) 16×16 image,
	/// small enough that Mono still draws the longest button captions beside it.
	/// </summary>
	public static class CIcones
	{
		public const string affaires = "", baskets = "", budget = "", charts = "", clients = "", composition = "", compta = "", crm = "",
			doc = "", email = "", inventory = "", job = "", labels = "", location = "", logs = "", machine = "", msg = "", operation = "",
			orders = "", planning = "", prestashop = "", products = "", rent = "", sending = "", soda = "", storage = "", suppliers = "",
			tech = "", tools = "", wc = "";

		public static Image convertBase64toImage(string placeholder)
		{
			return new Bitmap(16, 16);
		}
	}
}
