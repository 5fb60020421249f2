/*
 * Display format read from JSON: a format string plus colour rules, each linking a value and a
 * property to a colour, with a default flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Selriria.Common.Interfaces.Metadata
{
    public class SiFormat
    {
        public string FormatString { get; set; }

        public List<ColorConfig> ColorConfigs { get; set; }

        /// <summary>
        /// Returns null for null or empty input, for any text Json.NET cannot deserialize, and for
        /// the JSON literal null, so callers must check the result.
        /// </summary>
        public static SiFormat BuildFromString(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<SiFormat>(format);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }

    public class ColorConfig
    {
        public object Value { get; set; }

        public string Property { get; set; }

        public string Color { get; set; }

        public bool Default { get; set; }
    }
}
