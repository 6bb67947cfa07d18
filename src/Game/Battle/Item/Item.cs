/*
 * Empty Game2D subclass that only inherits its Awake setup.
 */
using UnityEngine;
using Game.Battle;

namespace Game.Battle.Item
{
	public class Item : Game2D
	{
		#region MonoBehaviour

		#endregion
	}
}
