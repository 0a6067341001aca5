// Stand-in for the enums of Microsoft.Office.Interop.Excel (Excel is not on this machine): only the values the code uses.
namespace Microsoft.Office.Interop.Excel
{
	public enum XlFileFormat { xlCSV = 6, xlUnicodeText = 42, xlOpenXMLWorkbook = 51, xlExcel8 = 56, xlWorkbookNormal = -4143 }
	public enum XlSaveAsAccessMode { xlNoChange = 1, xlExclusive = 3 }
	public enum XlPlatform { xlWindows = 2 }
	public enum XlSearchDirection { xlNext = 1 }
	public enum XlFindLookIn { xlValues = -4163 }
	public enum XlLookAt { xlWhole = 1, xlPart = 2 }
	public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
	public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
	public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
	public enum XlLineStyle { xlContinuous = 1 }
	public enum XlCellType { xlCellTypeLastCell = 11 }
	public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0 }
	public enum XlFixedFormatType { xlTypePDF = 0 }
}
