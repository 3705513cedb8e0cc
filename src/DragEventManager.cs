/*
 * A separate MobileEventManager singleton that carries the drag events.
 */
namespace Forestry
{
	public class DragEventManager : Ingame.MobileEventManager<DragEventManager>
	{
		
	}
}
