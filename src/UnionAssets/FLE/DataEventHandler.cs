/*
 * Delegate type for handlers that receive a CEvent argument.
 */
using UnityEngine;

namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction (CEvent e);

}
