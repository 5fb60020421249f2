/*
 * Describes a plugin by a version string and two DateTime stamps, created and modified, at keys 4
 * to 6 after the base identity keys.
 */
using MessagePack;
using System;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class PluginDto:ITransferDto
    {
             [Key(4)]
        public string Version
        {
            get;set;
        }      
        [Key(5)]
        public DateTime Created
        {
            get;set;
        }  
        [Key(6)]
        public DateTime Modified
        {
            get;set;
        }      
    }
}
