using System;

namespace TelneRo
{
	/// <summary>
	/// Copies of the Access database: name_01 (newest) and name_02, by FendatraFile.Sauvegarde.
	/// </summary>
	public static class FendatraBackup
	{
		const string LAST_BACKUP = "FendatraBackup.txt";

		public static int Sauvegarde(string MdbFile)
		{
			return FendatraFile.Sauvegarde(MdbFile);
		}

		public static int MakeCopies(string MdbFile)
		{
			return FendatraFile.Sauvegarde(MdbFile);
		}

		/// <summary>
		/// True once per half day (slot = day of year × 2, +1 after 12:59), the slot being then
		/// stored; false when this slot was already backed up.
		/// </summary>
		public static bool CheckLastBackup()
		{
			int Now = DateTime.Now.DayOfYear * 2;
			if (DateTime.Now.Hour > 12) Now++;
			if (Persistant2.GetInt(LAST_BACKUP) == Now) return false;
			Persistant2.Set(LAST_BACKUP, Now.ToString());
			return true;
		}
	}
}
