/*
 * Connector record that adds a type name and a connection string at MessagePack keys 4 and 5.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ConnectorDto:ITransferDto
    {
             [Key(4)]
        public string ConnectorType
        {
            get;set;
        }
        [Key(5)]
        public string ConnectionString
        {
            get;set;
        }

    }
}
