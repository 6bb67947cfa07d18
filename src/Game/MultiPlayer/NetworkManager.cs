/*
 * Drives one multiplayer session on Photon. At start it connects to the lobby, then creates or
 * joins a hidden room whose name is a four-digit number. It then spawns or waits for the shared
 * MasterSync object and switches the multiplayer canvases under UIObject as each Photon callback
 * arrives. The state field moves from Init through lobby and room to the game states; once it
 * reaches GameEnd, error popups and battle aborts are suppressed. Only the instance named
 * NetworkManager does any of this; later copies destroy themselves in Awake.
 */
using UnityEngine;

namespace Game.MultiPlayer
{
	public class NetworkManager : MonoBehaviour
	{
		// 大会の参加人数
		const int connectCount = 4;
		// 大会に登録できるルーム番号の最大値
		const int roomCount = 9999;
		// サーバのバージョン
		const string appVersion = "v1.1";

		/// <summary>
		/// Room number, also used as the room name when formatted with D4. CreateServer picks it at
		/// random, ConnectToServer uses whatever a caller stored here, and OnJoinedRoom overwrites
		/// it from the joined room's name.
		/// </summary>
		public int roomNum;

		private GameObject uiObject;
		private MasterSync masterSync;

		// ネットワークマネージャ状態遷移
		public enum State
		{
			/// <summary>
			/// Of these states, only GameEnd changes behaviour in this class: it makes
			/// ErrorNotification and CheckBattleThenDisconnected return early. None and Error are
			/// never assigned here.
			/// </summary>
			Init,
			ConnectToLobby,
			ConnectToRoom,
			GameReady,
			GameStart,
			GameEnd,
			None,
			Error
		};

		// 今の状態を示す変数
		private State state;
    
		// ロビーへ接続
		void ConnectToLobby()
		{
			// 接続済みなら処理しない
			if (PhotonNetwork.connected)
			{
				return;
			}

			// ロビーに接続
			try
			{
				// Photon matches only clients that connected with the same appVersion string, so
				// changing the constant separates builds. The lobby join follows at once, and its
				// completion arrives through OnJoinedLobby.
				PhotonNetwork.ConnectUsingSettings (appVersion);
				PhotonNetwork.JoinLobby();
			}
			catch(System.Exception e)
			{
				Debug.Log (e);
			}
		}

		// サーバを生成
		public void CreateServer()
		{
			// ルームオプション
			RoomOptions roomOption = new RoomOptions ();
			// NG
			roomOption.isVisible = false;
			// OK
			roomOption.isOpen = true;
			// 大会の参加人数
			roomOption.maxPlayers = connectCount ;
			// ルームに割り当てる番号
			roomNum = UnityEngine.Random.Range (0, roomCount);
			// ルームを作る
			if (PhotonNetwork.connected) {
				// Random.Range with ints excludes the maximum, so numbers run from 0 to 9998, and
				// D4 pads them to four digits, e.g. 42 becomes "0042". The room is hidden from the
				// lobby list, so others can join only by entering this number. When not connected,
				// roomNum still changes but no room is created.
				PhotonNetwork.CreateRoom (roomNum.ToString ("D4"), roomOption, null);
			}
		}

		// サーバに接続
		public void ConnectToServer()
		{
			if (PhotonNetwork.connected) {
				// roomNum must already hold the number the player entered; a failed join arrives
				// in OnPhotonJoinRoomFailed.
				PhotonNetwork.JoinRoom (roomNum.ToString ("D4"));
			}
		}

		/***********  unity App 制御系 *************/
		void Awake()
		{
			// This runs before the duplicate check, so it also runs on a copy that is about to be
			// destroyed. That copy's OnDestroy returns before restoring single play.
			GlobalState.Instance.PlayMode = GlobalState.MULTI_PLAY;
			// NetworkManager 生成判定
			if (GameObject.Find ("NetworkManager")) {
				// A manager with this name already exists, so this copy removes itself. It keeps
				// its own name, which makes Start and OnDestroy skip it.
				Destroy (this.gameObject);
			} else {
				this.gameObject.name = "NetworkManager";
			}
		}

		// Use this for initialization
		void Start ()
		{
			// 生成されたオブジェクトのみ処理する
			if (this.gameObject.name != "NetworkManager")
			{
				return;
			}

			// Found once here; every later UI change, including ErrorNotification, dereferences
			// it.
			uiObject = GameObject.Find ("UIObject");

			// 状態設定
			this.state = State.Init;

			// ステートをセットする。
			// 多重起動も考慮して用意しておく。（Mainで二重ロードしなかった場合）
			this.state = State.Init;

			// ネットワークが使用できない場合はエラー通知を投げて　リターン
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				// Without reachability, neither the connection nor the one-second disconnect
				// monitor is started.
				this.ErrorNotification (Config.ErrorCode.Network_Error);
				return;
			}

			// サーバへ接続
			this.ConnectToLobby ();

			// ネットワーク切断の監視
			InvokeRepeating ("CheckDisconnectedAndDestroy", 1f, 1f);
		}
		/// <summary>
		/// Polled once a second from Start. While the device stays unreachable it fires every
		/// second, ending any running battle without a disconnect notice and showing Network_Error
		/// instead.
		/// </summary>
		void CheckDisconnectedAndDestroy()
		{
			// ネットワーク切断でエラー表示
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				CheckBattleThenDisconnected (false);
				this.ErrorNotification(Config.ErrorCode.Network_Error);
			}
		}

		void OnDestroy()
		{
			// 生成されたオブジェクトのみ破棄する
			if (this.gameObject.name != "NetworkManager")
			{
				return;
			}

			// Only the live manager restores single play, then leaves the room and disconnects, in
			// that order.
			GlobalState.Instance.PlayMode = GlobalState.SINGLE_PLAY;

			// 部屋に入っているなら削除
			if (PhotonNetwork.inRoom)
			{
				PhotonNetwork.LeaveRoom();
			}

			// 接続中なら削除
			if (PhotonNetwork.connected)
			{
				PhotonNetwork.Disconnect();
			}
		}


		/***********  コールバック関数 *************/
		void OnJoinedLobby()
		{
			// ロビーに参加した
			ChangeStateToConnectToLobby ();
		}


		/// <summary>
		/// Room names made here are D4 numbers, so int.Parse turns "0042" back into 42; a joiner
		/// then shows the same number as the creator.
		/// </summary>
		void OnJoinedRoom()
		{
			// ルーム番号
			this.roomNum = int.Parse (PhotonNetwork.room.name);

			// 準備画面へ遷移
			ChangeStateToConnectToRoom ();

			// マスタークライアントならゲーム生成
			if (PhotonNetwork.isMasterClient) {
				// The master spawns MasterSync and the game objects; every other client waits for
				// MasterSync to appear.
				InstantiateHost ();
			}
			else{
				InstantiateClient();
			}
		}

		//自身が切断
		void OnLeftRoom ()
		{
			// Leaving the room ourselves during a multi battle ends the battle and shows
			// Network_Disconnect.
			CheckBattleThenDisconnected (true);
		}
		// 他プレイヤー接続
		void OnPhotonPlayerConnected(PhotonPlayer player)
		{
			// PlayerStatus の更新に情報を流しているプレイヤーがマスタークライアント　になっているため
			// 処理をマスタークライアントに集約（通信タイミングのズレによる不具合を回避）
			if (PhotonNetwork.isMasterClient) {
				// Only the master rebuilds the waiting-room canvas, because the master feeds the
				// player status updates.
				InitMPHostCanvas ();
			}
		}
		// 他プレイヤー切断時
		void OnPhotonPlayerDisconnected(PhotonPlayer player)
		{
			CheckBattleThenDisconnected (true);

			// マスタークライアントで対応
			if (PhotonNetwork.isMasterClient) {
				// This runs after CheckBattleThenDisconnected has run on every client, so any
				// player leaving mid-battle ends the battle. It then frees that player's slot in
				// MasterSync before the canvas is rebuilt.
				masterSync.Reset (player.ID);
				InitMPHostCanvas ();
			}
		}
		// マスタークライアント交代時
		void OnMasterClientSwitched(PhotonPlayer newMasterClient)
		{
		}
		// ルーム作成失敗
		void OnPhotonCreateRoomFailed(object[] codeAndMsg)
		{
			ErrorNotification (Config.ErrorCode.Network_CannotCreatedRoom);
		}
		// ルーム加入失敗
		void OnPhotonJoinRoomFailed(object[] codeAndMsg)
		{
			ErrorNotification (Config.ErrorCode.Network_CannotJoined);
		}
		// 切断時
		void OnDisconnectedFromPhoton()
		{
			if (Debug.isDebugBuild) {
				Debug.Log ("state " + this.state);
				Debug.Log ("OnDisconnectedFromPhoton");
			}
		}
		// 接続失敗時
		void OnConnectionFail(DisconnectCause cause)
		{
			ErrorNotification (Config.ErrorCode.Network_ServerError);
		}
		// ネットワークに接続できない場合
		void OnFailedToConnectToPhoton(DisconnectCause cause)
		{
			ErrorNotification (Config.ErrorCode.Network_ServerError);
		}

		/*** アクセッサ ****/
		public int GetPlayerNum{
			// Finds the MasterSync child lazily and caches it. It returns -1 until that child
			// exists, otherwise the number MasterSync gives for the local player's ID.
			get{
				if(masterSync == null)
				{
					if (transform.FindChild ("MasterSync") == false) return -1;
					masterSync = transform.FindChild ("MasterSync").gameObject.GetComponent<MasterSync> ();
				}
				return masterSync.GetPlayerNumber (PhotonNetwork.player.ID);
			}
		}

		public void InstantiateHost() {
			// Scene objects belong to the room, not to this player. MasterSync is initialised
			// before the local status is sent, so the host's own entry lands in a ready table.
			masterSync = PhotonNetwork.InstantiateSceneObject ("MasterSync", Vector3.zero, Quaternion.identity, 0, null).GetComponent<MasterSync> ();
			masterSync.Init ();
			PhotonNetwork.InstantiateSceneObject ("InstantiateMultiPlayer", Vector3.zero, Quaternion.identity, 0, null);
			masterSync.SendMyStatusToHost ();
		}
		// クライアント用 MasterSync 取得電源待ち
		private void InstantiateClient()
		{
			// Retries every 0.1 seconds, with no limit, until a MasterSync child appears under
			// this object, then reports this client's status to the host.
			if (transform.FindChild ("MasterSync") == false) {
				Invoke ("InstantiateClient", 0.1f);
				return;
			}
			masterSync = transform.FindChild ("MasterSync").GetComponent<MasterSync> ();
			masterSync.SendMyStatusToHost ();
		}

		private void CheckBattleThenDisconnected(bool notifyDisconnect = true)
		{
			// Each guard returns quietly: after GameEnd, with no battle state, when not in a multi
			// battle, or when BattleObject/Battle is absent. The battle is ended with an error
			// only when all of them pass.
			if (state == State.GameEnd) {
				return;
			}
			if (Battle.State.Instance == false) {
				return;
			}
			if (Battle.State.Instance.IsInMultiBattle == false) {
				return;
			}
			if (GameObject.Find ("BattleObject/Battle") == null) {
				return;
			}
			FindObjectOfType<BattleAnime.Manager>().BattleErrorEnd();
			// The reachability poll passes false because it shows Network_Error itself.
			if (notifyDisconnect) {
				ErrorNotification(Config.ErrorCode.Network_Disconnect);
			}
		}


		/***********  ゲームの状態遷移 **************/
		// ロビーへ繋いだ
		void ChangeStateToConnectToLobby ()
		{
			// Called from OnJoinedLobby. It hides the loading screen and shows the lobby canvas
			// where a room is created or joined.
			this.state = State.ConnectToLobby;

			// ローディング画面削除
			uiObject.GetComponent<Game.UI.UIObject>().ResetLoading();
			// マルチ画面
			uiObject.transform.FindChild("MPCanvas").gameObject.SetActive(true);
		}

		// ルームへ入った
		void ChangeStateToConnectToRoom()
		{
			// Every room member sees the host canvas with the match number. The play button
			// appears only for the master with at least one other player, so a lone master sees
			// none.
			this.state = State.ConnectToRoom;

			// ローディング画面削除
			uiObject.GetComponent<Game.UI.UIObject>().ResetLoading();
			// マルチ画面
			uiObject.transform.FindChild("MPHostCanvas").gameObject.SetActive(true);
			// 試合番号表示
			uiObject.transform.FindChild ("MPHostCanvas/MatchNumber").GetComponent<UnityEngine.UI.Text> ().text = roomNum.ToString ("D4");

			// 不要なUIを削除
			uiObject.transform.FindChild("MPCanvas").gameObject.SetActive(false);
			uiObject.transform.FindChild("MPJoinCanvas").gameObject.SetActive(false);

			// ゲーム開始ボタン処理 
			if ( PhotonNetwork.isMasterClient && PhotonNetwork.playerList.Length != 1 )
			{
				uiObject.transform.FindChild ("MPHostCanvas/PlayButton").gameObject.SetActive (true);
			} else {
				uiObject.transform.FindChild ("MPHostCanvas/PlayButton").gameObject.SetActive (false);
			}
		}



		// マルチマネージャからゲーム準備完了に飛ばす
		public void ChangeStateToGameReady ()
		{
			this.state = State.GameReady;
		}
		// マルチマネージャからゲーム開始
		public void ChangeStateToGameStart ()
		{
			this.state = State.GameStart;
		}

		// マルチマネージャからゲーム終了
		public void ChangeStateToGameEnd ()
		{
			// Set from outside this class; afterwards ErrorNotification and
			// CheckBattleThenDisconnected do nothing.
			this.state = State.GameEnd;
		}


		////以下UI
		// マスタークライアントのUI初期化
		public static void InitMPHostCanvas ()
		{
			// Static so Status.Serialize can call it. GameObject.Find returns only active objects,
			// so nothing happens until ChangeStateToConnectToRoom has activated the host canvas.
			// The play-button rule matches the one there.
			GameObject hostCanvas = GameObject.Find ("MPHostCanvas");
			if (hostCanvas != null) {
				hostCanvas.GetComponent<UI.MPHostCanvas.Main> ().Init ();

				var uiObject = GameObject.Find ("UIObject");

				// ゲーム開始ボタン処理 
				if ( PhotonNetwork.isMasterClient && PhotonNetwork.playerList.Length != 1 )
				{
					uiObject.transform.FindChild ("MPHostCanvas/PlayButton").gameObject.SetActive (true);
				} else {
					uiObject.transform.FindChild ("MPHostCanvas/PlayButton").gameObject.SetActive (false);
				}
			}
		}

		// マルチマネージャからエラー通知
		private void ErrorNotification (Config.ErrorCode errCode)
		{
			// ゲームセット後にはシーン遷移で消えるのでエラー表示しない.
			// ローディング中を考慮し、ゲームセットチェックにした
			if (state == State.GameEnd) {
				return;
			}
			// Shows the error, then hides all three multiplayer canvases, so only the error stays
			// on screen.
			this.uiObject.GetComponent<Game.UI.UIObject>().SetErrorNotification (errCode);

			// ローディング画面削除
			uiObject.GetComponent<Game.UI.UIObject>().ResetLoading();

			// 不要なUIを削除
			uiObject.transform.FindChild("MPCanvas").gameObject.SetActive(false);
			uiObject.transform.FindChild("MPHostCanvas").gameObject.SetActive(false);
			uiObject.transform.FindChild("MPJoinCanvas").gameObject.SetActive(false);
		}

		void OnGUI() {
			if (Debug.isDebugBuild) {
				GUIStyle guiStatus = new GUIStyle();
				// Debug builds only. The font size scales with screen width, e.g. 900 pixels gives
				// 30.
				guiStatus.fontSize = Mathf.FloorToInt(Screen.width / 30);
				guiStatus.normal.textColor = Color.green;
				string status = string.Empty;
				if(PhotonNetwork.connected){
					status +=  string.Format("Version:{0}\n", PhotonNetwork.gameVersion);
					status += string.Format("Status:{0}\n", PhotonNetwork.connectionState);
					status += string.Format("RoomName:{0}\n\n", this.roomNum.ToString ("D4"));
					if(PhotonNetwork.inRoom)
					{
						status +=  string.Format("IsMaster:{0}\n", PhotonNetwork.isMasterClient);
						status +=  string.Format("playerNum:{0}\n", GetPlayerNum);
						status +=  string.Format("plyerId:{0}\n", PhotonNetwork.player.ID);
					}
				}
				GUI.TextArea(new Rect(10f, 10f, 300f, 100f), status, guiStatus);
			}
		}
	}
}
