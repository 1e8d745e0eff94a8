/*
 * Holds one user's account, profile, location, moderation and photo data as settable properties.
 * The constructor creates both photo dictionaries so they start empty rather than null, and
 * GetFullName derives a display name from the two name fields; nothing else here validates or
 * links the values.
 */
using System;
using System.Collections.Generic;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class User
    {
        public Guid WebGuid { get; set; }
        public long FacebookId { get; set; }
        public string WebEmail { get; set; }
        public string FacebookEmail { get; set; }
        public string Password { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime Birthday { get; set; }
        public string Gender { get; set; }

        public bool Disabled { get; set; }
        public bool AdFree { get; set; }
        public bool NewMessages { get; set; }

        public decimal Distance { get; set; }
        public string About { get; set; }

        public bool AllowGps { get; set; }

        public Guid SearchingWebGuid { get; set; }

        public string City { get; set; }
        public string State { get; set; }
        public int Zip { get; set; }

        public string FacebookLocation { get; set; }
        public string FacebookHometown { get; set; }

        public bool Confirmed { get; set; }
        public bool Suspended { get; set; }
        public DateTime SuspendedDate { get; set; }
        public int SuspendedCount { get; set; }

        public bool PasswordMatch { get; set; }
        
        public string PhotoIconUrl { get; set; }
        public byte[] PhotoIconData { get; set; }
        /// <summary>
        /// Photos and PhotoDataDictionary are both keyed by int, but nothing here keeps their keys
        /// in step.
        /// </summary>
        public Dictionary<int, string> Photos { get; set; }
        public Dictionary<int, byte[]> PhotoDataDictionary { get; set; }

        public User()
        {
            Photos = new Dictionary<int, string>();
            PhotoDataDictionary = new Dictionary<int,byte[]>();
        }

        /// <summary>
        /// Joins the names with one space; a null part becomes empty, so FirstName "Jo" with
        /// LastName null gives "Jo " and both null give " ".
        /// </summary>
        public string GetFullName()
        {
            return this.FirstName + " " + this.LastName;
        }
    }
}
