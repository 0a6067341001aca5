using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Follows the serial ports (USB scanners) plugged in and out, from the window messages the
	/// form hands on (WM_DEVICECHANGE with a port broadcast).
	/// </summary>
	public class FendatraUSBDetection
	{
		const int WM_DEVICECHANGE = 0x0219;
		const int DBT_DEVICEARRIVAL = 0x8000;
		const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		const int DBT_DEVTYP_PORT = 3;

		/// <summary>
		/// Last port plugged in (e.g. "COM4"), null when none or after it is unplugged.
		/// </summary>
		public string m_PortName = null;
		public bool m_ConnectReadEvent = false;
		public bool m_DisConnectEvent = false;

		public void WndProc(ref Message m)
		{
			if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero) return;
			int evt = m.WParam.ToInt32();
			if (evt != DBT_DEVICEARRIVAL && evt != DBT_DEVICEREMOVECOMPLETE) return;
			// DEV_BROADCAST_PORT: size, device type, reserved, then the port name
			if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_PORT) return;
			string port = Marshal.PtrToStringAuto(m.LParam + 12);
			if (evt == DBT_DEVICEARRIVAL) {
				m_PortName = port;
				m_ConnectReadEvent = true;
			} else {
				m_PortName = null;
				m_DisConnectEvent = true;
			}
		}
	}
}
