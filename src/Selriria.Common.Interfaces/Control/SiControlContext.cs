/*
 * Shared state for a group of controls: a stack of controls and a string-keyed object dictionary.
 * The constructor creates both empty, but the public setters still allow replacing them, including
 * with null.
 */
namespace Selriria.Common.Interfaces.Control
{
    using System.Collections.Generic;

    public class SiControlContext
    {
        public Stack<ISiControl> Controls { get; set; }

        public Dictionary<string, object> SharedData { get; set; }

        public SiControlContext()
        {
            this.Controls = new Stack<ISiControl>();
            this.SharedData = new Dictionary<string, object>();
        }
    }
}
