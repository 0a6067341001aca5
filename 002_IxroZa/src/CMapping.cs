using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    // Plan de l'entrepôt. Emplacements ANGEL_17 (allée, niveau en lettre, rack sur 2 chiffres) : règles de AngelPlacementValidator
    public partial class CMapping
    {
        static readonly AngelPlacementValidator m_Angel = new AngelPlacementValidator();

        public static string PlaceErrorAngel17 { get { return m_Angel.PlaceErrorAngel17; } }

        public static bool IsValidPlaceAngel17(string Place, CProduct Prod = null) { return m_Angel.IsValidPlaceAngel17(Place, Prod); }
        public static bool IsValidPlaceAngel17(LibGSM GSM, string Reference, string Place) { return m_Angel.IsValidPlaceAngel17(GSM, Reference, Place); }
        public static bool IsValidPlaceAngel17(LibGSM GSM, CProduct Prod, string Place) { return m_Angel.IsValidPlaceAngel17(GSM, Prod, Place); }
        public static List<string> GetEmptyLocationsAngel(LibGSM GSM, int MaxListLength = 0, CProduct Prod = null) { return m_Angel.GetEmptyLocationsAngel(GSM, MaxListLength, Prod); }

        // "3B07" : allée 3, niveau B (Level compté depuis 0), rack 7
        public static string GetStringFromLocation17(CLocation Loc)
        {
            return Loc.Alley + Tools.GetLetterA0(Loc.Level) + Loc.Rack.ToString("00");
        }
    }
}
