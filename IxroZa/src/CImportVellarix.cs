/*
 * Imports a stock file into the product store held in m_GSM, which Set must supply before
 * InputVellarix runs; fields are separated by semicolons or colons. The first line with at least
 * two fields is treated as a header and passed to GetFormat. The number it returns selects how
 * every later line is parsed in the switch. Each data line looks up a product by reference,
 * changes its quantity or fields, saves it and appends a logbook entry. A text log beside the
 * input file records each action. The first failing status stops the loop, and the store and log
 * are closed before the log file is opened.
 */
using TelneRo;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IxroZa
{
	public static class CImportVellarix
	{
		/// <summary>
		/// InputVellarix calls Open on this store at the start of every import.
		/// </summary>
		private static LibGSM m_GSM = null;
		private static int m_LineCount = 0;
		/// <summary>
		/// Each call starts a new thread running MethodeThread; m_Thread keeps only the most recent
		/// one.
		/// </summary>
		public static void LaunchThread()
		{
			m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(MethodeThread));
			m_Thread.Start();
		}
		/// <summary>
		/// Runs on the thread started by LaunchThread and shows the value of m_LineCount in a
		/// message box.
		/// </summary>
		public static void MethodeThread()
		{
			MessageBox.Show("Importation de " + m_LineCount.ToString() + " produits réussie");
		}
		public static void Set(IxroZa.LibGSM GSM)
		{
			m_GSM = GSM;
		}
		/// <summary>
		/// Tests run in order and the first match wins. A header with both Operation and Reference
		/// yields 3 before the plain Reference test is reached. A header with Reference and
		/// Quantite, but neither Famille nor Operation, yields 2.
		/// </summary>
		private static int GetFormat(string Line)
		{
			// When the configured logbook synthesis is TSM_3, format 4 is chosen whatever the
			// header says.
			if (TelneRo.CConfig.Synthese == TelneRo.CConfig.SynthesysLogbook.TSM_3) return 4;
			else if (Line.Contains("AFFAIRE_GX")) return 2;
			else if (Line.Contains("MEMOR_X3")) return 8;
			else if (Line.Contains("ANTARTIC")) return 7;
			else if (Line.Contains("AFFAIRE_GX")) return 4;
			else if (Line.Contains("Belvofen")) return 6;
			else if (Line.Contains("DMBL")) return 5;
			else if (Line.Contains("Operation") && Line.Contains("Reference")) return 3;
			else if (Line.Contains("Reference"))
			{
				// A -1 result is not 0, so the header check in InputVellarix passes. Each
				// following data line then reaches the default branch, which sets an error status
				// and ends the import.
				if (Line.Contains("Famille")) return -1;
				if (Line.Contains("Quantite")) return 2;
			}

			// 0 means no known header, and InputVellarix stops after the first line.
			return 0;
		}
		// Importation du format VELLARIX 
		public static int InputVellarix(string Name)
		{
			bool IsNew = true;
			m_ImportCount = 0;
			// A failed open returns 9 before the log file is created, so nothing needs closing.
			int StatusOfGSM = m_GSM.Open(null);
			if (StatusOfGSM != 0) return 9;

			string Line = "";
			int format = 0;
			// The log sits beside the input; for example stock.csv gives stock_LOG.txt.
			string LogFN = Name.Replace(".csv", "_LOG.txt");
			StreamWriter MyLog = new StreamWriter(LogFN);

			StreamReader sr = null;
			try
			{
				sr = new StreamReader(Name, Encoding.UTF7);

				while (!sr.EndOfStream)
				{
					Line = sr.ReadLine();
					if (Line == null) break;
					// Colons are turned into semicolons so that either character works as a field
					// separator; O:REF1:3 splits into three fields.
					Line = Line.Replace(':', ';');
					string[] tokens = Line.Split(';');
					// Lines with fewer than two fields, such as blank lines, are skipped and are
					// never taken as the header.
					if (tokens.Length < 2)
					{
						continue;
					}

					// m_ImportCount is 0 only until the header has been read, so this branch runs
					// once per import.
					if (m_ImportCount == 0)
					{
						m_ImportCount++;

						format = GetFormat(Line);

						TelneRo.CLog.Trace("Format:" + format.ToString());
						if (format == 0)
						{
							MessageBox.Show("La première ligne ne contient pas les entêtes Operation, Reference, Famille ou Quantite\r\n" + Line);
							// Leaving here keeps StatusOfGSM at 0, so no error box follows; the
							// log is still closed and opened.
							break;
						}
					}
					else
					{

						string Op = "", Ref = "", Project = "";
						string Desc = "";
						string Client = "";
						string Comment8 = "";
						decimal Quantity = 0;
						CProduct Prod = null;

						// POUR GERER SOUS STOCK SE REPORTER AU MODE 6
						switch (format)
						{
							// Format 1 creates or updates products: column 0 becomes the family,
							// column 1 the reference, and column 2 the designation with double
							// quotes replaced by spaces.
							case 1:
								Op = TelneRo.Tools.StringSQL(tokens[0]);
								Ref = TelneRo.Tools.StringSQL(tokens[1]);
								Desc = TelneRo.Tools.StringSQL(tokens[2]);
								Desc = Desc.Replace('"', ' ');
								Prod = m_GSM.GetProductByReference(Ref);
								if (Prod == null) // Création du produit
								{
									MyLog.WriteLine("Création:\t" + Ref);
									Prod = new CProduct();
									Prod.Reference = Ref;
									Prod.Designation = Desc;
									Prod.Famille = Op;
									StatusOfGSM = m_GSM.InsertProduct(Prod);
									// The logbook entry is written only when the insert succeeded;
									// the final status decides whether the loop stops.
									if (StatusOfGSM == 0) StatusOfGSM = m_GSM.InsertLogbook("Creation", Prod, 0);
								}

								else // Modification du produit
								{
									MyLog.WriteLine("Modification:\t" + Ref);
									Prod.Designation = Desc;
									Prod.Famille = Op;
									StatusOfGSM = m_GSM.UpdateProduct(Prod);
									if (StatusOfGSM == 0) StatusOfGSM = m_GSM.InsertLogbook("Modif", Prod, 0);
								}
								break;

							// Format 2 holds a reference and a signed quantity, and the sign in
							// the file picks the logbook type. REF1;5 logs an Entree of 5; REF1;-2
							// or a zero quantity logs a Sortie.
							case 2:
								Ref = TelneRo.Tools.StringSQL(tokens[0]);
								Quantity = TelneRo.Tools.ConvToDecimal2(tokens[1]);
								Prod = m_GSM.GetProductByReference(Ref);
								if (Prod == null) // Création du produit
								{
									// An unknown reference is only logged; StatusOfGSM stays 0, so
									// the import goes on.
									MyLog.WriteLine("Inconnu:\t" + Ref);
									TelneRo.CLog.Trace("GetProductByReference_" + Ref + "_FAILED");
								}
								else // Modification du produit
								{
									TelneRo.CLog.Trace("GetProductByReference_" + Ref + "_OK");
									Prod.Quantite += Quantity;
									Prod.UpdateTotalPrices(0);
									StatusOfGSM = m_GSM.UpdateProduct(Prod);
									if (StatusOfGSM == 0)
									{
										string Operation = "Sortie";
										if (Quantity > 0) Operation = "Entree";
										StatusOfGSM = m_GSM.InsertLogbook(Operation, Prod, Quantity);
										MyLog.WriteLine(Operation + ":\t" + Quantity.ToString("00.00") + "\t" + Ref);
									}
								}
								break;

							// Format 3 reads operation, reference and quantity, plus an optional
							// project in column 3 and location in column 4. Only operation O
							// negates the quantity: O;REF1;3 lowers stock by 3 and logs Sortie -3,
							// while any other code is an Entree.
							case 3:
								Op = TelneRo.Tools.StringSQL(tokens[0]);
								Ref = TelneRo.Tools.StringSQL(tokens[1]);
								Quantity = TelneRo.Tools.ConvToDecimal2(tokens[2]);
								Prod = m_GSM.GetProductByReference(Ref);
								if (Prod == null)
									MyLog.WriteLine("Inconnu:\t" + Ref);
								else
								{
									string MyType = "Entree";
									if (Op == "O")
									{
										Quantity = -Quantity;
										MyType = "Sortie";
									}
									Prod.Quantite += Quantity;
									Prod.UpdateTotalPrices(0);
									if (tokens.Length > 4)
										Prod.Emplacement = tokens[4];
									if (tokens.Length > 3)
										Prod.Project = tokens[3];
									StatusOfGSM = m_GSM.UpdateProduct(Prod);
									if (StatusOfGSM == 0)
									{
										StatusOfGSM = m_GSM.InsertLogbook(MyType, Prod, Quantity);
										MyLog.WriteLine(MyType + ":\t" + Quantity.ToString("00.00") + "\t" + Ref);
									}
								}
								break;

							// Format 4 needs five columns. A shorter line shows a message but
							// leaves StatusOfGSM at 0, so later lines are still imported.
							case 4:
								if (tokens.Length < 5)
								{
									MessageBox.Show("Pas d'affaire ni de commande dans l'enregistrement type 4");
								}
								else
								{
									Op = TelneRo.Tools.StringSQL(tokens[0]);
									Ref = TelneRo.Tools.StringSQL(tokens[1]);
									Quantity = TelneRo.Tools.ConvToDecimal2(tokens[2]);
									Prod = m_GSM.GetProductByReference(Ref);
									if (Prod == null)
										MyLog.WriteLine("TSM Inconnu:\t" + Ref);
									else
									{
										string MyType = "Entree";
										if (Op == "O")
										{
											Quantity = -Quantity;
											MyType = "Sortie";
										}
										Prod.Quantite += Quantity;
										Prod.UpdateTotalPrices(0);
										// Location and project are taken raw from columns 4 and 3,
										// without the StringSQL pass used for the reference.
										Prod.Emplacement = tokens[4];
										Prod.Project = tokens[3];
										StatusOfGSM = m_GSM.UpdateProduct(Prod);
										if (StatusOfGSM == 0)
										{
											StatusOfGSM = m_GSM.InsertLogbook(MyType, Prod, Quantity);
											MyLog.WriteLine(MyType + ":\t" + Quantity.ToString("00.00") + "\t" + Ref);
										}
									}
								}
								break;

							case 5:
								if (tokens.Length < 4)
								{
									MessageBox.Show("Pas d'affaire dans l'enregistrement");
								}
								else
								{
									Op = TelneRo.Tools.StringSQL(tokens[0]);
									Ref = TelneRo.Tools.StringSQL(tokens[1]);
									Quantity = TelneRo.Tools.ConvToDecimal2(tokens[2]);
									Prod = m_GSM.GetProductByReference(Ref);
									if (Prod == null)
									{
										MyLog.WriteLine("Inconnu:\t" + Ref);
										MessageBox.Show("Produit inconnu: " + Ref);
									}
									else
									{
										string MyType = "Entree";
										Prod.Comment = tokens[3];
										if (Op == "I" && tokens.Length > 4) Prod.Client = tokens[4];
										if (Op == "O" || Op == "0")
										{
											Quantity = -Quantity;
											MyType = "Sortie";
											if (tokens.Length > 4)
												Prod.Client = tokens[4];
											if (tokens.Length > 5)
												Prod.Project = tokens[5];
										}

										Prod.Quantite += Quantity;
										Prod.UpdateTotalPrices(0);
										StatusOfGSM = m_GSM.UpdateProduct(Prod);
										if (StatusOfGSM == 0)
										{
											// With sub-stocks enabled, the logbook entry is filed
											// under the first configured sub-stock name.
											if (CConfig.SousStock != 0)
											{
												StatusOfGSM = m_GSM.InsertLogbook3(MyType, Prod, Quantity, CConfig.SousStockNames[0], null, null, null, null);
												if (StatusOfGSM != 0) MessageBox.Show("Erreur mise à jour journal (1): " + Ref);
											}
											else
											{
												StatusOfGSM = m_GSM.InsertLogbook(MyType, Prod, Quantity);
												if (StatusOfGSM != 0) MessageBox.Show("Erreur mise à jour journal (2): " + Ref);
											}

											MyLog.WriteLine(MyType + ":\t" + Quantity.ToString("00.00") + "\t" + Ref);
										}
										else MessageBox.Show("Erreur mise à jour produit: " + Ref);
									}
								}
								break;

							// A utiliser quand il y a la colonne 5 renseignée
							case 6:
								// Format 6 needs five columns: operation, reference, quantity,
								// project, then a comment. The comment and an optional client in
								// column 5 are used only when extra logbook columns are
								// configured.
								if (tokens.Length < 5)
								{
									MessageBox.Show("Pas d'affaire ni de commande dans l'enregistrement");
								}
								else
								{
									Op = tokens[0];
									// An unknown code is reported, but the line is still processed
									// as an input because only O negates the quantity.
									if (Op != "O" && Op != "I") MessageBox.Show("Code opération inconnu: " + Op);
									Ref = TelneRo.Tools.StringSQL(tokens[1]);
									Quantity = TelneRo.Tools.ConvToDecimal2(tokens[2]);
									Prod = m_GSM.GetProductByReference(Ref);
									if (Prod == null)
										MyLog.WriteLine("Inconnu:\t" + Ref);
									else
									{
										string MyType = "Entree";
										if (Op == "O")
										{
											Quantity = -Quantity;
											MyType = "Sortie";
										}
										Prod.Quantite += Quantity;
										Prod.UpdateTotalPrices(0);
										Prod.Project = tokens[3];
										StatusOfGSM = m_GSM.UpdateProduct(Prod);
										if (StatusOfGSM == 0)
										{
											string Commentaire = null; Client = null;
											if (TelneRo.CConfig.LogbookColumns > 0)
											{
												Commentaire = tokens[4];
												if (tokens.Length > 5)
													Client = tokens[5];
											}
											string ss = null;
											if (TelneRo.CConfig.SousStock != 0) // Si on a la gestion du sous-stock on met le premier sous stock
											{
												ss = TelneRo.CConfig.SousStockNames[0];
												// The first sub-stock slot (index 0) changes by the
												// signed quantity. The logbook insert below
												// overwrites this status, so a failure here only
												// shows a message.
												StatusOfGSM = m_GSM.IncrementSST0N(Prod.Id, 0, Quantity);

												if (StatusOfGSM != 0) MessageBox.Show("Erreur dans la gestion du Sous stock");
											}

											StatusOfGSM = m_GSM.InsertLogbook3(MyType, Prod, Quantity, ss, null, null, Commentaire, Client);
											MyLog.WriteLine(MyType + ":\t" + Quantity.ToString("00.00") + "\t" + Ref);
										}
									}
								}
								break;

							// Format 7 adds one unit per line for the reference in column 0; the
							// destination in column 1 goes only to the text log.
							case 7:
								if (tokens.Length < 2)
								{
									MessageBox.Show("Pas de Palette;Destination dans l'enregistrement");
								}
								else
								{
									Ref = TelneRo.Tools.StringSQL(tokens[0]);
									string Destination = TelneRo.Tools.StringSQL(tokens[1]);
									Prod = m_GSM.GetProductByReference(Ref);
									if (Prod == null)
										MyLog.WriteLine("Inconnu:\t" + Ref);
									else
									{
										string MyType = "Entree";
										Quantity = 1; // Par defaut 
										Prod.Quantite += Quantity;
										Prod.UpdateTotalPrices(0);
										StatusOfGSM = m_GSM.UpdateProduct(Prod);
										if (StatusOfGSM == 0)
										{
											StatusOfGSM = m_GSM.InsertLogbook3(MyType, Prod, Quantity, "", null, null, null, null);
											MyLog.WriteLine(MyType + ":\t" + Quantity.ToString("00.00") + "\t" + Ref + ";" + Destination);
										}
									}
								}
								break;

							// Format 8 reads six fixed columns in order through indice: operation,
							// reference, quantity, comment, client and project. Project and
							// comment are stored on the product, and all three go to the logbook.
							case 8:
								if (tokens.Length < 6)
								{
									MessageBox.Show("Pas d'Affaire, Client, Commande, Collaborateur dans l'enregistrement");
								}
								else // On a 6 colonnes
								{
									int indice = 0;
									Op = TelneRo.Tools.StringSQL(tokens[indice++]);
									Ref = TelneRo.Tools.StringSQL(tokens[indice++]);
									Quantity = TelneRo.Tools.ConvToDecimal2(tokens[indice++]);
									Comment8 = TelneRo.Tools.StringSQL(tokens[indice++]);
									Client = TelneRo.Tools.StringSQL(tokens[indice++]);
									Project = TelneRo.Tools.StringSQL(tokens[indice++]);

									Prod = m_GSM.GetProductByReference(Ref);
									if (Prod == null)
										MyLog.WriteLine("Inconnu:\t" + Ref);
									else
									{
										string MyType = "Entree";
										if (Op == "O")
										{
											Quantity = -Quantity;
											MyType = "Sortie";
										}
										Prod.Quantite += Quantity;
										Prod.UpdateTotalPrices(0);
										Prod.Project = Project;
										Prod.Comment = Comment8;
										StatusOfGSM = m_GSM.UpdateProduct(Prod);
										if (StatusOfGSM == 0)
										{
											StatusOfGSM = m_GSM.InsertLogbook3(MyType, Prod, Quantity, "", null, Project, Comment8, Client);
											// This log line is separated by semicolons, unlike the
											// tab-separated lines of the other formats.
											MyLog.WriteLine(MyType + ";;" + Ref + ";" + Quantity + ";" + Project + ";" + Comment8 + ";" + Client + ";");
										}
									}
								}
								break;

							default:
								// Any other format number, including -1, marks the line as an
								// error and stops the import.
								StatusOfGSM = 1;
								break;
						}

						// Write log
						if (StatusOfGSM != 0)
						{
							// The failing line is logged and the loop ends at the first nonzero
							// status, leaving later lines unread.
							MyLog.WriteLine("ERREUR sur la ligne\t" + Line);
							break;
						} // Erreur de lecture stop

						// Refresh every 1000
						if (m_ImportCount % 1000 == 0) LaunchThread();
					}
				}
			}

			catch (Exception ex) // typiquement  StreamReader is closed.
			{
				// An exception also ends the import; its message is appended to Line so the final
				// error box shows both.
				MessageBox.Show("Erreur 765 dans l'importation: " + ex.Message);
				Line = Line + "\r\n" + ex.Message;
				StatusOfGSM = 1;
			}

			// Cleanup runs on every path out of the loop: reader, then store, then log. The log
			// must be closed before it is handed to Tools.Launcher.
			if (sr != null) sr.Close();
			m_GSM.Close();
			m_ImportCount--;
			MyLog.Close();

			if (StatusOfGSM != 0) MessageBox.Show("Erreur sur la ligne: " + Line);
			TelneRo.Tools.Launcher(LogFN, true);

			// Returns 0 on success, 9 if the store could not be opened, or the last nonzero
			// status.
			return StatusOfGSM; // pas utilisé
		}
		public static decimal[] m_sst = new decimal[10];
		private static Thread m_Thread = null;

		/// <summary>
		/// The digit ending each name matches a case number in InputVellarix, not the enum value,
		/// which starts at 0 for FRD_1.
		/// </summary>
		public enum VellarixFormat
		{
			FRD_1,      RQ_2,   ORQ_3,    TSM_4,    ALIZE_5,    BELVOFEN_6,   PALETTE_7,      ORQA_8
		}

		private static int m_ImportCount = 0;
	}
}
