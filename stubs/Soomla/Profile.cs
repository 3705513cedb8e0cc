// Stands in for Soomla's profile, a social sign-in service: it only records that it was set up.
namespace Soomla.Profile
{
	public static class SoomlaProfile
	{
		public static bool Initialized { get; private set; }

		public static void Initialize () => Initialized = true;
	}
}
