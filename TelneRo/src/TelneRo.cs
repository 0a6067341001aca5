/*
 * Builds an SQL INSERT statement for the t_documents table from a nested document class.
 * RequestCreateDocument first has the document pass its name and description through
 * Tools.FilterSQL, then cuts them with Tools.CutString. It then joins them with the creation date,
 * formatted by Tools.DateSharpToSQL, into a quoted VALUES list.
 */
using System.Windows.Forms;

using System;



namespace TelneRo {
    class CTelneRo {
        #region SQLrequestes

        /// <summary>
        /// Формирование запроса ттаблицы t_documents для серизализации
        /// </summary>
        /// <param name="Doc">Добавляемый в БД документ</param>
        /// <returns>Строка запросв</returns>
        private string RequestCreateDocument(CDocument Doc) {
            // Filtering overwrites the document's own fields, so the caller's object changes. It
            // also runs before the cut, so the length limits apply to filtered text.
            Doc.ToStringSQL2();

            Doc.m_Name = Tools.CutString(Doc.m_Name, 64);
            Doc.m_Description = Tools.CutString(Doc.m_Description, 80);

            string L_RESTR = "INSERT into t_documents ";
            L_RESTR += "(";
            L_RESTR += "nom, description, creation) VALUES(";

            L_RESTR = L_RESTR + "'" + Doc.m_Name + "'";
            L_RESTR = L_RESTR + ",'" + Doc.m_Description + "'";
            L_RESTR = L_RESTR + ",'" + Tools.DateSharpToSQL(Doc.m_Creation) + "'";
            L_RESTR += ");";
            return L_RESTR;
        }
        #endregion

        /// <summary>
        /// Документ
        /// </summary>
        public class CDocument {
            public string m_Name;
            public DateTime m_Creation;
            public string m_Description;

            /// <summary>
            /// This constructor leaves m_Creation at the DateTime default.
            /// </summary>
            public CDocument() {
                this.m_Name = "";
                this.m_Description = "";
            }
            public CDocument(string Name, string Desc) {
                // A 50-character name keeps its first 44 characters, and a description is kept to
                // 79.
                if (Name.Length > 44) {
                    this.m_Name = Name.Substring(0, 44);
                }
                else {
                    this.m_Name = Name;
                }
                this.m_Creation = DateTime.Now;
                if (Desc.Length > 79) {
                    this.m_Description = Desc.Substring(0, 79);
                }
                else { 
                    this.m_Description = Desc;
                } 
            }
            public void ToStringSQL2() {
                m_Name = Tools.FilterSQL(m_Name);
                m_Description = Tools.FilterSQL(m_Description);
            }
        }
    }
}
