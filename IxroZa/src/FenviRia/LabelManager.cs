using System.Drawing;
using TelneRo;

namespace FenviRia
{
/// <summary>
/// Draws one label: the barcode and lines 1 to 4 by CLabel2, then lines 5 and 6 at
/// (X5, Y5) and (X6, Y6) in fonts F5 and F6, cut to L5 and L6 characters.
/// </summary>
public static class LabelManager
{
	public static int DrawLabel(Graphics G, CLabel4 Lab, PointF Position)
	{
		int Err = CLabel2.DrawLabel(G, Lab, Position);
		if(Err != 0)
			return Err;

		DrawLine(G, Lab.line5, CConfBC.F5, CConfBC.L5, CConfBC.X5 + Position.X, CConfBC.Y5 + Position.Y);
		DrawLine(G, Lab.line6, CConfBC.F6, CConfBC.L6, CConfBC.X6 + Position.X, CConfBC.Y6 + Position.Y);
		return 0;
	}

	public static int DrawLabelSODA(Graphics G, CLabel4 Lab, PointF Position)
	{
		return DrawLabel(G, Lab, Position);
	}

	private static void DrawLine(Graphics G, string Text, string FontSize, int Length, float X, float Y)
	{
		if(Tools.IsValidString2(Text) == false)
			return;

		using(Font F = CLabel2.GetMyFont(FontSize))
			G.DrawString(Tools.CutString(Text, Length), FendatraImage.MonoFont(G, F), Brushes.Black, X, Y);
	}
}
}
