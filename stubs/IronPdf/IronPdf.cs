// Stand-in for the IronPdf HTML/PDF renderer (namespace IronPdf). UC_SODA imports it and calls no
// member, so it holds only a marker type; SODA's PDFs are made by CExcelDoc.MakePdf.
namespace IronPdf { public static class StandIn { } }
