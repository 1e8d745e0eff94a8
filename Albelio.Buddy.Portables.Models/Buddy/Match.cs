/*
 * Plain record linking two Guids with yes/no, blocked and location-sharing flags, and no logic.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Match
    {
        public Guid WebGuid { get; set; }
        public Guid ProspectGuid { get; set; }

        public bool YesNoValue { get; set; }
        public bool Blocked { get; set; }
        public bool AllowGps { get; set; }
    }
}
