using UnityEngine;

namespace Game
{
	public static class GameObjectExtensions
	{
		/// <summary>
		/// GameObject 自身のアクティブ状態
		/// </summary>
		public static bool GetActive(this GameObject go)
		{
			return go.activeSelf;
		}
	}
}
