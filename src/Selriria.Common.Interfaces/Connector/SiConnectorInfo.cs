/*
 * Plain holder pairing two string settings, Server and Client.
 */
namespace Selriria.Common.Interfaces.Connector
{
    public class SiConnectorInfo
    {
        public string Server { get; set; }

        public string Client { get; set; }
    }
}
