/*
 * Adds a single template string at MessagePack key 4.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlTemplateDto:ITransferDto
    {
             [Key(4)]
        public string Template
        {
            get;set;
        }
    }
}
