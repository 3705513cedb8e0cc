using UnityEngine;

namespace Forestry
{
	/// <summary>
	/// Moves its sprite between sorting layers and puts back the layer and order it started with.
	/// </summary>
	[RequireComponent(typeof(SpriteRenderer))]
	public class SpriteRenderSorting : MonoBehaviour
	{
		SpriteRenderer render;
		string defaultLayer;
		int defaultOrder;

		void Awake ()
		{
			render = GetComponent<SpriteRenderer> ();
			defaultLayer = render.sortingLayerName;
			defaultOrder = render.sortingOrder;
		}

		public void SortToLayer (string layer)
		{
			render.sortingLayerName = layer;
		}

		public void SortToLayerAndOrder (string layer, int order)
		{
			render.sortingLayerName = layer;
			render.sortingOrder = order;
		}

		public void SortDefault ()
		{
			SortToLayerAndOrder (defaultLayer, defaultOrder);
		}
	}
}
