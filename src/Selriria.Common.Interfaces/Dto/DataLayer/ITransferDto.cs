/*
 * Base class for every transfer record. Keys 0 to 3 hold the Guid, the integer id, the name and
 * the plugin fields, while Imported is marked IgnoreMember and is never serialized.
 */
using MessagePack;
using System;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    public class ITransferDto
    {
        [IgnoreMember]
        public bool Imported { get; set; }
        [Key(0)]
        public Guid GUID { get; set; }
         [Key(1)]
        public int Oid { get; set; }
         [Key(2)]
        public string Name { get; set; }
         [Key(3)]
        public string Plugin { get; set; }
    }
}
