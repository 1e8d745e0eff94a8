#pragma warning disable 1591

namespace Albelio.Buddy.Portables.Business.Droid
{
	/// <summary>Resource designer; the app's Resource.UpdateIdValues sets these values</summary>
	public partial class Resource
	{
		public partial class String
		{
			public static int ApplicationName = 2131034113;

			public static int Hello = 2131034112;
		}
	}
}
