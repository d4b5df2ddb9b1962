/*
 * Holds an amount as a whole number of hundredths and prints it with two fraction digits; the int
 * constructor, Add(int) and the p_nValue setter assert against negative input.
 */
using Telviro.Common.Base.CoreUtils;


namespace Telviro.Common.Base.BasicTypes
{
    public class CAmount
    {
        private int m_nAmount;

        public CAmount()
        {
            m_nAmount = 0;
        }

        public CAmount(int i_nAmount)
        {
            CUfxAssert.IsNotNegative(i_nAmount);
            m_nAmount = i_nAmount;
        }


        public CAmount(CAmount i_oAmount)
        {
            CUfxAssert.IsNotNull(i_oAmount);
            m_nAmount = i_oAmount.m_nAmount;
        }

        public void Add(CAmount i_oAmount)
        {
            CUfxAssert.IsNotNull(i_oAmount);
            m_nAmount += i_oAmount.p_nValue;
        }

        public void Add(int i_nAmount)
        {
            CUfxAssert.IsNotNegative(i_nAmount);
            m_nAmount += i_nAmount;
        }

        public int p_nValue
        {
            get { return m_nAmount; }
            set
            {
                CUfxAssert.IsNotNegative(value);
                m_nAmount = value;
            }
        }

        public void Clear()
        {
            m_nAmount = 0;
        }

        public override string ToString()
        {
            // Always a comma and two digits, independent of culture: 1205 prints "12,05" and 7
            // prints "0,07".
            return string.Format( "{0},{1:D2}", m_nAmount / 100, m_nAmount % 100 );
        }
    }
}
