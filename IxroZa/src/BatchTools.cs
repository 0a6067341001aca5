/*
 * Receives a batch over a serial port into a text file on a background thread and reports the
 * outcome through a shared status flag. OpenFendatra configures the port and renames the target
 * file. StartThread sets the status to Go and runs ThreadFendatraRead, which opens the port, waits
 * for an ESC byte, then writes every following byte to the file until the next ESC. The UI thread
 * asks for an early end with KillThread and polls Done or Failed, each of which reports its
 * outcome once and resets the status to StandBy. All state is static, so only one transfer can be
 * tracked at a time.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;


namespace TelneRo
{
    public static class BatchTools
    {
        /// <summary>
        /// Lifecycle of a transfer: StartThread sets Go, KillThread sets Stop, the reader thread
        /// ends in DoneOK or DoneFAIL, and Done or Failed put it back to StandBy.
        /// </summary>
        private enum GStatus
        {
            StandBy = 0,
            Go = 1,
            Stop = 2,
            DoneOK = 3,
            DoneFAIL = 4,
            None = 5
        }

        /// <summary>
        /// Path of the received batch (the reader thread writes it, the batch screens read it;
        /// SetFileName names it). OpenFendatra rewrites it by appending the current minute, so a
        /// second call in the same run appends another suffix to the already changed name.
        /// </summary>
        public static string m_RECEIVE_FILE = ".\\TEMP\\batch_temp_.txt";
        /// <summary>
        /// Set by InitCom and only returned by GetPortName; the port actually opened is the one
        /// passed to OpenFendatra.
        /// </summary>
        static string m_PortName = "";
        
        static System.Threading.Thread m_Thread = null;
        /// <summary>
        /// Written by the UI thread (StartThread, KillThread, Done, Failed) and by the reader
        /// thread, which polls it for a stop request.
        /// </summary>
        static GStatus m_Status = GStatus.StandBy;
        static SerialPort _serialPort;
        public static bool m_Trace;
        public static bool m_Beep;


        public static void SetTrace(bool val,bool bee)
        {
            m_Trace = val;
            m_Beep = bee;
        }

        /// <summary>
        /// Stores the port settings (9600 baud, 8 data bits, no parity, one stop bit, no handshake)
        /// without opening it. Returns 0 on success, 1 if the settings throw. Must run before
        /// OpenCom and ThreadFendatraRead, which use _serialPort.
        /// </summary>
        public static int OpenFendatra(string PortName)
        {
            // Example: at 14:07 the suffix is "07", so ".\\TEMP\\batch_temp_.txt" becomes
            // ".\\TEMP\\batch_temp_07.txt".
            string suffixe = DateTime.Now.Minute.ToString("00");
            m_RECEIVE_FILE = m_RECEIVE_FILE.Replace(".txt", suffixe + ".txt");
            try
            {
                _serialPort = new SerialPort();
                _serialPort.PortName = PortName;
                _serialPort.BaudRate = 9600;
                _serialPort.Parity = Parity.None;
                _serialPort.DataBits = 8;
                _serialPort.StopBits = StopBits.One;
                _serialPort.Handshake = Handshake.None;
            }
            catch
            {
                return (1);
            }
            return (0);
        }

        public static int OpenCom()
        {
            try
            {
                // Any exception here becomes -1, including a port that is already open or a
                // _serialPort that OpenFendatra has not created.
                _serialPort.Open();
            }catch
            {
                return (-1);
            }
            return (0);
        }

        public static int BytesToRead()
        {
            return (_serialPort.BytesToRead);
        }
        public static int ReadByte()
        {
            return (_serialPort.ReadByte());
        }

        public static void Close()
        {
            _serialPort.Close();
        }


        /// <summary>
        /// Runs on the thread started by StartThread and is the only place that sets DoneOK or
        /// DoneFAIL.
        /// </summary>
        public static void ThreadFendatraRead()
        {
            int i=0;
            int c=0;
            StreamWriter fp = null;

            try
            {
                fp = new StreamWriter(m_RECEIVE_FILE);
            }catch
            {
                MessageBox.Show("Impossible de créer " + m_RECEIVE_FILE);
                m_Status = GStatus.DoneFAIL;
                return;
            }
            if( OpenCom() != 0 )
            {
                MessageBox.Show("Impossible d'ouvrir le port de communication " + _serialPort.PortName);
                fp.Close();
                m_Status = GStatus.DoneFAIL;
                if( m_Beep ) Console.Beep(2000,400);
                return;
            }
            try
            {
            // First phase: bytes before the first ESC (27) are read and dropped, one per pass of
            // about 100 ms; c keeps the last byte read, so the loop ends right after an ESC
            // arrives.
            while( true )
            {
                int Available = BytesToRead();
                if( Available > 0 )
                {
                    c = ReadByte();
                }
                // A stop request falls through to the second loop, which breaks at once, so the
                // run still ends as DoneOK, with an empty file.
                if( m_Status == GStatus.Stop ) break;
                Thread.Sleep(100);
                if( m_Beep ) Console.Beep(2000,100);
                if( c == 27) break;
            }
            // Second phase: polls without pausing and writes each byte as the char with the same
            // code (0 to 255) until the closing ESC, which is not written, or a stop request.
            while( true )
            {
                if( m_Status == GStatus.Stop ) break;
                int Available = BytesToRead();
                if( Available > 0 )
                {
                    c = ReadByte();
                    if( c == 27 )
                    {
                        if( m_Trace )
                            MessageBox.Show("Fin de transfert" );
                        break;
                    }
                    fp.Write(Convert.ToString((char)c));
                    i++;
                }
            }
            }
            catch
            {
                // A serial or file error in either loop closes the file and the port, ignoring a
                // second failure on the port, and reports DoneFAIL.
                fp.Close();
                try { Close(); } catch { }
                m_Status = GStatus.DoneFAIL;
                if( m_Beep ) Console.Beep(2000,400);
                return;
            }
            fp.Close();
            if( m_Trace )
            {
                MessageBox.Show("Closing" );
            }
            Close();
            if( m_Trace )
            {
                MessageBox.Show("Recu " + i.ToString() + " caractères");
            }
            m_Status = GStatus.DoneOK;
            if( m_Beep ) Console.Beep(10000,200);
            return;
        }




        /// <summary>Device the batch comes from (a COM port, or "H32" for the file terminals).</summary>
        public static void InitCom(string PortName) { m_PortName = PortName; }

        public static string GetPortName() { return m_PortName; }

        public static void SetFileName(string FileName) { m_RECEIVE_FILE = FileName; }

        /// <summary>Sets the port up and checks that it opens (closed again): 0 ok, 1 bad settings, -1 cannot open.</summary>
        public static int OpenAndTest(string PortName)
        {
            // OpenFendatra also appends a minute suffix to m_RECEIVE_FILE, so this test changes
            // the name the next transfer writes to.
            InitCom(PortName);
            int err = OpenFendatra(PortName);
            if (err != 0) return err;
            if (OpenCom() != 0) return -1;
            Close();
            return 0;
        }

        public static int StartThreadRead() { return StartThread(); }

        /// <summary>Drops what the open port still holds once the batch is stored.</summary>
        public static void ClearData()
        {
            _serialPort.DiscardInBuffer();
            _serialPort.DiscardOutBuffer();
        }

        public static int StartThread()
        {
            // Go is set before the thread starts so its loops do not see a Stop left by an earlier
            // KillThread; if the thread cannot be created, 1 is returned and the status stays Go.
            m_Status = GStatus.Go;            
            try
            {
                m_Thread = new Thread(ThreadFendatraRead);
                m_Thread.Start();
            }catch( Exception e )
            {
                MessageBox.Show(e.Message);
                return (1);
            }
            return (0);
        }

        public static void KillThread()
        {
            // Only a request: the reader sees Stop on its next check and then finishes normally,
            // so the caller must still wait for Done.
            m_Status = GStatus.Stop;
        }

        public static void SimpleKillThread()
        {
            m_Thread.Abort();
        }

        public static bool Done()
        {
            // Consumes the result: true once after a successful run, then false until another run
            // ends; Failed works the same way for DoneFAIL.
            if( m_Status == GStatus.DoneOK )
            {
                m_Status = GStatus.StandBy;
                return (true);
            }
            return (false);
        }

        public static bool Failed()
        {
            if( m_Status == GStatus.DoneFAIL )
            {
                m_Status = GStatus.StandBy;
                return (true);
            }
            return (false);
        }

   
    }
}
