/*
 * Licensing for a machine-bound key: GetS turns the C: volume serial into a short digit string,
 * and license codes embed that serial. Encode3 and Decode3 map a digit string to a code by
 * reversing it, then multiplying by 13 and adding 4. V5 codes carry a leading 9, a two-digit month
 * count and a two-digit option, then the serial; V4 codes carry the serial and a one-digit option.
 * Auto2, Auto3 and Multiple open a settings file, read numbered keys from section "Divers", and
 * accept the first key whose decoded serial equals GetS.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TelneRo
{
	public class Pro
	{
		/// <summary>
		/// Counts the numbered key slots the scans read. It is also the modulus in GetNbMois and
		/// the offset SOK3 adds back to low month counts.
		/// </summary>
		private const int MAX_USER = 100;

		/// <summary>
		/// Decoded or to-be-encoded license data. NbMois counts months from January 2020, and
		/// GetEnd turns that count into a date.
		/// </summary>
		public class CLicense
		{
			public int     Options = 0;
			public int     NbMois = 0;
			public int     idSociete = 0;
			public string  Code = "";
			public string  Serial = "";
			public string  Comment = "";
			public DateTime ValidityDate = DateTime.MinValue;
			// numéro de licence non chiffré
			public int     LabelNumber = 0;

			// renvoi string récapitulatif
			public string ToMyString()
			{
				string str = "";

				str += "Code: " + Code + "\r\n";
				str += "Options: " + Options.ToString() + "\r\n";
				str += "Durée: " + NbMois.ToString() + "\r\n";
				return str;
			}

			/// <summary>
			/// If ValidityDate is set, it is first truncated to the first of its month and
			/// overrides NbMois. For example, 15 March 2023 becomes 1 March 2023, so NbMois is 38.
			/// Code is then Encode3 of "9", NbMois and Options as two digits each, and Serial.
			/// </summary>
			public void EncodeV5()
			{
				string str2 = Options.ToString("00");
				if (ValidityDate != DateTime.MinValue)
				{
					ValidityDate         = new System.DateTime(ValidityDate.Year, ValidityDate.Month, 1);
					NbMois = GetNbMois(ValidityDate);
				}
				string str1 = NbMois.ToString("00");				
				Code = Encode3("9" + str1 + str2 + Serial);
			}

			/// <summary>
			/// Builds a V4 code as reverse(Serial + Options) * 13 + 4. Decode2 with base 13 undoes
			/// it, and SOK2 reads the last decoded digit as the option.
			/// </summary>
			public void EncodeV4()
			{
				int num = 13;

				string str = Serial + Options.ToString();
				string str2 = Tools.Reverse(str);
				int val = Convert.ToInt32(str2);

				val = val * num + 4;
				Code = val.ToString();
			}
			/// <summary>
			/// Same layout as EncodeV5, with the month taken from dt and Nb used as the two-digit
			/// option field.
			/// </summary>
			public static string Encode(string serial, int Nb, DateTime dt)
			{
				int num1 = GetNbMois(dt);
				string str1 = num1.ToString("00");
			

				string str2 = Nb.ToString("00");
				return Encode3("9" + str1 + str2 + serial);
			}

			/// <summary>
			/// March 2023 gives 3*12 + 2 = 38. June 2028 gives 101, which wraps to 1, and SOK3
			/// later adds 100 back for values up to 53.
			/// </summary>
			public static int GetNbMois(DateTime dt)
			{
				// base (2020) Janvier à 0
				int num = (dt.Year - 2020) * 12 + (dt.Month - 1);
				// modulo 100 MAX_USER
				num %= MAX_USER;
				return num;
			}

			/// <summary>
			/// NbMois 38 gives 1 March 2023. The 90 used for V4 keys gives 2027 and month 90%12+1 =
			/// 7, so 1 July 2027.
			/// </summary>
			public DateTime GetEnd()
			{
				int num1 = 2020 + NbMois / 12;
				int num2 = (NbMois % 12) + 1;
				DateTime dt = new DateTime(num1, num2, 1);
				return dt;
			}
		}

		[DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
		private static extern long GetVolumeInformation(
		string PathName,
		StringBuilder VolumeNameBuffer,
		UInt32 VolumeNameSize,
		ref UInt32 VolumeSerialNumber,
		ref UInt32 MaximumComponentLength,
		ref UInt32 FileSystemFlags,
		StringBuilder FileSystemNameBuffer,
		UInt32 FileSystemNameSize);

		/// <summary>
		/// Returns true only for the listed GetS results. Auto2, Auto3 and IsGuest use it to grant
		/// full options without reading any key.
		/// </summary>
		private static bool SpecialGuest(string  val)
		{
			if (val == "55351") return true;
			if (val == "82394") return true;
			if (val == "70354") return true;
			if (val == "26046") return true;
			if (val == "48842") return true;
			if (val == "8817") return true;
			if (val == "62055") return true;
			if (val == "95441") return true;
			if (val == "71571") return true;
			if (val == "27894") return true;
			if (val == "44055") return true;
			if (val == "8999") return true;
			if (val == "16233") return true;
			if (val == "12041") return true;
			if (val == "3605") return true;
			if (val == "4985") return true;
			if (val == "77055") return true;
			if (val == "93854") return true;
			if (val == "78001") return true;
			if (val == "70654") return true;
			if (val == "8821") return true;

			return false;
		}

		/// <summary>
		/// Reads the serial number of the C: volume through kernel32. Any exception during the call
		/// falls through to the catch.
		/// </summary>
		private static uint GVS()
		{
			UInt32 ser1 = 0;
			UInt32 mcl1 = 0;
			StringBuilder v1 = new StringBuilder(256);
			UInt32 fsf1 = 0;
			StringBuilder fsn1 = new StringBuilder(256);

			long retval = 0;
			try
			{
				retval = GetVolumeInformation("C:\\", v1, (uint)v1.Capacity, ref ser1, ref mcl1, ref fsf1, fsn1, (uint)fsn1.Capacity);
			}
			catch (Exception)
			{
				// no kernel32 (Mono off Windows): this machine's id stands in for the volume serial
				ser1 = Convert.ToUInt32(System.IO.File.ReadAllText("/etc/machine-id").Substring(0, 8), 16);
			}

			return ser1;
		}

			
		/// <summary>
		/// Keeps the low 16 bits, so the result is at most 65535. A value ending in 0 is bumped by
		/// one, so the reversed string never starts with 0. For example, 0x1234ABCD gives 43981,
		/// and 0x0001000A gives 10, which becomes 11.
		/// </summary>
		private static string FilterNum(uint val)
		{
			val = val & 65535;
			if ((val % 10) == 0)
			{
				val++;
			}
			string str = val.ToString();
			return str;
		}

		private static string Enc(uint val)
		{
			string str1 = FilterNum(val);
			return Tools.Reverse(str1);
		}

		/// <summary>
		/// Like Enc, but a palindrome is wrapped so the result differs from its reverse: "11"
		/// becomes "4117".
		/// </summary>
		private static string EncAsym(uint val)
		{
			string str1 = FilterNum(val);
			string str2 = Tools.Reverse(str1);
			if (str1 == str2)
			{
				str2 = "4" + str2 + "7";
			}
			return str2;
		}

		/// <summary>
		/// Inverse of EncodeV4-style codes for the given base. A non-numeric input is treated as 0.
		/// </summary>
		private static string Decode2(string str, uint Base)
		{
			uint i = 0;
			try
			{
				i = Convert.ToUInt32(str);
			}
			catch { }

			i = (i - 4) / Base;
			str = i.ToString();
			return Tools.Reverse(str);
		}

		private static string Decode3(string str) 
		{
			long i = 0;
			try
			{
				i = Convert.ToInt64(str);
			}
			catch { }

			i = (i - 4) / 13;
			str = i.ToString();
			return Tools.Reverse(str);
		}

		/// <summary>
		/// Reverse, then multiply by 13 and add 4. "90501123" reverses to 32110509 and gives
		/// 417436621, and Decode3 divides back and reverses to the original. The leading 9 becomes
		/// the last digit after reversing, so parsing keeps every digit.
		/// </summary>
		public static string Encode3(string str)
		{			
			str = Tools.Reverse(str);
			
			long i = 0;
			try
			{
				i = Convert.ToInt64(str);
			}
			catch { }
			

			i = (i * 13) + 4;
			str = i.ToString();
			return str;
		}


		public enum LicenseVersionName { V4, V5, UNKNOWN };
		
		/// <summary>
		/// The machine serial that keys must match. For example, 43981 from FilterNum becomes
		/// "18934".
		/// </summary>
		public static string GetS()
		{
			uint i = GVS();
			return Enc(i);
		}

		/// <summary>
		/// Shows a French text and an English text, both carrying GetS. When max is 0, the
		/// element-limit sentence is left out of both.
		/// </summary>
		public static void MessageL(int max)
		{
			string spcMessage = "";
			if (max != 0 )
			{
				spcMessage = "Pour gérer plus de " + max.ToString() + " éléments..\r\n";
			}

			spcMessage += "Achetez une licence auprès de www.licence-shop.example\r\n\r\n";
			spcMessage += "Envoyez votre numéro de série : " + GetS() + "\n\nà l'adresse : info@vendor.example\r\n";
			
			string spcEspMessage = "";
			if (max != 0 )
			{
				spcEspMessage = "You can remove this popup (above " + max.ToString() + " elements).\r\n";
			}
			spcEspMessage += "Buy a license # at www.license-store.example\n\n";
			spcEspMessage += "Send your serial #" + GetS() + "\n\n to contact@vendor.example\r\n";

			Local.MsgBox(spcMessage, spcEspMessage);

		}

		/// <summary>
		/// Returns the option digit when the rest of the decoded key equals GetS, and 0 otherwise,
		/// so an option digit of 0 reads as no license.
		/// </summary>
		private static int SOK2(string str, int Base)
		{
			string str1 = Decode2(str, (uint)Base);
			int i = str1.Length;
			
			string str2 = str1.Substring(i - 1, 1);
			int option = Convert.ToInt32(str2);

			str1 = str1.Substring(0, i - 1);

			//numéro de disque
			string GVS = GetS();

			if (GVS == str1) return option;
			return 0;
		}

		/// <summary>
		/// Decodes a V4 code with base 13 without checking the machine. Serial and Options come
		/// straight from the digits.
		/// </summary>
		public static CLicense SOK2(string code)
		{
			CLicense lic = new CLicense();
			
			string str1 = Decode2(code, 13);
			int i = str1.Length;
			
			string str2 = str1.Substring(i - 1, 1);
			int option = Convert.ToInt32(str2);
			str1 = str1.Substring(0, i - 1);

			lic.Serial = str1;
			lic.Options = Tools.ConvToInt(str2);

			return lic;
		}

		/// <summary>
		/// V5 is tried first. V4 is tried only when SOK3 yields a Serial that Tools.IsValidString
		/// rejects, and UNKNOWN follows when both are rejected.
		/// </summary>
		public static LicenseVersionName GetLicenseVersion(string licenseNumber)
		{
			CLicense res;
			LicenseVersionName licenseVersion = LicenseVersionName.V5;
			res = SOK3 (licenseNumber);
			if (!Tools.IsValidString (res.Serial)) {
				// licence V4 chiffrée sur 13 chiffres
				licenseVersion = LicenseVersionName.V4;
				res = SOK2 (licenseNumber);
			}
			// le cas V1 à V3 n'existe plus .
			if (!Tools.IsValidString (res.Serial)) {
				licenseVersion = LicenseVersionName.UNKNOWN;
			}
			return licenseVersion;
		}
		/// <summary>
		/// V4 licenses carry no date, so they get the fixed month 90, which GetEnd turns into July
		/// 2027.
		/// </summary>
		public static CLicense GetLicenseFromCode(string licenseNumber)
		{
			
			CLicense res;
			res = SOK3(licenseNumber);			
			if (!Tools.IsValidString(res.Serial)) 
			{
				// licence V4 chiffrée sur 13 chiffres
				res = SOK2(licenseNumber);
				res.NbMois = 90;
				res.ValidityDate = res.GetEnd();
			}		
			return res;
		}

		/// <summary>
		/// Decoded layout: digit 0 must be '9', digits 1–2 are NbMois, digits 3–4 are Options, and
		/// the rest is Serial. Failing input returns a CLicense with empty Serial.
		/// </summary>
		public static CLicense SOK3(string str)
		{
			CLicense lic = new CLicense();

			if (!Tools.IsValidString(str)) return lic;

			// Décodage au total
			str = Decode3(str);
			int i = str.Length;
			if (str[0] != '9') return lic;
			// 1er chiffre
			string strNb = str.Substring(1, 2);
			// 2ème Option
			string strOpt = str.Substring(3, 2);
			
			lic.Options = Tools.ConvToInt(strOpt);
			lic.NbMois = Tools.ConvToInt(strNb);

			// Maps the two digits onto a window: 54–99 stay as July 2024 to April 2028, and 0–53
			// become 100–153, May 2028 to October 2032.
			if( lic.NbMois <= 53)
				lic.NbMois += MAX_USER;
			lic.Serial = str.Substring(5, i - 5);
			lic.ValidityDate = lic.GetEnd();
			
			return lic;
		}

		private static int TestKey2(CSession Session, string StrKey, int Base, int NumUser)
		{
			string str = "";
			str = Session.GetValue("Divers", StrKey + NumUser.ToString());
			return SOK2(str, Base);
		}
		
		private static CLicense TestKey3(CSession Session, int NumUser)
		{
			
			string str = ""; 
			str = Session.GetValue("Divers", "LICENSE" + NumUser.ToString());
			return SOK3(str);
		}

		/// <summary>
		/// Returns 0 if the file fails to open and 99 for a listed guest. Otherwise it returns the
		/// first nonzero option from KeyWord1..KeyWord100, then the Options of the first
		/// LICENSE1..LICENSE100 whose Serial equals GetS, and 0 if none match.
		/// </summary>
		public static int Auto2(string SessionFile, string KeyWord, int Base)
		{

			CSession objSession = new CSession();

			if (objSession.Open3(SessionFile) != 0)
			{
				return 0;
			}
			
			string str = GetS();
			
			if (SpecialGuest(str)) return 99;
			
			// Clé ancien format
			for (int i = 0; i < MAX_USER; i++)
			{
				int option = TestKey2(objSession, KeyWord, Base, i + 1);
				if (option != 0)
				{
					return option;
				}
			}

			// Clé nouveau format
			for (int i = 0; i < MAX_USER; i++)
			{
				CLicense lic = TestKey3(objSession, i + 1);
				if (lic != null)
				{
					if (lic.Serial == str)
						return lic.Options;
				}
			}

			return 0;
			
		}

		public static bool IsGuest()
		{
			string str = GetS();
			return SpecialGuest(str);
		}

		/// <summary>
		/// Fills a CLicense instead of an option number: guests get 99/99, and a matching V4 key
		/// gets NbMois 90.
		/// </summary>
		public static CLicense Auto3(string SessionFile)
		{
			CLicense license = new CLicense();

			CSession objSession = new CSession();

			if (objSession.Open3(SessionFile) != 0)
			{
				return license;
			}
			
			string str = GetS();
			
			if (SpecialGuest(str)) 
			{
				license.Options = 99;
				license.NbMois = 99;
				return license;
			}
			
			// Clé ancien format
			for (int i = 0; i < MAX_USER; i++)
			{
				int option = TestKey2(objSession, "LICENCE", 13, i + 1);
				if (option != 0)
				{
					license.Options = option;
					license.NbMois = 90;
					return license;
				}
			}

			// Clé nouveau format
			for (int i = 0; i < MAX_USER; i++)
			{
				license = TestKey3(objSession, i + 1);
				if (license != null)
				{
					if (license.Serial == str)
					{
						if (license.NbMois < 10) Local.MsgBox("Please update license", "Date limite depassée");
						// Records which LICENSE slot matched.
						license.LabelNumber = i + 1;
						
						return license;
					}
				}
			}

			// When no slot matches, this is the license parsed from the last slot read,
			// LICENSE100, not a fresh one.
			return license;
		}

		/// <summary>
		/// Three listed serials return true at once. Otherwise it counts the non-null KeyWord
		/// entries in "Divers" and notes whether one equals GetS. More entries than NbUser shows a
		/// message and returns false.
		/// </summary>
		public static bool Multiple(string SessionFile, string KeyWord, int NbUser)
		{

			CSession objSession = new CSession();
			int Trent = objSession.Open(SessionFile);
			int nb = 0;
			bool found = false;

			string str = GetS();
			if (str == "95441") return true; // accès client
			if (str == "16233") return true; // accès client
			if (str == "8821") return true; // accès client

			// Comptage du nombre d'enregistrements dans Session
			for (int i = 0; i < MAX_USER; i++)
			{
				// This scan reads suffixes 0..99, while the other scans read 1..100.
				string str2 = objSession.GetValue("Divers", KeyWord + i.ToString(), null);
				if (str2 != null)
				{
					nb++;
					if (str == str2) found = true;
				}
			}

			if (nb > NbUser)
			{
				MessageBox.Show("Too many licenses in settings: " + nb.ToString());
				return false;
			}
			else
			{
				return found;
			}
		}

		/// <summary>
		/// Returns the first ix from 1 to 99 for which FendatraFile.FindInFile reports "LICENSE" +
		/// ix absent, or 0 when all are present.
		/// </summary>
		public static int GetFreeLicenseNumber(string FileName)
		{
			for (int ix = 1; ix < MAX_USER; ix++)
			{
				bool Ret = FendatraFile.FindInFile(FileName, "LICENSE" + ix.ToString());
				if( Ret == false) 
					return ix;
			}
			return 0;
		}
	}
	
}
