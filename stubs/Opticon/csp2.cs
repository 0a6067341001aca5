// Stand-in for the Opticon OPN2001 batch reader driver (Opticon.csp2.net.dll, class Opticon.csp2),
// the members IxroZa's batch readers call. No reader is plugged into this machine: the port opens,
// the reader holds the barcodes put in Packets (none at start), and ClearData empties it.
using System.Collections.Generic;

namespace Opticon
{
    public static class csp2
    {
        public struct BarCodeDataPacket
        {
            public string strBarData;
        }

        public static int Port = 0;
        public static string DeviceId = "0";
        public static List<string> Packets = new List<string>();

        public static int Init(int port)
        {
            Port = port;
            return 0;
        }

        // Number of barcodes held by the reader.
        public static int ReadData()
        {
            return Packets.Count;
        }

        public static int GetDeviceId(out string id)
        {
            id = DeviceId;
            return 0;
        }

        public static int GetPacket(out BarCodeDataPacket pack, int index)
        {
            pack = new BarCodeDataPacket();
            pack.strBarData = Packets[index];
            return 0;
        }

        public static int ClearData()
        {
            Packets.Clear();
            return 0;
        }
    }
}
