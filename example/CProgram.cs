/*
 * Calls the library's point, text, EAN, byte-masking, amount, rounding and time functions once
 * each on fixed inputs and prints every result to the console. The inputs are the ones the tests
 * assert, so the printed values can be checked against them. The last line reads the machine's
 * local clock, so its output changes between runs.
 */
using System;
using System.Drawing;
using Telviro.Common.Base.BasicTypes;

namespace Telviro.Common.Base.BasicTypes.Example
{
	/// <summary>
	/// Przykład: wywołuje każdą funkcję biblioteki raz na podanych danych i wypisuje wynik
	/// </summary>
	public static class CProgram
	{
		public static void Main()
		{
			// Copies (3,4), adds (1,1) and subtracts (2,2), leaving (2,3); the reverse printed
			// below is (-2,-3).
			var oPoint = new CPoint(new CPoint(3, 4));
			oPoint.Add(new CPoint(new Point(1, 1)));
			oPoint.Sub(new CPoint(new Size(2, 2)));
			Console.WriteLine("CPoint: {0} {1} odwrotny {2} równy {3}", oPoint.p_oPoint, oPoint.p_oSize,
				oPoint.CreateReverse().p_oPoint, oPoint.Equals(new CPoint(2, 3)));

			Console.WriteLine("IsNumeric(\"12345\"): {0}, IsEmpty(\"\"): {1}, IsNullOrEmpty(null): {2}",
				CStringExt.IsNumeric("12345"), CStringExt.IsEmpty(""), CStringExt.IsNullOrEmpty(null));
			Console.WriteLine("StringEquals(\"Abc\", \"aBC\"): {0} / bez wielkości liter {1}",
				CStringExt.StringEquals("Abc", "aBC", false), CStringExt.StringEquals("Abc", "aBC", true));
			// The pattern "[" cannot be compiled, and the tests expect false for it rather than an
			// exception.
			Console.WriteLine("CheckRegularExpression(\"2024\", \"^[0-9]+$\"): {0}, \"[\": {1}",
				CStringExt.CheckRegularExpression("2024", "^[0-9]+$"), CStringExt.CheckRegularExpression("2024", "["));

			// The tests expect 5 for the 13-digit input and 4 for the 8-digit one.
			Console.WriteLine("ComputeEANControlDigit(\"5900000123450\"): {0}, (\"96385074\"): {1}",
				CStringExt.ComputeEANControlDigit("5900000123450"), CStringExt.ComputeEANControlDigit("96385074"));
			Console.WriteLine("CreateEAN13(\"590\", 12345): {0}, CheckEAN13: {1} / błędna cyfra {2}",
				CStringExt.CreateEAN13("590", 12345), CStringExt.CheckEAN13("5900000123455"), CStringExt.CheckEAN13("5900000123456"));

			var narrBytes = new byte[] { 0x41, 0x02, 0x20, 0x5B, 0x0D, 0x0A };
			Console.WriteLine("ByteToString(0x02): {0} / binarnie {1}", CStringExt.ByteToString(0x02, false), CStringExt.ByteToString(0x5B, true));
			Console.WriteLine("BytesToString_Masked: {0} / od 1, 3 bajty: {1}",
				CStringExt.BytesToString_Masked(narrBytes), CStringExt.BytesToString_Masked(narrBytes, 1, 3));

			// Amounts count hundredths: 12345 + 5 + 50 = 12400, printed as "124,00".
			var oAmount = new CAmount(12345);
			oAmount.Add(new CAmount(5));
			oAmount.Add(50);
			Console.WriteLine("CAmount: {0}", oAmount);

			Console.WriteLine("ToAmountPL(12345.67): {0}", CStringExt.ToAmountPL(12345.67m));

			// Expected 1.01, 1.50 and 2.6; 1.005 goes up, not to the even 1.00.
			Console.WriteLine("CUfxDecimal.Round: 1.005 -> {0}, 1.5 -> {1}, (2.567, 1) -> {2}",
				CUfxDecimal.Round(1.005m), CUfxDecimal.Round(1.5m), CUfxDecimal.Round(2.567m, 1));

			var oTime = CUfxDateTime.ParseHMS("8:30:15");
			Console.WriteLine("ParseHMS(\"8:30:15\"): {0} s, ParseYMD(\"2024-02-29\"): {1}, ParseFull(\"2024-02-29 13:45:10\"): {2}",
				oTime.GetDaySeconds(), CUfxDateTime.ParseYMD("2024-02-29"), CUfxDateTime.ParseFull("2024-02-29 13:45:10"));
			// 8:00 to 7:30 wraps forward past midnight, giving 86400 - 1800 = 84600 seconds.
			Console.WriteLine("GetTimeDistanceWithoutDate 8:00 -> 7:30: {0} s",
				new CUfxDateTime(8, 0, 0, 0).GetTimeDistanceWithoutDate(new CUfxDateTime(7, 30, 0, 0)));

			var oSystemTime = new CUfxDateTime.SystemTime();
			CUfxDateTime.GetTime_Local(ref oSystemTime);
			Console.WriteLine("GetTime_Local: {0}", CUfxDateTime.SystemTime2DateTime(oSystemTime));
		}
	}
}
