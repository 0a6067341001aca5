/*
 * Declares an internal class whose only members are an empty constructor and a components field
 * left null.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroZa
{
    class UC_Properties_Specific
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UC_Properties_Specific()
        {
        }
    }
}
