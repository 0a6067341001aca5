using System;

namespace ELMERIA
{
	/// <summary>
	/// One row of t_documents (same class as IxroZa.CDocument, which TALTALIX cannot reference).
	/// </summary>
	public class CDocument
	{
		public CDocument()
		{
			m_Name="";
			m_Description="";
		}

		public CDocument(string Name, string Desc)
		{
			if (Name.Length>44)
				m_Name = Name.Substring(0, 44);
			else
				m_Name=Name;

			m_Creation=DateTime.Now;

			if (Desc.Length>79)
				m_Description = Desc.Substring(0, 79);
			else
				m_Description=Desc;
		}

		public void ToStringSQL2()
		{
			m_Name=TelneRo.Tools.FilterSQL(m_Name);
			m_Description=TelneRo.Tools.FilterSQL(m_Description);
		}

		public int m_ID;
		public string m_Name; // Désignation (44 Char)
		public DateTime m_Creation;  // Date création
		public string m_Description; // Libellé  (79 Char)
	}
}
