/*
 * Serializable settings record for one control. It holds the control's identity, its plugin and
 * query ids, and insert, update and delete permission flags with matching force flags. It also
 * holds column names for key, name, parent, dates, type and description, plus desktop and mobile
 * models and a template string. Two computed members read from these strings: IsTemplate and
 * FormatObject.
 */
using System;
using Selriria.Common.Interfaces.Metadata;

namespace Selriria.Common.Interfaces.Dto
{
    [Serializable]
    public class SiControlInfoDto
    {
        public string Name { get; set; }

        public string Guid { get; set; }

        public string Type { get; set; }

        public int ControlId { get; set; }

        public int PluginId { get; set; }

        public bool ShowSettings { get; set; }

        public bool AllowInsert { get; set; }

        public bool AllowUpdate { get; set; }

        public bool AllowDelete { get; set; }

        public int QueryId { get; set; }

        public string Format { get; set; }

        public string KeyColumn { get; set; }

        public string NameColumn { get; set; }

        public string ParentColumn { get; set; }

        public int Editor { get; set; }

        public int Timeout { get; set; }

        public string DesktopModel { get; set; }

        public string MobileModel { get; set; }

        public string StartDateColumn { get; set; }

        public string EndDateColumn { get; set; }

        public string TypeColumn { get; set; }

        public string DescriptionColumn { get; set; }

        public string Template { get; set; }

        public bool ForceInsert { get; set; }

        public bool ForceUpdate { get; set; }

        public bool ForceDelete { get; set; }

        /// <summary>
        /// True for any Template that is neither null nor empty; a string of only whitespace still
        /// counts as a template.
        /// </summary>
        public bool IsTemplate => !string.IsNullOrEmpty(this.Template);

        /// <summary>
        /// Excluded from data-contract serialization and parsed from Format anew on every get, so
        /// edits to the returned object are not kept; null when Format is empty or not valid JSON.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public SiFormat FormatObject => SiFormat.BuildFromString(Format);
    }
}
