/*
 * Plain id and name pair, with no logic or checks.
 */
namespace Albelio.Buddy.Portables.Models.Facebook
{
    public class FacebookHometown
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
