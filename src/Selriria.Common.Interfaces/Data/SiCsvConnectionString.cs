/*
 * Settings for reading a CSV source: encoding and delimiter as strings, header and error-tolerance
 * flags, and a cache lifetime in whole minutes.
 */
namespace Selriria.Common.Interfaces.Data
{
    public class SiCsvConnectionString
    {
        public string Encoding { get; set; }

        public string Delimiter { get; set; }

        public bool HasHeaderRecord { get; set; }

        public bool IgnoreBadData { get; set; }

        public bool IgnoreMissingField { get; set; }

        public int CacheTimeMinutes { get; set; }
    }
}
