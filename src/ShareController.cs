/*
 * Holds only which kind of share is set: the game or a screenshot.
 */
using UnityEngine;

namespace Forestry
{
	public class ShareController : MonoBehaviour
	{
		public enum ShareType
		{
			Game, ScreenShot
		}

		public ShareType shareType;
	}
}
