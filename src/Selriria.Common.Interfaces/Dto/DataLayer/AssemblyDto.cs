/*
 * Carries an assembly's version strings, title, culture, payload string and hash as one
 * MessagePack record. Its own keys run from 4 to 9 after the four base keys, and they fix each
 * value's position on the wire.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class AssemblyDto:ITransferDto
    {
             [Key(4)]
        public string Version
        {
            get;set;
        }
        [Key(5)]
        public string FileVersion
        {
            get;set;
        }
        [Key(6)]
        public string Title
        {
            get;set;
        }
        [Key(7)]
        public string Culture
        {
            get;set;
        }
        [Key(8)]
        public string Data
        {
            get;set;
        }
        [Key(9)]
        public string Hash
        {
            get;set;
        }
    }
}
