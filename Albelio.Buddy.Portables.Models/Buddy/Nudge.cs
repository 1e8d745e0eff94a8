/*
 * Plain record pairing a Guid with an integer count, with no logic.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Nudge
    {
        public Guid WebGuid { get; set; }
        public int Count { get; set; }
    }
}
