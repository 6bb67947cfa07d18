/*
 * Turns a one-finger drag into pulling one of four ring ropes, and a tap into a jump or throw.
 * While the press is held, Update picks a rope from the drag angle each frame, pulls it and
 * releases the others; on release it lets go of all of them. _TouchedRope holds the rope being
 * pulled and decides whether a release counts as a tap. SetCursor marks that rope and scales its
 * charge effects by the player's distance.
 */
using Game.Battle.TheRing;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Motion.Players;
using UnityEngine;

namespace Game.Battle.EventListener
{
	public class TouchEventListener : MonoBehaviour
	{
		private Vector3 _StartPosition;
		private Vector3 _TouchedPosition;
		private Rope[] _Ropes;
		private Rope[] _TouchedRope;
		private GameObject cursor;

		public void Start()
		{
			cursor = transform.FindChild("Cursor").gameObject;
			cursor.SetActive(false);

			_Ropes = new Rope[4];
			_TouchedRope = new Rope[4];

			var directions = Config.Instance.DirectionHash();
			foreach (Config.Direction direction in directions.Keys)
			{
				var ropeName = directions[direction] + "Rope";
				// Each rope is found by the direction's name plus "Rope" and stored at the
				// direction's integer value, so the enum values must cover 0 to 3.
				_Ropes[(int)direction] = GameObject.Find(ropeName).gameObject.GetComponent<Rope>();
			}
		}


		public void OnDisable()
		{
			foreach (Rope rope in _Ropes)
			{
				// Unity calls OnApplicationQuit before objects are disabled on quit, so the flag
				// stops ropes from being released during shutdown.
				if (!GlobalState.Instance.isQuit)
				{
					rope.Release(false);
				}
			}
		}

		public void OnApplicationQuit()
		{
			GlobalState.Instance.isQuit = true;
		}

		public void Update()
		{
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if (!State.Instance.IsInBattle)
				{
					return;
				}
			}
			else if (!State.Instance.IsInBattle && Game.SaveData.Progress.CompletesTutorial)
			{
				return;
			}

			if (State.Instance.GamePauses)
			{		/*ゲームが一時停止中の場合*/
				return;
			}

			if (Input.GetMouseButton(0))
			{
				if (Input.GetMouseButtonDown(0))
				{
					this._StartPosition = Input.mousePosition;
					this._TouchedPosition = this._StartPosition;
					return;
				}
				else if (Vector3.Distance(this._StartPosition, Input.mousePosition) < Screen.width * 0.05f)
				{
					/* Escapeできなくなるので処理 */
					for (int i = 0; i < 4; ++i)
					{
						// The drag is within 5% of screen width of its start (54 px on a 1080 px
						// screen), so any pulled rope is let go; moving back to the start cancels
						// a pull.
						if (this._TouchedRope[i])
						{
							this._TouchedRope[i].Release(true);
							this._TouchedRope[i] = null;
						}
					}

					return;
				}
				else if (Vector3.Distance(_StartPosition, Input.mousePosition) > Screen.width * 0.50f)
				{
					// Past half the screen width, the start point drifts 10% of the gap toward the
					// pointer each frame: with width 1000, start (0,0) and pointer (600,0), the
					// start moves to (60,0).
					this._StartPosition -= (_StartPosition - Input.mousePosition) * 0.1f;
				}

				if (Vector3.Distance(this._TouchedPosition, Input.mousePosition) >= 0.1f)
				{
					this._TouchedPosition = Input.mousePosition;
				}

				// Pull gets a fifth of the drag vector, and only its angle picks the rope.
				Vector3 deltaPosition = (Input.mousePosition - this._StartPosition) * 0.2f;

				float radian = Mathf.Atan2(deltaPosition.y, deltaPosition.x);

				int ropeNum = this.SelectRope(radian);
				for (int i = 0; i < 4; ++i)
				{
					if (i == ropeNum)
					{
						this._TouchedRope[i] = this._Ropes[i];
						this._TouchedRope[i].Pull(deltaPosition);
					}
					else
					{
						if (this._TouchedRope[i])
						{
							this._TouchedRope[i].Release(true);
							this._TouchedRope[i] = null;
						}
					}
				}

				this.SetCursor(this._TouchedRope[ropeNum]);
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// All four slots empty means the press never left the dead zone, so the release
				// counts as a tap. Input.GetMouseButton is already false on this frame, which is
				// why this branch runs.
				if (this._TouchedRope[2] == null && this._TouchedRope[3] == null && this._TouchedRope[0] == null && this._TouchedRope[1] == null && State.Instance.IsInBattle)
				{
					this._playerMotionEvent();
				}

				for (int i = 0; i < 4; ++i)
				{
					if (this._TouchedRope[i])
					{
						this._TouchedRope[i].Release(false);
						this._TouchedRope[i] = null;
					}
				}

				this.SetCursor();
			}
		}

		/// <summary>
		/// radianから、該当するロープ番号を返す
		/// </summary>
		/// <param name="radian"></param>
		/// <returns></returns>
		private int SelectRope(float radian)
		{
			// Screen-space Atan2 angles: within 45° of right gives 2, within 45° of left gives 3,
			// the upper quarter gives 0 and the lower gives 1. Exactly π/4 gives 0, and −π/4 gives
			// 1.
			if (Mathf.Abs(radian) < Mathf.PI / 4f)
			{
				return 2;
			}
			else if (Mathf.Abs(radian) >= Mathf.PI / 4f * 3)
			{
				return 3;
			}
			else if (radian >= Mathf.PI / 4f && radian < Mathf.PI / 4f * 3f)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}

		private void _playerMotionEvent()
		{
			switch (State.Instance.viewPlayerMotion)
			{
				case State.PlayerMotion.Catch:
					State.Instance.viewPlayerMotion = State.PlayerMotion.Throw;
					GameObject[] targets = new GameObject[1];
					GameObject playerObject = GameObject.FindGameObjectWithTag("PlayerTag");
					targets[0] = playerObject;
					playerObject.GetComponent<PlayerAction>().play(PlayerAction.ActionData.Throw, targets);
					break;
				case State.PlayerMotion.None:
					GameObject player;

					if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
					{
						player = GameObject.FindGameObjectWithTag("PlayerTag");
					}
					else
					{
						int playerNum = GameObject.FindGameObjectWithTag("NetworkManager").transform.GetComponent<Game.MultiPlayer.NetworkManager>().GetPlayerNum;
						player = GameObject.Find("BattleObject/Battle/Player" + playerNum.ToString());
					}

					if (player)
					{
						player.GetComponent<Player>().Jump();
					}
					break;
				default:
					break;
			}
		}

		private void SetCursor(Rope rope = null)
		{
			if (rope == null)
			{
				cursor.SetActive(false);
			}
			else
			{
				// Distance stays 0 when no suitable player is found. In a multiplayer battle only
				// a player whose PhotonView is owned here counts, and the first one found is used.
				float distance = 0f;
				var players = GameObject.FindGameObjectsWithTag("PlayerTag");
				foreach (var player in players)
				{
					if (State.Instance.IsInMultiBattle && !player.GetComponent<PhotonView>().isMine)
					{
						continue;
					}

					distance = Vector3.Distance(player.transform.position, rope.gameObject.transform.position);
					break;
				}
				cursor.SetActive(true);
				cursor.transform.position = rope.gameObject.transform.position + Vector3.up * 0.2f;
				rope.DischargeEnergy(distance);
				if (cursor.transform.FindChild("Charge"))
				{
					// Both effects get 4 minus the distance, so a player 1.5 units from the rope
					// gives 2.5.
					cursor.transform.FindChild("Charge").gameObject.GetComponent<ChargeParticleController>().SetUpChargeSize(4f - distance);
				}

				if (cursor.transform.FindChild("Volt"))
				{
					cursor.transform.FindChild("Volt").gameObject.GetComponent<VoltParticleController>().Discharge(4f - distance);
				}
			}
		}
	}
}
