/*
 * Keeps the four-slot multiplayer match state over Photon. Each slot has a main Status, a
 * sub-character Status and a Result, and the master client fills the slots as clients send their
 * profiles through SendMyStatusToHost. GameStart marks empty slots down and broadcasts the battle
 * setup. As players go down, SetDownPlayer ranks them; when one remains it picks the winner, asks
 * the winner's client for its coin count and broadcasts GameEndRPC. Every client then polls until
 * the winner, the loser and the coins are all present before running GameEnd, while
 * OnPhotonSerializeView streams those numbers and all three arrays in a fixed order.
 */
using UnityEngine;
using System.Linq;

namespace Game.MultiPlayer
{
	/// <summary>
	/// RPCs and stream sync go through photonView, so the object needs a PhotonView.
	/// </summary>
	public class MasterSync : Photon.MonoBehaviour
	{
		/// <summary>
		/// Per-slot HP snapshot taken by SetTimeUpPlayersHp, read only when isTimeUp is set.
		/// </summary>
		private int[] timeUpPlayersHp;
		/// <summary>
		/// Set at time-up and cleared by the final SetDownPlayer once the snapshot has been copied
		/// into the results.
		/// </summary>
		private bool isTimeUp;

		/// <summary>
		/// -1 means undecided; isCompletedSynchronism waits until both numbers are assigned, either
		/// locally or through the stream.
		/// </summary>
		private int winPlayerNumber = -1;
		private int losePlayerNumber = -1;

		/// <summary>
		/// Slot-indexed arrays: index i is the player number, the same i is used across all three
		/// arrays and in the scene name BattleObject/Battle/Player{i}.
		/// </summary>
		private Status[] statusArray;
		private Status[] subCharacterArray;
		private Result[] resultArray;

        void Awake()
        {
            // The parent must carry NetworkManager, since several methods reach it through
            // transform.parent.
            this.transform.SetParent(GameObject.Find("NetworkManager").gameObject.transform);
            this.name = "MasterSync";
			Init();
        }

		public void Init()
		{
			// All three sizes are four and must agree: GameStartCheck and NetworkDebug hard-code
			// four slots and the serializer walks every element.
			statusArray = new Status[4];
			subCharacterArray = new Status[4];
			timeUpPlayersHp = new int[4];
			for (int playerNum = 0; playerNum < statusArray.Length; playerNum++)
			{
				statusArray[playerNum] = new Status();
				subCharacterArray[playerNum] = new Status();
			}
			resultArray = new Result[4];
			// Bounded by statusArray's length, which equals resultArray's only while both are
			// four.
			for (int resultNum = 0; resultNum < statusArray.Length; resultNum++)
			{
				resultArray[resultNum] = new Result(); 
			}
			for (int hpNum = 0; hpNum < timeUpPlayersHp.Length; hpNum++)
			{
				timeUpPlayersHp[hpNum] = 0;
			}

			// Back to undecided, so a new match cannot pass isCompletedSynchronism with the old
			// numbers.
			winPlayerNumber = -1;
			losePlayerNumber = -1;
		}

		/// <summary>
		/// プレイヤーの情報取得関数
		/// </summary>
		/// <param name="playerNumber">number=ID欲しい情報</param>
		public Status GetStatus(int playerNumber)
		{
			// Out-of-range numbers, including -1 from GetPlayerNumber or an unset win/lose number,
			// give a fresh Status instead of throwing.
			if(statusArray == null)
			{
				if(Debug.isDebugBuild)
					Debug.Log("GetStatus statusArray == null");
				return new Status();
			}
			try
			{
				return statusArray[playerNumber];
			}
			catch (System.IndexOutOfRangeException e)
			{
				if(Debug.isDebugBuild)
				{
					Debug.Log("MasterSync Reset " + e.Message);
					Debug.Log("GetStatus error plyaerNumber:" + playerNumber + " statusArray" + statusArray.Length);
				}
				return new Status();
			}
		}

		/// <summary>
		/// Uses each player's position in PhotonNetwork.playerList as both the HP slot and the
		/// Player{index} object name, so that order must match the slots.
		/// </summary>
		public void SetTimeUpPlayersHp()
		{
			isTimeUp = true;
			var _PhotonPlayerAndIndex = PhotonNetwork.playerList.Select((value, index) => new { value, index });
			foreach( var item in _PhotonPlayerAndIndex)
			{
				timeUpPlayersHp[ item.index ] = SingletonMonoBehaviour<Game.Battle.BattleObject>.Instance.transform.FindChild("Battle/Player" + item.index.ToString()).GetComponent<Game.Battle.Wrestlers.PlayerMulti>().GetHp();
			}
		}

		/// <summary>
		/// Unlike GetStatus there is no fallback here; playerNumber must be 0 to 3.
		/// </summary>
		public Status GetSubCharacterStatus(int playerNumber)
		{
			return subCharacterArray[playerNumber];
		}

		public Result GetResult(int playerNumber)
		{
			return resultArray[playerNumber];
		}

        public void SendMyStatusToHost()
        {
			// Goes only to the master client, which stores it in the first free slot; the main and
			// sub entries share the name and skill.
			photonView.RPC("SendMyStatusToHostRPC", PhotonTargets.MasterClient,
					PhotonNetwork.player.ID, 
					(int)Game.SaveData.Progress.SelectedPlayerColor, 
					Game.SaveData.Progress.PlayerName, 
					Game.SaveData.Progress.SkillName, 
					Game.SaveData.Progress.SelectedEquipAvatar, 
					Game.SaveData.Progress.SelectedCharacterID,
					(int)Game.SaveData.Progress.SelectedSubPlayerColor,
					Game.SaveData.Progress.SelectedSubEquipAvatar,
					Game.SaveData.Progress.SelectedSubCharacterID);
        }

		public void Reset(int ID)
		{
			// An unknown ID gives -1, which throws inside the try and is only logged, so the call
			// does nothing.
			int playerNumber = GetPlayerNumber(ID);
			try
			{
				statusArray[playerNumber].ReSet();
			}
			catch (System.IndexOutOfRangeException e)
			{
				if(Debug.isDebugBuild)
					Debug.Log("MasterSync Reset " + e.Message);
			}
		}


		/// <summary>
		/// IDの配列
		/// </summary>
		public int[] GetPlayerIdList
		{
			get
			{
				// The initial values are all overwritten by the loop; the result is one ID per
				// slot in slot order.
				int[] result = new int[4] { Status.NOT_JOIN, Status.NOT_JOIN, Status.NOT_JOIN, Status.NOT_JOIN };
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = statusArray[i].ID;
				}
				return result;
			}
		}

		/// <summary>
		/// プレイヤーの総数
		/// </summary>
		public int GetPlayerCount
		{
			get
			{
				int cnt = 0;
                foreach(var i in statusArray){
                    // Counts joined slots regardless of whether they are down.
                    if(i.ID != Status.NOT_JOIN)
                        cnt ++;
                }
				return cnt;
			}
		}

        public int GetPlayerNumber(int ID)
        {
            // The first matching slot wins; -1 when the ID is in no slot.
            for (int i = 0; i < statusArray.Length; i++)
            {
                if (statusArray[i].ID == ID)
                    return i;
            }
            return -1;
        }
        
		/// <summary>
		/// 対戦が始まる時に呼ばれる
		/// </summary>
		public void GameStart()
		{
            //マスタークライアント以外は何もしない
            if (!PhotonNetwork.isMasterClient)
                return;

            //参加していない枠はダウン扱いにする
            for (int i = 0; i < statusArray.Length; i++)
            {
                // CountLivePlayer counts every slot not down, so marking empty slots down leaves
                // only joined players; with two joined it gives 4 - 2 = 2.
                if (statusArray[i].ID == Status.NOT_JOIN)
                    statusArray[i].isDown = true;
            }
            // A lone player does not start the match and no RPC is sent.
            if (CountLivePlayer() == 1)
            {
                Debug.Log("対戦を一人で行っている。");
                return;
            }
            photonView.RPC("GameStartRPC", PhotonTargets.All);
		}

		public void Shout()
		{
			// Slot number plus one names the MPHostCanvas child that ShoutRPC shakes, so slot 0
			// shakes child 1.
			photonView.RPC("ShoutRPC", PhotonTargets.All, GetPlayerNumber(PhotonNetwork.player.ID) + 1);		
		}

        public int GetWinner()
        {
            // Only with exactly one live slot is a winner returned: the lowest index not down.
            if (CountLivePlayer() == 1)
            {
                for (int i = 0; i < statusArray.Length; i++)
                {
                    if (statusArray[i].isDown == false)
                        return i;
                }
            }
            Debug.Log("SearchWinner ERROR");
            return -1;
        }

        public int CountLivePlayer()
        {
            // Relies on empty slots already being marked down by GameStart or DisconnectPlayer;
            // otherwise they count as alive.
            int DownerPlayerCount = 0;
            foreach(var player in statusArray)
            {
                if (player.isDown == true)
                    DownerPlayerCount++;
            }
            return statusArray.Length - DownerPlayerCount;
        }

        public bool GameStartCheck()
        {
            // GameObject.Find returns only active objects, so this stays false until GameStartRPC
            // activates Battle.
            if (GameObject.Find("BattleObject/Battle") == null)
            {
                return false;//ゲームスタート待ち
            }
            else
            {
                // Waits until each joined slot i has its Player{i} child; empty slots are skipped.
                Transform battle = SingletonMonoBehaviour<Game.Battle.BattleObject>.Instance.transform.FindChild("Battle");
                //全てのプレイヤーがインスタンス化出来たら開始
                if ((statusArray[0].ID != Status.NOT_JOIN && battle.FindChild("Player0") == null) ||
                    (statusArray[1].ID != Status.NOT_JOIN && battle.FindChild("Player1") == null) ||
                    (statusArray[2].ID != Status.NOT_JOIN && battle.FindChild("Player2") == null) ||
                    (statusArray[3].ID != Status.NOT_JOIN && battle.FindChild("Player3") == null))
                {
                    return false;//まだ待つ
                }
                // The state changes to game start in the same call that first returns true.
                transform.parent.GetComponent<Game.MultiPlayer.NetworkManager>().ChangeStateToGameStart();
                return true;
            }
        }

        public bool DisconnectPlayer(int ID)
        {
            // Only the master edits slots here; other clients get them through the stream.
            if (!PhotonNetwork.isMasterClient)
                return false;

            for (int i = 0; i < statusArray.Length; i++)
            {
                if (statusArray[i].ID == ID)
                {
                    Debug.Log("DisconnectPlayer: " + i + " ID: " + ID);
                    // Freeing the slot lets a later SendMyStatusToHostRPC reuse it, and marking it
                    // down removes it from CountLivePlayer.
                    statusArray[i].ID = Status.NOT_JOIN;
                    statusArray[i].isDown = true;
                    return true;
                }
            }
            return false;
        }

        #region RPC

        /// <summary>
        /// Runs on every client, including the master, to switch from the lobby UI to the battle.
        /// </summary>
        [RPC]
        private void GameStartRPC()
        {
            SingletonMonoBehaviour<Game.UI.UIObject>.Instance.MoveToBattle();
            transform.parent.GetComponent<Game.MultiPlayer.NetworkManager>().ChangeStateToGameReady();
            GameObject uiObject = GameObject.Find("UIObject").gameObject;

            uiObject.transform.FindChild("PlayerSelectCanvas").gameObject.SetActive(false);//PlayerSelectCanvasを非表示にする
            uiObject.transform.FindChild("MPHostCanvas").gameObject.SetActive(false);//MPHostCanvasを非表示にする

            GameObject mainCamera = GameObject.Find("Main Camera");
            AudioSource audio = mainCamera.GetComponent<AudioSource>();
            // Stop then Play restarts playback with the newly assigned clip.
            audio.clip = (AudioClip)Resources.Load("Sound/bgm/animal_battleBGM");
            audio.Stop();
            audio.Play();

            // Activating Battle is also what GameStartCheck waits for before it can return true.
            GameObject.Find("BattleObject").transform.FindChild("Battle").gameObject.SetActive(true);  // プレイヤー　インスタンス生成フラグON
            //開始アニメーション生成
            GameObject animationObject = (GameObject)Instantiate(Resources.Load("Animation"));
            animationObject.transform.parent = GameObject.Find("BattleObject").transform;
            animationObject.name = "Animation";

            Game.Battle.State.Instance.IsInMultiBattle = true;

            //player名表示
            uiObject.transform.FindChild("MPVSCanvas").gameObject.SetActive(true);
            // Shows the opponents' names on the VS canvas.
            uiObject.transform.FindChild("MPVSCanvas").gameObject.GetComponent<Game.UI.Battle.VSNameMulti>().Show();    // 対戦相手名前表示
        }
		[RPC]
		private void ShoutRPC(int playerNumber)
		{
            string path = string.Format("UIObject/MPHostCanvas/{0}/Character", playerNumber.ToString());
			if(GameObject.Find(path))
			{
				// Shakes the shouting player's character image for half a second when it exists;
				// the cheer sound plays either way.
				iTween.ShakePosition(GameObject.Find(path).gameObject, iTween.Hash("x", 10, "y",10 ,"time", 0.5f));
			}
			GameObject.Find("UIObject").gameObject.GetComponent<Game.UI.Sound.Play>().cheersSpecialSound(1);
		}

		/// <summary>
		/// Runs on the master. The free slot's index becomes the player's number; if all four slots
		/// are taken the data is dropped but the canvas is still refreshed.
		/// </summary>
		[RPC]
		private void SendMyStatusToHostRPC(int ID, int color,string name, string skill, int equipAvator, int characterId,int colorSub,int equipAvatorSub, int characterIdSub)
		{
			for (int index = 0; index < statusArray.Length; index++)
			{
				if (statusArray[index].ID == Status.NOT_JOIN )
				{
					statusArray[index].Set(ID, index, color, name, skill, equipAvator, characterId);
					subCharacterArray[index].Set(ID, index, colorSub, name, skill, equipAvatorSub, characterIdSub);
					break;
				}
			}

			NetworkManager.InitMPHostCanvas();
        }

		/// <summary>
		/// Records a downed player's result and, when one player remains, settles the winner and
		/// starts the game end.
		/// </summary>
		public void SetDownPlayer(Game.Battle.Wrestlers.PlayerMulti player)
		{
			// Once a winner is decided, later downs change nothing.
			if (CountLivePlayer() <= 1){
				Debug.Log("すでに勝敗が決定している");
				return;
			}
			// Rank is the live count before this player is marked down: with four alive the first
			// to fall gets 4, then 3, then 2, and the winner gets 1 because the count is then 1.
			resultArray[player.status.number].Set(
				Config.Instance.Game.MPTimer - Game.Battle.State.Instance.Timer, CountLivePlayer(),player.GetHp());
			statusArray[player.status.number].isDown = true;
			

			if (CountLivePlayer() != 1){
				Debug.Log("１位が決まっていないのでゲームを継続");
				return;
			}

			winPlayerNumber = GetWinner();
			GameObject[] playerObjects = GameObject.FindGameObjectsWithTag("PlayerTag");
			Game.Battle.Wrestlers.PlayerMulti[] playerList = new Game.Battle.Wrestlers.PlayerMulti[playerObjects.Length];

			var _GameObjectAndIndex = playerObjects.Select((value, index) => new { value, index });
			foreach( var item in _GameObjectAndIndex )
			{
				playerList[ item.index ] = item.value.GetComponent<Game.Battle.Wrestlers.PlayerMulti>();
			}

			var winPlayers = playerList.Where(name => name.status.number == winPlayerNumber).ToArray();
			// Requires a PlayerTag object whose status.number equals the winner.
			Game.Battle.Wrestlers.PlayerMulti winPlayer = winPlayers[0];

			resultArray[winPlayerNumber].Set(
				Config.Instance.Game.MPTimer - Game.Battle.State.Instance.Timer,
				CountLivePlayer(),
				winPlayer.GetHp());

			// At time-up the HP snapshot replaces finalHp in all four results, including the two
			// just set.
			if (isTimeUp)
			{
				isTimeUp = false;

				for (int hpNumber = 0; hpNumber < timeUpPlayersHp.Length; hpNumber++)
				{
					resultArray[hpNumber].SetHp(timeUpPlayersHp[hpNumber]);
				}
			}
			// The last player to fall is recorded as loser; both numbers reach the other clients
			// through OnPhotonSerializeView.
			photonView.RPC("GetWrestleCoinRPC", PhotonTargets.All, winPlayerNumber);
			losePlayerNumber = player.status.number;
			photonView.RPC("GameEndRPC", PhotonTargets.All);
        }

		[RPC]
		private void GetWrestleCoinRPC(int winPlayerNumber)
		{
			// Ignores slot numbers outside the array, such as -1 from GetWinner.
			if (winPlayerNumber < 0 || winPlayerNumber >= statusArray.Length)
				return;
			// Only the client owning the winning slot answers, sending its own coin total to the
			// master.
			if (statusArray[winPlayerNumber].ID == PhotonNetwork.player.ID){
				photonView.RPC("SendGetCoin", PhotonTargets.MasterClient, winPlayerNumber, GlobalState.Instance.BattleGetCoin);
				
			}
		}

		[RPC]
		public void SendGetCoin(int number, int getCoin)
		{
			Debug.Log("SendGetCoin" + number + " " + getCoin);
			if (number < 0 || number >= resultArray.Length)
				return;
			// This coin value is what isCompletedSynchronism waits for in each joined slot.
			resultArray[number].SetCoin(getCoin);
		}


		[RPC]
		public void GameEndRPC()
		{
			WaitGameEnd();
		}

		/// <summary>
		/// Polls every 0.1 seconds through Invoke, with no limit, until isCompletedSynchronism
		/// holds; the method name string must match this method.
		/// </summary>
		public void WaitGameEnd()
		{
			if (isCompletedSynchronism()){
				GameEnd();
				return;
			}
			//コイン獲得まで0.1秒処理を待つ
			Invoke("WaitGameEnd", 0.1f);
		}

		public bool isCompletedSynchronism()
		{
			// Both numbers must be set, whether locally or received through the stream.
			if (winPlayerNumber == -1 || losePlayerNumber == -1){
				return false;
			}

			var playerAndIndex = statusArray.Select((value, index) => new { value, index });

			foreach (var item in playerAndIndex )
			{
				if(item.value.ID == Status.NOT_JOIN){
					continue;
				}

				// Every joined slot, not only the winner's, must have its coin set before the game
				// ends.
				if (resultArray[item.index].getCoin == Result.NOT_COIN_SET){
					return false;
				}
			}

			// Debug dump of all slots just before returning true.
			NetworkDebug.Log();

			return true;
		}

		public void GameEnd()
		{
			// The PlayerMulti whose number matches the winner drives the end: the state change,
			// WinBattle with the winner, loser and winner sub-character, then the result canvas
			// gets both arrays.
			Game.Battle.Wrestlers.PlayerMulti[] players = FindObjectsOfType<Game.Battle.Wrestlers.PlayerMulti>();
			foreach (Game.Battle.Wrestlers.PlayerMulti player in players)
			{
				if (player.status.number == winPlayerNumber)
				{
					transform.parent.GetComponent<Game.MultiPlayer.NetworkManager>().ChangeStateToGameEnd();
					Game.Battle.State.Instance.WinBattle(
						GetStatus(winPlayerNumber),
						GetStatus(losePlayerNumber),
						GetSubCharacterStatus(winPlayerNumber),
						player);
					GameObject.Find("UIObject").transform.FindChild("MPResultCanvas").GetComponent<Game.UI.BattleResult.MPResultCanvas>().SetResultData(statusArray, resultArray);
					return;
				}
			}
			// Reached when no PlayerMulti matches winPlayerNumber, so the end sequence does not
			// run.
			Debug.Log("ERROR ゲーム終了アニメーションが行われない");
			Debug.Log("winPlayerNumber:" + winPlayerNumber +  " and losePlayerNumber:" +  losePlayerNumber);
		}
		/////////////////////アイテム/////////////////////

        public Game.Battle.Wrestlers.Player GetItemPlayer(int playerPhotonViewID)
        {
            // Matches by PhotonView viewID; returns null both when the player is absent and when
            // it is down, so callers treat the two cases alike.
            GameObject[] playerObjects = GameObject.FindGameObjectsWithTag("PlayerTag");
            foreach (GameObject playerObj in playerObjects)
            {
                if (playerObj.GetComponent<PhotonView>().viewID == playerPhotonViewID)
                {
                    Game.Battle.Wrestlers.Player effectPlayer = playerObj.gameObject.GetComponent<Game.Battle.Wrestlers.Player>();
                    if (effectPlayer.IsDown())
                        return null;
                    else
                        return effectPlayer;
                }
            }
            return null;
        }

        [RPC]
        public void GetItemRPC(int globalStateItemID, int playerPhotonViewID, int itempPhotonViewID)
        {
            // Checks the player and the item before broadcasting, so a down player or an item
            // already gone does nothing.
            if (GetItemPlayer(playerPhotonViewID) == null)
            {
                return;
            }

            GameObject[] itemObjects = GameObject.FindGameObjectsWithTag("Item");
            Game.Battle.Item.Effect itemEffect = null;
            foreach (GameObject itemObject in itemObjects)
            {
                if (itemObject.GetComponent<PhotonView>().viewID == itempPhotonViewID)
                {
                    itemEffect = itemObject.transform.FindChild("Effect").GetComponent<Game.Battle.Item.Effect>();
                    break;
                }
            }
            if (itemEffect == null)
            {
                return;
            }

            // Each client then applies the effect to its own copy of the player.
            photonView.RPC("AddEffectToPlayerRPC", PhotonTargets.All, globalStateItemID, playerPhotonViewID, itempPhotonViewID);

        }

        [RPC]
        public void AddEffectToPlayerRPC(int globalStateItemID, int playerPhotonViewID, int itempPhotonViewID)
        {
            // Checked again on each client, since each one resolves the player in its own scene.
            Game.Battle.Wrestlers.Player player = GetItemPlayer(playerPhotonViewID);
            if (player)
            {
                Game.Battle.Item.Effect.SelectItemAndEffectToPlayer((GlobalState.ItemID)globalStateItemID, player);

                GameObject[] itemObjects = GameObject.FindGameObjectsWithTag("Item");
                Game.Battle.Item.Effect itemEffect = null;
                foreach (GameObject itemObject in itemObjects)
                {
                    if (itemObject.GetComponent<PhotonView>().viewID == itempPhotonViewID)
                    {
                        itemEffect = itemObject.transform.FindChild("Effect").GetComponent<Game.Battle.Item.Effect>();
                        break;
                    }
                }
                if (itemEffect == null)
                {
                    return;
                }

                // The collider is disabled first so the item no longer collides while it animates
                // or before it is destroyed.
                itemEffect.transform.gameObject.collider.enabled = false;
                // Coin items keep their object and play the pickup animation; other items have
                // their whole root, the parent of Effect, destroyed.
                if (itemEffect.transform.parent.transform.FindChild("CoinEffects"))
                {
                    itemEffect.transform.parent.transform.FindChild("CoinEffects").gameObject.GetComponent<LannoFen.CoinEffect.Coin>().PlayGetCoinAnimation();
                }
                else
                {
                    Destroy(itemEffect.transform.parent.gameObject);
                }
            }
        }
		#endregion

		/// <summary>
		/// ジャンプ動期用
		/// </summary>
		public void JumpSync()
        {
			// Sends this client's player number from NetworkManager so every client makes that
			// Player{n} jump.
			photonView.RPC("JumpSyncRPC" , PhotonTargets.All , transform.parent.GetComponent<Game.MultiPlayer.NetworkManager>().GetPlayerNum);
        }
		/// <summary>
		/// ジャンプ動期用PRC
		/// </summary>
		/// <param name="playerNum"> プレイヤー番号 </param>
		[RPC]
		private void JumpSyncRPC(int playerNum)
		{
			GameObject.Find("BattleObject/Battle/Player" + playerNum.ToString()).gameObject.GetComponent<Game.Battle.Wrestlers.Player>().Jumping();
		}

		/// <summary>
		/// The read order must equal the write order: winner, loser, four Status, four sub Status,
		/// then four Result.
		/// </summary>
		private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
		{
			if (stream.isWriting)
			{
				stream.SendNext(winPlayerNumber);
				stream.SendNext(losePlayerNumber);			
			}
			else
			{
				winPlayerNumber = (int)stream.ReceiveNext();
				losePlayerNumber = (int)stream.ReceiveNext();
			}

			// Called in both directions, so Status.Serialize itself handles reading or writing.
			foreach (Status status in statusArray)
			{
				status.Serialize(stream);
			}

			foreach (Status subStatus in subCharacterArray)
			{
				subStatus.Serialize(stream);
			}


			foreach (Result result in resultArray)
			{
				result.Serialize(stream);
			}
		}
	}

	public class NetworkDebug
	{
		public static void Log()
		{
			// Only debug builds produce the dump.
			if(!Debug.isDebugBuild)return;
			MasterSync sync = Object.FindObjectOfType<MasterSync>();

			// Four slots, matching MasterSync's arrays; GetStatus falls back on bad numbers but
			// the other two getters do not.
			for (int i = 0; i < 4; i++)
			{
				Status status = sync.GetStatus(i);
				Status subStatus = sync.GetSubCharacterStatus(i);
				Result result = sync.GetResult(i);

				Debug.Log(
					(i + 1) + "人目のプレイヤー\n" +
					"-------------NetworkJoin.Status-------------\n" +
					"status.ID         " + status.ID + "\n" +
					"status.number     " + status.number + "\n" +
					"status.color      " + status.color + "\n" +
					"status.name       " + status.name + "\n" +
					"status.skill      " + status.skill + "\n" +
					"status.avator     " + status.avator + "\n" +
					"status.isDown     " + status.isDown + "\n" +
					"status.characterId" + status.characterId + "\n" +

					"-------------NetworkBattle.SubStatus-------------\"\n" +
					"subStatus.ID         " + subStatus.ID + "\n" +
					"subStatus.number     " + subStatus.number + "\n" +
					"subStatus.color      " + subStatus.color + "\n" +
					"subStatus.name       " + subStatus.name + "\n" +
					"subStatus.skill      " + subStatus.skill + "\n" +
					"subStatus.avator     " + subStatus.avator + "\n" +
					"subStatus.isDown     " + subStatus.isDown + "\n" +
					"subStatus.characterId" + subStatus.characterId + "\n" +

					"-------------NetworkBattle.Status-------------\n" +
					"result.survivingTime" + result.survivingTime + "\n" +
					"result.rank         " + result.rank + "\n" +
					"result.finalHp      " + result.finalHp + "\n" +
					"result.getCoin      " + result.getCoin + "\n" +
					"----------------------------------------------"
					);
			}
		}
	}
}
