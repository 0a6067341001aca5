using System.IO;

namespace IxroZa
{
	/// <summary>
	/// Stands in for the RFID reader: its software writes each tag read as a line of RFID.txt in
	/// the working folder; GetText gives the last one.
	/// </summary>
	public static class CBarCodeRFID
	{
		public static string GetText()
		{
			if (!File.Exists("RFID.txt")) return "";
			string[] lines = File.ReadAllLines("RFID.txt");
			return lines.Length == 0 ? "" : lines[lines.Length - 1].Trim();
		}
	}
}
