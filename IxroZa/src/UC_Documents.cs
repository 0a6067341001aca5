using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Documents" page: the register of the printed documents (t_documents: nom, creation,
    /// description); a document is opened from the DOC folder.
    /// </summary>
    public class UC_Documents : UC_GridPage
    {
        const string REFRESH_REQ = "SELECT * FROM t_documents ORDER BY id DESC";

        public UC_Documents()
        {
            Name = "UC_Documents";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch(Local.Text("Nom", "Name"), "SELECT * FROM t_documents WHERE nom");
            AddSearch("Description", "SELECT * FROM t_documents WHERE description");
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton(Local.Text("Ouvrir", "Open"), (s, e) => OpenDocument());
            DGV1.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenDocument(); };
        }

        void OpenDocument()
        {
            string name = Cell(SelectedRow(), "nom");
            if (!Tools.IsValidString(name)) return;
            string file = Path.Combine(System.Environment.CurrentDirectory, "DOC", name);
            if (!File.Exists(file)) { Local.MsgBox("Document introuvable : " + file, "Document not found: " + file); return; }
            Tools.Launcher(file, true);
        }
    }
}
