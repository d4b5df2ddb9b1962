/*
 * Tests CUfxDateTime construction, parsing, range checks, time-of-day distance, and setting and
 * reading the local clock. Parsers return null for text of the wrong shape. A well-formed value
 * out of range, or a null argument, throws ArgumentException.
 */
using System;
using Xunit;

namespace Telviro.Common.Base.BasicTypes.Tests
{
	public class CUfxDateTimeTest
	{
		[Fact]
		public void DateTime_ConstructsAndParses()
		{
			Assert.Equal(new DateTime(2024, 2, 29), new CUfxDateTime(2024, 2, 29).m_tmDateTime);
			var oTime = new CUfxDateTime(new CUfxDateTime(new DateTime(2024, 2, 29, 13, 45, 10)));
			Assert.Equal(oTime.m_tmDateTime, CUfxDateTime.ParseFull("2024-02-29 13:45:10").m_tmDateTime);
			// The four-number constructor puts the time on today's date.
			Assert.Equal(DateTime.Today.AddHours(8).AddMinutes(30), new CUfxDateTime(8, 30, 0, 0).m_tmDateTime);
			// 8*3600 + 30*60 + 15 = 30615; with no seconds part the result is 30600.
			Assert.Equal(30615, CUfxDateTime.ParseHMS("8:30:15").GetDaySeconds());
			Assert.Equal(30600, CUfxDateTime.ParseHMS("8:30").GetDaySeconds());
			Assert.Equal(new DateTime(2024, 2, 29), CUfxDateTime.ParseYMD("2024-02-29").m_tmDateTime);
		}

		[Fact]
		public void Parse_BadTextGivesNull()
		{
			Assert.Null(CUfxDateTime.ParseFull("2023-02-30 10:00"));
			Assert.Null(CUfxDateTime.ParseFull("2024-02-29  13:45"));
			Assert.Null(CUfxDateTime.ParseHMS("8"));
			Assert.Null(CUfxDateTime.ParseHMS("a:b"));
			Assert.Null(CUfxDateTime.ParseYMD("2024-02"));
			Assert.Null(CUfxDateTime.ParseYMD("2024-xx-01"));
		}

		[Fact]
		public void DateTime_OutOfRangeIsRefused()
		{
			Assert.Throws<ArgumentException>(() => new CUfxDateTime(24, 0, 0, 0));
			// "25:00" has the right shape, so it throws instead of giving null.
			Assert.Throws<ArgumentException>(() => CUfxDateTime.ParseHMS("25:00"));
			Assert.Throws<ArgumentException>(() => new CUfxDateTime(2024, 13, 1));
			Assert.Throws<ArgumentException>(() => new CUfxDateTime(2024, 1, -1));
			Assert.Throws<ArgumentException>(() => CUfxDateTime.ParseYMD(null));
		}

		[Fact]
		public void TimeDistance_WrapsPastMidnight()
		{
			var oEight = new CUfxDateTime(8, 0, 0, 0);
			Assert.Equal(1800, oEight.GetTimeDistanceWithoutDate(new CUfxDateTime(8, 30, 0, 0)));
			// The distance only runs forward: 7:30 comes after midnight, so 86400 - 1800 = 84600
			// s. The int overload takes seconds of the day, and 28800 is 8:00.
			Assert.Equal(84600, oEight.GetTimeDistanceWithoutDate(new CUfxDateTime(7, 30, 0, 0)));
			Assert.Equal(0, oEight.GetTimeDistanceWithoutDate(28800));
		}

		[Fact]
		public void LocalClock_IsSetAndReadBack()
		{
			var tmSet = new DateTime(2030, 1, 2, 3, 4, 5);
			// Changes the machine's local clock. The five-second window allows for time passing
			// between setting and reading it back.
			Assert.True(CUfxDateTime.SetTime_Local(CUfxDateTime.DateTime2SystemTime(tmSet)));

			var oSystemTime = new CUfxDateTime.SystemTime();
			CUfxDateTime.GetTime_Local(ref oSystemTime);
			var tmRead = CUfxDateTime.SystemTime2DateTime(oSystemTime);
			Assert.InRange((tmRead - tmSet).TotalSeconds, 0, 5);
			Assert.Equal((short)tmSet.DayOfWeek, oSystemTime.dayOfWeek);
		}
	}
}
