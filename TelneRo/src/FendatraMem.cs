namespace TelneRo {
	public static class FendatraMem {
		/// <summary>
		/// Convert 2 bytes into a float
		/// </summary>
		public static double bytesToDouble(byte LByte, byte HByte) {
			// Little-endian unsigned 16-bit value divided by 512; for example bytes 0x00,0x02 give
			// 512 and return 1.0.
			ushort unsignedData = (ushort)(HByte << 8 | LByte);
			return unsignedData / 512.0;
		}

		/// <summary>
		/// Convert 2 bytes into a short
		/// </summary>
		public static ushort bytesToWord(byte firstByte, byte secondByte) {
			return (ushort)((secondByte << 8) | firstByte);
		}

		/// <summary>
		/// Convert  4 bytes into a long
		/// </summary>
		public static uint bytesToDWord(byte b1, byte b2, byte b3, byte b4) {
			// Little-endian: b1 is the lowest byte, so 01 00 00 00 gives 1.
			ushort Low = (ushort)(b2 << 8 | b1);
			ushort High = (ushort)(b4 << 8 | b3);

			return (uint)(High << 16) + Low;
		}

		public static uint bytesToSignature(byte b1, byte b2, byte b3, byte b4) {
			// Big-endian, the reverse of bytesToDWord: 00 00 00 01 gives 1.
			ushort H = (ushort)(b1 << 8 | b2);
			ushort L = (ushort)(b3 << 8 | b4);

			return (uint)(H << 16) + L;
		}
		/// <summary>
		/// True only when the four bytes, read big-endian, equal the mask exactly.
		/// </summary>
		public static bool CheckBlock(byte b1, byte b2, byte b3, byte b4, uint mask) {
			uint signature = bytesToSignature(b1, b2, b3, b4);
			if (signature != mask) {
				return false;
			}
			return true;
		}
	}
}
