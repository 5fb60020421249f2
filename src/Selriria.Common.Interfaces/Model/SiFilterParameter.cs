/*
 * Serializable filter condition: a named field, its SiFilterType, one or two values, and lookup,
 * editor and format settings alongside related query parameters.
 */
using System;
using System.Collections.Generic;

namespace Selriria.Common.Interfaces.Model
{
    [Serializable]
    public class SiFilterParameter
    {
        public string Name { get; set; }

        public SiFilterType Type { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// A second operand next to Value; SiFilterDefinitionDto asks for two values only when the
        /// operator is Between.
        /// </summary>
        public object Value2 { get; set; }

        public bool Optional { get; set; }

        public IEnumerable<SiQueryParameter> QueryParameters { get; set; }

        public long LookupId { get; set; }

        public long LookupQuery { get; set; }

        public string LookupValueColumn { get; set; }

        public string LookupDisplayColumn { get; set; }

        public int Editor { get; set; }

        public string KeyColumn { get; set; }

        public string NameColumn { get; set; }

        public string ParentColumn { get; set; }

        public string Format { get; set; }

        /// <summary>
        /// Defaults to the string "AND"; the setter accepts any text, and nothing in this class
        /// checks the value.
        /// </summary>
        public string Operator { get; set; } = "AND";

        public int PropertyId { get; set; }

        public bool AutoIncrement { get; set; }

        public bool IsFixed { get; set; }
    }
}
