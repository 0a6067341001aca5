/*
 * Wraps user controls in TabPage objects, either attaching them to a TabControl or pairing them
 * with a CButton tied to a display panel. Each wrapper made through the Create methods goes into a
 * shared static list, where it can later be found by page name. Page labels come from CConfig
 * lookups under "PAGE".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace GSM
{
    public class CTab
    {
        public TabPage Page;
        public UC_Mother MotherControl;
        public CButton Button;
        public Panel ucDisplayPanel;
        public Panel selectedUC;

        public CTab(TabControl TP, string name, UC_Mother uc)
        {
            this.Page = new System.Windows.Forms.TabPage(name);
            this.Page.Name = name;
            this.MotherControl = uc;
            uc.Design();
            TP.TabPages.Add(this.Page);
            this.Page.Controls.Add(uc);
            
        }
        /// <summary>
        /// This page is never added to a TabControl. A null uc is allowed: the page stays empty and
        /// null is passed on to CButton.
        /// </summary>
        public CTab(Panel myDisplayPanel, string name, UC_Mother uc)
        {
            this.Page = new System.Windows.Forms.TabPage(name);
            this.Page.Name = name;
            this.MotherControl = uc;
            if (uc != null)
            {
                uc.Design();
                this.Page.Controls.Add(uc);
            }

            this.ucDisplayPanel = myDisplayPanel;
            this.Button = new CButton(name, uc, this.ucDisplayPanel, CConfig.GetValue(Page.Name, "PAGE", Page.Name));
            this.Button.SetIconeButton();
          
        }
        public void SetText(string str)
        {
            this.Page.Text = str;
        }
        /// <summary>
        /// Only the two Create methods fill this list; calling the constructors directly does not
        /// register a tab.
        /// </summary>
        public static List<CTab> m_Tabs = new List<CTab>();

        /// <summary>
        /// Returns the first tab whose page name matches, so a later tab with the same name is
        /// never found. Returns null when nothing matches.
        /// </summary>
        public static CTab GetTab(string name)
        {
            foreach (CTab t in m_Tabs)
            {
                if (t.Page.Name == name) return t;
            }
            return null;
        }

        public static void CreateTabV4(TabControl TP, bool Display, string Name, UC_Mother UC, string Section = null)
        {
            if (Display == false) return;
            CTab t = new CTab(TP, Name, UC);
            // With no section given, the lookup uses Name as its section, e.g. Name "Calls" looks
            // up ("Calls", "PAGE", "Calls").
            if (Section == null) Section = Name;
            string S = CConfig.GetValue(Section, "PAGE", Name);
            t.SetText(S);
            m_Tabs.Add(t);
        }

        public static void CreateTab(Panel PN, bool Display, string Name, UC_Mother UC, string NewText)
        {
            if (Display == false) return;
            CTab t = new CTab(PN, Name, UC);
            t.SetText(NewText);
            m_Tabs.Add(t);
        }

        /// <summary>
        /// Only detaches the page from the control. The entry stays in m_Tabs, so GetTab still
        /// returns it. An unknown name does nothing.
        /// </summary>
        public static void RemoveTab(TabControl TAB, string Name)
        {
            CTab t = CTab.GetTab(Name);
            if (t == null) return;
            TAB.TabPages.Remove(t.Page);
        }
    }
}
