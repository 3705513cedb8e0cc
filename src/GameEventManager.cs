using System;
using UnityEngine;
using Ingame;

namespace Forestry
{
	/// <summary>
	/// Event bus of the loaded scene: clip events, the level's start and its resolution.
	/// </summary>
	public class GameEventManager : MobileEventManager<GameEventManager>
	{
	}

	/// <summary>
	/// Raised by a clip with its argument, such as "Eated" or "step2open".
	/// </summary>
	public class GameCustomEvent : EventArgs
	{
		public string args;
		public GameObject sender;
		public GameCustomEvent(string args, GameObject sender)
		{
			this.args = args;
			this.sender = sender;
		}
	}

	public class OnResolveLevel : EventArgs
	{
	}

	public class OnGameBegine : EventArgs
	{
	}
}
