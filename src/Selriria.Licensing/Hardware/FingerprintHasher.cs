/*
 * Derives hardware fingerprints. Each component string is normalized, joined into labelled
 * key=value text, hashed with SHA-256 and cut to the first 26 base32 characters (130 bits).
 * ComputeFull covers CPU, mainboard and MAC. ComputeLeaveOneOut returns the three hashes that each
 * omit one component, and each is named after the part it omits.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Selriria.Licensing.Hardware
{
    public static class FingerprintHasher
    {
        public static string ComputeFull(HardwareComponents c) =>
            Hash($"CPU={Normalize(c.Cpu)}|MB={Normalize(c.Mainboard)}|MAC={Normalize(c.Mac)}");

        public static (string NoMb, string NoCpu, string NoMac) ComputeLeaveOneOut(HardwareComponents c) => (
            Hash($"CPU={Normalize(c.Cpu)}|MAC={Normalize(c.Mac)}"),
            Hash($"MB={Normalize(c.Mainboard)}|MAC={Normalize(c.Mac)}"),
            Hash($"CPU={Normalize(c.Cpu)}|MB={Normalize(c.Mainboard)}"));

        // Uppercase + strip spaces/dashes/colons/tabs/CR/LF.
        private static string Normalize(string s)
        {
            // An empty component still contributes its label, for example "CPU=|MB=...".
            if (string.IsNullOrEmpty(s)) return string.Empty;
            var sb = new StringBuilder(s.Length);
            foreach (char ch in s)
            {
                switch (ch)
                {
                    case ' ': case '-': case ':': case '\t': case '\r': case '\n': break;
                    default: sb.Append(char.ToUpperInvariant(ch)); break;
                }
            }
            return sb.ToString();
        }

        private static string Hash(string input)
        {
            using var sha = SHA256.Create();
            var digest = sha.ComputeHash(Encoding.UTF8.GetBytes(input));
            // The 32-byte digest encodes to 52 characters and only the first 26 are kept. Changing
            // the normalization, the labels or this length changes every fingerprint, so stored
            // hwid claims would no longer match.
            return CrockfordBase32.Encode(digest).Substring(0, 26);
        }
    }
}
