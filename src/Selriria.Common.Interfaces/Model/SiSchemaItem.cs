/*
 * Serializable description of one schema column. It holds names, data and database types, order,
 * visibility and edit flags, and primary and foreign key flags. It also carries lookup settings
 * with insert, update and delete permissions, query-parameter links, editor and format settings,
 * and auto-increment state. Only FormatObject is computed; every other member is a plain stored
 * property.
 */
using System;
using Selriria.Common.Interfaces.Metadata;

namespace Selriria.Common.Interfaces.Model
{
    [Serializable]
    public class SiSchemaItem
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string DataType { get; set; }

        public string DBType { get; set; }

        public long Order { get; set; }

        public bool Optional { get; set; }

        public bool Visible { get; set; }

        public bool CanEdit { get; set; }

        public bool PrimaryKey { get; set; }

        public bool ForeignKey { get; set; }

        public long LookupId { get; set; }

        public long LookupQuery { get; set; }

        public string LookupValueColumn { get; set; }

        public string LookupDisplayColumn { get; set; }

        public bool HasLookup { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// IsQueryParameter, QueryParameterId and QueryParameterMappingId are stored independently;
        /// nothing in this class keeps the ids consistent with the flag.
        /// </summary>
        public bool IsQueryParameter { get; set; }

        public int QueryParameterId { get; set; }

        public int QueryParameterMappingId { get; set; }

        public string Format { get; set; }

        public string KeyColumn { get; set; }

        public string NameColumn { get; set; }

        public string ParentColumn { get; set; }

        public int Editor { get; set; }

        /// <summary>
        /// AutoIncrement, IncrementFormat and LastValue are only stored as given; this class
        /// contains no increment logic.
        /// </summary>
        public bool AutoIncrement { get; set; }

        public string IncrementFormat { get; set; }

        public string LastValue { get; set; }

        public string StartDateColumn { get; set; }

        public string EndDateColumn { get; set; }

        public string TypeColumn { get; set; }

        public string DescriptionColumn { get; set; }

        public bool LookupAllowInsert { get; set; }

        public bool LookupAllowUpdate { get; set; }

        public bool LookupAllowDelete { get; set; }

        /// <summary>
        /// Skipped by data-contract serialization and parsed from Format on every read, so each
        /// access yields a new object and edits to it are lost; null for empty or invalid JSON.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public SiFormat FormatObject => SiFormat.BuildFromString(Format);
    }
}
