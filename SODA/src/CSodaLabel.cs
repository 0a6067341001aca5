/*
 * Prints the labels queued in m_Labels as a grid across pages. PrintLabels starts a print job. Its
 * PrintPage handler places labels row by row from the configured offset, removes the printed ones
 * from the queue and asks for another page while any remain.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Printing;
using IxroZa;
using System.Drawing;

using BarcodeLib;


using System.IO;
using FenviRia;
using TelneRo;

namespace SODA
{
  public static class CSodaLabel
  {
    public static Bitmap Image1;
    private static PointF XY = new PointF(0, 0);
    static int m_Current_Y = 0;
    static int m_NbLabels = 0;

    public static List<CLabel4> m_Labels = new List<CLabel4>();

    /// <summary>
    /// With m_NX 3, m_NY 2 and 8 queued labels, the first page prints 6 and sets HasMorePages, and
    /// the next page prints the remaining 2.
    /// </summary>
    private static void pd_PrintList(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
    {

      PictureBox picBox = new PictureBox();

      picBox.Size = new System.Drawing.Size(1000, 500);
      Image1 = new Bitmap(CConfBC.m_AreaX, CConfBC.m_AreaY);
      Graphics g = FendatraImage.PrepareGraphics(ev, Image1, picBox, CConfBC.m_Rotation != 0);
      m_NbLabels = 0;
      int NbPrinted = 0;

      Point pt = new Point(CConfBC.m_OffsetX, CConfBC.m_OffsetY);

 

      foreach (CLabel4 GL in m_Labels)
      {
        int ret = LabelManager.DrawLabelSODA(g, GL, pt);
        // The logo is drawn at the page offset rather than at pt, so it lands on the same spot for
        // every label.
        if(File.Exists("logo.png"))
          CLabel2.DrawImage(g, "logo.png", CConfBC.m_OffsetX, CConfBC.m_OffsetY);


        // A failed label is not counted and the loop stops without setting HasMorePages, so the
        // job ends with that label and the later ones still queued.
        if (ret != 0)
        {
          MessageBox.Show("Label error 3\n" + CLabel2.ErrorMsg);
          break;
        }
        m_NbLabels++;
        pt.X += CConfBC.m_X_STEP;
        NbPrinted++;
        if (NbPrinted % CConfBC.m_NX == 0)
        {
          pt.Y += CConfBC.m_Y_STEP;
          pt.X = CConfBC.m_OffsetX;
          // m_Current_Y is reset at the start of each print job, so the row count carries over
          // between pages only.
          m_Current_Y++;
          if (m_Current_Y % CConfBC.m_NY == 0)
          {
            if (ev != null)
            {
              if (m_NbLabels < m_Labels.Count)
              {
                ev.HasMorePages = true;
              }
            }
            break;
          }
        }
      }
      m_Labels.RemoveRange(0, m_NbLabels);
    }

    /// <summary>
    /// Returns 0 once Print completes, or 1 after showing the exception message.
    /// </summary>
    public static int PrintLabels()
    {
      CLabel2.InitFont();
      m_Current_Y = 0;

      PrintDocument pd = new PrintDocument();
      pd.PrintPage += new PrintPageEventHandler(pd_PrintList);
      try
      {
        pd.Print();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return (1);
      }
      return (0);
    }

  }

}
