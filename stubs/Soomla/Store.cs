// Stands in for Soomla's store, a billing service: it keeps the game's assets and sells nothing.
namespace Soomla.Store
{
	public interface IStoreAssets { }

	public static class SoomlaStore
	{
		public static IStoreAssets Assets { get; private set; }

		public static void Initialize (IStoreAssets storeAssets) => Assets = storeAssets;
	}
}
