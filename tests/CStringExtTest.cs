/*
 * Tests the CStringExt helpers against fixed strings: text checks, EAN check digits, masking bytes
 * into readable text, and amounts written in Polish words. A null, empty or wrong-length argument
 * throws ArgumentException. Text that fails a check gives false, -1 or null.
 */
using System;
using Xunit;

namespace Telviro.Common.Base.BasicTypes.Tests
{
	public class CStringExtTest
	{
		[Fact]
		public void Checks_ClassifyText()
		{
			Assert.True(CStringExt.IsNumeric("12345"));
			Assert.False(CStringExt.IsNumeric("12a45"));
			Assert.False(CStringExt.IsNumeric(""));
			Assert.True(CStringExt.IsEmpty(""));
			Assert.False(CStringExt.IsEmpty("a"));
			Assert.Throws<ArgumentException>(() => CStringExt.IsEmpty(null));
			Assert.True(CStringExt.IsNullOrEmpty(null));
			Assert.False(CStringExt.StringEquals("Abc", "aBC", false));
			Assert.True(CStringExt.StringEquals("Abc", "aBC", true));
			Assert.True(CStringExt.CheckRegularExpression("2024", "^[0-9]+$"));
			Assert.False(CStringExt.CheckRegularExpression("20a4", "^[0-9]+$"));
			Assert.False(CStringExt.CheckRegularExpression("2024", "["));
		}

		[Fact]
		public void Ean_ComputesCreatesAndChecks()
		{
			// The expected 5 matches EAN weighting of the first twelve digits by 1 and 3 in turn:
			// 5+27+3+2+9+4+15 = 65, and 10 - 5 = 5.
			Assert.Equal(5, CStringExt.ComputeEANControlDigit("5900000123450"));
			Assert.Equal(4, CStringExt.ComputeEANControlDigit("96385074"));
			// A non-digit gives -1, while a wrong length throws (see the nine-digit case below).
			Assert.Equal(-1, CStringExt.ComputeEANControlDigit("590000012345x"));
			Assert.Equal("5900000123455", CStringExt.CreateEAN13("590", 12345));
			Assert.True(CStringExt.CheckEAN13("5900000123455"));
			Assert.False(CStringExt.CheckEAN13("5900000123456"));
			Assert.False(CStringExt.CheckEAN13("590000012345"));
		}

		[Fact]
		public void Ean_BadInputIsRefused()
		{
			Assert.Throws<ArgumentException>(() => CStringExt.ComputeEANControlDigit("123456789"));
			Assert.Throws<ArgumentException>(() => CStringExt.CreateEAN13("", 1));
			Assert.Throws<ArgumentException>(() => CStringExt.CheckEAN13(null));
		}

		[Fact]
		public void CreateEAN13_KeepsRoomForTheCheckDigit()
		{
			// Prefix 590 plus ten digits already fills 13 places, leaving none for the check
			// digit, so null is expected; prefix 59 fits in 12.
			Assert.Null(CStringExt.CreateEAN13("590", 1234567890));
			Assert.True(CStringExt.CheckEAN13(CStringExt.CreateEAN13("59", 1234567890)));
		}

		private static readonly byte[] def_narrBytes = { 0x41, 0x02, 0x20, 0x5B, 0x0D, 0x0A };

		[Fact]
		public void Bytes_AreMasked()
		{
			// Control bytes become [decimal/name]. With the second argument true, 0x02 is expected
			// raw while 0x5B is still wrapped.
			Assert.Equal("[2/STX]", CStringExt.ByteToString(0x02, false));
			Assert.Equal("\u0002", CStringExt.ByteToString(0x02, true));
			Assert.Equal("[[]", CStringExt.ByteToString(0x5B, true));
			Assert.Equal("A", CStringExt.ByteToString(0x41, false));
			Assert.Equal("A[2/STX][32/ ][91/[][13/CR][10/LF]", CStringExt.BytesToString_Masked(def_narrBytes));
		}

		[Fact]
		public void BytesToString_Masked_ReadsACountFromTheStart()
		{
			Assert.Equal("[2/STX][32/ ][91/[]", CStringExt.BytesToString_Masked(def_narrBytes, 1, 3));
			// From index 4 only two bytes remain, so a count of 10 stops at the end of the array
			// instead of throwing.
			Assert.Equal("[13/CR][10/LF]", CStringExt.BytesToString_Masked(def_narrBytes, 4, 10));
		}

		[Fact]
		public void Amount_IsWrittenInPolishWords()
		{
			Assert.Equal("dwanaście tysięcy trzysta czterdzieści pięć PLN 67 / 100 ", CStringExt.ToAmountPL(12345.67m));
			Assert.Equal("dwa miliony pięćset tysięcy PLN ", CStringExt.ToAmount(2500000m, "PLN"));
			// A named subunit follows the currency after two spaces; without one the fraction is
			// written "67 / 100". A whole amount adds nothing after the currency.
			Assert.Equal("dwanaście PLN  50 gr", CStringExt.ToAmount(12.5m, "PLN", "gr"));
			Assert.Equal("minus dwanaście PLN  50 gr", CStringExt.ToAmount(-12.5m, "PLN", "gr"));
			Assert.Equal("sto dziewiętnaście PLN ", CStringExt.ToAmountPL(119m));
			Assert.Equal("osiemset sześćdziesiąt siedem milionów dziewięćset tysięcy PLN ", CStringExt.ToAmountPL(867900000m));
			Assert.Equal("jeden miliard czterdzieści jeden milionów trzydzieści trzy tysiące dwieście siedemdziesiąt osiem PLN ",
				CStringExt.ToAmountPL(1041033278m));
		}

		/// <summary>
		/// The group word agrees with the group's value in Polish: 1 takes milion or tysiąc, 2 to 4
		/// endings take miliony or tysiące, and others take milionów.
		/// </summary>
		[Theory]
		[InlineData(1000000, "jeden milion PLN ")]
		[InlineData(1000000000, "jeden miliard PLN ")]
		[InlineData(1001000, "jeden milion jeden tysiąc PLN ")]
		public void Amount_GroupSuffixFollowsTheGroupValue(int i_nNumber, string i_sExpected)
		{
			Assert.Equal(i_sExpected, CStringExt.ToAmountPL(i_nNumber));
		}

		[Fact]
		public void Amount_ZeroWholePartIsWritten()
		{
			Assert.Equal("zero PLN ", CStringExt.ToAmountPL(0m));
			Assert.Equal("zero PLN 50 / 100 ", CStringExt.ToAmountPL(0.5m));
		}
	}
}
