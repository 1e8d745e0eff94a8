/*
 * Plain record pairing a Guid with one latitude and longitude, with no checks.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Gps
    {
        public Guid WebGuid { get; set; }
        
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
