/*
 * Tests that CAmount holds a non-negative count of hundredths and prints it with a comma and two
 * decimals. It also tests how CUfxDecimal.Round treats half values, precision and trailing zeros.
 */
using System;
using System.Globalization;
using Xunit;

namespace Telviro.Common.Base.BasicTypes.Tests
{
	public class CAmountTest
	{
		[Fact]
		public void Amount_AddsAndClears()
		{
			var oAmount = new CAmount(12345);
			oAmount.Add(new CAmount(5));
			oAmount.Add(50);
			// 12345 + 5 + 50 = 12400 hundredths; 7 alone prints with a leading zero.
			Assert.Equal("124,00", oAmount.ToString());
			Assert.Equal("0,07", new CAmount(7).ToString());
			oAmount.Clear();
			Assert.Equal(0, oAmount.p_nValue);
		}

		[Fact]
		public void Amount_NegativeIsRefused()
		{
			var oAmount = new CAmount();
			Assert.Throws<ArgumentException>(() => new CAmount(-1));
			Assert.Throws<ArgumentException>(() => oAmount.Add(-1));
			// Negative values are refused on every path that sets the value: the constructor, Add
			// and the property setter.
			Assert.Throws<ArgumentException>(() => oAmount.p_nValue = -1);
			Assert.Throws<ArgumentException>(() => oAmount.Add((CAmount)null));
		}

		[Fact]
		public void Round_KeepsThePrecision()
		{
			Assert.Equal("1.01", CUfxDecimal.Round(1.005m).ToString(CultureInfo.InvariantCulture));
			Assert.Equal("1.50", CUfxDecimal.Round(1.5m).ToString(CultureInfo.InvariantCulture));
			Assert.Equal("2.6", CUfxDecimal.Round(2.567m, (short)1).ToString(CultureInfo.InvariantCulture));
			Assert.Equal("2.567", CUfxDecimal.Round(2.567m, 3).ToString(CultureInfo.InvariantCulture));
			// A negative place count is expected to give the same result as rounding to whole
			// units.
			Assert.Equal("3", CUfxDecimal.Round(2.567m, -4).ToString(CultureInfo.InvariantCulture));
		}
	}
}
