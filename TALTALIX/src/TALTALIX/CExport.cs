/*
 * Writes rows of the company and contact grids as semicolon-separated text, as a PHP array file,
 * or as a set of per-letter HTML pages. ExportTALTALIX picks the target file and sends each mode
 * to ExportGMail, GridsToHTML or ExportCSV. ExportCSV stores the mode in m_Option and an open
 * UTF-8 writer in m_SW, then SaveHeader and SaveCompanyFromContact write through that writer,
 * while the MakeLine helpers pick the columns for the mode. The HTML pages and the Belnenor
 * exports read the database through the shared m_GP object, which each method opens and closes
 * around its own work. Because mode, writer and connection are static fields, SaveHeader and
 * SaveCompanyFromContact depend on m_SW and m_Option being set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;
using CCustom = TelneRo.CCustom;
using TaltalixLib;

namespace TALTALIX
{
	// Generates the structure of the main file and additional files.
	// This class handles .csv, .php and .html
	//
	public static class CExport
	{
		/// <summary>
		/// Holds the last status code from SaveHeader or from the FTP send; each value is read
		/// right after it is assigned.
		/// </summary>
		private static int err;

		/// <summary>
		/// The mode decides which header is written, which columns each line takes, and whether
		/// contacts are joined to companies.
		/// </summary>
		public enum ExportMode
		{
			None = 0,
			/// <summary>
			/// SELTARIX1 shares the value 0 with None, so the two names are interchangeable and
			/// every test against None also matches SELTARIX1.
			/// </summary>
			SELTARIX1 = 0,
			SELTARIX2 = 1, SELTARIX3 = 2,
			/// <summary>
			/// Adresses, Geocodeur and GeocodeurAuto export companies only (see WithContacts); the
			/// two geocoder modes also replace the header and line format.
			/// </summary>
			Adresses = 3,
			Geocodeur = 4,GeocodeurAuto = 5,
			CSV_All_No_Action = 6,
			/// <summary>
			/// Adds the first action text of each company as a last column; CSV_All_No_Action
			/// writes the same lines without it.
			/// </summary>
			CSV_All_Action = 7,
			/// <summary>
			/// These three modes write only contact fields, with no company part in front.
			/// </summary>
			CSV_Name = 8, TXT_Mail = 9, CSV_GMail = 10,
			HTML = 11, Excel = 12, Synchro = 13, CSV_Companies = 14,
			/// <summary>
			/// Uses MakeHeaderBelnenor as the header and keeps m_GP open for the whole company
			/// loop.
			/// </summary>
			BelnenorEco_20=15,
			CSV2023=16
		} ;

		// Format data for contacts lines inside .cvs files
		//
		public static string MakeLineFromRowContact0(DataGridViewRow row)
		{
			if (row == null) return ";;;;;;;";
			string Line = "";

			object object_lastname = row.Cells[1].Value;
			object object_name = row.Cells[2].Value;
			object object_position = row.Cells[3].Value;
			object object_mail = row.Cells[4].Value;
			object object_tel1 = row.Cells[5].Value;
			object object_tel2 = row.Cells[6].Value;
			object object_list = row.Cells[7].Value;

			if (object_lastname != null) Line += object_lastname.ToString();
			Line += ";";

			if (object_name != null) Line += object_name.ToString();
			Line += ";";

			if (object_position != null) Line += object_position.ToString();
			Line += ";";

			if (object_mail != null) Line += object_mail.ToString();
			Line += ";";

			if (object_tel1 != null) Line += object_tel1.ToString();
			Line += ";";

			if (object_tel2 != null) Line += object_tel2.ToString();
			Line += ";";

			if (object_list != null) Line += object_list.ToString();
			Line += ";";

			return Line;
		}

		/// <summary>
		/// Writes mail (cell 4) first, then cell 1 and cell 2. If reading a cell throws, the
		/// contact id from cell 0 is shown and whatever was built so far is returned.
		/// </summary>
		public static string MakeLineFromRowContact1(DataGridViewRow row)
		{
			if (row == null) return "";
			string Line = "";
			try
			{
				object object_mail = row.Cells[4].Value;
				if (object_mail != null) Line += object_mail.ToString();

				object object_lastname = row.Cells[1].Value;
				object object_name = row.Cells[2].Value;

				Line += ";";
				if (object_lastname != null) Line = Line + object_lastname.ToString() + ";";

				if (object_name != null) Line += object_name.ToString();
			} catch
			{
				MessageBox.Show("Erreur sur le contact ID " + row.Cells[0].Value.ToString());
			} 

			return Line;
		}

		/// <summary>
		/// Returns the mail followed by CRLF, or an empty string. The caller writes it with Write,
		/// not WriteLine, so each mail sits on its own line and empty mails add nothing.
		/// </summary>
		public static string MakeLineFromRowContact2(DataGridViewRow row)
		{
			if (row == null) return "";
			string Line = "";
			object object_mail = row.Cells[4].Value;
			if (object_mail != null) Line = Line + object_mail.ToString()+ "\r\n";
			return Line;
		}

		/// <summary>
		/// Each call appends exactly one field and its ';', so a null value still keeps the column
		/// count.
		/// </summary>
		private static void AddObject(ref string Line, Object obj)
		{
			if (obj != null) Line = Line +  obj.ToString();
			Line = Line + ";";
		}

		/// <summary>
		/// Six fields from cells 1, 2, 4, 5, 6 and 7 (cell 3 is skipped). The line ends with ';',
		/// so ExportGMail can append the company part directly.
		/// </summary>
		public static string MakeLineFromRowContact3(DataGridViewRow row)
		{
			string Line = "";
			AddObject(ref Line, row.Cells[1].Value);// nom
			AddObject(ref Line, row.Cells[2].Value);// prenom
			AddObject(ref Line, row.Cells[4].Value);// Mail
			AddObject(ref Line, row.Cells[5].Value);// tel1
			AddObject(ref Line, row.Cells[6].Value);// tel2
			AddObject(ref Line, row.Cells[7].Value);// listes
			return Line;
		}

		/// <summary>
		/// Builds one HTML table row. AddObject appends ';' inside each cell, so every cell's text
		/// ends with a semicolon.
		/// </summary>
		public static string MakeLineFromRowContact4(DataGridViewRow row)
		{
			string Line = "";
			Line += "<tr>";
			Line += "<td>";
				AddObject(ref Line, row.Cells[1].Value);
			Line += "</td><td>";
				AddObject(ref Line, row.Cells[2].Value);
			Line += "</td><td>";
				AddObject(ref Line, row.Cells[4].Value);
			Line += "</td><td>";
				AddObject(ref Line, row.Cells[5].Value);
			Line += "</td><td>";
				AddObject(ref Line, row.Cells[6].Value);
			Line += "</td><td>";
				AddObject(ref Line, row.Cells[7].Value);
			Line += "</td>";
			Line += "</tr>";
			return Line;
		}


		//
		// Format data retrieved inside contacts grid
		//
		public static string MakeLineFromRowContact(DataGridViewRow row, ExportMode Mode)
		{
			string Line = "";
			switch (Mode)
			{
				case ExportMode.None: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.SELTARIX2: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.SELTARIX3: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.CSV_All_Action: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.CSV_All_No_Action: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.Adresses: Line = MakeLineFromRowContact0(row); break;
				case ExportMode.CSV_Name: Line = MakeLineFromRowContact1(row); break;
				case ExportMode.TXT_Mail: Line = MakeLineFromRowContact2(row); break;
				case ExportMode.CSV_GMail: Line = MakeLineFromRowContact3(row); break;
			}
			return Line;
		}
		//
		// Format data retrieved inside companies grid
		//
		public static string MakeLineFromRowCompany(DataGridViewRow row)
		{
			string Line = "";
			Line = Line + row.Cells["id"].Value.ToString() + ";";
			Line = Line + row.Cells["nom"].Value?.ToString() + ";";
			Line = Line + row.Cells["website"].Value?.ToString() + ";";
			Line = Line + row.Cells["activite"].Value?.ToString() + ";";
			Line = Line + row.Cells["ca"].Value?.ToString() + ";";
			Line = Line + row.Cells["effectif"].Value?.ToString() + ";";
			Line = Line + row.Cells["status"].Value?.ToString() + ";";
			Line = Line + row.Cells["dernierRV"].Value.ToString() + ";";
			Line = Line + row.Cells["prochainRV"].Value.ToString() + ";";

			Line = Line + row.Cells["adresse"].Value?.ToString() + ";";
			Line = Line + row.Cells["cp"].Value?.ToString() + ";";
			Line = Line + row.Cells["ville"].Value?.ToString() + ";";
			Line = Line + row.Cells["pays"].Value?.ToString() + ";";

			Line = Line + row.Cells["documents"].Value?.ToString() + ";";

			return Line;
		}
		//
		// Format data for Google Mail
		//
		public static string MakeLineFromRowCompanyGMail(DataGridViewRow row)
		{
			string Line = "";
			Line = Line + row.Cells["nom"].Value?.ToString() + ";";
			Line = Line + row.Cells["website"].Value?.ToString()+ ";";
			Line = Line + row.Cells["adresse"].Value?.ToString() + ";";
			Line = Line + row.Cells["cp"].Value?.ToString() + ";";
			Line = Line + row.Cells["ville"].Value?.ToString() + ";";
			Line = Line + row.Cells["pays"].Value?.ToString() + ";";
			return Line;
		}
		//
		// Opens a file for writing
		//
		private static StreamWriter OpenFileWriter(String FileName)
		{
			StreamWriter SW = null;
			try
			{
				SW = new StreamWriter(FileName);
			}
			catch (Exception e)
			{
				MessageBox.Show("Impossible d'ouvrir le fichier " + FileName + "\r\n" + e.Message);
			}
			return SW;
		}
		/// <summary>
		/// Same as OpenFileWriter, but Encoding.UTF8 makes the writer emit a byte order mark, and
		/// the file is overwritten (append is false).
		/// </summary>
		private static StreamWriter OpenFileWriterUTF8(String FileName)
		{
			StreamWriter SW = null;
			try
			{
				SW = new StreamWriter(FileName,false,Encoding.UTF8);
			}
			catch (Exception e)
			{
				MessageBox.Show("Impossible d'ouvrir le fichier " + FileName + "\r\n" + e.Message);
			}
			return SW;
		}
		//
		// For php files for Belnenor
		//
		private static string MakeLineFromCustom(DataGridView DGV, int CompanyID, bool Anniv)
		{
			string Line = "";
			for (int row = 0; row < DGV.Rows.Count; row++)
			{
				DataGridViewRow row1 = DGV.Rows[row];
				if (row1 == null) break;
				if (row1.Cells[0].Value == null) break;
				if ((int)row1.Cells[0].Value == CompanyID)
				{
					for (int i = 0; i < row1.Cells.Count; i++)
					{
						if (Anniv && i == 16)
						{
							object Object = row1.Cells[i].Value;
							DateTime D1 = FendatraDate.AddOneYearToStringDate((string)Object);
							Line += D1.ToShortDateString() + ";";
						}
						else
							Line += row1.Cells[i].Value.ToString() + ";";
					}
				}
			}
			return Line;
		}
		//
		// For php files for Belnenor
		//
		private static string MakeHeaderGeo()
		{
			return "adresse,cp,ville,pays,nom,activite,id,statut";
		}
		//
		// For php files for Belnenor
		//
		private static string MakeHeaderGeoAuto()
		{
			return "<?php //lattitude,longitude,nom";
		}
		//
		// For php files for Belnenor
		//
		private static string FilteredCode(string scp)
		{
			if (scp == "") scp = " ";
			if (scp == "0.") scp = " ";
			if (scp == "0") scp = " ";
			if (scp == "00") scp = " ";
			if (scp == "00 ") scp = " ";
			if (scp == "000") scp = " ";
			if (scp == "0000") scp = " ";
			if (scp == "00000") scp = " ";
			if (scp[0] == '0') scp = scp.Substring(1);
			return scp;
		}
		//
		// For geo at Belnenor
		//
		private static string MakeLineGeo(DataGridView DGV, int CompanyID)
		{
			string Line = "";
			for (int row = 0; row < DGV.Rows.Count; row++)
			{
				DataGridViewRow row1 = DGV.Rows[row];
				if (row1 == null) break;
				if (row1.Cells[0].Value == null) break;
				if ((int)row1.Cells[0].Value == CompanyID)
				{
					Line = row1.Cells[9].Value.ToString() + ";";
					string scp = row1.Cells[10].Value.ToString();
					scp = FilteredCode(scp);
					Line += scp + ";";
					Line += row1.Cells[11].Value.ToString() + ";" + row1.Cells[12].Value.ToString() + ";" + row1.Cells[1].Value.ToString() + ";" + row1.Cells[3].Value.ToString() + ";" + row1.Cells[0].Value.ToString() + ";" + row1.Cells[4].Value.ToString();
				}
			}
			Line = Line.Replace(',', ' ');
			Line = Line.Replace(';', ',');
			return Line;
		}
		//
		// For automatic geo at Belnenor
		//
		private static string MakeLineGeoAuto(DataGridView DGV, int CompanyID)
		{
			string Line = "";
			for (int row = 0; row < DGV.Rows.Count; row++)
			{
				DataGridViewRow row1 = DGV.Rows[row];
				if (row1 == null) break;
				if (row1.Cells[0].Value == null) break;
				if ((int)row1.Cells[0].Value == CompanyID)
				{
					object objLat = row1.Cells["Latitude"].Value;
					if (!Tools.IsValidString2(objLat)) continue;
					object objLon = row1.Cells["Longitude"].Value;
					if (!Tools.IsValidString2(objLon)) continue;
					object Value = row1.Cells["Activite"].Value;
					if (!Tools.IsValidString2(Value)) Value = "divers";
					object Value1 = row1.Cells["Adresse"].Value;
					object Value2 = row1.Cells["Cp"].Value;
					object Value3 = row1.Cells["Ville"].Value;
					if (!Tools.IsValidString2(Value1)) Value1 = "";
					// Rows without both coordinates are skipped; a missing activity becomes
					// "divers" and a missing address becomes empty. The entry is a double-quoted PHP
					// string, so its backslashes, double quotes and dollars are escaped.
					string Entry = objLat.ToString() + ";" + objLon.ToString() + ";" + row1.Cells[1].Value.ToString();
					Entry += ";" + Value.ToString() + ";" + Value1.ToString() + ";" + Value2.ToString() + ";" + Value3?.ToString();
					Line = Line + "\"" + Entry.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$") + "\"";
				}
			}
			Line = Line.Replace(',', '.');
			Line = Line.Replace(';', ',');
			return Line;
		}
		//
		// For the belnenor web site
		//
		public static int SaveHeader(string FileName, DataGridView DGVCustom = null)
		{
			if (m_SW == null) return (1);

			string Line = "id;nom;website;activite;ca;effectif;status;dernierRV;prochainRV;adresse;cp;ville;";
			Line += "pays;documents;";
			if (m_Option == ExportMode.BelnenorEco_20) Line = MakeHeaderBelnenor();
			if (m_Option == ExportMode.GeocodeurAuto) Line = MakeHeaderGeoAuto();
			if (m_Option == ExportMode.Geocodeur) Line = MakeHeaderGeo();
			m_SW.Write(Line);
			if (m_Option != ExportMode.GeocodeurAuto && m_Option != ExportMode.Geocodeur && m_Option != ExportMode.BelnenorEco_20)
			{
				Line = "nom;prenom;poste;mail;tel1;tel2;listes";
				m_SW.Write(Line);
			}
			if (m_Option == ExportMode.CSV_All_Action) m_SW.Write(";actions");
			m_SW.WriteLine("");
			if (m_Option == ExportMode.GeocodeurAuto) m_SW.Write("$myList=array(");
			return (0);
		}
		/// <summary>
		/// True for values 0, 1 and 2. Since None shares 0 with SELTARIX1, None counts as a
		/// SELTARIX mode.
		/// </summary>
		private static Boolean IsSELTARIX(CExport.ExportMode Option)
		{
			if (Option == ExportMode.None) return true; else if (Option == ExportMode.SELTARIX2) return true; else if (Option == ExportMode.SELTARIX3) return true; else return false;
		}
		/// <summary>
		/// False only for Adresses, Geocodeur and GeocodeurAuto; all other modes join contacts to
		/// companies.
		/// </summary>
		private static Boolean WithContacts(CExport.ExportMode Option)
		{
			if (Option == ExportMode.Adresses) return false; else if (Option == ExportMode.Geocodeur) return false; else if (Option == ExportMode.GeocodeurAuto) return false; else return true;
		}
		//
		// Generate data from contacts
		//
		public static int SaveCompanyFromContact(DataGridView DGVContacts, string FileName, DataGridView DGV, DataGridView DGVCustom = null)
		{
			int Number = 0;
			if (m_SW == null) return (0);
			int n = DGV.Rows.Count;
			bool IsSelected = DGV.SelectedRows.Count>1;
			if (IsSelected) n = DGV.SelectedRows.Count;
			int IMaxRowContact = DGVContacts.Rows.Count - 1;
			bool IsSelectedContact=DGVContacts.SelectedRows.Count != 0;
			if (IsSelectedContact) IMaxRowContact = DGVContacts.SelectedRows.Count;
			// For BelnenorEco_20 the connection stays open for the whole loop and is closed after
			// it.
			if (m_Option == ExportMode.BelnenorEco_20) m_GP.Open();
			for (int Index = 0; Index < n; Index++)
			{
				Boolean First = false;
				string strline = "";
				string strline2 = null;
				string strline3 = "";
				int CompanyID = 0;
				object ObjectID;
				if (IsSelected) ObjectID = DGV.SelectedRows[Index].Cells["id"].Value; else ObjectID = DGV.Rows[Index].Cells["id"].Value;
				// A null id ends the whole export, not only this company.
				if (ObjectID == null) break;
				CompanyID = (int)ObjectID;
				#region creates the list for PHP
				// The condition reduces to: build a company part only for SELTARIX modes (None, 2,
				// 3), Adresses, the two geocoder modes, the two CSV_All modes and BelnenorEco_20.
				// Any other mode (CSV_Name, TXT_Mail, CSV_GMail) leaves strline empty, so only
				// contact text is written.
				if (!((m_Option != ExportMode.None) && !IsSELTARIX(m_Option) && m_Option != ExportMode.Adresses && m_Option != ExportMode.Geocodeur && m_Option != ExportMode.GeocodeurAuto && m_Option != ExportMode.CSV_All_No_Action && m_Option != ExportMode.CSV_All_Action) || m_Option == ExportMode.BelnenorEco_20)
				{
					if (m_Option == ExportMode.GeocodeurAuto)
						strline = MakeLineGeoAuto(DGV, CompanyID);
					else if (m_Option == ExportMode.Geocodeur)
						strline = MakeLineGeo(DGV, CompanyID);
					else
					{
						if (IsSelected)
							strline = MakeLineFromRowCompany(DGV.SelectedRows[Index]);
						else
							strline = MakeLineFromRowCompany(DGV.Rows[Index]);
					}
				}
				#endregion
				if (strline == null) continue;
				if (DGVCustom != null)
					strline2 = MakeLineFromCustom(DGVCustom, CompanyID, m_Option != ExportMode.None);
				// Opens and closes the connection once per company. The first text returned for
				// the company has CR and LF replaced by '§', so it stays on one CSV line, and it
				// is prefixed with an apostrophe. If the company has no action, strline3 stays
				// empty.
				if (m_Option == ExportMode.CSV_All_Action)
				{
					m_GP.Open();
					List<String> list = m_GP.GetMyStringList("Select texte from t_actions where id_societe = "+ CompanyID);
					if (list != null && list.Count > 0)
					{
						strline3 = list[0].Replace("\r", "§");
						strline3 = "'" + strline3.Replace("\n", "§");
					}
					m_GP.Close();
				}
				if (WithContacts(m_Option))
				{
					// Every contact row is checked for every company, so the work grows as
					// companies times contacts.
					for (int IndexContact = 0; IndexContact < IMaxRowContact; IndexContact++)
					{
						string strlinecontact = "";
						DataGridViewRow RowContact = null;
						if (IsSelectedContact)
							RowContact = DGVContacts.SelectedRows[IndexContact]; 
						else
							RowContact = DGVContacts.Rows[IndexContact];
						if ((int)RowContact.Cells["id_societe"].Value == CompanyID)
						{
							First = true;
							strlinecontact = MakeLineFromRowContact(RowContact, m_Option);
							// CSV_Name writes only the contact fields. TXT_Mail uses Write because
							// the contact text already ends with CRLF, and skips texts that
							// IsValidString2 rejects.
							if (m_Option == ExportMode.CSV_Name)
								m_SW.WriteLine(strlinecontact);
							else if (m_Option == ExportMode.TXT_Mail)
							{
								if (Tools.IsValidString2(strlinecontact)) m_SW.Write(strlinecontact);
							}
							else if (IsSELTARIX(m_Option))
								m_SW.WriteLine(strline + strline2 + strlinecontact + strline3);
							else
								m_SW.WriteLine(strline + strlinecontact + strline3);
							Number++;
							// SELTARIX3 stops at the first matching contact, so each company gets
							// one line at most. For other modes strline3 becomes ";" after the
							// first contact, so the action text appears only on the first line of
							// a company.
							if (m_Option == ExportMode.SELTARIX3) break; // SELTARIX3 export that company just once, the first contact
							strline3 = ";";
						}
					}
					// A company with no matching contact still gets one line, made of its company
					// part and the empty contact form for the mode. That form is seven empty
					// fields for the Contact0 modes and an empty string for CSV_Name, TXT_Mail and
					// CSV_GMail. The line is counted in Number.
					if (First == false)
					{
						string strlinecontact = MakeLineFromRowContact(null, m_Option);
						m_SW.WriteLine(strline + strlinecontact + strline3);
						Number++;
					}
				}
				else // Exports companies without contacts
				{
					// Companies whose line came out empty are neither written nor counted, for
					// example when no row matched or the coordinates were missing.
					if (Tools.IsValidString(strline))
					{
						if (m_Option == ExportMode.GeocodeurAuto)
						{
							// A comma separates the PHP array entries, and no comma is added after
							// the company at the last index.
							if (Index < n - 1) m_SW.WriteLine(strline + ","); else m_SW.WriteLine(strline);
						}
						else
							m_SW.WriteLine(strline + "," + strline3);
						Number++;
					}
				}
			}
			if (m_Option == ExportMode.BelnenorEco_20) m_GP.Close();
			return (Number);
		}
		//
		// Exports CSV
		//
		public static void ExportCSV(DataGridView DGVContacts, string FileName, ExportMode Mode, DataGridView DGV, DataGridView DGVCustom = null)
		{
			string Errors = "";
			m_SW = OpenFileWriterUTF8(FileName);
			if (m_SW == null) return;

			int n = DGV.Rows.Count;
			bool IsSelected = DGV.SelectedRows.Count > 1;
			if (IsSelected) n = DGV.SelectedRows.Count;
			int IMaxRowContact = DGVContacts.Rows.Count - 1;
			bool IsSelectedContact = DGVContacts.SelectedRows.Count != 0;
			if (IsSelectedContact) IMaxRowContact = DGVContacts.SelectedRows.Count;

			m_Option = Mode;
			DGVCustom = null;
			err = SaveHeader(FileName);
			if (err != 0) MessageBox.Show("Erreur export CSV");
			Cursor.Current = Cursors.WaitCursor; // the mouse shows the hourglass (while saving...)
			int Number = SaveCompanyFromContact(DGVContacts, FileName, DGV, DGVCustom);
			Cursor.Current = Cursors.Default;
			//
			// Ends the file
			//
			if (m_Option == ExportMode.GeocodeurAuto) m_SW.WriteLine("); ?>"); // Php array close 
			m_SW.Close();
			m_FileName = FileName;
			string Message1 = "Enregistré " + Number.ToString() + " lignes dans le fichier " + FileName;
			string Message2 = "Saved " + Number.ToString() + " lines in file "+ FileName ;
			if (m_French)
				MessageBox.Show(Message1);
			else
				MessageBox.Show(Message2);
			if (Tools.IsValidString2(Errors))
			{
				StreamWriter SW=new StreamWriter(".\\ErreursMail.txt");
				SW.Write(Errors);
				SW.Close();
				Tools.Launcher(".\\ErreursMail.txt", true);
			}
			//
			// Upload
			//
			if (m_Option == ExportMode.GeocodeurAuto)
			{
				#region Lancement FTP
				if (Tools.IsValidString(CConfigTALTALIX.GoogleMapUrl))
				{
					F_FTP Ftp = new F_FTP();
					Ftp.Set(m_FileName, CConfigTALTALIX.GoogleMapUrl, CConfigTALTALIX.GoogleMapUsr, CConfigTALTALIX.GoogleMapPass);
					err = Ftp.SendFile(FileName);
					if (err == 0) MessageBox.Show("Envoyé!");
				}
				#endregion
			}	
		}
		//
		// Exports CSV for GMail
		//
		public static void ExportGMail(DataGridView DGVContacts, string FileName, DataGridView DGVCompany)
		{
			StreamWriter SW = OpenFileWriterUTF8(FileName);
			if (SW == null) return;
			int Number = 0;
			int NbRowCompany = DGVCompany.Rows.Count - 1;
			bool IsSelectedCompany = DGVCompany.SelectedRows.Count != 0;
			if (IsSelectedCompany) NbRowCompany = DGVCompany.SelectedRows.Count;
			int NbRowContact = DGVContacts.Rows.Count - 1;
			bool IsSelectedContact = DGVContacts.SelectedRows.Count != 0;
			if (IsSelectedContact) NbRowContact = DGVContacts.SelectedRows.Count;

			SW.Write("First Name;Last Name;E-mail Address;Primary Phone;Mobile Phone;");
			SW.Write("Company;URL;Home Address;Home Address Po Box;Home City;\r\n");
			for (int IndexCompany = 0; IndexCompany < NbRowCompany; IndexCompany++)
			{
				DataGridViewRow RowCompany = IsSelectedCompany ? DGVCompany.SelectedRows[IndexCompany] : DGVCompany.Rows[IndexCompany];
				string strCompany = MakeLineFromRowCompanyGMail(RowCompany);
				int c_id = (int)RowCompany.Cells["id"].Value;
				for (int IndexContact = 0; IndexContact < NbRowContact; IndexContact++)
				{
					string line = "";
					DataGridViewRow RowContact = null;
					if (IsSelectedContact) RowContact = DGVContacts.SelectedRows[IndexContact]; else RowContact = DGVContacts.Rows[IndexContact];
					if ((int)RowContact.Cells["id_societe"].Value == c_id)
					{
						line = MakeLineFromRowContact(RowContact, ExportMode.CSV_GMail);
						SW.Write(line + strCompany + "\n");
						Number++;
					}
				}
			}
			SW.Close();
			m_FileName = FileName;
			string Message1 = "Enregistré " + Number.ToString() + " lignes dans le fichier " + FileName;
			string Message2 = "Saved " + Number.ToString() + " lines in file " + FileName;
			if (m_French)
				MessageBox.Show(Message1);
			else
				MessageBox.Show(Message2);
		}
		/// <summary>
		/// Dots are removed from the phone ("01.23.45" gives "012345"), and the name and surname
		/// are cut to 10 characters. Everything is HTML-encoded before it is written. Always
		/// returns 0.
		/// </summary>
		private static int MakeItemHTML(StreamWriter sw, string Name, string Surname, string Tel, string Mail)
		{
			Tel = Tel.Replace(".", "");
			if (Name.Length > 10) Name = Name.Remove(10);
			if (Surname.Length > 10) Surname = Surname.Remove(10);
			string HtmlMail = WebUtility.HtmlEncode(Mail);
			string HtmlTel = WebUtility.HtmlEncode(Tel);
			sw.Write(WebUtility.HtmlEncode(Name) + " " + WebUtility.HtmlEncode(Surname) + "<br/><br/>");
			sw.Write("<a href=\"mailto:" + HtmlMail + "\">" + HtmlMail + "</a><br/>\r\n");
			sw.Write("<a href=\"tel:" + HtmlTel + "\">" + HtmlTel + "</a>\r\n");
			sw.Write("<br/>\r\n");
			return(0);
		}
		//
		// Makes the banner
		//
		private static char[] Letters2 = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

		/// <summary>
		/// Builds the page start and a menu linking to every letter page, with FirstLetter shown in
		/// bold. The '*' used for index.html matches no key, so no entry is bold there. body and
		/// html are left open for the caller to close.
		/// </summary>
		private static string MyHeader3(Char FirstLetter)
		{
			string strheader = "<html>\r\n";
			strheader += "<head>\r\n";
			strheader += "<meta name=\"robots\" content=\"noindex\">\r\n";
			strheader += "<meta charset=\"UTF-8\">\r\n";
			strheader += "<link href=\"style1.css\" rel=\"Stylesheet\" />";
			strheader += "</head>\r\n";
			strheader += "<body>\r\n";
			strheader += "<div class=\"menu\">\r\n";
			strheader += "www.crm-app.example<br/>";
			strheader += DateTime.Now.ToShortDateString();
			strheader += "<br/>";
			strheader += "<br/>\r\n";
			//
			// Make menu
			//
			for (int i=0; i<36;i++)
			{
				strheader += "<a href=\"" + Letters2[i].ToString() + ".html\">";
				if (Letters2[i] == FirstLetter) strheader += "<b>" + Letters2[i].ToString() + "</b>"; else strheader += Letters2[i].ToString();
				strheader += "</a>";
				strheader += "\r\n";
			}
			strheader += "</div>\r\n";
			strheader += "<br />";
			strheader += "<br />\r\n";
			return(strheader);
		}
		/// <summary>
		/// Must run while m_GP is open, as GridsToHTML ensures. Finds the company by name and reads
		/// up to 1000 contact ids ordered by nom. A nonzero return from ExecuteReader is treated as
		/// failure: the error is shown and the company is skipped. Doubled apostrophes in the name
		/// are collapsed to one before the name is cut to 12 characters and encoded. The contact
		/// list stops at the first null id or the first contact that cannot be loaded.
		/// </summary>
		private static void CompanyToHTML(DataGridView DGVContacts, StreamWriter sw, string CompanyName)
		{
			ELMERIA.CCompany C= m_GP.GetCompanyByName(CompanyName);
			if (C == null) return;
			int id =C.id;
			object[] Tableau = new object[1000];
			string SQL_Query = "SELECT id FROM t_contacts WHERE id_societe=  " + id.ToString() + " ORDER BY nom";
			int rows = m_GP.ExecuteReader(SQL_Query, Tableau, 1000);
			if (rows > 0)
			{
				MessageBox.Show(m_GP.ErrorMsg);
				return;
			}
			CompanyName = CompanyName.Replace("''", "'");
			if (CompanyName.Length>12) CompanyName=CompanyName.Remove(12);
			string HtmlCompanyName = WebUtility.HtmlEncode(CompanyName);
			sw.Write("<div class=\"soc\">" + HtmlCompanyName + "<br/>\r\n");
			sw.Write("<div class=\"contact\">");
			int Count = 0;
			for (int i = 0; i < Tableau.Length; i++)
			{
				if (Tableau[i] == null) break;
				int id_contact = (int)Tableau[i];
				CContact Contact=m_GP.GetContact(id_contact);
				if (Contact == null) break;
				MakeItemHTML(sw, Contact.nom, Contact.prenom, Contact.tel1, Contact.mail);
				Count++;
			}
			if (Count==0) sw.Write("Aucun contacts pour la société "+ HtmlCompanyName +"!");
			sw.Write("</div>\r\n");
			sw.Write("</div>");
		}
		/// <summary>
		/// Shared database object for the HTML pages, the action lookup and the Belnenor exports.
		/// Each user opens and closes it around its own work.
		/// </summary>
		private static LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
		/// <summary>
		/// Chooses the language of the result message in ExportCSV and ExportGMail.
		/// </summary>
		public static bool m_French = true;
		/// <summary>
		/// Current export mode, set by ExportCSV and read by SaveHeader and SaveCompanyFromContact.
		/// </summary>
		public static ExportMode m_Option = ExportMode.None;
		/// <summary>
		/// Output writer shared by ExportCSV, ExportBelnenor and ExportCSVNamesMails. Each opens it
		/// and closes it before returning normally.
		/// </summary>
		public static StreamWriter m_SW = null;
		/// <summary>
		/// Last file written by ExportCSV or ExportGMail; the FTP upload uses it as the file name.
		/// </summary>
		public static string m_FileName = "";
		/// <summary>
		/// Creates style1.css and an index.html holding only the menu, then one page per key from
		/// '0' to 'Z' (36 pages). Each page lists the companies whose nom starts with that
		/// character, up to 1000 per page, with their contacts. If a query fails, the error is
		/// shown and the method returns without writing the remaining pages.
		/// </summary>
		public static void GridsToHTML(DataGridView DGVContacts, string PathName, DataGridView DGVCompany)
		{
			int maxrow1 = DGVCompany.Rows.Count - 1;
			bool IsSelectedCompany = DGVCompany.SelectedRows.Count != 0;
			if (IsSelectedCompany) maxrow1 = DGVCompany.SelectedRows.Count;
			int err = HtmlClass.CreateCss("style1.css");
			// Make index.html
			string Path = PathName + "\\index.html";
			StreamWriter sw = new StreamWriter(Path, false, System.Text.Encoding.UTF8);
			if (sw == null) return;
			sw.WriteLine(MyHeader3('*'));
			sw.WriteLine("</body></html>\r\n");
			sw.Close();
			m_GP.SetTaltalixConnection(null);
			char FirstLetter = '0';
			while (true)
			{
				string path2 = PathName + "\\" + FirstLetter.ToString() + ".html";
				sw = new StreamWriter(path2, false, System.Text.Encoding.UTF8);
				if (sw == null) return;
				string fn = System.IO.Path.GetFileName(path2);
				sw.WriteLine(MyHeader3(FirstLetter));
				object[] Tableau = new object[1000];
				err=m_GP.Open();
				if (err != 0)
				MessageBox.Show("Erreur GridsToHTML");
				string SQL_Query = "SELECT nom FROM t_societes WHERE nom LIKE '" + FirstLetter.ToString() + "%' ORDER BY nom";
				int rows=m_GP.ExecuteReader(SQL_Query, Tableau, 1000);
				if (rows > 0)
				{
					MessageBox.Show(m_GP.ErrorMsg);
					m_GP.Close();
					return;
				}
				int Count = 0;
				for (int i = 0; i < Tableau.Length; i++)
				{
					if (Tableau[i] == null) break;
					string mystring = (string)Tableau[i];
					// An empty company name is replaced by "SansNom" before the lookup, so the
					// company still gets a block on the page.
					if (mystring.Length == 0) mystring = "SansNom";
					CompanyToHTML(DGVContacts, sw, mystring);
					Count++;
				}
				m_GP.Close();
				if (Count == 0) sw.Write("Aucune société à la lettre " + FirstLetter.ToString() + " !");
				sw.WriteLine("</body></html>\r\n");
				sw.Close();
				if (FirstLetter == 'Z') break;
				// The key goes from '9' to 'A' and stops after 'Z', which skips the characters
				// between them.
				if (FirstLetter == '9') FirstLetter = 'A'; else FirstLetter++;
			}
			MessageBox.Show("Les fichiers de " + PathName + " sont prêts à être publiés sur votre site Web");
		}
		//
		// Cette méthode est mono thread
		//
		public static int GridsToHTML2(DataGridView DGVContacts, string PathName, DataGridView DGVCompany)
		{
			int maxrow1 = DGVCompany.Rows.Count - 1;
			bool IsSelectedCompany = DGVCompany.SelectedRows.Count != 0;
			if (IsSelectedCompany) maxrow1 = DGVCompany.SelectedRows.Count;
			int err = HtmlClass.CreateCss("style1.css");
			// Make index.html
			string Path = PathName + "\\index.html";
			StreamWriter sw = new StreamWriter(Path, false, System.Text.Encoding.UTF8);
			if (sw == null) return(1);
			sw.WriteLine(MyHeader3('*'));
			sw.WriteLine("</body></html>\r\n");
			sw.Close();
			m_GP.SetTaltalixConnection(null);
			char FirstLetter = '0';
			while (true)
			{
				string path2 = PathName + "\\" + FirstLetter.ToString() + ".html";
				sw = new StreamWriter(path2, false, System.Text.Encoding.UTF8);
				if (sw == null) return(2);
				string fn = System.IO.Path.GetFileName(path2);
				sw.WriteLine(MyHeader3(FirstLetter));
				object[] Tableau = new object[1000];
				err = m_GP.Open();
				if (err == 1) MessageBox.Show("Erreur GridsToHTML2");
				string SQL_Query = "SELECT nom FROM t_societes WHERE nom LIKE '" + FirstLetter.ToString() + "%' ORDER BY nom";
				int rows =m_GP.ExecuteReader(SQL_Query, Tableau, 1000);
				if (rows > 0)
				{
					MessageBox.Show(m_GP.ErrorMsg);
					m_GP.Close();
					return (2);
				}
				int Count = 0;
				for (int i = 0; i < Tableau.Length; i++)
				{
					if (Tableau[i] == null) break;
					string mystring = (string)Tableau[i];
					if (mystring.Length == 0) mystring = "SansNom";
					CompanyToHTML(DGVContacts, sw, mystring);
					Count++;
				}
				m_GP.Close();
				if (Count == 0) sw.Write("Aucune société à la lettre " + FirstLetter.ToString() + " !");
				sw.WriteLine("</body></html>\r\n");
				sw.Close();
				if (FirstLetter == 'Z') break;
				if (FirstLetter == '9') FirstLetter = 'A'; else FirstLetter++;
			}
			return(0);
		}
		/// <summary>
		/// Returns null if the folder dialog is not confirmed; otherwise builds the pages there and
		/// returns the chosen folder.
		/// </summary>
		public static string ExportHTML(DataGridView DGVContacts, FolderBrowserDialog saveFileDialog1, DataGridView DGVCompany)
		{
			DialogResult Result = saveFileDialog1.ShowDialog();
			if (Result != System.Windows.Forms.DialogResult.OK) return (null);
			GridsToHTML(DGVContacts, saveFileDialog1.SelectedPath, DGVCompany);
			return(saveFileDialog1.SelectedPath);
		}
		/// <summary>
		/// Builds the pages without any dialog and returns GridsToHTML2's status code.
		/// </summary>
		public static int ExportHTML2(DataGridView DGVContacts, string DirPath, DataGridView DGVCompany)
		{
			return GridsToHTML2(DGVContacts, DirPath, DGVCompany);
		}
		//
		// FROM MAIN APP
		//
		public static void ExportTALTALIX(DataGridView DGVContacts, SaveFileDialog saveFileDialog1, ExportMode Mode, DataGridView DGVCompany, DataGridView DGVCustom = null)
		{
			string FileName = null;
			// In HTML mode the pages are written into the folder of the chosen file.
			if (Mode == ExportMode.HTML)
				FileName = FendatraFile.BrowseSave(saveFileDialog1, FendatraFile.HTML);
			else if (Mode == ExportMode.GeocodeurAuto)
				FileName = Environment.CurrentDirectory+"\\google.php";
			else
				FileName = FendatraFile.BrowseSave(saveFileDialog1, FendatraFile.CSV);	
			if (Mode == ExportMode.HTML)
			{
				if (FileName != null) GridsToHTML(DGVContacts, System.IO.Path.GetDirectoryName(FileName), DGVCompany);
			}
			else if (Mode == ExportMode.CSV_GMail)
				CExport.ExportGMail(DGVContacts, FileName, DGVCompany);	
			else
				CExport.ExportCSV(DGVContacts, FileName, Mode, DGVCompany, DGVCustom);	
		}
		/// <summary>
		/// Fourteen titles: fixed labels mixed with labels read from the Societes and CUSTOM
		/// configuration sections. SaveHeader also uses this header for BelnenorEco_20.
		/// </summary>
		private static string MakeHeaderBelnenor()
		{
			return "ID; Groupe;"+CConfigTALTALIX.GetValue("Societes", "COL_SOCIETE") +";" + CConfigTALTALIX.GetValue("Societes", "COL_WEBSITE") + ";" + CConfigTALTALIX.GetValue("Societes", "COL_CA") + ";" + "No Devis;No Facture;Adresse Chantier; Resp de chantier; " + CConfigTALTALIX.GetValue("CUSTOM", "LABEL7") + ";" + CConfigTALTALIX.GetValue("CUSTOM", "LABEL8") + ";" + CConfigTALTALIX.GetValue("CUSTOM", "LABEL11") + ";"+ CConfigTALTALIX.GetValue("CUSTOM", "LABEL12") + ";" + CConfigTALTALIX.GetValue("CUSTOM", "LABEL13") + ";";
		}
		/// <summary>
		/// Seven company fields, then seven more only when Custom is not null, so a company without
		/// a custom record gets a shorter line. champ00 to champ02 are joined with spaces into one
		/// field, and both dates are written as dd/MM/yyyy.
		/// </summary>
		private static string MakeBelnenorLine(ELMERIA.CCompany Company, CCustom Custom)
		{
			string Line = Company.id.ToString() + ";";
			Line = Line + Company.Groupe + ";";
			Line = Line + Company.Nom + ";";
			Line = Line + Company.Website + ";";
			Line = Line + Company.ca + ";";
			Line = Line + Company.effectif + ";";
			Line = Line + Company.status + ";";
			if (Custom != null)
			{
				Line = Line + Custom.champ00 + " " + Custom.champ01 + " " + Custom.champ02 + ";";
				Line = Line + Custom.champ04 + ";";
				Line = Line + Company.dernierRV.ToString("dd/MM/yyyy") + ";";
				Line = Line + Company.prochainRV.ToString("dd/MM/yyyy") + ";";
				Line = Line + Custom.champ11 + ";";
				Line = Line + Custom.champ12 + ";";
				Line = Line + Custom.champ13 + ";";
			}
			return (Line);
		}
		/// <summary>
		/// Writes only the selected rows, reading each company id from cell 0 and loading the
		/// company and its custom record while m_GP is open. The result message is always in
		/// French.
		/// </summary>
		public static void ExportBelnenor(DataGridView DGV,SaveFileDialog FD)
		{
			string FileName = FendatraFile.BrowseSave(FD, FendatraFile.CSV);
			if (FileName == null) return;
			m_SW = OpenFileWriterUTF8(FileName);
			if (m_SW == null) return;

			int n = DGV.Rows.Count;
			bool IsSelected = DGV.SelectedRows.Count > 1;
			if (IsSelected) n = DGV.SelectedRows.Count;

			string Line = MakeHeaderBelnenor();
			m_SW.WriteLine(Line);
			int Number = 0;
			m_GP.Open();
			foreach (DataGridViewRow item in DGV.SelectedRows)
			{
				int id = (int)item.Cells[0].Value;
				ELMERIA.CCompany Company = m_GP.GetCompany(id);
				CCustom Custom = m_GP.GetCustom(id);
				string StrCompany = CExport.MakeBelnenorLine(Company, Custom);
				m_SW.WriteLine(StrCompany);
				Number++;
			}
			m_GP.Close();
			m_SW.Close();
			string strMessage = "Enregistré " + Number.ToString() + " lignes dans le fichier " + FileName;
			MessageBox.Show(strMessage);
		}
		/// <summary>
		/// For each selected company, reads the mail, nom and prenom of its contacts with one query
		/// and writes one "Mail;Nom;Prenom" line per contact.
		/// </summary>
		public static void ExportCSVNamesMails(DataGridView DGV, SaveFileDialog FD)
		{
			string FileName = FendatraFile.BrowseSave(FD, FendatraFile.CSV);

			m_SW = OpenFileWriterUTF8(FileName);
			if (m_SW == null) return;

			int n = DGV.Rows.Count;
			bool IsSelected = DGV.SelectedRows.Count > 1;
			if (IsSelected) n = DGV.SelectedRows.Count;
			m_SW.WriteLine("Mail;Nom;Prenom");
			int Number = 0;
			m_GP.Open();
			foreach (DataGridViewRow item in DGV.SelectedRows)
			{
				int id = (int)item.Cells[0].Value;
				string strsearch = "SELECT mail, nom, prenom FROM t_contacts WHERE id_societe=" + id.ToString();
				List<string> list = m_GP.GetMyStringList(strsearch);
				// These values are reset for each company, so a company without contacts gets ";;"
				// rather than the previous company's values. If the list ends with an incomplete
				// triple, that last partial contact is not written.
				int Index = 0;
				string Mail = "";
				string nom = "";
				string prenom = "";
				foreach (string item2 in list)
				{
					// The query result is a flat list with three values per contact, in the order
					// mail, nom, prenom. Each contact is written on its own line once its prenom is read.
					switch (Index % 3)
					{
						case 0: Mail = item2; break;
						case 1: nom = item2;  break;
						case 2: prenom = item2; m_SW.WriteLine(Mail + ";" + nom + ";" + prenom); Number++; break;
					}
					Index++;
				}
				// A company with no contact still gets its (empty) line
				if (Index == 0) { m_SW.WriteLine(Mail + ";" + nom + ";" + prenom); Number++; }
			}
			m_SW.Close();
			m_GP.Close();

			string strMessage = "Enregistré " + Number.ToString() + " lignes dans le fichier " + FileName;
			MessageBox.Show(strMessage);
		}
	}
}
