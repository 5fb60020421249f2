/*
 * Connector type record that adds only a type name at key 4.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ConnectorTypeDto:ITransferDto
    {
             [Key(4)]
        public string Typename
        {
            get;set;
        }
    }
}
