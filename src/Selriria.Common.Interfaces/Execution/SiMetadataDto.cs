/*
 * Request metadata carried in SiContext: user, language, default timeout, session id and
 * workstation, all stored as strings.
 */
namespace Selriria.Common.Interfaces.Execution
{
    public class SiMetadataDto
    {
        public string User { get; set; }

        public string Language { get; set; }

        public string DefaultTimeout { get; set; }

        public string SessionId { get; set; }

        public string Workstation { get; set; }
    }
}
