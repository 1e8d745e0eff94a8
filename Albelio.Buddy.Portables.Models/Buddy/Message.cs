/*
 * Plain text message record, addressed from one Guid to another.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Message
    {
        public Guid From { get; set; }
        public Guid To { get; set; }
        public string Text { get; set; }
    }
}
