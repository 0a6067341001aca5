/*
 * Holds a record identified by ID with thirty string slots, numbered 0 to 29, kept both in the
 * dictionary and in the matching champNN fields. SetChamp writes both copies, while GetChamp reads
 * only the dictionary. The named fields start out null and only receive a value through SetChamp.
 * PelvanexField gives names to the first nine slots, and the enum overloads cast them to their
 * index.
 */
using System.Collections.Generic;


namespace TelneRo
{
	public class CCustom
	{
		public int ID;
		public string champ00;
		public string champ01;
		public string champ02;
		public string champ03;
		public string champ04;
		public string champ05;
		public string champ06;
		public string champ07;
		public string champ08;
		public string champ09;

		public string champ10;
		public string champ11;
		public string champ12;
		public string champ13;
		public string champ14;
		public string champ15;
		public string champ16;
		public string champ17;
		public string champ18;
		public string champ19;

		public string champ20;
		public string champ21;
		public string champ22;
		public string champ23;
		public string champ24;
		public string champ25;
		public string champ26;
		public string champ27;
		public string champ28;
		public string champ29;

		/// <summary>
		/// GetChamp reads only this store, and the champNN fields mirror it.
		/// </summary>
		public Dictionary<int, string> champs;

		public CCustom(int ID)
		{
			this.ID = ID;
			champs = new Dictionary<int, string>();
			// Seeding keys 0 to 29 makes GetChamp return "" for every standard slot before any
			// SetChamp call.
			for (int i = 0; i < 30; i++) champs[i] = "";
		}
		public string GetChamp(int index)
		{
			// An index that was never written and lies outside 0 to 29, such as 45, has no key and
			// gives "".
			if (champs.ContainsKey(index)) return champs[index];
			return "";
		}
		public void SetChamp(int index, string value)
		{
			// Any index goes into the dictionary, but the switch mirrors only 0 to 29, so
			// SetChamp(31, "x") updates no named field.
			champs[index] = value;
			switch (index)
			{
				case 0: champ00 = value; break;
				case 1: champ01 = value; break;
				case 2: champ02 = value; break;
				case 3: champ03 = value; break;
				case 4: champ04 = value; break;
				case 5: champ05 = value; break;
				case 6: champ06 = value; break;
				case 7: champ07 = value; break;
				case 8: champ08 = value; break;
				case 9: champ09 = value; break;
				case 10: champ10 = value; break;
				case 11: champ11 = value; break;
				case 12: champ12 = value; break;
				case 13: champ13 = value; break;
				case 14: champ14 = value; break;
				case 15: champ15 = value; break;
				case 16: champ16 = value; break;
				case 17: champ17 = value; break;
				case 18: champ18 = value; break;
				case 19: champ19 = value; break;
				case 20: champ20 = value; break;
				case 21: champ21 = value; break;
				case 22: champ22 = value; break;
				case 23: champ23 = value; break;
				case 24: champ24 = value; break;
				case 25: champ25 = value; break;
				case 26: champ26 = value; break;
				case 27: champ27 = value; break;
				case 28: champ28 = value; break;
				case 29: champ29 = value; break;
			}
		}
		public void SetChamp(PelvanexField field, string value)
		{
			// The enum cast picks the slot, so transportCode (value 2) writes both champs[2] and
			// champ02.
			SetChamp((int)field, value);
		}
		public string GetChamp(PelvanexField field)
		{
			return GetChamp((int)field);
		}
		/// <summary>
		/// Values follow declaration order from 0 to 8, so ptDestination maps to slot 8.
		/// </summary>
		public enum PelvanexField
		{
			cartName,
			transportName,
			transportCode,
			departureDate,
			departureTime,
			arrivalDate,
			arrivalTime,
			ptDechargement,
			ptDestination
		}

	}
}
