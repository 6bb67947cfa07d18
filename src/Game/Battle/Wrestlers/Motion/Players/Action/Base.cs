/*
 * Adds a sound manager to each player action in Awake; an override of Awake must call base to keep
 * it.
 */
using UnityEngine;

namespace Game.Battle.Wrestlers.Motion.Players.Action
{
	public abstract class Base : MonoBehaviour {
		protected Game.Sound.Manager SoundManager;

		protected Base() {}

		public virtual void Awake() {
			SoundManager = base.gameObject.AddComponent<Game.Sound.Manager>();
		}
	}
}
