/*
 * Static string keys naming user-scoped values: name, language, default timeout and session id.
 */
namespace Selriria.Common.Interfaces.Domain
{
    public static class SiDomainName
    {
        public static string USERNAME = "User.Name";
        public static string LANGUAGE = "User.Language";
        public static string DEFAULTIMEOUT = "User.DefaultTimeout";
        public static string SESSION = "User.SessionId";
    }
}
