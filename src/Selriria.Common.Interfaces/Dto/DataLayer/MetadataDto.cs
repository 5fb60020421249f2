/*
 * Metadata record that names the columns a view reads for keys, names, parents, dates, type and
 * description. It also holds editor and model references and auto-increment settings. Every field
 * after the base keys is serialized at a fixed MessagePack key from 4 to 22.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class MetadataDto:ITransferDto
    {
             [Key(4)]
        public string Format
        {
            get;set;
        }
        [Key(5)]
        public string Lookup
        {
            get;set;
        }
        [Key(6)]
        public string KeyColumn
        {
            get;set;
        }
        [Key(7)]
        public string NameColumn
        {
            get;set;
        }
        [Key(8)]
        public string ParentColumn
        {
            get;set;
        }
        [Key(9)]
        public string Editor
        {
            get;set;
        }
        /// <summary>
        /// Nullable, so an unset refresh setting stays distinct from a value of 0.
        /// </summary>
        [Key(10)]
        public int? AutomaticRefresh
        {
            get;set;
        }
        [Key(11)]
        public string DesktopModel
        {
            get;set;
        }
        [Key(12)]
        public string MobileModel
        {
            get;set;
        }
        [Key(13)]
        public bool IsCore
        {
            get;set;
        }
        /// <summary>
        /// AutoIncrement only flags the feature, and the increment format, last value, step and
        /// type that follow are stored as strings without any calculation here.
        /// </summary>
        [Key(14)]
        public bool AutoIncrement
        {
            get;set;
        }
        [Key(15)]
        public string IncrementFormat
        {
            get;set;
        }
        [Key(16)]
        public string LastValue
        {
            get;set;
        }
        [Key(17)]
        public string IncrementValue
        {
            get;set;
        }
        [Key(18)]
        public string IncrementType
        {
            get;set;
        }

        /// <summary>
        /// These four column names continue the key sequence at 19 to 22, so a new field must take
        /// key 23 to keep older data readable.
        /// </summary>
        [Key(19)]
        public string StartDateColumn { get; set; }
        [Key(20)]
        public string EndDateColumn { get; set; }
        [Key(21)]
        public string TypeColumn { get; set; }
        [Key(22)]
        public string DescriptionColumn { get; set; }
    }
}
