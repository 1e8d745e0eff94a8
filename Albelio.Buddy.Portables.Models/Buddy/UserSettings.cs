/*
 * Plain settings record for one user: matching, age and distance preferences, account flags,
 * optional names and a token string, all settable with no checks.
 */
using System;

namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class UserSettings
    {
        public Guid WebGuid { get; set; }
        public bool AutoJoin { get; set; }
        public bool Group { get; set; }
        public int DistancePreference { get; set; }
        /// <summary>
        /// No ordering of AgeFrom and AgeTo is enforced.
        /// </summary>
        public int AgeFrom { get; set; }
        public int AgeTo { get; set; }
        public bool Disabled { get; set; }
        public bool AdFree { get; set; }

        public string OptionalFirst { get; set; }
        public string OptionalLast { get; set; }

        public string Token { get; set; }
        public string AndroidDevice { get; set; }
    }
}
