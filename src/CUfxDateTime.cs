/*
 * Wraps a single DateTime value so the rest of the program can build, parse and compare clock
 * times. The constructors check field ranges through CUfxAssert before building the DateTime. The
 * three Parse methods split text on '-', ':' and ' ' and return null when the shape or a number is
 * wrong. GetDaySeconds reduces a value to seconds since midnight, and the distance methods measure
 * forward on a 24-hour circle from it. A separate group of static helpers reads and sets the
 * Windows local clock through the SystemTime struct and converts between that struct and DateTime.
 */
using System;
using System.Runtime.InteropServices;
using Telviro.Common.Base.CoreUtils;

namespace Telviro.Common.Base.BasicTypes
{
	/// <summary>
	/// Implementuje pojęcie daty i czasu (wrapper na typ DateTime)
	/// </summary>
	public class CUfxDateTime
	{
		/// <summary>
		/// The field initializer runs before every constructor body. The parameterless constructor
		/// therefore yields the current local time, and the hour-only constructor takes today's
		/// date from this value.
		/// </summary>
		public DateTime m_tmDateTime = DateTime.Now;

		public CUfxDateTime()
		{
		}
		public CUfxDateTime(DateTime i_tmDateTime)
		{
			m_tmDateTime = i_tmDateTime;
		}
		public CUfxDateTime(CUfxDateTime i_oDateTime)
		{
			CUfxAssert.IsNotNull(i_oDateTime);

			m_tmDateTime = i_oDateTime.m_tmDateTime;
		}

		/// <summary>
		/// Tworzy czas lokalny z wybrana godzina i dzisiejsza data
		/// </summary>
		/// <param name="i_nHour"></param>
		/// <param name="i_nMinute"></param>
		/// <param name="i_nSecond"></param>
		/// <param name="i_nMillisecond"></param>
		public CUfxDateTime(int i_nHour, int i_nMinute, int i_nSecond, int i_nMillisecond)
		{
			CUfxAssert.IsNotNegative(i_nHour);
			CUfxAssert.IsNotNegative(i_nMinute);
			CUfxAssert.IsNotNegative(i_nSecond);
			CUfxAssert.IsNotNegative(i_nMillisecond);

			CUfxAssert.Assert(i_nHour < 24, "Błędna godzina({0})", i_nHour);
			CUfxAssert.Assert(i_nMinute < 60, "Błędna minuta({0})", i_nMinute);
			CUfxAssert.Assert(i_nSecond < 60, "Błędna sekunda({0})", i_nSecond);
			CUfxAssert.Assert(i_nMillisecond < 1000, "Błędna milisekunda({0})", i_nMillisecond);

			// Only the time of day is replaced; the date stays the one read at construction.
			m_tmDateTime = new DateTime(m_tmDateTime.Year, m_tmDateTime.Month, m_tmDateTime.Day, i_nHour, i_nMinute, i_nSecond, i_nMillisecond);
		}

		public CUfxDateTime(int i_nYear, int i_nMonth, int i_nDay, int i_nHour, int i_nMinute, int i_nSecond, int i_nMillisecond)
		{
			CUfxAssert.IsNotNegative(i_nYear);
			CUfxAssert.IsNotNegative(i_nMonth);
			CUfxAssert.IsNotNegative(i_nDay);
			CUfxAssert.IsNotNegative(i_nHour);
			CUfxAssert.IsNotNegative(i_nMinute);
			CUfxAssert.IsNotNegative(i_nSecond);
			CUfxAssert.IsNotNegative(i_nMillisecond);

			CUfxAssert.Assert(i_nHour < 24, "Błędna godzina({0})", i_nHour);
			CUfxAssert.Assert(i_nMinute < 60, "Błędna minuta({0})", i_nMinute);
			CUfxAssert.Assert(i_nSecond < 60, "Błędna sekunda({0})", i_nSecond);
			CUfxAssert.Assert(i_nMillisecond < 1000, "Błędna milisekunda({0})", i_nMillisecond);
			CUfxAssert.Assert(i_nMonth <= 12, "Błędny miesiąc({0})", i_nMonth);
			// The day is checked only against 31, so a day such as 30 in February passes these
			// checks and DateTime then throws ArgumentOutOfRangeException.
			CUfxAssert.Assert(i_nDay <= 31, "Błędny dzień({0})", i_nDay);

			m_tmDateTime = new DateTime(i_nYear, i_nMonth, i_nDay, i_nHour, i_nMinute, i_nSecond, i_nMillisecond);
		}
		public CUfxDateTime(int i_nYear, int i_nMonth, int i_nDay)
			: this(i_nYear, i_nMonth, i_nDay, 0, 0, 0, 0)
		{
		}

		/// <summary>
		/// Tworzy czas lokalny z podaney daty (format "godz:min:sek")
		/// </summary>
		/// <param name="i_sTime"></param>
		/// <returns></returns>
		public static CUfxDateTime ParseHMS(string i_sTime)
		{
			CUfxAssert.IsNotNull(i_sTime);

			string[] sarrElements = i_sTime.Split(':');

			// Seconds are optional: "8:30" splits into 2 parts and "8:30:15" into 3; "8:30:15:00"
			// gives 4 and returns null.
			if (sarrElements.Length != 2 && sarrElements.Length != 3)
			{
				return null;
			}


			int hour;
			int minute;
			int second = 0;

			try
			{
				hour = Int32.Parse(sarrElements[0]);
				minute = Int32.Parse(sarrElements[1]);

				if (sarrElements.Length == 3)
				{
					second = Int32.Parse(sarrElements[2]);
				}
			}
			catch
			{
				return null;
			}

			// The constructor call is outside the try, so out-of-range values such as "25:00" are
			// handled by the constructor's asserts rather than turned into null.
			return new CUfxDateTime(hour, minute, second, 0);
		}

		/// <summary>
		/// Tworzy czas lokalny z podaney daty (format "rok-miesiąc-dzień")
		/// </summary>
		/// <param name="i_sTime"></param>
		/// <returns></returns>
		public static CUfxDateTime ParseYMD(string i_sTime)
		{
			CUfxAssert.IsNotNull(i_sTime);

			string[] sarrElements = i_sTime.Split('-');

			if (sarrElements.Length != 3)
			{
				return null;
			}

			int year;
			int month;
			int day;

			try
			{
				year = Int32.Parse(sarrElements[0]);
				month = Int32.Parse(sarrElements[1]);
				day = Int32.Parse(sarrElements[2]);
			}
			catch (System.Exception)
			{
				return null;
			}

			// Also outside the try, so range problems go to the constructor instead of returning
			// null.
			return new CUfxDateTime(year, month, day);
		}

		/// <summary>
		/// Tworzy czas lokalny z podaney daty (format "rok-miesiąc-dzień godz:min:sek")
		/// </summary>
		/// <param name="i_sTime"></param>
		/// <returns></returns>
		public static CUfxDateTime ParseFull(string i_sTime)
		{
			CUfxAssert.IsNotNull(i_sTime);

			// Exactly one space must separate the date and the time; a double space gives 3 parts
			// and returns null.
			string[] sarrElements = i_sTime.Split(' ');

			if (sarrElements.Length != 2)
			{
				return null;
			}

			string[] dateTab = sarrElements[0].Split('-');

			if (dateTab.Length != 3)
			{
				return null;
			}

			string[] timeTab = sarrElements[1].Split(':');

			if (timeTab.Length != 2 && timeTab.Length != 3)
			{
				return null;
			}

			int hour;
			int minute;
			int second = 0;

			try
			{
				hour = Int32.Parse(timeTab[0]);
				minute = Int32.Parse(timeTab[1]);

				if (timeTab.Length == 3)
				{
					second = Int32.Parse(timeTab[2]);
				}

				int year = Int32.Parse(dateTab[0]);
				int month = Int32.Parse(dateTab[1]);
				int day = Int32.Parse(dateTab[2]);
				
				// Unlike ParseHMS and ParseYMD, the constructor runs inside the try, so any
				// exception thrown while building the value, for example from DateTime for
				// 2023-02-30, returns null.
				return new CUfxDateTime(year, month, day, hour, minute, second, 0);
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		//Zwraca liczbę sekund od pocztku danego wystąpienia czasu (tzn. 0 <= n < 86400)
		public int GetDaySeconds()
		{
			// Milliseconds are dropped. For 08:30:15 the result is 8*3600 + 30*60 + 15 = 30615.
			return (m_tmDateTime.Hour * 3600 + m_tmDateTime.Minute * 60 + m_tmDateTime.Second);
		}

		//Zwraca dystans pomiędzy czasem lokalnym, a podanym w parametrze. Czyli np.
		//jeśli this = 8:00, a arg. = 8:30, to funkcja zwróci 1800 (30 min)
		//Przyjmuje że ramy czasowe to 24h, czyli np. jeśli this = 8:00, a arg. = 7:30, to funkcja
		//zwróci 23,5h
		public int GetTimeDistanceWithoutDate(CUfxDateTime i_oTime)
		{
			// Compares by seconds since midnight only, so the dates of both values are ignored. A
			// null argument throws NullReferenceException.
			return GetTimeDistanceWithoutDate(i_oTime.GetDaySeconds());
		}

		/// <summary>
		/// i_nDaySeconds is not range-checked, so values outside 0..86399 give results outside that
		/// range too.
		/// </summary>
		public int GetTimeDistanceWithoutDate(int i_nDaySeconds)
		{
			int nLocalDaySeconds = GetDaySeconds();

			// Equal times return 0, not a full day.
			if (nLocalDaySeconds <= i_nDaySeconds)
			{
				return (i_nDaySeconds - nLocalDaySeconds);
			}
			else
			{
				// Wraps past midnight. For this = 8:00 (28800) and an argument of 27000 (7:30),
				// the result is 86400 - 28800 + 27000 = 84600, which is 23.5 h.
				return (86400 - nLocalDaySeconds + i_nDaySeconds);
			}

		}

		public override string ToString()
		{
			// Uses DateTime's default formatting, which follows the current culture.
			return m_tmDateTime.ToString();
		}

		//--------------------------------------------------------------------
		//               BLOK SYSTEMOWYCH FUNKCJI POMOCNICZYCH

		[StructLayout(LayoutKind.Sequential)]
		public struct SystemTime
		{
			/// <summary>
			/// The sequential layout of eight 16-bit fields mirrors the Win32 SYSTEMTIME structure
			/// in the same order, so the struct can be passed directly to kernel32.
			/// </summary>
			public short year;
			public short month;
			public short dayOfWeek;
			public short day;
			public short hour;
			public short minute;
			public short second;
			public short milliseconds;
		}

		/// <summary>
		/// A false result means the call failed. Because SetLastError is true, the error code can
		/// be read with Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetLocalTime", SetLastError = true)]
		extern static bool SetLocalTime(ref SystemTime io_oSysTime);

		public static bool SetTime_Local(SystemTime i_oNewTime)
		{
			// The struct arrives by value, so the caller's copy is not changed by the call.
			return SetLocalTime(ref i_oNewTime);
		}

		[DllImport("kernel32.dll", EntryPoint = "GetLocalTime", SetLastError = true)]
		extern static void GetLocalTime(ref SystemTime io_oSysTime);

		public static void GetTime_Local(ref SystemTime io_oTime)
		{
			// Overwrites every field of the caller's struct in place, dayOfWeek included.
			GetLocalTime(ref io_oTime);
		}

		public static SystemTime DateTime2SystemTime(DateTime i_tmDateTime)
		{
			// The DayOfWeek enum counts from Sunday = 0, which matches the SYSTEMTIME numbering.
			// Precision below a millisecond is lost.
			return new SystemTime
			{
				year = (short)i_tmDateTime.Year,
				dayOfWeek = (short)i_tmDateTime.DayOfWeek,
				month = (short)i_tmDateTime.Month,
				day = (short)i_tmDateTime.Day,
				hour = (short)i_tmDateTime.Hour,
				minute = (short)i_tmDateTime.Minute,
				second = (short)i_tmDateTime.Second,
				milliseconds = (short)i_tmDateTime.Millisecond
			};
		}
		public static DateTime SystemTime2DateTime(SystemTime i_oSystemTime)
		{
			// dayOfWeek is ignored, and the returned DateTime has Kind Unspecified.
			return new DateTime(i_oSystemTime.year, i_oSystemTime.month, i_oSystemTime.day, i_oSystemTime.hour, i_oSystemTime.minute, i_oSystemTime.second, i_oSystemTime.milliseconds);
		}

	}
}
