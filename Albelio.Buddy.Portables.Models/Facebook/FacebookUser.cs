/*
 * Plain record of one Facebook profile's fields, with nested hometown and location objects and
 * photo URLs keyed by integer; nothing here fills or checks them.
 */
using System;
using System.Collections.Generic;

namespace Albelio.Buddy.Portables.Models.Facebook
{
    public class FacebookUser
    {
        public long Id { get; set; }
        public DateTime Birthday { get; set; }
        public string Name { get; set; }
        public string First_Name { get; set; }
        public string Last_Name { get; set; }
        public string Link { get; set; }
        public System.DateTime Updated_Time { get; set; }
        public bool Verified { get; set; }
        /// <summary>
        /// Both stay null on a new instance.
        /// </summary>
        public FacebookHometown Hometown { get; set; }
        public FacebookLocation Location { get; set; }
        public string Username { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public int TimeZone { get; set; }
        public string Locale { get; set; }
        public string PhotoIconUrl { get; set; }
        /// <summary>
        /// Left null until assigned, unlike User.Photos, which its constructor creates empty.
        /// </summary>
        public Dictionary<int, string> FacebookPhotos { get; set; }
    }
}
