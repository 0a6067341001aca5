/*
 * Implements a flat navigation button that puts a user control into a shared display panel when
 * clicked, or into a separate window when Ctrl is held. The static colours and dark flags are
 * shared by all buttons, and SetButtonStyle reloads them from CConfig each time a button is
 * styled. A normal click saves the button's name, swaps the panel content, refreshes the control
 * and calls the optional delegate. It then marks this button active among the buttons of
 * CTab.m_Tabs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
namespace GSM
{
    public class CButton : Button
    {
        /// <summary>
        /// The delegate receives the shown control and this button's Text, and is called after the
        /// control has been refreshed.
        /// </summary>
        public delegate void MyDelegate(UC_Mother uc, string text);

        public Panel Display;
        public Panel Indicator;
        public UC_Mother  m_UC;
 
        static Color m_BackColor = Color.Transparent;
        static Color m_TextColor = Color.White;
        static Color m_ActiveColor = CConfig.DesignColorWindow;
        static Color m_PassiveColor = CConfig.DesignColorPanel;
        static bool m_IsDarkPassive = false;
        static bool m_IsDarkActive = false;

        MyDelegate m_Delegate = null;
        /// <summary>
        /// Set per button and changed only by SwitchButtonStatus, so it must start false to match
        /// the passive colours.
        /// </summary>
        bool m_Active = false;
        /// <summary>
        /// Sets the text colour and the passive dark flag; the next SetButtonStyle call recomputes
        /// that flag from CConfig.
        /// </summary>
        public static void SetColors( bool darkTheme) {
            if (darkTheme)
            {
                m_TextColor = Color.White;
                m_IsDarkPassive = true;
            }
            else
            {
                m_TextColor = Color.Black;
                m_IsDarkPassive = false;
            }
        }

        public void
        SetIconeButton() {
            string str = null;
            // The icon is chosen by the control's Text; a null control or an unlisted text leaves
            // Image as it was.
            switch (m_UC?.Text)
            {
                case "Emplacements": str = CIcones.location; break;
                case "Storage": str = CIcones.storage; break;
                case "Produits": str = CIcones.products; break;
                case "Fournisseurs": str = CIcones.suppliers; break;
                case "Clients": str = CIcones.clients; break;
                case "Journal": str = CIcones.logs; break;
                case "Etiquettes": str = CIcones.labels; break;
                case "Commandes": str = CIcones.orders; break;
                case "Paniers": str = CIcones.baskets; break;
                case "Graphiques": str = CIcones.charts; break;
                case "DashBoard": str = CIcones.charts; break;
                case "Outils": str = CIcones.tools; break;
                case "Inventaire": str = CIcones.inventory; break;
                case "Documents": str = CIcones.doc; break;
                case "Planning": str = CIcones.planning; break;
                case "Messages": str = CIcones.msg; break;
                case "Prestashop": str = CIcones.prestashop; break;
                case "WC": str = CIcones.wc; break;
                case "Jobs": str = CIcones.job; break;
                case "Budget": str = CIcones.budget; break;
                case "Expeditions": str = CIcones.sending; break;
                case "Affaires": str = CIcones.affaires; break;
                case "Locations": str = CIcones.rent; break;
                case "Machines": str = CIcones.machine; break;
                case "Techs": str = CIcones.tech; break;
                case "Compositions": str = CIcones.composition; break;
                case "Emailing": str = CIcones.email; break;
                case "Comptabilité": str = CIcones.compta; break;
                case "CRM": str = CIcones.crm; break;
                case "SODA": str = CIcones.soda; break;
                case "Operations": str = CIcones.operation; break;
            }

            if (str != null) Image = CIcones.convertBase64toImage(str);
            // Any existing image is inverted here, including one set before this call, whenever
            // the passive background is judged light.
            if (Image != null && m_IsDarkPassive==false) Image = FendatraDesign.InvertImageColor(Image);
        }
        public static void
        SetButtonStyle(Button btn, string name)
        {
            btn.Name = name;
            btn.Text = name;
            btn.BackColor = m_BackColor;
            btn.ForeColor = m_TextColor;
            btn.TabStop = false;
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.Dock = DockStyle.Top;
            btn.Padding = new Padding(5, 0, 0, 0);
            btn.Height = 50;
            btn.Font = new Font("Century Gothic", 11f, FontStyle.Regular);
            btn.TextImageRelation = TextImageRelation.ImageBeforeText;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            // The constructor later replaces Text with its own three-space prefix, so this padding
            // stays only on buttons styled directly.
            btn.Text = "    " + btn.Text;
            m_ActiveColor = CConfig.DesignColorWindow;
            m_PassiveColor = CConfig.DesignColorPanel;
            // These flags follow the current colours, so a later light colour clears them.
            m_IsDarkActive = FendatraDesign.IsDarkColor2(m_ActiveColor);
            m_IsDarkPassive = FendatraDesign.IsDarkColor2(m_PassiveColor);
        }
        public
        CButton(string name, UC_Mother uc, Panel myDisplayPanel, string text = "")
        {
            SetButtonStyle(this, name);
            Click += button_Click;
            m_UC = uc;
            Display = myDisplayPanel;
            Text = "   " + text;
        }
        public void
        SetDelegate(MyDelegate func)
        {
            m_Delegate = func;
        }
        public void
        button_Click(object sender, EventArgs e) {
            if (Tools.ControlKeyPressed() && m_UC != null) {
                // A Ctrl-click moves the control into a new floating window, without changing the
                // saved tab position or the active button.
                var f = new Form();
                f.Controls.Add(m_UC);
                // The control leaves the window before it closes, so its button can show it again.
                f.FormClosing += (s, a) => f.Controls.Remove(m_UC);
                m_UC.Location = new Point(10, 10);
                f.Show();
                // The minimum size is set after Show, so the window cannot shrink below the
                // control's own size.
                f.MinimumSize = m_UC.Size;
            } else {
                // The button's Name, set by the constructor, is saved under "TabPosition.txt".
                Persistant2.Set("TabPosition.txt", Name);
                // The panel is cleared first so that it only holds the newly selected control.
                Display.Controls.Clear();
                Display.Controls.Add(m_UC);
                if (m_UC != null) m_UC.RefreshAll(null);
                if (m_Delegate != null) m_Delegate(m_UC, Text);
                ChangeButtonStatus();
            }
        }
        void ChangeButtonStatus() {
            // Each tab button gets the passive colour, and the one that was active is toggled
            // back. If this button was already active, it is toggled off here and on again below,
            // so its colours end as they started.
            foreach (CTab t in CTab.m_Tabs)
            {
                if (t.Button.m_Active) SwitchButtonStatus(t.Button);
                t.Button.BackColor = m_PassiveColor;
            }
            BackColor = m_ActiveColor;
            SwitchButtonStatus(this);
        }
        void SwitchButtonStatus(CButton button) {
            button.m_Active = !button.m_Active;
            // The text and icon colours flip only when the active and passive backgrounds differ
            // in darkness, for example a dark active colour with a light passive one.
            if (m_IsDarkActive!=m_IsDarkPassive)
                InvertButtonForeColor(button);
        }
        void InvertButtonForeColor(CButton button)
        {
            // Any colour other than white becomes white.
            if (button.ForeColor == Color.White)
                button.ForeColor = Color.Black;
            else
                button.ForeColor = Color.White;
            if (button.Image != null)
                button.Image = FendatraDesign.InvertImageColor(button.Image);
        }

    }
}
