using System;

namespace Telviro.Common.Base.BasicTypes
{
	public static class CUfxDecimal
	{
		/// <summary>
		/// Public and mutable, so changing it alters every Round(decimal) call in the process.
		/// </summary>
		public static int def_nDefaultPrecision = 2;

		public static decimal Round(decimal i_nValue)
		{
			return Round_Prv(i_nValue, def_nDefaultPrecision);
		}
		public static decimal Round(decimal i_nValue, short i_nPrecision)
		{
			return Round_Prv(i_nValue, i_nPrecision);
		}
		public static decimal Round(decimal i_nValue, int i_nPrecision)
		{
			return Round_Prv(i_nValue, i_nPrecision);
		}

		/// <summary>
		/// Round_Prv - zaokrągla decimala pozostawiając go w typie decimal
		/// Po wykonaniu konwersji do SqlDecimal i z powrotem do decimala 
		/// MSSQL zmienia precyzje tj. na końcu może wystąpić liczba różna od zera
		/// </summary>
		/// <param name="i_nValue">wartość do zaokrąglenia</param>
		/// <param name="i_nPrecision">ilość miejsc po przecinku</param>
		/// <returns>zaokrąglona wartość typu decimal</returns>
		private static decimal Round_Prv_ToSqlDecimal(decimal i_nValue, int i_nPrecision)
		{
			System.Data.SqlTypes.SqlDecimal nTmpDecimal = System.Data.SqlTypes.SqlDecimal.Round(i_nValue, i_nPrecision);
			// Forces the scale to exactly i_nPrecision, so with precision 2, 1.5 comes back as
			// 1.50 and 1.005 as 1.01.
			return System.Data.SqlTypes.SqlDecimal.ConvertToPrecScale(nTmpDecimal, System.Data.SqlTypes.SqlDecimal.MaxScale, i_nPrecision).Value;
		}
		private static decimal Round_Prv(decimal i_nValue, int i_nPrecision)
		{
			// Precision is clamped to 0..38 (SqlDecimal.MaxPrecision), so a negative value rounds
			// to whole numbers.
			int nPrecision = Math.Max(0, Math.Min(i_nPrecision, System.Data.SqlTypes.SqlDecimal.MaxPrecision));
			// The value already has nPrecision places; this call keeps the result as a plain
			// decimal at that scale.
			return Math.Round(Round_Prv_ToSqlDecimal(i_nValue, nPrecision), nPrecision);
		}

	}
}
