/*
 * Lays out a WinForms screen to fit the window size Total. A row of top controls flows from left
 * to right and wraps 60 pixels lower whenever the next X would pass Total.Width - 140. An optional
 * period panel goes after the last control placed. The grid then fills the remaining space, and
 * the button panel sits to its right with its visible buttons stacked in one column at a fixed
 * size. MyResizeAll also places a second list of controls 30 pixels under their top partners, and
 * MyResizeAll3 lays out only the top row. AddControl builds the lists these methods take.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Holds no state apart from the two button-size constants, so each method works only on the
    /// controls passed to it.
    /// </summary>
    public class Resize
    {
        // B_H/B_W = hauteur et largeur standard pour les boutons
        private const int B_W = 120;
        private const int B_H = 40;


        /// <summary>
        /// lstTop[j] and lstDown[j] are paired by index, and lstDown may be shorter than lstTop.
        /// lstDown must hold at least one element, because lstDown[0] is read before the loop and
        /// indexing an empty List throws. Total is the area used for every limit below.
        /// </summary>
        public void MyResizeAll(Panel pannelButton, List<Control> lstTop, List<Control> lstDown, DataGridView DGV, List<Control> buttonOfPanel, System.Drawing.Size Total, Panel panelPeriod)
        {
            int X = 5;
            int Y = 10;
            // Ydeb tracks the lowest Y used by the placed controls. The grid is positioned from it
            // after the loop.
            int Ydeb = 0;

            int j = 0;
            // By the end of the loop this holds the last visible top control, or its lower partner
            // when lstDown has one. The period panel is placed relative to it.
            Control control = lstDown[0];

            foreach (Control c in lstTop)
            {
                if (c.Visible)
                {
                    control = c;
                    c.Location = new System.Drawing.Point(X, Y);
                    if (lstDown.Count > j)
                    {
                        control = lstDown[j];
                        // The lower partner sits 30 pixels under its top control and takes the
                        // same width, so each pair forms one column.
                        control.Location = new System.Drawing.Point(X, Y + 30);
                        control.Width = c.Width;
                        if (Y + 30 > Ydeb) Ydeb = Y + 30;
                    }
                    X = X + c.Width + 15;
                    // The wrap check runs after X has advanced. Example with Total.Width 1000: a
                    // control of width 60 at X=800 moves X to 875, which is over 860, so the next
                    // visible control starts at (5, Y+60).
                    if (X > Total.Width - 140)
                    {
                        X = 5;
                        Y = Y + 60;
                    }

                    if (Y > Ydeb) Ydeb = Y;
                }
                // j also advances for hidden top controls, so the pairing with lstDown stays
                // aligned by position in the list.
                j++;
            }

            if (control == null)
                MessageBox.Show("Page resize problem ");

            // Adds room for the height of the lowest placed control. With a single row and lower
            // partners this gives 10 + 30 + 30 = 70.
            Ydeb = Ydeb + 30;
            if (panelPeriod != null)
            {
                int PanelWidth = panelPeriod.Width;
                int LocX = control.Location.X + control.Width;

                // If the panel fits to the right of the last control, it shares that line.
                // Otherwise it moves to the start of the next line, 60 pixels lower, and the grid
                // is pushed down by the panel's height.
                if (LocX + PanelWidth < Total.Width)
                {
                    panelPeriod.Location = new System.Drawing.Point(LocX + 5, control.Location.Y);
                }
                else
                {
                    panelPeriod.Location = new System.Drawing.Point(5, control.Location.Y + 60);
                    Ydeb = Ydeb + panelPeriod.Height;
                }
                Ydeb = Ydeb + 20;
            }

            DGV.Location = new System.Drawing.Point(5, Ydeb);
            // The grid keeps a 50-pixel bottom margin. Its width leaves 160 pixels on the right,
            // where the button panel is placed 10 pixels past the grid.
            DGV.Height = Total.Height - Ydeb - 50;
            DGV.Width = Total.Width - 160;

            int XButton = 0;
            int YButton = 0;

            // Boutons positionnés en fonction de la présence ou non d'éléments
            foreach (Control b in buttonOfPanel)
            {
                // Hidden buttons are skipped without leaving a gap in the stack.
                if (!b.Visible) continue;

                b.Location = new System.Drawing.Point(XButton, YButton);

                // On redéfinie la taille des boutons en fonction des nouvelles tailles
                b.Size = new System.Drawing.Size(B_W, B_H);

                // Buttons stack at X=0 inside their panel with a 5-pixel gap. At height 40 each
                // step is 45, so the third visible button lands at Y=90.
                YButton = YButton + b.Height + 5;
            }

            // The button panel's top is aligned with the grid's top.
            pannelButton.Location = new System.Drawing.Point(DGV.Location.X + DGV.Width + 10, DGV.Location.Y);


        }

        /// <summary>
        /// Same layout as MyResizeAll but without a lower control list, and with 10 pixels between
        /// top controls instead of 15. lstTop must not be empty, because lstTop[0] is read first.
        /// </summary>
        public void MyResizeAll2(Panel pannelButton, List<Control> lstTop, DataGridView DGV, List<Control> buttonOfPanel, System.Drawing.Size Total, Panel panelPeriod)
        {
            int X = 5;
            int Y = 10;

            int j = 0;
            Control control = lstTop[0];

            foreach (Control c in lstTop)
            {
                if (c.Visible)
                {
                    c.Location = new System.Drawing.Point(X, Y);
                    control = c;
                    X = X + c.Width + 10;
                    if (X > Total.Width - 140)
                    {
                        X = 5;
                        Y = Y + 60;
                    }

                    control = c;
                }
                j++;
            }

            // The grid starts 64 pixels below the last row's Y. With a single row at Y=10 it
            // starts at 74, or at 94 plus any wrap height when a period panel is present.
            int Ydeb = Y + 64;

            if (panelPeriod != null)
            {
                int PanelWidth = panelPeriod.Width;
                int LocX = control.Location.X + control.Width;

                if (LocX + PanelWidth < Total.Width)
                    panelPeriod.Location = new System.Drawing.Point(LocX + 5, control.Location.Y);
                else
                {
                    panelPeriod.Location = new System.Drawing.Point(5, control.Location.Y + 60);
                    Ydeb = Ydeb + panelPeriod.Height;
                }
                Ydeb = Ydeb + 20;
            }



            DGV.Location = new System.Drawing.Point(5, Ydeb);

            DGV.Height = Total.Height - Ydeb - 50;
            DGV.Width = Total.Width - 160;

            int XButton = 0;
            int YButton = 0;

            // Boutons positionnés en fonction de la présence ou non d'éléments
            foreach (Control b in buttonOfPanel)
            {
                if (!b.Visible) continue;

                b.Location = new System.Drawing.Point(XButton, YButton);

                // On redéfinie la taille des boutons en fonction des nouvelles tailles
                b.Size = new System.Drawing.Size(130, B_H);

                // Buttons here are 130 pixels wide rather than B_W; the height still comes from
                // B_H.
                YButton = YButton + b.Height + 5;

            }

            pannelButton.Location = new System.Drawing.Point(DGV.Location.X + DGV.Width + 10, DGV.Location.Y);


        }

        /// <summary>
        /// Only places the top row, with the same wrapping as MyResizeAll2. No grid, button or
        /// period panel is touched, and lstTop must not be empty.
        /// </summary>
        public void MyResizeAll3(Panel pannelButton, List<Control> lstTop, System.Drawing.Size Total)
        {
            int X = 5;
            int Y = 10;

            int j = 0;
            Control control = lstTop[0];
            foreach (Control c in lstTop)
            {
                if (c.Visible)
                {
                    c.Location = new System.Drawing.Point(X, Y);
                    control = c;
                    X = X + c.Width + 10;
                    if (X > Total.Width - 140)
                    {
                        X = 5;
                        Y = Y + 60;
                    }

                    control = c;
                }
                j++;
            }
        }

        /// <summary>
        /// Copies the arguments into a new list in the order given. The caller builds lstTop,
        /// lstDown and buttonOfPanel this way, and that order sets the left-to-right and
        /// top-to-bottom layout.
        /// </summary>
        public List<Control> AddControl(params Control[] control)
        {
            List<Control> lstControl = new List<Control>();

            foreach (Control c in control)
                lstControl.Add(c);

            return lstControl;
        }
    }
}
