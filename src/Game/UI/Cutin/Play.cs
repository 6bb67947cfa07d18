/*
 * Shows the finishing cut-in when a battle ends. The single-player PlayCutIn marks the battle as
 * finishing, resets the game camera and plays the cut-in sound. For a win, it fills the player
 * cutscene with the saved skill, character, colour and avatar. For a loss, it fills the enemy
 * cutscene with the winner's last attack and image. The multiplayer overload stores the three
 * player statuses on the battle state and fills the player cutscene from the winner's status. The
 * wrestler and active canvas are kept for getWrestler and getCanvas, which Lose reads afterward.
 */
using UnityEngine;
using Game.Battle;
using Game.Battle.Wrestlers;
using Game.BattleAnime.Face;
using System;
using System.Collections.Generic;
using Progress = Game.SaveData.Progress;
using Sound = Game.UI.Sound;
using Game.UI.Sound;
using Multi = Game.MultiPlayer;

namespace Game.UI.Cutin {
	using UI = UnityEngine.UI;

	public class Play : MonoBehaviour {
		private const string CLASS_NAME = "Game.BattleAnime.Face.Characters.";
		private Game.BattleAnime.Face.Characters.Base FaceClass;
		private GameObject CanvasObj;
		public const string WIN = "win";
		public const string LOSE = "lose";
		private const string PLAYER_CUT_SCENE = "PlayerCutscene";
		private const string PLAYER_2_CUT_SCENE = "PlayerCutscene";
		private const string PLAYER_3_CUT_SCENE = "PlayerCutscene";
		private const string PLAYER_4_CUT_SCENE = "PlayerCutscene";
		private const string ENEMY_CUT_SCENE = "EnemyCutscene";
		private Wrestler Wrestler;
		private Game.UI.Sound.Play SoundPlayObj;
		private Config.Character characterId;

		/// <summary>
		/// Awake maps the numbers 0 through 3, each to the player cutscene child; a winner number
		/// outside that range makes the multiplayer lookup throw KeyNotFoundException.
		/// </summary>
		private Dictionary<int, string> cutSceneByNumber = new Dictionary<int, string> ();

		public void Awake() {
			cutSceneByNumber.Add (0, PLAYER_CUT_SCENE);
			cutSceneByNumber.Add (1, PLAYER_CUT_SCENE);
			cutSceneByNumber.Add (2, PLAYER_CUT_SCENE);
			cutSceneByNumber.Add (3, PLAYER_CUT_SCENE);
		}

		// Use this for initialization
		private void Start() {
		}

		// Update is called once per frame
		private void Update() {
		}

		private void OnEnable(){
			// SoundPlayObj is set only here, so PlayCutIn relies on the object having been enabled
			// first. The photo button shows only in single play, and Flash always starts hidden.
			SoundPlayObj = SingletonMonoBehaviour<UIObject>.Instance.GetComponent<Sound.Play> ();
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				transform.FindChild ("PhotoButton").gameObject.SetActive (false);
				transform.FindChild ("Flash").gameObject.SetActive (false);
			} else {
				transform.FindChild ("PhotoButton").gameObject.SetActive (true);
				transform.FindChild ("Flash").gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Plaies the cut in.
		/// </summary>
		/// <param name="name">Name.</param>
		public void PlayCutIn(string name, Wrestler wrestler) {
			// A call while the finish animation is running does nothing, so only the first
			// finishing move gets a cut-in; FinishAnimation(true) sets that state right after.
			if (Game.Battle.State.Instance.IsInFinishAnimation) {
				return;
			}
			characterId = wrestler.Character.Id;
			Game.Battle.State.Instance.FinishAnimation (true);
			Camera.main.GetComponent<GameCamera> ().Reset();
			SoundPlayObj.CutinSound ();
			// Both cutscene children are hidden first, so only the branch below re-enables one of
			// them; a name other than WIN or LOSE leaves both hidden.
			gameObject.transform.FindChild (PLAYER_CUT_SCENE).gameObject.SetActive (false);
			gameObject.transform.FindChild (ENEMY_CUT_SCENE).gameObject.SetActive (false);
			Wrestler = wrestler;

			switch (name) {
			// プレイヤー勝利の場合
			case Play.WIN:
				SoundPlayObj.cheersSpecialSound (4);
				gameObject.transform.FindChild (PLAYER_CUT_SCENE).gameObject.SetActive (true);
				CanvasObj = gameObject.transform.FindChild (PLAYER_CUT_SCENE).gameObject;

				// ネームプレートの値を変更

				var CharacterImage = CanvasObj.transform.FindChild ("CharacterImage").gameObject;
				var Avatar = CharacterImage.transform.FindChild ("Avatar").gameObject;

				CanvasObj.transform.FindChild ("Skill").GetComponent<UI.Text> ().text = Progress.SkillName;
				Config.Character playerId = (Config.Character)Progress.SelectedCharacterID;
				CharacterImage.GetComponent<UI.Image> ().sprite = AvatarState.FindCharacterImageSprite (Progress.SelectedCharacterID, (int)Progress.SelectedPlayerColor, 6);
				// An equipped avatar value of 0 hides the avatar overlay; any other value is cast
				// to AvatarState.Param to pick its sprite.
				if (Progress.SelectedEquipAvatar == 0) {
					Avatar.GetComponent<UI.Image> ().enabled = false;
				} else {
					Avatar.GetComponent<UI.Image> ().enabled = true;
					Avatar.GetComponent<UI.Image> ().sprite = AvatarState.FindAvatarSprite<AvatarState.Param> (playerId, (AvatarState.Param)Progress.SelectedEquipAvatar, 5);
				}

				SoundPlayObj.characterVoiceSound (getPlayerVoice (playerId));
			break;
			// プレイヤー敗北の場合
			case Play.LOSE:
				gameObject.transform.FindChild (ENEMY_CUT_SCENE).gameObject.SetActive (true);
				CanvasObj = gameObject.transform.FindChild (ENEMY_CUT_SCENE).gameObject;

				// 技名を表示
				CanvasObj.transform.FindChild ("Skill").GetComponent<UI.Text> ().text = Wrestler.Character.LastAttackName;

				var CharacterImageSmall = CanvasObj.transform.FindChild("CharacterImageSmall").gameObject;
				var CharacterImageLarge = CanvasObj.transform.FindChild("CharacterImageLarge").gameObject;

				CharacterImageSmall.SetActive (false);
				CharacterImageLarge.SetActive (false);

				// Small and large characters use separate image slots; a character in neither list
				// returns early, so neither an image nor a voice plays for it.
				switch (Wrestler.Character.Id){
				//小さいキャラの場合
				case Config.Character.SmallWonder:
				case Config.Character.BallinFuzz:
				case Config.Character.WildThunder:
					CharacterImageSmall.SetActive (true);
					CharacterImageSmall.GetComponent<UI.Image> ().sprite = AvatarState.FindCharacterImageSprite ((int)Wrestler.Character.Id, 1, 6);
					break;
				//大きいキャラの場合
				case Config.Character.Kuma:
				case Config.Character.CrazyFoot:
				case Config.Character.BlackMask:
					case Config.Character.SilverTurtle:
				case Config.Character.Owl1:
				case Config.Character.Owl2:
					CharacterImageLarge.SetActive (true);
					CharacterImageLarge.GetComponent<UI.Image> ().sprite = AvatarState.FindCharacterImageSprite ((int)Wrestler.Character.Id, 1, 6);
					break;
				default:
					return;
				}

				// ボイス再生
				SoundPlayObj.characterVoiceSound (getCharacterVoice ());
				break;
			}
		}

		public void PlayCutIn(string name, Multi.Status winPlayerStatus, Multi.Status subPlayerStatus, Multi.Status losePlayerStatus) {
				// The dictionary is keyed "win", "sub_player" and "lose", and it replaces the
				// battle state's MultiJoinPlayerStatus on every call.
				var statusDict = new Dictionary<string, Multi.Status>();
			statusDict.Add (WIN, winPlayerStatus);
			statusDict.Add ("sub_player", subPlayerStatus);
			statusDict.Add (LOSE, losePlayerStatus);
			Game.Battle.State.Instance.MultiJoinPlayerStatus = statusDict;

			Camera.main.GetComponent<GameCamera> ().Reset();
			SoundPlayObj.CutinSound ();
			string cutScene = cutSceneByNumber [winPlayerStatus.number];
			// The cutscene picked by the winner's number is hidden together with the enemy one;
			// since every number maps to PlayerCutscene, the WIN branch then re-enables that same
			// child.
			gameObject.transform.FindChild (cutScene).gameObject.SetActive(false);
			gameObject.transform.FindChild (ENEMY_CUT_SCENE).gameObject.SetActive(false);
			// Muttan is the fallback character; only the WIN case replaces it, and any other name
			// returns with both cutscenes hidden.
			Config.Character playerId = Config.Character.Muttan;
			switch(name) {
			// プレイヤー勝利の場合
			case Play.WIN:
				gameObject.transform.FindChild (PLAYER_CUT_SCENE).gameObject.SetActive(true);
				CanvasObj = gameObject.transform.FindChild (PLAYER_CUT_SCENE).gameObject;

				// ネームプレートの値を変更

				var CharacterImage = CanvasObj.transform.FindChild ("CharacterImage").gameObject;
				var Avatar = CharacterImage.transform.FindChild ("Avatar").gameObject;

				CanvasObj.transform.FindChild ("Skill").GetComponent<UI.Text> ().text = winPlayerStatus.skill;
				playerId = (Config.Character)winPlayerStatus.characterId;
				CharacterImage.GetComponent<UI.Image> ().sprite = AvatarState.FindCharacterImageSprite (winPlayerStatus.characterId, winPlayerStatus.color, 6);
				if (winPlayerStatus.avator == 0) {
					Avatar.GetComponent<UI.Image> ().enabled = false;
				} else {
					Avatar.GetComponent<UI.Image> ().enabled = true;
					Avatar.GetComponent<UI.Image> ().sprite = AvatarState.FindAvatarSprite<AvatarState.Param> (playerId, (AvatarState.Param)winPlayerStatus.avator, 5);
				}

				SoundPlayObj.characterVoiceSound (getPlayerVoice (playerId));
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Picks a voice index from the characterId stored by the single-player PlayCutIn: 2 for
		/// SmallWonder, BallinFuzz and WildThunder, 3 for Kuma, CrazyFoot and BlackMask, 4 for
		/// SilverTurtle, 5 for either Owl, 6 for BuBu, otherwise 1.
		/// </summary>
		private int getCharacterVoice() {
			switch(characterId) {
			//小さいキャラの場合
			case Config.Character.SmallWonder:
			case Config.Character.BallinFuzz:
			case Config.Character.WildThunder:
				return 2;
			case Config.Character.Kuma:
			case Config.Character.CrazyFoot:
			case Config.Character.BlackMask:
				return 3;
			case Config.Character.SilverTurtle:
				return 4;
			case Config.Character.Owl1:
			case Config.Character.Owl2:
				return 5;
			case Config.Character.BuBu:
				return 6;	
			default:
				return 1;
			}
		}

		/// <summary>
		/// Only BuBu differs here, with voice 6; Muttan and every other character get 1.
		/// </summary>
		private int getPlayerVoice(Config.Character chara) {
			switch (chara) {
			case Config.Character.Muttan:
				return 1;
			case Config.Character.BuBu:
				return 6;
			default:
				return 1;
			}
		}

		public Wrestler getWrestler() {
			return Wrestler;
		}

		public GameObject getCanvas() {
			return CanvasObj;
		}
	}
}
