/*
 * Enum-like set of queue item states. Each state is built through a private constructor and pairs
 * an integer type code with a name equal to its field name. GetEnumByType maps a stored code back
 * to its instance by scanning public fields through reflection. The codes are not contiguous.
 * Codes 0 to 4 and 13 belong to Created, Processing, Success, Warning, Info and ProcessingRevert.
 * Codes -1 to -4 and -10 belong to Error, Abort, Revert, RevertFailed and PingFailed.
 */
using System;

namespace Selriria.Common.Interfaces.Interface
{
    public class SiInterfaceQueueState
    {
        public int Type { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Private, so the static fields below are the only instances, and GetEnumByType always
        /// returns one of them.
        /// </summary>
        private SiInterfaceQueueState(int type, string name)
        {
            this.Type = type;
            this.Name = name;
        }

        public static SiInterfaceQueueState GetEnumByType(int type)
        {
            // For example, type 13 returns ProcessingRevert and type -10 returns PingFailed, while
            // a code with no field, such as 5, throws ArgumentException.
            foreach (var field in typeof(SiInterfaceQueueState).GetFields())
            {
                if (field.FieldType == typeof(SiInterfaceQueueState))
                {
                    SiInterfaceQueueState state = (SiInterfaceQueueState)field.GetValue(null);
                    if (state.Type == type)
                    {
                        return state;
                    }
                }
            }

            throw new ArgumentException("Invalid Type");
        }

        public static readonly SiInterfaceQueueState Created = new SiInterfaceQueueState(0, "Created");

        public static readonly SiInterfaceQueueState Processing = new SiInterfaceQueueState(1, "Processing");

        /// <summary>
        /// Declared between Processing and Success but given code 13, so declaration order does not
        /// follow code order.
        /// </summary>
        public static readonly SiInterfaceQueueState ProcessingRevert = new SiInterfaceQueueState(13, "ProcessingRevert");

        public static readonly SiInterfaceQueueState Success = new SiInterfaceQueueState(2, "Success");

        public static readonly SiInterfaceQueueState Warning = new SiInterfaceQueueState(3, "Warning");

        public static readonly SiInterfaceQueueState Info = new SiInterfaceQueueState(4, "Info");

        public static readonly SiInterfaceQueueState Error = new SiInterfaceQueueState(-1, "Error");

        public static readonly SiInterfaceQueueState Abort = new SiInterfaceQueueState(-2, "Abort");

        public static readonly SiInterfaceQueueState Revert = new SiInterfaceQueueState(-3, "Revert");

        public static readonly SiInterfaceQueueState RevertFailed = new SiInterfaceQueueState(-4, "RevertFailed");

        public static readonly SiInterfaceQueueState PingFailed = new SiInterfaceQueueState(-10, "PingFailed");
    }
}
