namespace Albelio.Buddy.Portables.Business.Droid
{
    public static class Constants
    {
        /// <summary>
        /// The file ending of a saved photo
        /// </summary>
        public const string PhotoDefaultSaveType = ".jpg";

        /// <summary>
        /// The name of the profile icon
        /// </summary>
        public const string ProfileIconPath = "icon.jpg";
    }
}
