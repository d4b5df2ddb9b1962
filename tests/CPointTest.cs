/*
 * Tests CPoint arithmetic: (3,4) + (1,1) - (2,2) = (2,3). Equality is false against a
 * System.Drawing.Point even with the same coordinates, and null arguments must throw
 * ArgumentException.
 */
using System;
using System.Drawing;
using Xunit;

namespace Telviro.Common.Base.BasicTypes.Tests
{
	public class CPointTest
	{
		[Fact]
		public void Point_ConstructsAddsSubsAndConverts()
		{
			var oPoint = new CPoint(new CPoint(3, 4));
			oPoint.Add(new CPoint(new Point(1, 1)));
			oPoint.Sub(new CPoint(new Size(2, 2)));

			Assert.Equal(new Point(2, 3), oPoint.p_oPoint);
			Assert.Equal(new Size(2, 3), oPoint.p_oSize);
			Assert.Equal(new CPoint(-2, -3), oPoint.CreateReverse());
			Assert.False(oPoint.Equals(new CPoint(2, 4)));
			Assert.False(oPoint.Equals(new Point(2, 3)));
		}

		[Fact]
		public void Point_NullIsRefused()
		{
			Assert.Throws<ArgumentException>(() => new CPoint((CPoint)null));
			Assert.Throws<ArgumentException>(() => new CPoint().Add(null));
		}
	}
}
