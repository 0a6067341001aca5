/*
 * Ties a serial string to this machine. GetSerial derives a decimal code from the system drive's
 * volume serial, or from the machine id when kernel32 cannot be called. SerialOK accepts an
 * entered number whose integer fifth gives that same code. Both paths end with
 * TelneRo.Tools.Reverse, so the comparison is made on reversed strings.
 */
using System;
using System.Linq;
using System.Text;

namespace Fendatra
{
    class Pro
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        static extern long GetVolumeInformation(string PathName, System.Text.StringBuilder VolumeNameBuffer, uint VolumeNameSize, ref uint VolumeSerialNumber, ref uint MaximumComponentLength, ref uint FileSystemFlags, System.Text.StringBuilder FileSystemNameBuffer, uint FileSystemNameSize);
        /// <summary>
        /// Only the volume serial is kept, and the call's return value is not checked, so a call
        /// that fails without throwing leaves 0.
        /// </summary>
        static uint GVS()
        {
            uint serialNum0 = 0;
            uint dummy = 0;
            StringBuilder volname = new StringBuilder(256);
            uint flags = 0;
            StringBuilder sysname = new StringBuilder(256);
            long retval = 0;
            try
            {
                retval=GetVolumeInformation(@"c:\", volname, (uint)volname.Capacity, ref serialNum0, ref dummy, ref flags, sysname, (uint)sysname.Capacity);
            }
            catch (Exception)
            {
                // no kernel32 (Mono off Windows): this machine's id stands in for the volume serial
                serialNum0 = Convert.ToUInt32(System.IO.File.ReadAllText("/etc/machine-id").Substring(0, 8), 16);
            }
            return(serialNum0);
        }
        static string Encode(uint val)
        {
            // Keeps the low 16 bits, giving 0 to 65535; a value ending in 0 is raised by one, so 0
            // becomes 1 and 65530 becomes 65531.
            val &= 65535;
            if ((val % (uint)10) == 0) val++;

            string str = val.ToString();
            return TelneRo.Tools.Reverse(str);
        }
        static string Decode(string str)
        {
            uint val = 0;
            try
            {
                val = Convert.ToUInt32(str);
            }
            catch
            {
                ;
            }
            val /= 5;
            str=val.ToString();

            return TelneRo.Tools.Reverse(str);
        }

        static public string GetSerial()
        {
            uint serialNum = GVS();
            return Encode(serialNum);
        }
        /// <summary>
        /// If the low 16 bits of the serial are 1234, any input from 6170 to 6174 divides down to
        /// 1234 and matches.
        /// </summary>
        static public bool SerialOK(string str)
        {
            string serial = Decode(str);
            string os = GetSerial();
            return (os == serial);
        }

    }
}
