/*
 * Declares an internal class whose only member is an empty constructor.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace IxroZa
{
	internal class AB_Legacy
	{
		public AB_Legacy()
		{
		}
	}
}
