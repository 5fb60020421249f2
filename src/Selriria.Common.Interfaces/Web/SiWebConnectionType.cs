/*
 * The four HTTP verbs GET, POST, PUT and DELETE, with GET as value zero.
 */
namespace Selriria.Common.Interfaces.Web
{
    public enum SiWebConnectionType
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
