/*
 * Kinds of data connector, numbered implicitly from zero, starting with MsSql.
 */
namespace Selriria.Common.Interfaces.Enum
{
    public enum SiConnectorType
    {
        MsSql,

        S7,

        SystemAction,

        MsAccess,

        Olaf,

        Web,

        Csv
    }
}
