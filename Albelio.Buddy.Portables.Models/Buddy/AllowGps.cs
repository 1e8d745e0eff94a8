namespace Albelio.Buddy.Portables.Models.Buddy
{
    /// <summary>
    /// A friend who lets the user see his last location.
    /// </summary>
    public class AllowGps
    {
        public string FirstName { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
