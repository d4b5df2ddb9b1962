/*
 * Provides a mutable integer point that converts to and from System.Drawing Point and Size, and a
 * static helper class for digit and pattern checks, EAN check digits, readable byte dumps and
 * writing money amounts out in words. The amount path runs from ToAmount or ToAmountPL into
 * Resolve_Prv, which splits the decimal into a whole part and two fraction digits. GetNumber then
 * walks the whole part in groups of three digits. It asks GetOneNumber for one word per digit and
 * GetRightSuffix for the word that names each group. Every word comes from
 * CResourceManager_BasicTypes, whose lookup culture is a single static value shared by all
 * instances.
 */
using System;
using System.Drawing;

// IMPORTUJ
using Telviro.Common.Base.CoreUtils;


namespace Telviro.Common.Base.BasicTypes
{
    /// <summary>
    /// Klasa opisująca punkt o współrzędnych całkowitych X i Y.
    /// 
    /// Zapewnia mozliwość konwersji do rozmiaru <b>Classes:System.Drawing.Size</b>
    /// 
    /// Zapewnia mozliwość przekonwersji ze struktury <b>Classes:System.Drawing.Point</b>
    /// </summary>
    public class CPoint
    {
        #region Constructors

        /// <summary>
        /// Konstruktor inicjalizujący współrzędne
        /// </summary>
        /// <param name="i_nX">Współrzędna X</param>
        /// <param name="i_nY">Współrzędna Y</param>
        public CPoint(int i_nX, int i_nY)
        {
            m_nX = i_nX;
            m_nY = i_nY;
        }

        /// <summary>
        /// Konstruktor domyślny.
        /// Inicjalizuje współrzędne przyjmując je za równe 0 
        /// </summary>
        public CPoint()
        {
        }

        /// <summary>
        /// Konstruktor kopiujący współrzędne z innego obiektu typu System.Drawing.Point
        /// </summary>
        /// <param name="i_oPoint"></param>
        public CPoint(Point i_oPoint)
        {
            m_nX = i_oPoint.X;
            m_nY = i_oPoint.Y;
        }

        /// <summary>
        /// Konstruktor kopiujący współrzędne z innego obiektu typu System.Drawing.Size
        /// </summary>
        /// <param name="i_oSize"></param>
        public CPoint(Size i_oSize)
        {
            // Width becomes X and Height becomes Y, matching p_oSize, so a Size passed in and read
            // back through p_oSize is unchanged.
            m_nX = i_oSize.Width;
            m_nY = i_oSize.Height;
        }

        /// <summary>
        /// Konstruktor kopiujący współrzędne z innego obiektu typu CPoint
        /// </summary>
        /// <param name="i_oPoint"></param>
        public CPoint(CPoint i_oPoint)
        {
            // Asserts on null before reading; both ints are copied, so later changes to either
            // point do not affect the other.
            CUfxAssert.IsNotNull(i_oPoint);
            m_nX = i_oPoint.m_nX;
            m_nY = i_oPoint.m_nY;
        }

        #endregion // Constructors

        #region Create

        /// <summary>
        /// Returns a new point with both coordinates negated and leaves this one unchanged, e.g.
        /// (3,-4) gives (-3,4); in the default unchecked context int.MinValue negates to itself.
        /// </summary>
        public CPoint CreateReverse()
        {
            return new CPoint(-m_nX, -m_nY);
        }

        #endregion //Create

        #region Properties

        /// <summary>
        /// Dostęp do współrzędnej X
        /// </summary>
        public int p_nX
		{
			get
			{
				return m_nX;
			}
			set
			{
				m_nX = value;
			}
		}

        /// <summary>
        /// Dostęp do współrzędnej Y
        /// </summary>
        public int p_nY
		{
			get
			{
				return m_nY;
			}
			set
			{
				m_nY = value;
			}
        }

        /// <summary>
        /// Dostęp do działania na rozmiarach
        /// </summary>
        public Size p_oSize
        {
            get
            {
                // Size is a struct built anew on each read, so changing the returned value never
                // changes this point.
                return new Size( m_nX, m_nY );
            }
        }

        /// <summary>
        /// Dostęp do działania na obiektach System.Drawing.Point
        /// </summary>
        public Point p_oPoint
        {
            get
            {
                return new Point( m_nX, m_nY );
            }
        }

        #endregion //Properties

        #region Object: Functions

        /// <summary>
        /// Funkcja pozwalająca na porównanie dwóch obiektów
        /// Override from System.Object
        /// </summary>
        /// <param name="i_oObj">Obiekt do porównania</param>
        /// <returns></returns>
        public override bool Equals(object i_oObj)
        {
            if (i_oObj == null)
                return false;

            // Equality is by coordinates only and needs the other object to be a CPoint or a
            // derived type; a System.Drawing.Point with the same values is not equal.
            var oPoint = i_oObj as CPoint;
            if (oPoint == null)
                return false;
            
            if (m_nX != oPoint.m_nX)
                return false;
            
            if (m_nY != oPoint.m_nY)
                return false;

            return true;
        }


        /// <summary>
        /// Funkcja generująca wartość hasha.
        /// Override from System.Object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR keeps equal points on equal hashes, but swapped coordinates collide: (1,2) and
            // (2,1) both give 3, and any (n,n) gives 0. The hash follows the mutable fields, so a
            // point changed while used as a hash key may no longer be found.
            return m_nX ^ m_nY;
        }

        #endregion //Object: Functions

        #region Action: Functions

        public void Add(CPoint i_oPoint)
        {
            CUfxAssert.IsNotNull(i_oPoint);
            // Delegates to the int overload after the null assert, so both forms change the point
            // in the same way.
            Add(i_oPoint.p_nX, i_oPoint.p_nY);
        }

        public void Sub(CPoint i_oPoint)
        {
            CUfxAssert.IsNotNull(i_oPoint);
            Sub(i_oPoint.p_nX, i_oPoint.p_nY);
        }

        public void Add( int i_nX, int i_nY )
        {
            // Mutates this point in place, e.g. (2,3) plus (5,-1) becomes (7,2); in the default
            // unchecked context overflow wraps around.
            m_nX += i_nX;
            m_nY += i_nY;
        }

        public void Sub( int i_nX, int i_nY )
        {
            // Reverses Add, e.g. (7,2) minus (5,-1) returns to (2,3).
            m_nX -= i_nX;
            m_nY -= i_nY;
        }


        #endregion // Action: Functions


        #region Fields

        /// <summary>
        /// Współrzędna X
        /// </summary>
        private int m_nX;

        /// <summary>
        /// Współrzędna Y
        /// </summary>
        private int m_nY;

        #endregion //Fields
    }

    /// <summary>
    /// Abstract with only a protected constructor, so it cannot be instantiated directly and is
    /// used through its static members; its only shared data are the constant and readonly table
    /// below.
    /// </summary>
    public abstract class CStringExt
    {
        // Zmienne globalne
        private const string def_sDefaultCurrencySymbol = "PLN";
        /// <summary>
        /// Names for control bytes 0 to 31, indexed by byte value in ByteToString, which reads it
        /// for every byte below 32, so it must keep exactly 32 entries in code order.
        /// </summary>
        private static readonly string[] def_carrCharNameTab =
            {
                    "NUL","SOH","STX","ETX","EOT","ENQ","ACK","BEL","BS","TAB",
                    "LF","VT","FF","CR","SO","SI","DLE","XON","DC2","XOFF",
                    "DC4","NAK","SYN","ETB","CAN","EM","SUB","ESC","FS","GS",
                    "RS","US"
            };


        // Dostęp do funkcjonalności
        public static bool IsNumeric(string i_sValue)
        {
            // Null and empty give false, so an empty string never counts as numeric.
            if (IsNullOrEmpty(i_sValue))
                return false;

            var carrValue = i_sValue.ToCharArray();

            for (var i = 0; i < carrValue.Length; i++)
            {
                // Char.IsDigit accepts any Unicode decimal digit, not only 0-9, and no sign,
                // separator or space is allowed: "-5" and "1.5" give false.
                if (!Char.IsDigit(carrValue[i]))
                    return false;
            }

            return true;
        }
        public static bool IsEmpty(string i_sValue)
        {
            CUfxAssert.IsNotNull(i_sValue);

            if (i_sValue == null)
                return true;
            return i_sValue.Length == 0;
        }
        public static bool IsNullOrEmpty(string i_sValue)
        {
            return string.IsNullOrEmpty(i_sValue);
        }

        public static string ToAmountPL(decimal i_nNumber)
        {
            // Uses the fixed currency symbol and no minor-unit word, so any fraction is written as
            // digits over 100.
            return Resolve_Prv(i_nNumber, def_sDefaultCurrencySymbol, null);
        }

        public static string ToAmount(decimal i_nNumber, string i_sCurrencySymbol, string i_sMinorCurrencySymbol)
        {
            return Resolve_Prv(i_nNumber, i_sCurrencySymbol, i_sMinorCurrencySymbol);
        }

        public static string ToAmount(decimal i_nNumber, string i_sCurrencySymbol)
        {
            return Resolve_Prv(i_nNumber, i_sCurrencySymbol, null);
        }

        public static bool CheckRegularExpression(string i_sValue, string i_sRegularExpression)
        {
            if (IsNullOrEmpty(i_sValue))
                return false;

            try
            {
                // A new Regex is built on each call. IsMatch succeeds when the pattern matches
                // anywhere in the value unless the pattern has its own anchors, e.g. \d+ matches
                // "ab12".
                var oRegEx = new System.Text.RegularExpressions.Regex(i_sRegularExpression);
                return oRegEx.IsMatch(i_sValue);
            }
            catch
            {
                // A null or malformed pattern throws and is reported as no match, so false does
                // not tell a bad pattern from a real mismatch.
                return false;
            }
        }

        public static int ComputeEANControlDigit(string i_sBarCode)
        {
            // A null string throws here instead of returning -1.
            return ComputeEANControlDigit(i_sBarCode.ToCharArray());
        }

        public static int ComputeEANControlDigit(char[] i_carrBarCode)
        {
            var nLength = i_carrBarCode.Length;
            // Only EAN-13 and EAN-8 lengths are accepted; any other length asserts and then
            // returns -1.
            CUfxAssert.Assert((nLength == 13) || (nLength == 8),
                "Nieoczekiwana długość łańcucha ({0}) - oczekiwano (13) lub (8)", nLength);

            if ((nLength != 13) && (nLength != 8))
                return -1;

            // Every character, the last one included, must be a digit or the result is -1,
            // although the last one is never weighed.
            foreach (var x in i_carrBarCode)
            {
                if (!Char.IsDigit(x))
                    return -1;
            }

            var nSumWeight3 = 0;
            var nSumWeight1 = 0;

            // Walks backward from index nLength-2 down to index 0, skipping the last position
            // where the check digit sits. The digit next to it gets weight 3 and weights then
            // alternate 1, 3, 1. For "12345670": 7+5+3+1 = 16, times 3 is 48; 6+4+2 = 12; the sum
            // is 60 and the result 0.
            for (var nI = nLength - 1; nI > 0; nI--)
            {
                var nDigit = (int)Char.GetNumericValue(i_carrBarCode[nI - 1]);
                if ((((nLength - nI) + 1) % 2) == 0)
                    nSumWeight3 += nDigit;
                else
                    nSumWeight1 += nDigit;
            }
            var nSum = (nSumWeight3 * 3) + nSumWeight1;
            // The outer modulo turns a sum ending in 0 into check digit 0 instead of 10; a sum of
            // 57 gives 3.
            return (10 - (nSum % 10)) % 10;
        }

        /// <summary>
        /// In non-binary mode control bytes show as "[value/name]" and space and brackets as
        /// "[value/char]", e.g. 13 gives "[13/CR]" and a space "[32/ ]". In binary mode control
        /// bytes pass through raw while space and brackets become "[c]". Bytes 128-255 become the
        /// char with the same code.
        /// </summary>
        public static string ByteToString(byte i_nChar, bool i_bBinary)
        {
            if (i_nChar < 0)
                return string.Format("{0}", (i_nChar + 256));

            if (i_nChar < 32)
            {
                if (!i_bBinary)
                    return string.Format("[{0}/{1}]", i_nChar, def_carrCharNameTab[i_nChar]);

                return string.Format("{0}", (char) i_nChar);
            }

            switch (i_nChar)
            {
                case (byte)' ':
                case (byte)'[':
                case (byte)']':
                    return i_bBinary ? string.Format("[{0}]", (char) i_nChar) : string.Format("[{0}/{1}]", i_nChar, (char) i_nChar);

                // Backslash takes the default path and is emitted unchanged like any other
                // printable byte.
                case (byte)'\\':
                default:
                    return string.Format("{0}", (char) i_nChar);
            }
        }

        public static string BytesToString_Masked(byte[] i_narrBytes)
        {
            // Two chars per byte is only the starting capacity; named control bytes need more and
            // the builder grows.
            var oStringBuilder = new System.Text.StringBuilder(i_narrBytes.Length * 2);

            foreach (var nByte in i_narrBytes)
            {
                // Always non-binary, so control bytes appear by name.
                oStringBuilder.Append(ByteToString(nByte, false));
            }

            return oStringBuilder.ToString();
        }

        public static string BytesToString_Masked(byte[] i_narrBytes, int i_nStartPos, int i_nNumberOfBytes)
        {
            // A negative count, or a start at or past the end, gives an empty string because
            // nEndPos is then not above nStartPos.
            var nStartPos = i_nStartPos < 0 ? 0 : i_nStartPos;
            // i_nNumberOfBytes is a count starting at nStartPos; the end is clamped to the array
            // length.
            var nEndPos = Math.Min(nStartPos + i_nNumberOfBytes, i_narrBytes.Length);

            var oStringBuilder = new System.Text.StringBuilder();

            for (var nI = nStartPos; nI < nEndPos; nI++ )
            {
                oStringBuilder.Append(ByteToString(i_narrBytes[nI], false));
            }

            return oStringBuilder.ToString();
        }

        public static string CreateEAN13(string i_sPrefix, int i_nNumber)
        {
            CUfxAssert.StringNotEmpty(i_sPrefix);

            var sNumber = i_nNumber.ToString();
            var nPrefixLength = i_sPrefix.Length;
            var nLength = sNumber.Length;

            // The prefix and the number may take at most 12 characters, leaving room for the
            // check digit.
            if ((nLength + nPrefixLength) > 12)
                return null;

            var oSB = new System.Text.StringBuilder(13);
            // The prefix is right-padded with '0' to 12 minus the number's length, so the number
            // ends at index 11. For prefix "590" and number 123 this gives "590000000", then
            // "123", then a placeholder "0".
            oSB.Append(i_sPrefix.PadRight(13 - nLength - 1, '0'));
            oSB.Append(sNumber);
            // The placeholder brings the length to 13 so ComputeEANControlDigit accepts the
            // string; its value is never weighed.
            oSB.Append('0');

            var nCDigit = ComputeEANControlDigit(oSB.ToString());

            // Replaces the placeholder at index 12 with the first character of the computed
            // digit's text.
            oSB[12] = nCDigit.ToString()[0];
            CUfxAssert.Assert(oSB.Length == 13, "Nieoczekiwana długość ({0})", oSB.Length);
            return oSB.ToString();
        }

        public static bool CheckEAN13(string i_sCardData)
        {
            // Asserts on null; any length other than 13 is simply false.
            CUfxAssert.IsNotNull(i_sCardData);

            if (i_sCardData.Length != 13)
                return false;

            // After the length check, -1 here can only mean a non-digit character was found.
            var nCControl = ComputeEANControlDigit(i_sCardData);

            if (nCControl < 0)
                return false;

            var sControl = i_sCardData.Substring(12, 1);

            int nControl;
            try
            {
                // Any parse failure of the last character is reported as false rather than thrown.
                nControl = int.Parse(sControl);
            }
            catch
            {
                return false;
            }

            if(nCControl != nControl)
                return false;

            return true;
        }

        public static bool StringEquals(string i_sStringA, string i_sStringB, bool i_bIgnoreCase)
        {
            // string.Compare with a bool uses the current culture's rules; two nulls compare
            // equal, and null never equals a non-null string.
            return string.Compare(i_sStringA, i_sStringB, i_bIgnoreCase) == 0;
        }


        // Logika wewnetrzna
        private static string Resolve_Prv(decimal i_nNumber, string i_sCurrencySymbol, string i_sMinorCurrencySymbol)
        {
            // One resource manager serves the whole call and is passed down to every word lookup.
            var oRES = new CResourceManager_BasicTypes();
            // The decimal is formatted with the current culture, so the separator looked up below
            // has to come from the same culture for the split to work. The sign is written as a
            // word below, so only the absolute value is split into digits.
            var sNum = Math.Abs(i_nNumber).ToString();

            if (sNum.Length == 0)
                return null;

            // nPos is taken from the full string, including any separator and fraction,
            // before sNum is cut down to the whole part.
            var nPos = sNum.Length - 1;
            // The separator comes from CurrentCulture while the words come from
            // CResourceManager_BasicTypes.p_oCultureInfo; the two cultures are set independently.
            var sSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var nZloty = sNum.IndexOf(sSeparator);
            string sGrosz = null;

            if (nZloty != -1)
            {
                // Fraction digits are padded or cut to exactly two, not rounded: "5" becomes "50"
                // and "345" becomes "34". A decimal keeps its scale, so 5m has no separator and no
                // fraction part, while 5.00m yields "00".
                sGrosz = sNum.Substring(nZloty + 1).PadRight(2, '0').Substring(0, 2);
                sNum = sNum.Substring(0, nZloty);
            }

            var carrNum = sNum.ToCharArray();
            string sResult;
            
            // A zero whole part is written as a literal word instead of a resource, so it is not
            // localized.
            if (decimal.Truncate(i_nNumber) != 0)
            {
                if (nPos < 3)
                {
                    sResult = GetNumber(oRES, sNum, carrNum, nPos);
                }
                else
                {
                    sResult = GetNumber(oRES, sNum, carrNum, nPos);
                }

                // Trailing spaces left by the assembled words are removed before the currency
                // symbol is added.
                sResult = sResult.TrimEnd(' ');
            }
            else
            {
                sResult = "zero";
            }

            // Tested on the original value, so -0.5 also gets "minus", followed by the "zero"
            // whole part.
            if (i_nNumber < 0)
                sResult = "minus " + sResult;

            // The symbol is wrapped in spaces; with no fraction the result keeps this trailing
            // space.
            sResult += string.Format(" {0} ", i_sCurrencySymbol);
            
            if (sGrosz != null)
            {
                // Without a minor-unit word the fraction is written as a ratio, so 1234.50 with
                // symbol PLN ends in "PLN 50 / 100 ".
                if (IsNullOrEmpty(i_sMinorCurrencySymbol))
                {
                    sResult = sResult + sGrosz + @" / 100 ";
                }
                else
                {
                    sResult = string.Format("{0} {1} {2}", sResult, sGrosz, i_sMinorCurrencySymbol);
                }
            }

            return sResult;
        }
        /// <summary>
        /// Group index 1 is thousands, 2 millions and 3 milliards, counted from the right; group 0
        /// and any index above 3 get no group word.
        /// </summary>
        private static string GetRightSuffix(CResourceManager_BasicTypes i_oResx, long i_nNumber, int i_nPos, int i_nCount)
        {
            switch (i_nPos)
            {
                // Dokladność : 1000
                case 1:
                    return GetSuffix_Thousand(i_oResx, i_nNumber, i_nCount);

                // Dokladność : 1000000
                case 2:
                    return GetSuffix_Millions(i_oResx, i_nNumber, i_nCount);

                // Dokladność : 1000000000
                case 3:
                    return GetSuffix_Milliards(i_oResx, i_nNumber, i_nCount);

                default:
                    return "";
            }
        }
        /// <summary>
        /// i_nNumber is the last digit read from the group and i_nCount the group's digit count
        /// without leading zeros; together they pick the singular, the 2-4 form or the other form.
        /// A group of 1 gives the singular, 3 or 22 the 2-4 form, and 5, 12 or 21 the other form.
        /// </summary>
        private static string GetSuffix_Thousand(CResourceManager_BasicTypes i_oResx, long i_nNumber, int i_nCount)
        {
            switch (i_nNumber)
            {
                case 0:
                case 1:
                    
                    // Only a group whose value is 1 (one digit without its leading zeros) takes
                    // the singular form; a group such as 21 ends in 1 but still takes the plural
                    // form for 5-9.
                    if (i_nCount == 1)
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000_Text" );

                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000op1_Text" );

                case 2:
                case 3:
                case 4:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000op2_Text" );

                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000op1_Text" );
            }
            return "";
        }
        /// <summary>
        /// Same choice as GetSuffix_Thousand, using the million resources.
        /// </summary>
        private static string GetSuffix_Millions(CResourceManager_BasicTypes i_oResx, long i_nNumber, int i_nCount)
        {
            switch (i_nNumber)
            {
                case 0:
                case 1:
                    if (i_nCount == 1)
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000_Text" );

                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000op1_Text" );

                case 2:
                case 3:
                case 4:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000op2_Text" );

                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000op1_Text" );
            }
            return "";
        }
        /// <summary>
        /// Same choice as GetSuffix_Thousand, using the milliard resources.
        /// </summary>
        private static string GetSuffix_Milliards(CResourceManager_BasicTypes i_oResx, long i_nNumber, int i_nCount)
        {
            switch (i_nNumber)
            {
                case 0:
                case 1:
                    if (i_nCount == 1)
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000000_Text" );

                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000000op1_Text" );

                case 2:
                case 3:
                case 4:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000000op2_Text" );

                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1000000000op1_Text" );
            }
            return "";
        }
        /// <summary>
        /// Turns the whole-part digits into words. The digits are split from the left into a
        /// leading group of length mod 3, which may be empty, and then full groups of three. Each
        /// digit is looked up by its place in a hundreds/tens/units frame, and each non-zero group
        /// gets its suffix. For 1234, group "1" gives the one word and the thousand singular, then
        /// "234" gives the 200, 30 and 4 words.
        /// </summary>
        private static string GetNumber(CResourceManager_BasicTypes i_oResx, string i_sNumber, char[] i_carrNumber, long i_lFirstPos)
        {
            CUfxAssert.StringNotEmpty(i_sNumber);
            var nAllCount = i_carrNumber.Length;
            // long.Parse limits the whole part to 19 digits; longer input throws.
            long lNum = long.Parse( i_sNumber );

            // Skoro liczba jest 11 do 19 - operuj na calej liczbie
            if (lNum < 20 && (lNum > 10))
                return GetOneNumber(i_oResx, lNum, -1);

            var sResult = "";
            // nCount is the number of full three-digit groups; for 123456 the leading group is
            // empty and the groups read are "", "123" and "456".
            var nCount = nAllCount/3;
            var bControl = true;
            var nPos = 0;

            var nStart = 0;   // indeks poczatku grupy
            // With more than three digits the loop runs nCount+1 times, once for the leading group
            // and once per full group; with three or fewer the else branch reads all digits in one
            // pass and stops.
            while (nPos <= nCount && bControl)
            {
                char[] carrNum;
                int nNewAllCount;

                // Skoro nie ostatnia grupa to uzyj wszystkich trzech zmiennych 
                if (nAllCount > 3)
                {
                    // Ostatnia grupa wczytuj wszytkie 3 zmienne o ile nie wykonal sie choc jeden przelot
                    nNewAllCount = nPos == 0 ? nAllCount - (nCount*3) : 3;
                    // W natomiast takowe nie istnieja nalezy wybrac podciag i nadac mu do operowania
                    carrNum = CopyCharArray(i_carrNumber, nNewAllCount, nStart);
                    // Dodaj do indeksu poczatku - dlugosc bierzacej operowanej grupy
                    nStart += nNewAllCount;
                }
                else
                {
                    carrNum = i_carrNumber;
                    nNewAllCount = nAllCount;   // grupa operacyjna obcieta do potrzebnych minimow
                    bControl = false;           // Byle nie od poczatku
                }

                // nRPos + 3 - nNewAllCount right-aligns the group in the frame, so positions are
                // 0, 1, 2 for three digits, 1, 2 for two and 2 for one.
                for (var nRPos = 0; nRPos < nNewAllCount; nRPos++)
                {
                    lNum = int.Parse( carrNum[nRPos].ToString() );
                    // A 1 in the tens place joins the next digit into a number 10-19 with its own
                    // word, and that next digit is skipped; group "215" gives the 200 word and the
                    // 15 word. In a two-digit group a trailing 1 has no next digit and falls back
                    // to the units word.
                    if (nNewAllCount == 2 && lNum == 1 || (nRPos == 1 && lNum == 1))
                    {
                        var sTeen = nRPos + 1 < carrNum.Length
                            ? carrNum[nRPos].ToString() + carrNum[nRPos + 1]
                            : carrNum[nRPos].ToString();
                        lNum = int.Parse( sTeen );
                        sResult += GetOneNumber(i_oResx, lNum, nRPos + 3 - nNewAllCount);
                        // lNum is reset to 1, so a group ending in a teen reaches the suffix with
                        // value 1 and a count above 1, which picks the other form.
                        lNum = int.Parse( carrNum[nRPos].ToString() );
                        nRPos++;
                    }
                    else
                    {
                        sResult += GetOneNumber(i_oResx, lNum, nRPos + 3 - nNewAllCount);
                    }

                }
                // Dolozenie sufixu - liczba cyfr grupy bez zer wiodacych (grupa zer nie ma sufixu)
                var nDigits = new string(carrNum).TrimStart('0').Length;
                // Exactly three total digits take no suffix, and one or two digits reach
                // GetRightSuffix with group index 0, which adds nothing. All-zero groups add
                // nothing: 1001000 gives one million, one thousand, and no suffix for the final
                // 000.
                if (nDigits != 0 && nAllCount != 3)
                    sResult += GetRightSuffix(i_oResx, lNum, nCount - (nPos), nDigits);

                nPos++;
            }

            return sResult;
        }

        /// <summary>
        /// Copies i_nLength chars from i_nStart; a length of 0 gives an empty array, as for the
        /// empty leading group.
        /// </summary>
        private static char[] CopyCharArray(char[] i_carrToCopy, int i_nLength, int i_nStart)
        {
            var arr = new char[i_nLength];
            var nPos = 0;

            for (var i = i_nStart; i < (i_nLength + i_nStart); i++)
            {
                arr[nPos] = i_carrToCopy[i];
                nPos++;
            }

            return arr;
        }

        /// <summary>
        /// Numbers 10-19 get their own word whatever the position; otherwise i_nPos picks units
        /// (2), tens (1) or hundreds (0). A zero digit, or a position outside 0-2 outside the
        /// teens, gives an empty string, which is how zeros drop out of the text.
        /// </summary>
        private static string GetOneNumber(CResourceManager_BasicTypes i_oResx, long i_nNumber, int i_nPos)
        {
            CUfxAssert.IsNotNull(i_oResx);


            if (i_nNumber >= 10 && i_nNumber < 20)
            {
                switch (i_nNumber - 10)
                {
                    case 0:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_10_Text" );

                    case 1:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_11_Text" );

                    case 2:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_12_Text" );

                    case 3:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_13_Text" );

                    case 4:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_14_Text" );

                    case 5:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_15_Text" );

                    case 6:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_16_Text" );

                    case 7:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_17_Text" );

                    case 8:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_18_Text" );

                    case 9:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_19_Text" );
                }

                return "";
            }

            if (i_nPos == 2)
            {
                switch (i_nNumber)
                {
                    case 1:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_1_Text" );

                    case 2:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_2_Text" );

                    case 3:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_3_Text" );

                    case 4:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_4_Text" );

                    case 5:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_5_Text" );

                    case 6:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_6_Text" );

                    case 7:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_7_Text" );

                    case 8:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_8_Text" );

                    case 9:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_9_Text" );
                }

                return "";
            }

            if (i_nPos == 1)
            {
                switch (i_nNumber)
                {
                    case 1:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_10_Text" );

                    case 2:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_20_Text" );

                    case 3:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_30_Text" );

                    case 4:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_40_Text" );

                    case 5:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_50_Text" );

                    case 6:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_60_Text" );

                    case 7:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_70_Text" );

                    case 8:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_80_Text" );

                    case 9:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_90_Text" );
                }

                return "";
            }
            
            if (i_nPos == 0)
            {
                switch (i_nNumber)
                {
                    case 1:
                        return i_oResx.GetResourceString("IDS_BasicTypes_ToAmmount_100_Text");

                    case 2:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_200_Text" );

                    case 3:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_300_Text" );

                    case 4:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_400_Text" );

                    case 5:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_500_Text" );

                    case 6:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_600_Text" );

                    case 7:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_700_Text" );

                    case 8:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_800_Text" );

                    case 9:
                        return i_oResx.GetResourceString( "IDS_BasicTypes_ToAmmount_900_Text" );
                }
            }
            return "";
        }

        protected CStringExt()
        {
        }
    }


    /// <summary>
    /// ResourceManager bound to the Defs_BasicTypes resources in the assembly that contains this
    /// class.
    /// </summary>
    public class CResourceManager_BasicTypes : System.Resources.ResourceManager
    {
        /// <summary>
        /// Static, so the lookup culture is shared by every instance and thread; it starts as
        /// pl-PL.
        /// </summary>
        private static System.Globalization.CultureInfo sm_oCultureInfo = new System.Globalization.CultureInfo( "pl-PL" );
        
        #region "Construction"

        public CResourceManager_BasicTypes()
            : base("Telviro.Common.Base.BasicTypes.Defs_BasicTypes",
            System.Reflection.Assembly.GetExecutingAssembly())
        { }
        
        #endregion "Construction"

        #region "Interfaces"

        public static System.Globalization.CultureInfo p_oCultureInfo
        {
            get { return sm_oCultureInfo; }
            // Setting it changes the language of every later amount-in-words call; a null value
            // makes GetString use CurrentUICulture.
            set { sm_oCultureInfo = value; }
        }

        public string GetResourceString(string i_sName)
        {
            // A missing resource name makes GetString return null, which GetNumber appends as
            // empty text.
            return this.GetString(i_sName, sm_oCultureInfo);
        }

        #endregion "Interfaces"
    }
}
