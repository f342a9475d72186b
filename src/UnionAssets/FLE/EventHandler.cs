/*
 * Delegate type for parameterless event handlers, with no event data.
 */
using UnityEngine;

namespace UnionAssets.FLE
{
	public delegate void EventHandlerFunction ();
	
}
