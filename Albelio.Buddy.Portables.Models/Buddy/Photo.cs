/*
 * Describes one photo by Guid, integer order and two URL strings, all unchecked.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Photo
    {
        public Guid WebGuid { get; set; }
        public int Order { get; set; }
        public string Url { get; set; }
        public string UrlIcon { get; set; }
    }
}
