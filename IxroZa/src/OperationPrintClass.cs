/*
 * Fills an Excel template to print one operation with its finished product and its list of
 * components. Set must run before Excel: it stores the operation and points both LibGSM instances
 * at the same compositions connection. Excel reads the composition and the product through
 * m_GSM_PF, fills the placeholders and the comment, then switches the configuration to the
 * component base with ChangeConfigB. It writes one row per component and switches back with
 * ChangeConfig at the end.
 */
using System;
using TelneRo;

namespace IxroZa
{
  internal class OperationPrintClass
  {
    /// <summary>
    /// Used only for component lookups, through its B connection.
    /// </summary>
    LibGSM m_GSM_CP = new LibGSM();
    LibGSM m_GSM_PF = new LibGSM();
    string m_ConnexionCP = "";
    COperation m_Operation = null;

    protected const string FILE_IMAGE = ".\\operation.gif";
    protected const string FILE_HEADER = ".\\operation.txt";
    const int	SIZ_LIG = 85;
    CPrintParams m_PP = new CPrintParams();

    public void Set(COperation Op)
    {
      m_Operation = Op;
      m_GSM_PF.SetDefaultConnection();
			// When COMPOSITIONS/Connexion is missing from the configuration, the default
			// connection string of m_GSM_PF is used instead.
			string str = CConfig.GetValue("COMPOSITIONS", "Connexion", null);
			if(str == null) str = m_GSM_PF.GetConnexionString();
			m_GSM_CP.SetConnexionStringB(str);
			m_GSM_PF.SetConnexionStringB(str);	// ChangeConfig(m_GSM_PF) revient au GSM.ini principal si les compositions sont ailleurs
    }

    void Repl(CExcelDoc Ex, string Key, string val)
    {
      if(Ex.Find(Key))
        Ex.Replace(Key, val, true);
    }

    void ReplaceInFile1(CExcelDoc Ex, string DocName, string Date1, string Date2, string Date3, string Date4)
    {
			string N = DocName;
      Ex.Replace("§NUMERO§", N, true);
      Ex.Replace("§DATE1§", Date1, true);
      Ex.Replace("§DATE2§", Date2, true);
      Ex.Replace("§DATE3§", Date3, true);
      Ex.Replace("§DATE4§", Date4, true);
    }

    void ReplaceInFile2(CExcelDoc Ex, string sQty, string status, string Login)
    {
      Ex.Replace("§QUANTITE§", sQty, true);
      Ex.Replace("§STATUT§", status, true);
      Ex.Replace("§UTILISATEUR§",Login, true);
    }


    /// <summary>
    /// Reference placeholders are offset by two against the Ref array: §REF2§ takes Ref[0] and
    /// §REF10§ takes Ref[8].
    /// </summary>
    void ReplaceInFile3(CExcelDoc Ex, CProduct Prod)
    {
      Ex.Replace2("§FAMILLE§",		Prod.Famille, true);
      Ex.Replace2("§SOUS-FAMILLE§",	Prod.SousFamille, true);
      Ex.Replace2("§DESIGNATION§",	Prod.Designation, true);
      Ex.Replace2("§REF2§",			Prod.Ref[0], true);
      Ex.Replace2("§REF3§",			Prod.Ref[1], true);
      Ex.Replace2("§REF4§",			Prod.Ref[2], true);
      Ex.Replace2("§REF5§",			Prod.Ref[3], true);
      Ex.Replace2("§REF10§",		Prod.Ref[8], true);
      Ex.Replace2("§EMPLACEMENT§",	Prod.Emplacement, true);
      Ex.Replace2("§REFERENCE§",	Prod.Reference, true);
      Ex.Replace2("§FOURNISSEUR§",	Prod.Fournisseur, true);
    }

    /// <summary>
    /// Returns null after two messages when StartExcelDocument gives a nonzero code; otherwise it
    /// makes the document visible.
    /// </summary>
    CExcelDoc CreateDocument(string Model, string FileName)
    {
      CExcelDoc him = new CExcelDoc();
      int n = him.StartExcelDocument(Model, FileName);
      if(n != 0)
      {
				Local.MsgBox("Erreur à la création d'un OF " + FileName + " à partir de " + Model + " depuis " + System.Environment.CurrentDirectory);
				Local.MsgBox("Code: " + n + "\r\nFichier en cours d'utilisation ? ");
        return null;
      }
      him.ShowDocument(true);
      return him;
    }

    /// <summary>
    /// A product without a photo file is skipped, and a failed insertion only shows a message.
    /// </summary>
    void PrintImage(CExcelDoc MyExcel, CProduct Prod)
    {
      string tmp = CPhotoAlbum.GetPhotoFile(Prod.Id);
      if(tmp != null)
      {
        int i = MyExcel.InsertImage(tmp, m_PP.X_IMAGE, m_PP.Y_IMAGE);
        if(i != 0)
          System.Windows.Forms.MessageBox.Show("Insertion photo impossible : " + tmp);
      }
    }

		/// <summary>
		/// Writes five cells from Col, each value cut to 50, 50, 20, 80 and 50 characters. Col is
		/// passed by value, so the caller's column does not move.
		/// </summary>
		void PrintCP(CExcelDoc MyExcel, CProduct Prod, int Row, int Col)
		{
			MyExcel.Write2(Row, Col++, Tools.CutString(Prod.Unit, 50));
			MyExcel.Write2(Row, Col++, Tools.CutString(Prod.Famille, 50));
			MyExcel.Write2(Row, Col++, Tools.CutString(Prod.Reference, 20));
			MyExcel.Write2(Row, Col++, Tools.CutString(Prod.Designation, 80));
			MyExcel.Write2(Row, Col++, Tools.CutString(Prod.Fournisseur, 50));
		}

		/// <summary>
		/// Codes 0 and 2 from CConfig.Open pass silently; any other code shows a message. The code
		/// is returned in every case.
		/// </summary>
		int Change(string FileName)
		{
			FileName = FileName.Replace(".mdb", ".ini");
			CConfig.m_Session.Clear();
			int b = CConfig.Open(FileName);
			if(b != 0 && b != 2)
				System.Windows.Forms.MessageBox.Show("Problème ouverture " + FileName);
			return b;
		}

		/// <summary>
		/// Reloads the configuration only when the two connection strings differ; otherwise it
		/// returns 0.
		/// </summary>
		int ChangeConfig(LibGSM Lib)
		{
			string S = Lib.GetConnexionString();
			string S2 = Lib.GetConnexionStringB();
			if(S != S2)
				return Change(Lib.GetFileName());
			return 0;
		}

		int ChangeConfigB(LibGSM Lib)
		{
			string S = Lib.GetConnexionString();
			string S2 = Lib.GetConnexionStringB();
			if(S != S2)
				return Change(Lib.GetFileNameB());
			return 0;
		}

    /// <summary>
    /// Returns 1 only when the document cannot be created. A reference that is not a composition,
    /// or a product that is not found, shows a message and still returns 0.
    /// </summary>
    public int Excel(string ModelFile, string FileName, string DocName)
    {
      int row;
      m_PP.LoadParams("OPERATION");

      CExcelDoc MyExcel = CreateDocument(ModelFile, FileName);
      if(MyExcel == null)
        return 1;
      row = m_PP.Y_DATA;
      if(row == 0)
        row = 1;
      CProduct prod;
			m_GSM_PF.Open(null);
			CCompo[] TabCompo = m_GSM_PF.GetCompos(m_Operation.reference);
      if(TabCompo == null)
      {
				m_GSM_PF.Close();
				System.Windows.Forms.MessageBox.Show("Cette référence n'est pas une composition");
				return 0;
      }
			prod = m_GSM_PF.GetProductByReference(m_Operation.reference);
      if(prod == null)
      {
        m_GSM_PF.Close();
        System.Windows.Forms.MessageBox.Show("La référence " + m_Operation.reference + " est introuvable");
        return 0;
      }

			PrintImage(MyExcel, prod);
			m_GSM_PF.Close();
			decimal QTY			= m_Operation.quantite;
			string	sCloture	= m_Operation.cloture.ToShortDateString();
			// The closing date is printed only for a SOLDEE operation.
			if(m_Operation.statut != CRental.SOLDEE) sCloture = "";
			ReplaceInFile1(MyExcel, DocName, m_Operation.creation.ToShortDateString(), m_Operation.lancement.ToShortDateString(), 
				m_Operation.livraison.ToShortDateString(), sCloture);
			ReplaceInFile2(MyExcel, QTY.ToString(), m_Operation.statut, CConfig.LoginUser);
			ReplaceInFile3(MyExcel, prod);
 
      // A zero Y_DATA or X_DATA counts as 1.
      row = m_PP.Y_DATA; if(row == 0) row = 1;
			int col = m_PP.X_DATA; if(col == 0) col = 1;
			MyExcel.Write2(row, col++, m_Operation.comment);
			// Components start four rows below the comment: with Y_DATA 10, the comment goes to
			// row 10 and the first component to row 14.
			row += 4;
 
			// Connexion
			int n = 0;
			ChangeConfigB(m_GSM_CP);
			n	= m_GSM_CP.OpenB();
			// The loop runs whatever code OpenB returned.
			m_GSM_CP.Error(n);
 
			foreach(CCompo cp in TabCompo)
			{
				col = m_PP.X_DATA; if(col == 0) col = 1;
				prod = m_GSM_CP.GetProductByReferenceB(cp.composant);
				// Per-operation quantity: nombre 2 with an operation quantity of 5 writes 10. An
				// unknown component gets only this cell, and the row still advances.
				decimal QTY3  = cp.nombre * QTY;
				MyExcel.Write2(row, col++, QTY3.ToString());
				if(prod != null)
					PrintCP(MyExcel, prod, row, col);
				row++;
			}
 
      // Close Component connexion
			m_GSM_CP.CloseB();

			// Revenir vers la bonne connexion
			ChangeConfig(m_GSM_PF);

      FendatraProcess.BringToFront("Excel");
      return 0;
    }
  }
}
