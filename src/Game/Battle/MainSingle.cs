/*
 * Builds and runs a single-player battle. InitializeGame resets the timer, then creates the rope,
 * the player, the enemies and the crowd in that order. Enemies come from the selected stage's four
 * character ID slots. Each non-zero ID is built by CharacterFactory, placed by slot, spawned from
 * a prefab chosen by character, registered with State, given a component type named from
 * CLASS_NAME and the ID, and run through its intro motions. StartBattle nudges the player's
 * rigidbody and marks State as in battle; Update runs the base update only in single-play mode.
 */
using UnityEngine;
using Game.SaveData;
using Game.Battle.Shared;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Skills.Action;

namespace Game.Battle
{
	/**
	 * バトル全体のコントローラ
	 * 各オブジェクトの初期化とかゲームの勝利敗北判定とかする
	 */
	public class MainSingle : Main
	{
		/// <summary>
		/// Prefabs chosen by body type in InitializeEnemy; hamster and owl types spawn at height
		/// 1.3, bear and turtle types at 1.8.
		/// </summary>
		[SerializeField] private GameObject EnemyHamsterPrefab;
		[SerializeField] private GameObject EnemyBearPrefab;
		[SerializeField] private GameObject EnemyTurtlePrefab;
		[SerializeField] private GameObject EnemyOwlPrefab;

		public MainSingle () : base () { }

		/**
		 * フレーム遅延
		 */
		override public void Update()
		{
			if(GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {
				base.Update();
			}
		}

		/**
		 * ゲームの初期化
		 * (対戦相手ごとに勝敗ロジックなどが変わる場合はオーバーライドして使ってね)
		 */
		override public void InitializeGame()
		{
			// timer ここから追加
			State.Instance.ResetTimer();
			// timer ここまで追加
			InitializeRope ();
			InitializePlayer();
			InitializeEnemies();
			InitializeCrowd ();
		}

		/**
		 * バトル開始
		 */
		public override void StartBattle ()
		{
			// Gives the player a small push along negative x as the battle starts.
			Player.GetComponent<Rigidbody> ().velocity = new Vector3 (-0.01f, 0f, 0f);

			State.Instance.StartBattle ();
		}

		/**
		 * エネミー生成
		 */
		public void InitializeEnemies()
		{
			string stageID = GlobalState.Instance.SelectedStageID;
			Config.StageConfig stage = Config.Instance.StageAt(stageID);

			// Clears State's enemy registry and counter first, so spawned enemies are named from
			// Enemy1 again.
			State.Instance.InitEnemies();

			// Quantity is always 4 here, so every slot uses the four-corner layout even when some
			// slots are empty. The layouts for one to three enemies are not reached from this
			// loop.
			for (int i = 0; i < 4; i++) {	
				InitializeEnemy (stage, i, 4);
			}
		}

		/**
		 * 各エネミー生成
		 */
		protected void InitializeEnemy(Config.StageConfig stage, int number, int quantity)
		{
			Game.Config.Character id;
			switch (number) {
			case 0:
				id = stage.EnemyCharacterID_0;
				break;
			case 1:
				id = stage.EnemyCharacterID_1;
				break;
			case 2:
				id = stage.EnemyCharacterID_2;
				break;
			case 3:
				id = stage.EnemyCharacterID_3;
				break;
			default:
				throw new System.IndexOutOfRangeException ("Enemy not found");
			}

			// A zero ID marks an empty slot; nothing is spawned and the other slots keep their own
			// positions.
			if (id == 0) {
				return;
			}

			Wrestlers.Characters.Character enemyCharacter = Wrestlers.Characters.CharacterFactory.Create(id);

			// 生成座標
			Vector3 p = new Vector3 (0, 0, 0);
			// Positions depend on slot and quantity. With quantity 4, slot 0 is (2, 1.75) on x/z
			// and slot 3 is (-2, -1.75); with quantity 3, slot 0 is (1, 0). A slot number outside
			// the layout for its quantity stays at the origin.
			if (quantity == 1) {
				p.x = 1.75f;
			} else if (quantity == 2) {
				if (number == 0) {
					p.x = 2.0f;
					p.z = 1.25f;
				} else if (number == 1) {
					p.x = 2.0f;
					p.z = -1.25f;
				}
			} else if (quantity == 3) {
				if (number == 0) {
					p.x = 1.0f;
				} else if (number == 1) {
					p.x = 1.75f;
					p.z = 1.75f;
				} else if (number == 2) {
					p.x = 1.75f;
					p.z = -1.75f;
				}
			} else if (quantity == 4) {
				if (number == 0) {
					p.x = 2.0f;
					p.z = 1.75f;
				} else if (number == 1) {
					p.x = 2.0f;
					p.z = -1.75f;
				} else if (number == 2) {
					p.x = -2.0f;
					p.z = 1.75f;
				} else if (number == 3) {
					p.x = -2.0f;
					p.z = -1.75f;
				}
			}

			// タイプ毎に座標の高さを設定して、そこに生成

			GameObject enemyObject;
			// A character with no case here returns after the factory has created it, so no object
			// is spawned for it.
			switch (enemyCharacter.Id) {
				case (Config.Character.Muttan):
				case (Config.Character.SmallWonder):
				case (Config.Character.BallinFuzz):
				case (Config.Character.WildThunder):
					p.y = 1.3f;
					enemyObject = InstantiateEnemy (EnemyHamsterPrefab, p);
					break;
				case (Config.Character.Kuma):
				case(Config.Character.CrazyFoot):
				case (Config.Character.BlackMask):
					p.y = 1.8f;
					enemyObject = InstantiateEnemy (EnemyBearPrefab, p);
					break;
				case (Config.Character.SilverTurtle):
					p.y = 1.8f;
					enemyObject = InstantiateEnemy (EnemyTurtlePrefab, p);
					break;
				case (Config.Character.Owl1):
				case (Config.Character.Owl2):
					p.y = 1.3f;
					enemyObject = InstantiateEnemy (EnemyOwlPrefab, p);

					//Auto Feather Attack Set
					GameObject owlSkill = GameObject.Instantiate (Resources.Load ("Objects/OwlSkill")) as GameObject;
					owlSkill.name = "OwlSkill";
					owlSkill.transform.FindChild ("Target").gameObject.AddComponent<Feather> ().settingEnemy(enemyObject.GetComponent<Enemy>());
					owlSkill.SetActive (false);
					owlSkill.transform.SetParent (GameObject.Find ("Battle").transform);


					break;
				default:
					return;
			}

			// The added component type is looked up by name: CLASS_NAME followed by the enum name
			// of the ID, such as CLASS_NAME + "Kuma".
			enemyObject.AddComponent (System.Type.GetType(CLASS_NAME + enemyCharacter.Id));
			enemyObject.GetComponent<Enemy> ().InitializeWithCharacter (enemyCharacter);

			// Intro motions act on Player, so InitializeGame must call InitializePlayer before
			// InitializeEnemies.
			enemyObject = initEnemyMotion(enemyObject);

		}

		/**
		 * プレイヤー生成
		 */
		protected override void InitializePlayer ()
		{
			// Only Muttan and BuBu can be the player here; any other saved ID throws. Both
			// branches take the same steps with their own prefab and spawn height (1.4 or 1.6, at
			// x -1.75). Each names the object Player, parents it under Battle, adds the face
			// component by type name and inits it with the saved color and equipment, adds control
			// components, then sets and initializes Player.
			switch((Config.Character)Progress.SelectedCharacterID){
			case Config.Character.Muttan:
				GameObject playerMuttan = GameObject.Instantiate(Resources.Load("PlayerPrefab")) as GameObject;
				playerMuttan.name = "Player";
				playerMuttan.transform.SetParent (GameObject.Find ("Battle").transform);
				playerMuttan.transform.position = new Vector3 (-1.75f, 1.4f, 0f);

				Wrestlers.Characters.Muttan muttanChara = Wrestlers.Characters.CharacterFactory.Create (Config.Character.Muttan) as Wrestlers.Characters.Muttan;
				Game.BattleAnime.Face.Characters.Muttan avatar = playerMuttan.AddComponent (System.Type.GetType (CLASS_NAME + muttanChara.Id)) as Game.BattleAnime.Face.Characters.Muttan;
				avatar.Init ((int)Progress.SelectedPlayerColor,Progress.SelectedEquipAvatar);

				// 据え置きプレイヤーの制御
				playerMuttan.AddComponent<Game.Battle.Wrestlers.Motion.Players.PlayerAction>();
				// ビルダーからのアバター制御
				playerMuttan.AddComponent<Game.Battle.Avatar.Main>();

				// プレイヤーの初期化とPlayerのセット
				Player = playerMuttan.GetComponent<Player>();
				Player.InitializeWithCharacter (muttanChara);
				break;

			case Config.Character.BuBu:

				GameObject playerBubu = GameObject.Instantiate(Resources.Load("BuBuPrefab")) as GameObject;
				playerBubu.name = "Player";
				playerBubu.transform.SetParent (GameObject.Find ("Battle").transform);
				playerBubu.transform.position = new Vector3 (-1.75f, 1.6f, 0f);

				Wrestlers.Characters.BuBu bubuChara = Wrestlers.Characters.CharacterFactory.Create (Config.Character.BuBu) as Wrestlers.Characters.BuBu;
				Game.BattleAnime.Face.Characters.BuBu bubu = playerBubu.AddComponent (System.Type.GetType (CLASS_NAME + bubuChara.Id)) as Game.BattleAnime.Face.Characters.BuBu;
				bubu.Init ((int)Progress.SelectedPlayerColor,Progress.SelectedEquipAvatar);

				// 据え置きプレイヤーの制御
				playerBubu.AddComponent<Game.Battle.Wrestlers.Motion.Players.PlayerAction>();
				// ビルダーからのアバター制御
				playerBubu.AddComponent<Game.Battle.Avatar.Main>();

				// プレイヤーの初期化とPlayerのセット
				Player = playerBubu.GetComponent<Player>();
				Player.InitializeWithCharacter (bubuChara);
				break;

			default:
				throw new System.Exception ("Character");
			}
		}

		/**
		 * エネミー生成
		 */
		protected GameObject InstantiateEnemy(GameObject prefab, Vector3 position)
		{
			// マットの子オブジェクトとして生成
			GameObject enemyObject = GameObject.Instantiate (prefab) as GameObject;
			enemyObject.transform.SetParent (GameObject.Find ("Battle").transform);
			enemyObject.transform.position = position;

			// SpawnEnemy renames the object to Enemy plus a counter and registers it under that
			// name, which DownEnemy later removes.
			State.Instance.SpawnEnemy (enemyObject);

			return enemyObject;
		}

		//寸劇
		protected GameObject initEnemyMotion(GameObject enemyObject){
			// Plays every ActionData value in enum declaration order with the enemy and the player
			// as targets, then leaves the character's adStatus at None.
			Game.Battle.Wrestlers.Motion.Enemys.EnemyAction action = enemyObject.AddComponent<Game.Battle.Wrestlers.Motion.Enemys.EnemyAction> ();

			Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData[] datas = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData.GetValues (typeof(Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData)) as Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData[];
			GameObject[] gObjs = new GameObject[]{enemyObject,Player.gameObject};

			foreach (Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData actionData in datas) {
				action.play(actionData,gObjs);
			}

			enemyObject.GetComponent<Enemy> ().Character.adStatus = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData.None;
			return enemyObject;
		}

	}
}
