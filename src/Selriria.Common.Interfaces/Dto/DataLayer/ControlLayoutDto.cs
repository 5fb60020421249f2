/*
 * Stores a layout value string for a control, tied to a user Guid and a workstation string.
 * MessagePack keys 4 to 7 fix their array positions.
 */
using MessagePack;
using System;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlLayoutDto:ITransferDto
    {
             [Key(4)]
        public string Control
        {
            get;set;
        }
        [Key(5)]
        public string Value
        {
            get;set;
        }
        [Key(6)]
        public Guid User
        {
            get;set;
        }
        [Key(7)]
        public string Workstation
        {
            get;set;
        }
    }
}
