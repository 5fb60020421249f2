/*
 * Serializable named query parameter with a string value, linked to a query and a plugin by
 * integer ids.
 */
using System;

namespace Selriria.Common.Interfaces.Model
{
    [Serializable]
    public class SiQueryParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public int Query { get; set; }

        public int Plugin { get; set; }

        public int Id { get; set; }
    }
}
