/** SerialBase Base32 encoder/decoder, Checksum, verifyer and obsfusication functions **/

using System;

namespace SerialSystem
{
	public static class SerialBase
	{
		public const int SERIAL_BAD_FORMAT = 0;
		public const int SERIAL_BAD_PRODSKU = 1;
		public const int SERIAL_BLACKLISTED = 2;
		public const int SERIAL_INVALID = 3;
		public const int SERIAL_VALID = 4;

		private static char[] Base32 = { '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

		// Base32 encode
		public static string ToBase32(uint iBase32, byte minChars = 0, byte maxChars = 0)
		{
			uint limit;
			if (maxChars > 0)
			{ // limit digits from lsd (from the right)
				// Keeps only the lowest maxChars digits; e.g. maxChars 3 gives 32768, so 40000
				// becomes 7232.
				limit = (uint)Math.Pow(32, maxChars);
				if (iBase32 >= limit)
				{
					iBase32 -= (iBase32 / limit) * limit;
				}
			}

			string sBase32 = "";
			// Runs at least once so that zero encodes as a single "2".
			do
			{
				sBase32 = Base32[iBase32 % 32] + sBase32;
				iBase32 /= 32;
			} while (iBase32 > 0);

			while (sBase32.Length < minChars)
			{
				sBase32 = Base32[0] + sBase32;
			}

			return sBase32;
		}

		// Base32 decode
		public static uint FromBase32(string sBase32)
		{
			// Lower-case input decodes the same as upper case.
			sBase32 = sBase32.ToUpper();

			uint iBase32 = 0;
			for (int i = (sBase32.Length - 1); i >= 0; i--)
			{
				uint placeValue = (uint)Math.Pow(32, sBase32.Length - 1 - i);
				iBase32 += (uint)(Array.LastIndexOf(Base32, sBase32[i])) * placeValue;
			}

			return iBase32;
		}

		// OBSFUSICATION
		// bit operation combination generator
		// result <65535
		// a=[0-14], b=[0-5]

		public static ushort GetKeyValue(uint Seed, ushort a, ushort b, ushort c)
		{
			a = (ushort)(a % 15); // a=[0-14]
			b = (ushort)(b % 6); // b=[0-5]
			uint re;
			if (a % 2 == 0)
			{
				re = ((Seed << b) | 198) ^ ((Seed << a) | c);
			}
			else
			{
				re = ((Seed << b) | 164) ^ ((Seed << a) & c);
			}

			// Folds the value modulo 65535, so the result lies in 0 to 65534.
			if (re >= 65535)
			{
				re -= (re / 0xFFFF) * 0xFFFF;
			}

			return (ushort)re;
		}

		// Checksum generator / verify
		// assumes serial is format with '-' removed and in upper case

		public static string GetChecksum(string Serial) //  generates 3 char base32 checksum string
		{
			uint iChksum1 = 56; // startseed
			uint iChksum2 = 185;

			// Both sums stay in 1 to 255: each step adds at most 255, and one subtraction of 255
			// brings it back.
			for (int i = 0; i < Serial.Length; i++)
			{
				iChksum2 += (byte)Serial[i];
				if (iChksum2 > 255) iChksum2 = iChksum2 - 255;
				iChksum1 += iChksum2;
				if (iChksum1 > 255) iChksum1 = iChksum1 - 255;
			}

			// The second sum becomes the high byte; three digits hold only 15 bits, so its top bit
			// is lost.
			iChksum2 = iChksum2 << 8;

			uint iChksum = iChksum1 + iChksum2;

			return ToBase32(iChksum, 3, 3); // restricted to 3 base32 chars
		}

		// full serial, '-' and spaces are removed, 30 chars remaining
		public static bool VerifyChecksum(string Serial)
		{
			Serial = Serial.Replace("-", "").Replace(" ", "").ToUpper();
			// 27 payload characters plus 3 checksum characters; normalising here meets
			// GetChecksum's upper-case, no-dash precondition.
			if (Serial.Length != 30) return false;

			// first 27 chars (exc chksum) into checksum generator for string comparison
			string chksubst = Serial.Substring(27, 3);
			string chkCalc = GetChecksum(Serial.Substring(0, 27));

			return (chksubst == chkCalc);
		}


		// OBSFUSICATION: Serial letter Letter-Shift by(CharCnt), '-' removed
		public static string MaskSerial(string Serial, int CharCnt)
		{
			string s = "";
			for (int i = 0; i < Serial.Length; i++)
			{
				// Only dashes are dropped; the byte cast discards each character's upper byte
				// before shifting.
				if (Serial[i] != '-') s += (char)((byte)Serial[i] + CharCnt);
			}

			return s;
		}
	}
}
