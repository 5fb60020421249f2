/*
 * Two-valued enum-like state built through a private constructor: STOP has id 0 and RUN has id 1.
 */
using System;

namespace Selriria.Common.Interfaces.Interface
{
    public class SiInterfaceState
    {
        public int Id { get; private set; }

        public string Name { get; private set; }

        private SiInterfaceState(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        /// <summary>
        /// Scans public fields by reflection and returns the matching static instance; any id other
        /// than 0 or 1 throws ArgumentException instead of returning a default.
        /// </summary>
        public static SiInterfaceState GetEnumById(int id)
        {
            foreach (var field in typeof(SiInterfaceState).GetFields())
            {
                if (field.FieldType == typeof(SiInterfaceState))
                {
                    SiInterfaceState state = (SiInterfaceState)field.GetValue(null);
                    if (state.Id == id)
                    {
                        return state;
                    }
                }
            }

            throw new ArgumentException("Invalid ID");
        }

        public static readonly SiInterfaceState STOP = new SiInterfaceState(0, "STOP");

        public static readonly SiInterfaceState RUN = new SiInterfaceState(1, "RUN");
    }
}
