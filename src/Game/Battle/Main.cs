/*
 * Drives a battle from setup to result. InitializeGame resets the timer, ropes, player and crowd,
 * and Update counts the timer down. ShowResultCanvas swaps the battle UI for the single or multi
 * result screen. DisableObjects deactivates battle objects, while EndBattle resets the camera and
 * destroys them, all found by tag or name. Subclasses fill in InitializePlayer and StartBattle.
 */
using System;
using Game.Battle.Crowd;
using Game.Battle.TheRing;
using Game.BattleAnime;
using Game.BattleAnime.Face.Characters;
using Game.UI.BattleResult;
using UnityEngine;
using Game.UI;
using Game.MultiPlayer;
using Game.Systems;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// ゲーム全ての流れの中枢となるクラスです
/// </summary>
namespace Game.Battle
{
	/// <summary>
	/// 全リングを管轄するクラス
	/// </summary>
	public class Main : MonoBehaviour
	{
		public const string CLASS_NAME = "Game.BattleAnime.Face.Characters.";

		#region SerializeFields

		[SerializeField]
		protected GameObject PlayerPrefab;
		#endregion

		#region MemberVariables

		protected Game.Battle.Wrestlers.Player Player;
		private TimeDeleteQueue timeDeleteQueue;
		private GameObject battleCanvas;
		private GameObject resultCanvasSingle;
		private GameObject resultCanvasMulti;
		private GameObject panelCanvas;
		private GameObject WinCanvas;
		private GameObject LoseCanvas;
		#endregion

		#region MonoBehaviour

		public void Awake()
		{
			// Canvases are looked up once from UIObject. The win, lose and panel canvases are
			// children of the single-play result canvas, and they are cached in multi play too.
			this.battleCanvas = UI.UIObject.Instance.transform.FindChild("BattleCanvas").gameObject;
			this.resultCanvasMulti = UI.UIObject.Instance.transform.FindChild("MPResultCanvas").gameObject;
			this.resultCanvasSingle = UI.UIObject.Instance.transform.FindChild("BattleResultCanvas").gameObject;
			this.WinCanvas = this.resultCanvasSingle.transform.FindChild("WinCanvas").gameObject;
			this.LoseCanvas = this.resultCanvasSingle.transform.FindChild("LoseCanvas").gameObject;
			this.panelCanvas = this.resultCanvasSingle.transform.FindChild("PanelCanvas").gameObject;
		}

		private void OnEnable()
		{
			this.timeDeleteQueue = this.GetComponent<TimeDeleteQueue>();
			// The queue is cleared on every enable, so a re-enabled battle starts with it empty.
			this.timeDeleteQueue.Clear();
		}

		public virtual void Update()
		{
			// Whether the timer runs depends only on EnabledTimer; GamePauses is checked after the
			// countdown.
			if (State.Instance.EnabledTimer)
			{
				State.Instance.CoundDown();
			}

			if (State.Instance.GamePauses)
			{		/*ゲームが一時停止中の場合		*/
				return;
			}
		}

		#endregion


		#region Methods

		/*
		 * Initialize
		 */
		public virtual void InitializeGame()
		{
			// The timer is reset first, then the ropes, then the subclass's player, and finally
			// the crowd and its crowd object.
			State.Instance.ResetTimer();
			this.InitializeRope();
			this.InitializePlayer();
			this.InitializeCrowd();
		}

		public virtual void ShowResultCanvas()
		{
			this.battleCanvas.SetActive(false);
			// Single play picks the win or lose canvas from HasWon and reports progress for that
			// outcome before the result screen is shown.
			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
			{
				if (State.Instance.HasWon)
				{		/*勝利時		*/
					this.WinCanvas.SetActive(true);
					this.LoseCanvas.SetActive(false);
					this._winGameRecord();
				}
				else
				{		/*敗北時		*/
					this.WinCanvas.SetActive(false);
					this.LoseCanvas.SetActive(true);
					this._loseGameRecord();
				}
			}

			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				this.resultCanvasMulti.SetActive(true);
				this.resultCanvasMulti.GetComponent<BattleResultUI>().Show();
			}
			else
			{
				this.resultCanvasSingle.SetActive(true);
				this.resultCanvasSingle.GetComponent<BattleResultUI>().Show();
			}

			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
			{
				// Only the single-play result has a panel of results to fill in; after that, the
				// camera turns for the result view in both modes.
				this.panelCanvas.GetComponent<Panel>().ShowResults();
			}

			Camera.main.GetComponent<GameCamera>().ResultRotation();	/*カメラを結果画面用に回転させる		*/
		}

		protected void _winGameRecord()
		{
			Game.Systems.GameCenter.Instance.reportProgress(9);     // 勝利回数1回記録
			Game.Systems.GameCenter.Instance.reportProgress(10); 	// 勝利2回
		}

		protected void _loseGameRecord()
		{
			Game.Systems.GameCenter.Instance.reportProgress(11);	// 敗北
		}

		public void DisableObjects()
		{
			this.DisableAllPlayers();
			this.DisableAllEnemies();
			this.DisableAllObstacles();
			this.DisableAllItems();
		}

		/// <summary>
		/// Destroy is deferred to the end of the frame, so the objects found here still exist until
		/// then.
		/// </summary>
		public void EndBattle()
		{
			this.ResetCamera();
			this.DestroyAllPlayer();
			this.DestroyAllEnemies();
			this.DestroyAllObstacles();
			this.DestroyAllItems();
			this.DestroyBattleObjects();
			this.DestroyCrowdObject();
			this.DestroyAllSkillTarget();
		}

		public virtual void StartBattle()
		{
		}

		protected void InitializeRope()
		{
			// Ringを初期化
			foreach (GameObject rope in GameObject.FindGameObjectsWithTag("Rope")) {
				rope.GetComponent<Rope>().ResetRope();
			}
		}

		protected virtual void InitializePlayer()
		{
		}

		/// <summary>
		/// Swaps the scene's CrowdTop for a new prefab instance at the same position. The old one
		/// is deactivated first because GameObject.Find skips inactive objects and Destroy only
		/// takes effect at frame end, so later lookups of "CrowdTop", such as in InitAndMove.Awake,
		/// reach the new copy. Copying the name drops the "(Clone)" suffix.
		/// </summary>
		protected void InitializeCrowd()
		{
			GameObject crowdTop = GameObject.Find("CrowdTop");
			crowdTop.SetActive(false);

			GameObject crowd = Instantiate(Resources.Load("Objects/CrowdTop")) as GameObject;
			crowd.transform.SetParent(GameObject.Find("Battle").transform.FindChild("Stage"));	//CrowdTopのをBattleの子にする
			crowd.transform.position = crowdTop.transform.position;
			crowd.name = crowdTop.name;
			// The crowd object becomes a child of the new crowd top, so destroying the crowd top
			// also destroys it.
			GameObject crowdObject = Instantiate(Resources.Load("CrowdObject")) as GameObject;
			crowdObject.transform.SetParent(crowd.transform);
			Destroy(crowdTop);
		}

		/// <summary>
		/// The minutes field is fixed text: 7.2 gives "0:07.2" and 65.4 gives "0:65.4".
		/// </summary>
		protected string FormatTime(float time)
		{
			return "0:" + time.ToString("00.0");
		}

		protected void ResetCamera()
		{
			Camera.main.GetComponent<GameCamera>().Reset();
		}

		/// <summary>
		/// Each Destroy and Disable helper acts on the objects found by one tag, and
		/// GameObject.FindGameObjectsWithTag returns only active objects.
		/// </summary>
		protected void DestroyAllPlayer()
		{
			GameObject[] players = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach (GameObject p in players)
			{
				Destroy(p);
			}
		}

		protected void DestroyAllEnemies()
		{
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject e in enemies)
			{
				Destroy(e);
			}
		}

		protected void DestroyAllObstacles()
		{
			GameObject[] obstacles = GameObject.FindGameObjectsWithTag("Obstacle");
			foreach (GameObject o in obstacles)
			{
				Destroy(o);
			}
		}

		protected void DestroyAllItems()
		{
			GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
			foreach (GameObject i in items)
			{
				Destroy(i);
			}
		}

		protected void DestroyBattleObjects()
		{
			GameObject[] bos = GameObject.FindGameObjectsWithTag("BattleObject");
			foreach (GameObject bo in bos)
			{
				Destroy(bo);
			}
		}

		protected void DestroyCrowdObject()
		{
			// Found by the name that ItemCreate.Awake gives itself.
			GameObject crowdObject = GameObject.Find("CrowdObject");
			Destroy(crowdObject);
		}

		protected void DisableAllPlayers()
		{
			GameObject[] players = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach (GameObject p in players)
			{
				p.SetActive(false);
			}
		}

		protected void DisableAllEnemies()
		{
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject e in enemies)
			{
				e.SetActive(false);
			}
		}

		protected void DisableAllObstacles()
		{
			GameObject[] obstacles = GameObject.FindGameObjectsWithTag("Obstacle");
			foreach (GameObject o in obstacles)
			{
				o.SetActive(false);
			}
		}

		protected void DisableAllItems()
		{
			GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
			foreach (GameObject i in items)
			{
				i.SetActive(false);
			}
		}

		protected void DestroyAllSkillTarget()
		{
			GameObject[] SkillTargets = GameObject.FindGameObjectsWithTag("SkillTargets");
			foreach (GameObject SkillTarget in SkillTargets)
			{
				Destroy(SkillTarget);
			}
		}
		#endregion
	}
}
