/*
 * Records one photo's URL with integer height and width, unchecked.
 */
namespace Albelio.Buddy.Portables.Models.Facebook
{
    public class FacebookPhoto
    {
        public string Url { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }

    }
}
