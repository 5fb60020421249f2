/*
 * Icon record holding a format, a data string, a group and two alternative icon names.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class IconDto:ITransferDto
    {
             [Key(4)]
        public string Format
        {
            get;set;
        }
        [Key(5)]
        public string Data
        {
            get;set;
        }
        /// <summary>
        /// Reads and writes base.Plugin, so this key-6 member and the inherited Plugin always hold
        /// the same value. The hiding exists only to assign a second key to that one value.
        /// </summary>
        [Key(6)]
        public new string Plugin
        {
            get { return base.Plugin; } set { base.Plugin = value; }
        }
        [Key(7)]
        public string IconGroup
        {
            get;set;
        }
        [Key(8)]
        public string DXImage
        {
            get;set;
        }
        [Key(9)]
        public string MaterialIconName
        {
            get;set;
        }
    
    }
}
