/*
 * Pairs a path string with an assembly reference string at MessagePack keys 4 and 5.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class AssemblyInfoDto:ITransferDto
    {
             [Key(4)]
        public string Path
        {
            get;set;
        }
        [Key(5)]
        public string Assembly
        {
            get;set;
        }
    }
}
