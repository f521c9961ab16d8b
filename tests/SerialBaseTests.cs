/*
 * Pins SerialBase's base-32 conversion, checksum, key value and masking to fixed expected outputs,
 * so a change to any of those rules fails an assertion here; the tests only call static methods
 * and share no state.
 */
using SerialSystem;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The SerialBase jobs, with values worked out by hand from the code's rules.
	/// </summary>
	public class SerialBaseTests
	{
		[Fact]
		public void Base32EncodesLimitsPadsAndDecodes()
		{
			Assert.Equal("2", SerialBase.ToBase32(0));
			// 40000 - 32768 = 7232 = 7*1024 + 2*32 + 0
			Assert.Equal("942", SerialBase.ToBase32(40000, 0, 3));
			// Zero encodes as "2" (above), so padding 5 to four digits fills the left with "2".
			Assert.Equal("2227", SerialBase.ToBase32(5, 4));
			Assert.Equal(7232u, SerialBase.FromBase32("942"));
			// "zZ" gives 1023 = 31*32 + 31, so both cases of z read as 31.
			Assert.Equal(1023u, SerialBase.FromBase32("zZ"));
		}

		[Fact]
		public void ChecksumIsPinnedAndVerified()
		{
			string payload = "ABCDEFGHJKLMNPQRSTUVWXYZ234";
			// sums end at 51 and 161: (161 << 8) + 51 = 41267, less the lost bit 32768 = 8499 = 8*1024 + 9*32 + 19
			Assert.Equal("ABM", SerialBase.GetChecksum(payload));
			Assert.True(SerialBase.VerifyChecksum("ABCDE-FGHJK-LMNPQ-RSTUV-WXYZ2-34ABM"));
			Assert.True(SerialBase.VerifyChecksum("abcde fghjk lmnpq rstuv wxyz2 34abm"));
			// Changing one payload character must break the check.
			Assert.False(SerialBase.VerifyChecksum("ABCDEFGHJKLMNPQRSTUVWXYZ235ABM"));
			Assert.False(SerialBase.VerifyChecksum(payload + "AB"));
		}

		[Fact]
		public void KeyValueTakesBothBranchesAndFolds()
		{
			// a even: (2000 | 198) ^ (1024000 | 0) = 1026006, less 15 * 65535 = 42981
			Assert.Equal(42981, SerialBase.GetKeyValue(1000, 10, 1, 0));
			// a odd: (12 | 164) ^ (6 & 255) = 172 ^ 6 = 170
			Assert.Equal(170, SerialBase.GetKeyValue(3, 1, 2, 255));
		}

		[Fact]
		public void MaskDropsDashesAndShifts()
		{
			// The dash is dropped and each remaining letter moves one place on: A to B, B to C, C
			// to D.
			Assert.Equal("BCD", SerialBase.MaskSerial("AB-C", 1));
		}
	}
}
