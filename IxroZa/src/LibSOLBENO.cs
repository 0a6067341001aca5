using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    // Base SOLBENO : même données que LibGSM, connexion [DIVERS] CONNECTION de SOLBENO.ini
    public class LibSOLBENO : LibGSM
    {
        public const string INI_FILE = "SOLBENO.ini";

        public override void SetDefaultConnection()
        {
            CSession ini = new CSession();
            ini.Open(INI_FILE);
            string cs = ini.GetValue("DIVERS", "CONNECTION");
            if (Tools.IsValidString(cs)) SetConnexionString(cs);
        }

        // Mouvement de stock d'une référence
        public int Operation3(string Reference, decimal Qty)
        {
            CProduct p = GetProductByReference(Reference);
            return p == null ? 1 : Operation(p, Qty);
        }

        public List<CColis> RecupAllColisFromOperation(int OrderId) { return GetAllColisFromOperation(OrderId); }
    }
}
