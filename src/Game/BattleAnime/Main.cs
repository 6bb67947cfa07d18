/*
 * Runs the battle-start presentation on the Battle object and clears its leftovers. StartPlay must
 * run first: it caches the anime Manager and the single- or multi-play battle controller, starts
 * the opening Animator motion and clears old particles. The private methods after it then use
 * those cached references. OnDisable tears down the effect objects next to this one, unless the
 * application is quitting.
 */
using UnityEngine;

namespace Game.BattleAnime {
	public class Main : MonoBehaviour {
		///<summary>
		///バトル演出再生スクリプト
		///<summary>

		Game.Battle.Main battleController;
		GameObject BattleAnimeManager;
		/// <summary>
		/// Cached by StartPlay; _gongSound depends on it for the sound manager.
		/// </summary>
		Manager AnimeManagerClass;

		// Unity終了からの遅延実行阻止
		bool isQuitting = false;


		/// <summary>
		/// スタート
		/// </summary>
		public void OnEnable() {
			//準備画像消す
			transform.FindChild("Ready/Canvas/Fight").gameObject.SetActive(false);
			transform.FindChild("Ready/Canvas/Ready").gameObject.SetActive(false);
		}


		/// <summary>
		/// Unity also calls OnDisable while the application shuts down. This flag makes that call
		/// skip the teardown.
		/// </summary>
		private void OnApplicationQuit() {
			isQuitting = true;
		}

		public void OnDisable() {
			if (isQuitting)
				return;

			//バトル中演出セル消す
			var AnimationSpecial = transform.parent.FindChild("AnimationSpecial");
			if (AnimationSpecial) {
				Destroy(AnimationSpecial.gameObject);
			}

			//バトル終了時一時停止演出消す
			var Animation = transform.parent.FindChild("Animation");
			if (Animation) {
				Destroy(Animation.gameObject);
			}

			var PyroTech = transform.FindChild("PyroTech");
			if (PyroTech) {
				PyroTech.gameObject.SetActive(false);
			}

			//準備画像消す
			transform.FindChild("Ready/Canvas/Fight").gameObject.SetActive(false);
			transform.FindChild("Ready/Canvas/Ready").gameObject.SetActive(false);

			// An object named UIObject must exist. Only its TextCanvas child is optional here.
			Transform TextCanvas = GameObject.Find("UIObject").transform.FindChild("TextCanvas");
			if (TextCanvas) {
				Destroy(TextCanvas.gameObject);
			}
		}



		//バトル開始時
		public void StartPlay() {

			//クラスを使いやすいように変数に代入
			BattleAnimeManager = GameObject.Find("BattleAnimeManager").gameObject;
			AnimeManagerClass = BattleAnimeManager.GetComponent<Manager>();

			//バトルコントローラー
			if (Game.Battle.State.Instance.IsInMultiBattle) {
				// Both controller types are stored in the Game.Battle.Main field, so later calls
				// go through that shared type.
				battleController = GameObject.Find("BattleController").gameObject.GetComponent<Game.Battle.MainMulti>();
			} else {
				battleController = GameObject.Find("BattleController").gameObject.GetComponent<Game.Battle.MainSingle>();
			}

			//バトル開始アニメーション開始
			gameObject.GetComponent<Animator>().SetInteger("StartMotionFlag", 1);

			//その他のアニメーションを消す
			_clearParticle();

		}

		////イベント関数////
		//演出中バトルスタート
		private void _startPlayMotion() {
			// battleController is null until StartPlay has run.
			battleController.StartBattle();
		}

		//アニメのないON,OFFする際の処理
		private void _clearStartMotion() {
			gameObject.GetComponent<Animator>().SetInteger("StartMotionFlag", 100);
		}

		////バトル開始時の音////
		private void _gongSound() {
			AnimeManagerClass.getSoundManager().gongSound(3);

			//バトルBGM再生
			var camera = GameObject.Find("Main Camera");
			var soundBgm = camera.GetComponent<AudioSource>();
			soundBgm.clip = (AudioClip)Resources.Load("Sound/bgm/animal_battleBGM");
			soundBgm.Play();
		}

		private void _cheersSound() {
		}

		////パーティクルクリア////
		private void _clearParticle() {

			//バトルUI部分の演出
			var AnimeChildObject = gameObject.transform.root.gameObject.transform.GetComponentsInChildren<Transform>();
			// Only active descendants of the root are visited, because includeInactive is not
			// passed. Destroy is deferred to the end of the frame, so destroying entries does not
			// disturb this loop.
			foreach (var ChildObject in AnimeChildObject) {

				switch (ChildObject.gameObject.name) {

					case "Particle":
						Destroy(ChildObject.gameObject);

						break;
					case "AnimationSpecial":
						Destroy(ChildObject.gameObject);

						break;
					default:
						break;
				}
			}

			//バトルカットシーン部分の演出
			var battleCutsceneEffect = GameObject.Find("UIObject").transform.FindChild("BattleCutsceneCanvas").gameObject;
			if (battleCutsceneEffect) {
				battleCutsceneEffect.SetActive(false);
			}

		}

	}

}
