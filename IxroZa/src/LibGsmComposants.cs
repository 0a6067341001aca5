using System;
using System.Windows.Forms;
using System.Data.SqlClient;



namespace IxroZa
{
	public partial class LibGSM : ZentaLin.LibSQL // LOGICIEL GESTION DES LOTS DECLARES SPECIFIMENT POUR TALTALIX
	{
		public LibGSM()
		{
		}
		public class MoveParameters
		{
			decimal Qty; 
			bool message = true; 
			string affaire = null; 
			string comment = null; 
			CLot MyLot = null;
			public MoveParameters()
			{
			}
		}
		private LibGSM m_BATIGEST = null; // LIBRAIRIE BATIGEST
		private int count = 10;
		private bool flag = false;
		private decimal dispo = 0;
		private DateTime m_LogDate = DateTime.Now; // DATE DU FICHIER DE LOG
		private bool m_RealTimeLog = false; // LOG POUR CHAQUE UTILISATION
		private TelneRo.FendatraExcel m_FendatraExcel = new TelneRo.FendatraExcel();
		private ELMERIA.LibSQL_TALTALIX m_GP = new ELMERIA.LibSQL_TALTALIX();
	}

}
