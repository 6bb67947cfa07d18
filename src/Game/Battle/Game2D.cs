/*
 * Base for battle behaviours. Awake caches the BattleAnimeManager found under BattleObject's
 * Animation child and adds a new sound Manager to this object, so any override of Awake must call
 * the base to get either.
 */
using UnityEngine;
using Game.Battle;

namespace Game.Battle
{
	abstract public class Game2D : MonoBehaviour
	{
		protected Game.BattleAnime.Manager Animation;
		protected Game.Sound.Manager SoundManager;

		#region MonoBeheviour

		public virtual void Awake()
		{
			GameObject battleObject = BattleObject.Instance.gameObject;

			GameObject animationObject = battleObject.transform.FindChild("Animation").gameObject;

			this.Animation = animationObject.transform.FindChild("BattleAnimeManager").GetComponent<Game.BattleAnime.Manager>();
			this.SoundManager = this.gameObject.AddComponent<Game.Sound.Manager>();
		}

		public virtual void Start()
		{
		}

		#endregion
	}
}
