/*
 * Grows the player for a configured time and then shrinks it back. play finds the PlayerTag
 * object, and _giant scales it up over 0.3 s. Update then adds frame time while isBig; once the
 * selected character's GiantTime is reached, _stop scales the player to 0.2. CompleteHandler
 * clears isGiant when that tween ends.
 */
using UnityEngine;
using System.Collections;

namespace Game.Battle.Wrestlers.Motion.Players.Action
{
	public class Giant : Base, IAction {
		private float giant_time;
		private GameObject playerObj;
		/// <summary>
		/// isGiant covers growth, the big phase and the shrink tween, while isBig ends when
		/// shrinking starts. With GiantTime 5, IsGiant stays true for about 5.3 s.
		/// </summary>
		private bool isGiant;
		private bool isBig;

		public Giant() : base() {}

		public void play() {}

		public void Update() {
			if(isBig) {
				giant_time += Time.deltaTime;
				if(Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID).GiantTime <= giant_time) {
					_stop();
				}
			}
		}

		public bool IsGiant {
			get { return isGiant; }
		}

		// 共通メソッドオーバーライド
		public void play(GameObject[] gos) {
			GameObject get_player = null;

			// 巨大化メソッドで使用するクラスのインスタンス化を行う
			foreach(GameObject go in gos) {
				switch(go.tag) {
					case "PlayerTag":
						get_player = go;
						break;

					default:
						break;
				}
			}

			// 巨大化
			if(get_player != null) {
				_giant(get_player);
			}
		}

		// 巨大化
		private void _giant(GameObject target) {
			isGiant = true;
			isBig = true;
			playerObj = target;

			Hashtable hash = new Hashtable();

			Config.Character characterId = target.GetComponent<Wrestler>().Character.Id;
			// Only these two characters get target scales; any other id leaves the hash without x,
			// y or z.
			switch(characterId) {
				case Config.Character.Muttan:
					hash.Add("x", 0.6f);
					hash.Add("y", 0.6f); 
					hash.Add("z", 0.6f); 
				break;

				case Config.Character.BuBu:
					hash.Add("x", 0.38f);
					hash.Add("y", 0.36f);
					hash.Add("z", 0.39f);
				break;
			}

			hash.Add("EaseType", iTween.EaseType.linear);
			hash.Add("time", 0.3f);
		
			iTween.ScaleTo(target, hash);
			SoundManager.bigSound ();
			giant_time = 0;
		}

		// 巨大化終了
		private void _stop() {
			isBig = false;

			iTween.ScaleTo(
				playerObj,
				iTween.Hash(
					"x", 0.2,
					"y", 0.2,
					"z", 0.2,
					"EaseType", iTween.EaseType.linear,
					"time", 0.3f,
					"oncomplete", "CompleteHandler",
					"oncompletetarget", base.gameObject)
			);
			SoundManager.smallSound();
		}

		// 巨大化終了コールバックメソッド
		private void CompleteHandler() {
			isGiant = false;
		}
	}
}
