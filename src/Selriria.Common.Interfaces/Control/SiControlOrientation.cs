/*
 * Layout choice for a control: simple, horizontal or vertical. Simple is the default value zero.
 */
namespace Selriria.Common.Interfaces.Control
{
    public enum SiControlOrientation
    {
        Simple,

        Horizontal,

        Vertical
    }
}
