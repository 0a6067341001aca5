/*
 * Reads barcodes from an OPN-2001 handheld over a serial port into a text file. Read first checks
 * that the two driver DLLs are in the current directory. It then opens the port through
 * OpenCom2001 and calls ReadData2001, which recreates the target file with one line per barcode.
 * Errors appear in message boxes, and m_Trace, copied from configuration once the port opens, adds
 * extra diagnostic boxes.
 */
using TelneRo;
using System;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
    ////////////////////////////////////////////////
    // OPTICON 2001 PDA READER
    // Pocket OPN-2001
    //////////////////////////////////////////////////////


    public class CBatch2001
    {
        public Boolean m_Trace = false;



        /// <summary>
        /// Returns true and shows the path and current directory when the file is absent, so Read
        /// can stop with its own error code.
        /// </summary>
        bool FileMissing(String Name)
        {
            if (File.Exists(Name)) return false;
            else
            {
                MessageBox.Show(Name + " est introuvable sur " + Environment.CurrentDirectory);
                return true;
            }
        }

        ////////////////////////////////////////////////
        // Init Batch OPTIOL 2001
        ////////////////////////////////////////////////
        public int OpenCom2001(string Port)
        {
            // Stripping "COM" turns "COM3" into "3" for Convert.ToInt32; any other non-numeric
            // text throws, and the catch turns that into return code 2.
            Port = Port.Replace ( "COM", "");

            try
            {

                Opticon.csp2.Init(Convert.ToInt32(Port));

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 2;
            }

            // The trace flag is refreshed only after Init succeeds.
            m_Trace = TelneRo.CConfig.OPN_Trace;
            return 0;
        }

        ////////////////////////////////////////////////
        // READ Batch OPTIOL 2001
        ////////////////////////////////////////////////
        private int ReadData2001(String FileName)
        {
            // The previous file is deleted first, so after a device error or an empty read no file
            // is left.
            File.Delete(FileName);

            int l_NB = 0;

            {
                l_NB = Opticon.csp2.ReadData();

                // A negative count means the device read failed, and the method returns before any
                // file is created.
                if (l_NB < 0) return -1;
                if (m_Trace) MessageBox.Show(l_NB.ToString() + " Barcodes");
                if (l_NB == 0) return 0;
                {

                    StreamWriter wfile = new StreamWriter(FileName);

                    string id = "0";
                    Opticon.csp2.GetDeviceId(out id);

                    if (m_Trace) MessageBox.Show("Device ID = " + id);
                    CLog.Trace("Device ID: " + id );

                    // When configuration maps this device id to a value under BATCH_OPN2001_01,
                    // that value becomes the first line, ahead of the barcodes.
                    string op = CConfig.GetValue("BATCH_OPN2001_01", id, null);
                    if (op != null)
                    {
                        MessageBox.Show(id + " = " + op);
                        wfile.WriteLine(op);
                    }

                    for (int i = 0; i < l_NB; i++)
                    {
                        {
                            string rec = "";
                            Opticon.csp2.BarCodeDataPacket pack;

                            Opticon.csp2.GetPacket(out pack, i);
                            // Each record is the barcode text followed by ";1;", so "12345" is
                            // written as "12345;1;".
                            rec = rec + pack.strBarData + ";1;";

                            wfile.WriteLine(rec);
                        }
                    }
                    wfile.Close();
                    return l_NB;
                }
            }
        }

        ////////////////////////////////////////////////
        // READ Batch
        ////////////////////////////////////////////////
        public int Read(String BatchFile, String PortName)
        {
            string Bully = DateTime.Now.Minute.ToString("00");
            

            TelneRo.BatchTools.InitCom(PortName);
            if (FileMissing(@".\Opticon.csp2.net.dll")) return 1;
            if (FileMissing(@".\Csp2.dll")) return 2;

            if (m_Trace) MessageBox.Show("Read COMPORT " + PortName);
            int r = OpenCom2001(PortName);

            // Here r can only be 0 or 2, because OpenCom2001 returns nothing else.
            if (r != 0) MessageBox.Show("Erreur ouverture Port OPN2001: " + PortName);

            if (r == 0)
            {

                int l_Nb = ReadData2001(BatchFile);
                if (m_Trace) MessageBox.Show("ReadData2001 " + l_Nb.ToString());

                if (l_Nb < 0)
                {
                    MessageBox.Show("COMPORT error!");
                    return -1;
                }
                if (l_Nb == 0)
                {
                    MessageBox.Show("Aucun code-barres");

                    return 0;
                }

            }

            // This returns 0 after barcodes were written, or 2 when the port failed to open, so
            // callers get the same 0 for a successful read as for an empty one.
            return r;
        }

    }
}
