/*
 * Holds game-wide state as a MonoBehaviour singleton: the camera view GameCamera switches, the
 * display language, the play mode, the selected stage and enums shared across the game. Awake
 * registers the first instance, sets defaults, builds the language object with its Avatar name
 * tables, and attaches the back-key DiaLog. Instance stays null until some GlobalState has run
 * Awake.
 */
using UnityEngine;
using Game.Language;
using Game;
using Game.SaveData;

namespace Game
{
	public class GlobalState : MonoBehaviour
	{
		private static GlobalState _Instance;
		public CameraPosition viewCameraPosition = CameraPosition.Default;
		public PageStatus viewPageStatus = PageStatus.PlayerSelect;
		public LanguageStatus viewLanguageStatus;
		public bool isQuit;
		public static int MaxFundage = 99999;
		public const int SINGLE_PLAY = 1;
		public const int MULTI_PLAY = 2;
		public const int ENDLESS_PLAY = 3;

		/*
		 * 
		 * Setter/Getters
		 * 
		 */
		public static GlobalState Instance {
			get {
				return _Instance;
			}
		}
		public static GameObject LanguageObject {
			get;
			private set;
		}
		public int PlayMode{
			get;
			set;
		}
		public string SelectedStageID{
			get;
			set;
		}
		public PlayerColor ReservedPlayerColor {
			get;
			set;
		}
		public int BattleGetCoin {
			get;
			set;
		}

		public string GetItemName(ItemID itemID){
			switch (itemID) {
				case ItemID.SpeedUp:        return "SpeedUp";
				case ItemID.Heart:          return "Heart";
				case ItemID.SunflowerSeed:  return "SunflowerSeed";
				case ItemID.Coin:           return "Coin";
				// Length, None and any unlisted value fall back to "SpeedUp".
				default: return "SpeedUp";
			}
		}
		
		void Awake() {
			// Later instances do not replace Instance, but they still run the rest of Awake,
			// including replacing the static LanguageObject.
			if (_Instance == null) {
				_Instance = this;
			}
			PlayMode = SINGLE_PLAY;
			SelectedStageID = "1";
			_setLanguage ();
			gameObject.AddComponent<DiaLog> ();
			Progress.DownLoadAppDate = System.DateTime.Now;
		}

		void _setLanguage(){
			// Only a Japanese system language selects Japanese; every other language gets English.
			if (Application.systemLanguage == SystemLanguage.Japanese) {
				viewLanguageStatus = LanguageStatus.Japanese;
			} else {
				viewLanguageStatus = LanguageStatus.English;
			}
			LanguageObject = new GameObject();
			LanguageObject.name = "LanguageObject";
			LanguageObject.transform.SetParent(this.gameObject.transform);
			// Avatar fills its name tables in its own Awake, which runs as it is added here.
			LanguageObject.AddComponent<Game.Language.Avatar>();
		}
		/// <summary>
		/// Needs an object named "Main Camera" with an AudioSource; DiaLog pauses it for the quit
		/// dialog and resumes it on No.
		/// </summary>
		public void SoundPlay(bool play){
			GameObject MainCamera = GameObject.Find ("Main Camera");
			if(play){
			MainCamera.GetComponent<AudioSource> ().Play ();
			} else {
				MainCamera.GetComponent<AudioSource> ().Pause ();
			}
		}
		/*
		 * 
		 * Enums
		 * 
		 */
		public enum CameraPosition
		{
			Default,
			NorthEast,
			NorthCentral,
			NorthWest,
			SouthEast,
			SouthCentral,
			SouthWest,
			OnTheRing,
			Ceiling,
			Right
		};

		public enum ItemID{
			/// <summary>
			/// Coin is implicitly 3 and None is 5, after Length.
			/// </summary>
			SpeedUp = 0, SunflowerSeed = 1, Heart = 2, Coin, Length = 4, None
		}

		public enum LanguageStatus
		{
			English,Japanese
		}

		public enum MotionParam{
			normal = 1,
			damage,
			win,
			lose,
			charge,
			attack
		}

		public enum PageStatus
		{
			PlayerSelect,Battle
		}
		public enum PlayerColor
		{
			Red=1, Black, Pink, Yellow, Green, Blue
		}
		
		public enum PlayerWinTournament
		{
			Bronze = 1,Silver,Gold,Platinum
		}
	}
}
