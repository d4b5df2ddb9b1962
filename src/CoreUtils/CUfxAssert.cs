/*
 * Throws ArgumentException when a condition is false. The message is built with string.Format only
 * on failure. The three helpers pass fixed Polish messages, and the negative value is inserted as
 * {0}.
 */
using System;

namespace Telviro.Common.Base.CoreUtils
{
	/// <summary>
	/// Sprawdzanie warunków wejściowych; niespełniony warunek zgłasza ArgumentException z opisem błędu
	/// </summary>
	public static class CUfxAssert
	{
		public static void Assert(bool i_bCondition, string i_sFormat, params object[] i_oarrArgs)
		{
			if (!i_bCondition)
				throw new ArgumentException(string.Format(i_sFormat, i_oarrArgs));
		}

		public static void IsNotNull(object i_oValue)
		{
			Assert(i_oValue != null, "Wartość nie może być pusta (null)");
		}

		public static void IsNotNegative(int i_nValue)
		{
			Assert(i_nValue >= 0, "Wartość nie może być ujemna ({0})", i_nValue);
		}

		public static void StringNotEmpty(string i_sValue)
		{
			Assert(!string.IsNullOrEmpty(i_sValue), "Łańcuch nie może być pusty");
		}
	}
}
