// Stand-in for the Opticon OPN2001 batch reader driver (Opticon.csp2.net.dll, class Opticon.csp2),
// the members IxroZa's batch readers call. No reader is plugged into this machine: the port opens,
// and the reader's memory is a text file the user names when the codes are read (one barcode a line);
// ClearData empties it.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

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

        // Number of barcodes held by the reader, asking first for the file of codes when it holds none.
        public static int ReadData()
        {
            if (Packets.Count == 0)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "OPN2001 COM" + Port + " : fichier des codes-barres lus";
                if (dlg.ShowDialog() == DialogResult.OK)
                    foreach (string line in File.ReadAllLines(dlg.FileName))
                        if (line.Trim().Length > 0) Packets.Add(line.Trim());
            }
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
