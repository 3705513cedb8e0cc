using Soomla.Store;

namespace Forestry.Soomla
{
	/// <summary>
	/// The game sells nothing, so it lists nothing.
	/// </summary>
	public class StoreAssets : IStoreAssets
	{
	}
}
