using System;

namespace GarreNia
{
    /// <summary>
    /// Sequential keys from the milliseconds since 2000-01-01, raised by one whenever two keys are
    /// asked for within the same millisecond, so keys made later sort after earlier ones.
    /// </summary>
    public static class GuidGenerator
    {
        private static long m_LastValue = 0;
        private static readonly object m_Lock = new object();
        private const string m_AlphaNum = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static long NextValue()
        {
            lock (m_Lock)
            {
                long now = (DateTime.Now.Ticks - new DateTime(2000, 1, 1).Ticks) / TimeSpan.TicksPerMillisecond;
                m_LastValue = Math.Max(m_LastValue + 1, now);
                return m_LastValue;
            }
        }

        public static string GetGuidSeq_NumOnly()
        {
            return GetGuidSeq_NumOnly(20);
        }

        /// <summary>
        /// Numeric key of the given length (the rightmost digits, left-padded with zeros).
        /// </summary>
        public static string GetGuidSeq_NumOnly(int length)
        {
            string key = NextValue().ToString().PadLeft(length, '0');
            return key.Substring(key.Length - length);
        }

        /// <summary>
        /// The same sequence written with digits and capital letters (base 36).
        /// </summary>
        public static string GetGuid_AlphaNum_Hybrid(int length)
        {
            long value = NextValue();
            string key = string.Empty;
            for (; value > 0; value /= 36)
                key = m_AlphaNum[(int)(value % 36)] + key;
            key = key.PadLeft(length, '0');
            return key.Substring(key.Length - length);
        }
    }
}
