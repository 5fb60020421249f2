using System.Text;

namespace quareLin.Contracts;

/// <summary>
/// Normalization/formatting for the 8-character device code.
/// </summary>
public static class DeviceUserCode
{
    /// <summary>Consonant-only, embedded-word-safe alphabet.</summary>
    public const string Alphabet = "BCDFGHJKLMNPQRSTVWXZ23456789";

    public const int Length = 8;

    // Cap before normalizing: a mistyped code should not become a large string allocation.
    private const int MaxInputLength = 32;

    /// <summary>
    /// Normalizes user input: strips hyphens and whitespace, uppercases. Returns <c>null</c> when
    /// the result is not exactly 8 characters from the alphabet.
    /// </summary>
    public static string? Normalize(string? input)
    {
        if (input is null || input.Length > MaxInputLength)
        {
            return null;
        }

        var builder = new StringBuilder(Length);
        foreach (var raw in input)
        {
            // Hyphens and whitespace may appear anywhere, so "bcdf 2345" and "BC-DF-23-45" both
            // become BCDF2345.
            if (raw is '-' || char.IsWhiteSpace(raw))
            {
                continue;
            }

            var c = char.ToUpperInvariant(raw);
            // Rejects a ninth valid character at once, so "BCDF2345B" fails instead of being
            // truncated.
            if (builder.Length == Length || Alphabet.IndexOf(c) < 0)
            {
                return null;
            }

            builder.Append(c);
        }

        return builder.Length == Length ? builder.ToString() : null;
    }

    /// <summary>Formats a NORMALIZED code for display: <c>BCDF-2345</c>.</summary>
    public static string Format(string normalized)
    {
        // Round-tripping through Normalize rejects lowercase, hyphenated or wrong-length input.
        if (Normalize(normalized) != normalized)
        {
            throw new ArgumentException("Expected a normalized user code (8 characters of the alphabet, no hyphen).", nameof(normalized));
        }

        // Splits after four characters: BCDF2345 becomes BCDF-2345.
        return normalized[..4] + "-" + normalized[4..];
    }
}
