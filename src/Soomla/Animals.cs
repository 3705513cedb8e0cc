using System.Collections.Generic;

namespace Forestry.Soomla
{
	/// <summary>
	/// An animal and the scene names of its levels, in play order.
	/// </summary>
	public class Animals
	{
		public string animalName;
		public List<string> levels;
	}
}
