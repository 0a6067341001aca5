using System;
using System.IO;
using System.Linq;
using BeldaTro;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	// Documents Office de BeldaTro à travers les stand-ins de stubs/
	public class OfficeTests
	{
		readonly string m_Dir = Path.Combine(Path.GetTempPath(), "gsm_office_" + Guid.NewGuid().ToString("N"));

		public OfficeTests() { Directory.CreateDirectory(m_Dir); }

		string WrittenDocument()
		{
			Assert.Equal(0, new CExcelDoc().CreateExcelFile("modele.xlsx", m_Dir + "/"));
			string dest = Path.Combine(m_Dir, "facture.xlsx");
			CExcelDoc xl = CExcelDoc.CreateDocument(Path.Combine(m_Dir, "modele.xlsx"), dest);
			xl.Write(1, 1, "00123");
			xl.Write2(1, 2, "§CLIENT§");
			xl.Write2(2, 1, "12.5");
			xl.WriteDecimal(3, 1, 4.25m);
			xl.Replace("§CLIENT§", "Durand", false);
			Assert.Equal(0, xl.CloseExcelDocument());
			return dest;
		}

		[Fact]
		public void ExcelDocument_WrittenFromModel_HoldsItsCellsWhenOpenedAgain()
		{
			string file = WrittenDocument();
			CExcelDoc xl = new CExcelDoc();
			Assert.Equal(0, xl.OpenExcelDocument(file));
			Assert.Equal("00123", xl.ReadCell(1, 1));        // Write garde le texte tel quel
			Assert.Equal("Durand", xl.ReadCell(1, 2));       // marqueur remplacé
			Assert.Equal(12.5.ToString(), xl.ReadCell(2, 1)); // Write2 enregistre un nombre
			Assert.Equal(4.25.ToString(), xl.ReadCell(3, 1));
			Assert.Equal(3, xl.GetLastRow());
			xl.CloseExcelDocument(false);
		}

		[Fact]
		public void ConvertExcelToCSV_GivesOneLinePerRowWithTheSeparator()
		{
			string file = WrittenDocument();
			Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "Temp"));
			Assert.Equal(0, CExcelDoc.ConvertExcelToCSV(file, ';'));
			string[] lines = File.ReadAllLines(CExcelDoc.m_CSV_FILE);
			Assert.Equal("00123;Durand", lines[0]);
			Assert.Equal(12.5.ToString() + ";", lines[1]);

			// A workbook that cannot be read gives an error code after its message, not a crash.
			int ret = 0;
			TelneRoTests.RunUI(() => ret = CExcelDoc.ConvertExcelToCSV(Path.Combine(m_Dir, "absent.xlsx"), ';'), f => f.Close());
			Assert.NotEqual(0, ret);
		}

		[Fact]
		public void WordDocument_FromModel_ReplacesWholeMarkersOnly()
		{
			string model = Path.Combine(m_Dir, "lettre_modele.txt");
			File.WriteAllText(model, "Madame §NOM§,\rvotre dossier §NOM§X");
			FendatraWord word = new FendatraWord();
			Assert.Equal(0, word.StartWordDocument(model, Path.Combine(m_Dir, "lettre"), ".txt"));
			Assert.Equal(0, word.Replace("§NOM§", "Martin"));
			Assert.Equal("Madame Martin,\rvotre dossier §NOM§X", File.ReadAllText(Path.Combine(m_Dir, "lettre.txt")));
		}

		[Fact]
		public void OutlookMail_FromSavedMail_IsSentWithFieldsAndAddress()
		{
			string subject = "Relance " + Guid.NewGuid().ToString("N");
			string saved = Path.Combine(m_Dir, "relance.eml");
			File.WriteAllText(saved, "To: \r\nSubject: " + subject + "\r\nContent-Type: text/plain\r\n\r\nBonjour §PRENOM§");
			CFendatraOutlookMail mail = new CFendatraOutlookMail();
			Assert.Equal(0, mail.Open(saved));
			Assert.True(mail.ReplaceNeeded());
			mail.Replace("§PRENOM§", "Paul");
			mail.Replace("§MAIL§", "paul@client.example");
			Assert.Equal(0, mail.Send(false));
			string sent = Directory.GetFiles(Path.Combine(Environment.CurrentDirectory, "Outlook", "Outbox"))
				.Select(File.ReadAllText).Single(t => t.Contains(subject));
			Assert.Contains("To: paul@client.example", sent);
			Assert.EndsWith("Bonjour Paul", sent);
		}

		// No PHOTO\00000.jpg in the working folder: the mail is shown all the same, with its text.
		[Fact]
		public void OutlookMail_WithoutTheHeadImage_IsDisplayed()
		{
			string subject = "Devis " + Guid.NewGuid().ToString("N");
			int ret = 1;
			TelneRoTests.RunUI(() => ret = new CFendatraOutlookMail().DisplayOutlookMail("paul@client.example", subject, "<p>Bonjour</p>", null), f => f.Close());
			Assert.Equal(0, ret);
			Assert.Contains(Directory.GetFiles(Path.Combine(Environment.CurrentDirectory, "Outlook", "Drafts")).Select(File.ReadAllText), t => t.Contains(subject) && t.EndsWith("<p>Bonjour</p>"));
		}

		[Fact]
		public void OutlookAppointment_IsSavedInTheCalendar()
		{
			string subject = "Taltalix: " + Guid.NewGuid().ToString("N");
			Assert.Equal(0, FendatraApointmentClasss.CreateOutlook(subject, "appeler", new DateTime(2026, 3, 2, 14, 30, 0)));
			string ics = Directory.GetFiles(Path.Combine(Environment.CurrentDirectory, "Outlook", "Calendar"))
				.Select(File.ReadAllText).Single(t => t.Contains(subject));
			Assert.Contains("DTSTART:20260302T143000", ics);
		}
	}
}
