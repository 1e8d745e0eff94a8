/*
 * Plain id and name pair, shaped like FacebookHometown, with no logic.
 */
namespace Albelio.Buddy.Portables.Models.Facebook
{
    public class FacebookLocation

    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
