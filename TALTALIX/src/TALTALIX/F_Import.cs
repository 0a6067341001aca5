using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;

namespace TALTALIX
{
    /// <summary>
    /// Import of a ';' file in any column order: the "Colonnes" box names, column by column, the
    /// company field (nom, website, activite, ca, effectif, status, adresse, cp, ville, pays,
    /// documents) or the contact field ("contact." + nom, prenom, poste, mail, tel1, tel2, listes)
    /// that receives it; an empty name skips the column. One company (and its contact when a contact
    /// field is given) per line.
    /// </summary>
    public class F_Import : Form
    {
        LibSQL_TALTALIX m_GP = null;
        TextBox textBoxColumns = new TextBox();
        Button buttonImport = new Button();
        OpenFileDialog openFileDialog1 = new OpenFileDialog();

        public F_Import()
        {
            Text = "Import";
            textBoxColumns.SetBounds(10, 10, 600, 24);
            textBoxColumns.Text = "nom;adresse;cp;ville;contact.nom;contact.prenom;contact.mail;contact.tel1";
            buttonImport.SetBounds(10, 45, 130, 40);
            buttonImport.Text = "Importer";
            buttonImport.Click += (s, e) =>
            {
                string file = FendatraFile.BrowseOpen(openFileDialog1, FendatraFile.CSV);
                if (!Tools.IsValidString(file)) return;
                Local.MsgBox(Import(file, textBoxColumns.Text).ToString() + " sociétés importées");
            };
            Controls.Add(textBoxColumns);
            Controls.Add(buttonImport);
            ClientSize = new System.Drawing.Size(620, 95);
        }

        public void Set(LibSQL_TALTALIX GP)
        {
            m_GP = GP;
        }

        /// <summary>
        /// Imports the file with the given column names; returns the number of companies created.
        /// </summary>
        public int Import(string FileName, string Columns)
        {
            string[] names = Columns.Split(';');
            int count = 0;
            if (m_GP.Open() != 0) { m_GP.Error(); return 0; }
            foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
            {
                string[] Res = Line.Split(';');
                CCompany Comp = new CCompany();
                CContact Cont = new CContact();
                bool contact = false;
                for (int i = 0; i < names.Length && i < Res.Length; i++)
                {
                    string name = names[i].Trim();
                    object target = Comp;
                    if (name.StartsWith("contact.")) { target = Cont; name = name.Substring(8); contact = true; }
                    FieldInfo f = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (f != null && f.FieldType == typeof(string))
                        f.SetValue(target, Res[i].Trim());
                }
                if (!Tools.IsValidString(Comp.Nom)) continue;
                CImport.FiltreCompany(Comp);
                if (m_GP.CreateCompany(Comp) != 0) { m_GP.Error(); break; }
                count++;
                if (!contact) continue;
                Cont.id_societe = m_GP.GetMaxID("t_societes");
                CImport.FiltreContact(Cont);
                m_GP.Error(m_GP.CreateContact(Cont));
            }
            m_GP.Close();
            return count;
        }
    }
}
