/*
 * Encodes a byte array as base32 text, emitting one character per 5 bits, most significant bits
 * first, with no padding characters.
 */
using System;
using System.Text;

namespace Selriria.Licensing.Hardware
{
    public static class CrockfordBase32
    {
        /// <summary>
        /// Index 0 to 31 maps to these characters in order; the letters I, L, O and U are absent.
        /// </summary>
        private const string Alphabet = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";

        public static string Encode(byte[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            // An empty array gives an empty string.
            if (data.Length == 0) return string.Empty;

            // The capacity is the number of 5-bit groups rounded up: a 32-byte SHA-256 digest
            // gives (256 + 4) / 5 = 52 characters, and the last one holds 1 data bit and 4 zero
            // bits.
            var sb = new StringBuilder((data.Length * 8 + 4) / 5);
            int buf = data[0];
            int next = 1;
            int bitsLeft = 8;
            while (bitsLeft > 0 || next < data.Length)
            {
                if (bitsLeft < 5)
                {
                    if (next < data.Length)
                    {
                        buf = (buf << 8) | (data[next++] & 0xFF);
                        bitsLeft += 8;
                    }
                    else
                    {
                        // When fewer than 5 bits remain and no bytes are left, zero bits are
                        // appended on the right. A single byte therefore yields 2 characters, the
                        // second carrying 3 data bits and 2 zeros.
                        var pad = 5 - bitsLeft;
                        buf <<= pad;
                        bitsLeft += pad;
                    }
                }
                // buf keeps stale high bits from earlier bytes. Only the low bitsLeft bits are
                // live, and this mask takes the top 5 of them.
                int idx = 0x1F & (buf >> (bitsLeft - 5));
                bitsLeft -= 5;
                sb.Append(Alphabet[idx]);
            }
            return sb.ToString();
        }
    }
}
