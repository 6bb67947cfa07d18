/*
 * Spawns battle items on a fixed interval using a weighted random pick. Start reads the interval
 * and four item weights from either the multiplayer item config or the selected stage's config,
 * and RateInit builds the picker from them. Update then advances a timer that calls Create each
 * time it reaches the interval. In a networked battle only the master client spawns items, as
 * Photon scene objects whose InitAndMove.Init sends every client the same landing point.
 */
namespace Game.Battle.Crowd
{
	using System.Collections.Generic;
	using Game.Battle.Item;
	using Game.MultiPlayer;
	using UnityEngine;

	public class ItemCreate : MonoBehaviour
	{
		private float createTime;
		private float maxCreateTime;				/*アイテム生成の最大時間*/
		private RatePicker<GlobalState.ItemID> ratePicker;
		private Dictionary<GlobalState.ItemID, int> rateMap = new Dictionary<GlobalState.ItemID, int>();

		#region MonoBehaviour

		public void Awake()
		{
			// Renamed so that a lookup by this name, such as the one in Main.DestroyCrowdObject,
			// finds it instead of an instantiated "(Clone)" name.
			this.name = "CrowdObject";
		}

		private void Start()
		{
			this.createTime = 0.0f;

			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				this.maxCreateTime = Config.Instance.MitemConfig.ThrowTime;
			}
			else
			{
				// SelectedStageID is a 1-based number string, so stage "1" reads Stages[0].
				int i = int.Parse(GlobalState.Instance.SelectedStageID) - 1;
				this.maxCreateTime = Config.Instance.Stages[i].itemConfig.ThrowTime;
			}

			this.RateInit();
		}

		/// <summary>
		/// Run this once per instance: a second call adds keys already in rateMap, and
		/// Dictionary.Add throws.
		/// </summary>
		public void RateInit()
		{
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				this.rateMap.Add(GlobalState.ItemID.SpeedUp, Config.Instance.MitemConfig.SpeedUpThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.Heart, Config.Instance.MitemConfig.HeartThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.Coin, Config.Instance.MitemConfig.CoinThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.SunflowerSeed, Config.Instance.MitemConfig.SunflowerSeedThrowRnd);
			}
			else
			{
				int i = int.Parse(GlobalState.Instance.SelectedStageID) - 1;
				this.rateMap.Add(GlobalState.ItemID.SpeedUp, Config.Instance.Stages[i].itemConfig.SpeedUpThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.Heart, Config.Instance.Stages[i].itemConfig.HeartThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.Coin, Config.Instance.Stages[i].itemConfig.CoinThrowRnd);
				this.rateMap.Add(GlobalState.ItemID.SunflowerSeed, Config.Instance.Stages[i].itemConfig.SunflowerSeedThrowRnd);
			}

			this.ratePicker = new RatePicker<GlobalState.ItemID>(this.rateMap);
		}

		public void Update()
		{
			if (!this.ratePicker.PickeAble)
			{
				return;
			}

			if (State.Instance.IsInMultiBattle)
			{		/*対戦時*/
				if (!PhotonNetwork.isMasterClient)
				{		/*MasterClientでない場合は、ここで終了*/
					return;
				}
			}

			if (State.Instance.IsInBattle)
			{		/*ゲーム中*/
				// The spawning frame adds no deltaTime, so with a 3 s interval at 60 fps an item
				// appears about every 181 frames.
				if (this.createTime >= this.maxCreateTime)
				{
					this.Create();
					this.createTime = 0.0f;
				}
				else
				{
					this.createTime += Time.deltaTime;
				}
			}
		}

		#endregion

		private void Create()
		{
			GlobalState.ItemID itemID = this.ratePicker.PickeRate();
			// None from the picker means this round spawns nothing, but the timer is still reset.
			if (itemID == GlobalState.ItemID.None)
			{
				return;
			}

			string itemName = GlobalState.Instance.GetItemName(itemID);
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				var item = PhotonNetwork.InstantiateSceneObject("Item/Multi" + itemName, Vector3.zero, Quaternion.identity, 0, null);
				InitAndMove script = item.GetComponent<InitAndMove>();
				script.Init();
			}
			else
			{
				Object.Instantiate(Resources.Load("Item/" + itemName));
			}
		}
	}
}
