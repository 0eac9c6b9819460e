/*
 * Spells a whole number in English words by cutting it into groups of three digits from the right,
 * spelling each group with HundredsToEnglish and adding the scale word for its position.
 */
namespace GarreNia
{
    public static class NumberToEnglish
    {
        /// <summary>
        /// Words for 0 to 19, which are irregular and are looked up directly.
        /// </summary>
        private static readonly string[] m_Ones = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        /// <summary>
        /// Indexed by the tens digit; entries 0 and 1 stay empty because values below 20 come from
        /// m_Ones.
        /// </summary>
        private static readonly string[] m_Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
        /// <summary>
        /// One scale word per group of three digits; seven entries cover the groups of a long.
        /// </summary>
        private static readonly string[] m_Scales = { "", " Thousand", " Million", " Billion", " Trillion", " Quadrillion", " Quintillion" };

        /// <summary>
        /// Words for a whole number, e.g. 1250 gives "One Thousand Two Hundred Fifty".
        /// </summary>
        public static string EnglishFromNumber(long number)
        {
            if (number == 0)
                return m_Ones[0];
            // long.MinValue cannot be negated, so it is mapped to long.MaxValue before recursing.
            if (number < 0)
                return "Minus " + EnglishFromNumber(number == long.MinValue ? long.MaxValue : -number);

            string words = string.Empty;
            // Groups of zero add nothing, so no empty scale words appear, e.g. 1000005 gives
            // "Five", skips the zero group, then prepends "One Million" to give "One Million
            // Five".
            for (int scale = 0; number > 0; scale++, number /= 1000)
            {
                int group = (int)(number % 1000);
                if (group > 0)
                    words = (HundredsToEnglish(group) + m_Scales[scale] + " " + words).Trim();
            }
            return words;
        }

        /// <summary>
        /// Expects 1 to 999, e.g. 115 gives "One Hundred", leaves 15, which is below 20 and so adds
        /// "Fifteen"; 42 gives "Forty Two".
        /// </summary>
        private static string HundredsToEnglish(int n)
        {
            string words = string.Empty;
            if (n >= 100)
            {
                words = m_Ones[n / 100] + " Hundred";
                n %= 100;
            }
            if (n >= 20)
            {
                words += " " + m_Tens[n / 10];
                n %= 10;
            }
            if (n > 0)
                words += " " + m_Ones[n];
            return words.Trim();
        }
    }
}
