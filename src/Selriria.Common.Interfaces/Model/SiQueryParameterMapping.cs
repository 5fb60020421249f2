/*
 * Serializable query-parameter mapping between a parent and a child, holding their ids and key
 * names, a value, a fixed flag, and an operator that defaults to "AND".
 */
using System;

namespace Selriria.Common.Interfaces.Model
{
    [Serializable]
    public class SiQueryParameterMapping
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string ParentKey { get; set; }

        public int Id { get; set; }

        public int Parent { get; set; }

        public int Child { get; set; }

        public int QueryParameter { get; set; }

        public string ChildKey { get; set; }

        public string Operator { get; set; } = "AND";

        public bool IsFixed { get; set; }
    }
}
