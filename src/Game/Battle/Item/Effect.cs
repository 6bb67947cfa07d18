/*
 * Trigger handler on a battle item that applies the item's effect to the player who touches it. In
 * single play the effect is applied at once, and the item is then either destroyed or plays its
 * coin animation. In multi play only the toucher's own client reacts, sending GetItemRPC to the
 * master client with the item ID and both view IDs. SelectItemAndEffectToPlayer dispatches to the
 * Coin, Heart, SpeedUp and SunflowerSeed handlers.
 */
using Game.MultiPlayer;
using Game.Battle.Wrestlers;
using UnityEngine;

namespace Game.Battle.Item
{
	public class Effect : MonoBehaviour
	{
		/// <summary>アイテムID</summary>
		public GlobalState.ItemID itemID;

		/// <summary>エフェクトタイプ：ハート</summary>
		public const int EFFECT_TYPE_HEART = 10;
		/// <summary>エフェクトタイプ：スピードアップ</summary>
		public const int EFFECT_TYPE_SPEED_UP = 11;
		/// <summary>エフェクトタイプ：ひまわりの種</summary>
		public const int EFFECT_TYPE_GIANT = 12;
		/// <summary>エフェクトタイプ：コイン</summary>
		public const int EFFECT_TYPE_COIN = 13;

		private void OnTriggerEnter(Collider other)
		{
			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
			{
				this.Single(other);
			}
			else
			{
				this.Multi(other);
			}
		}

		private void Single(Collider other)
		{
			if (other.gameObject.tag == "PlayerTag")
			{
				Player player = other.gameObject.GetComponent<Player>();
				SelectItemAndEffectToPlayer(this.itemID, player);
			}

			if (other.gameObject.tag == "PlayerTag" || other.gameObject.name == "Enemy")
			{
				// A touch by an object named Enemy also uses up the item but applies no effect.
				// With a CoinEffects sibling, the collider is switched off first so the animation
				// cannot be triggered again; otherwise the whole parent item is destroyed.
				if (transform.parent.transform.FindChild("CoinEffects"))
				{
					gameObject.collider.enabled = false;
					transform.parent.transform.FindChild("CoinEffects").gameObject.GetComponent<LannoFen.CoinEffect.Coin>().PlayGetCoinAnimation();
				}
				else
				{
					GameObject.Destroy(transform.parent.gameObject);
				}
			}
		}

		/// <summary>
		/// Multiプレイ用の取得時発動
		/// </summary>
		/// <param name="other"></param>
		private void Multi(Collider other)
		{
			if (other.gameObject.tag != "PlayerTag")
			{
				return;
			}

			// 自分のプレイヤーでない場合、何もしない
			if (!other.GetComponent<PhotonView>().isMine)
			{
				return;
			}

			// やられていたら処理しない
			if (other.gameObject.GetComponent<Player>().IsDown())
			{
				return;
			}

			MasterSync ms = GameObject.Find("MasterSync").GetComponent<MasterSync>();
			// The item's view ID is read from the parent object, which holds the spawned item's
			// PhotonView.
			ms.photonView.RPC("GetItemRPC", PhotonTargets.MasterClient, (int)this.itemID, other.GetComponent<PhotonView>().viewID, this.transform.parent.GetComponent<PhotonView>().viewID);
		}

		/// <summary>
		/// アイテムの取得時発動エフェクト発生
		/// </summary>
		/// <param name="itemID">アイテムID</param>
		/// <param name="player">プレイヤー</param>
		public static void SelectItemAndEffectToPlayer(GlobalState.ItemID itemID, Player player)
		{
			// やられていたら処理しない
			if (player.IsDown())
			{
				return;
			}

			// Down players get nothing, and IDs without a case, such as None, are ignored.
			switch (itemID)
			{
				case GlobalState.ItemID.SunflowerSeed:
					SunflowerSeed.AddEffectToPlayer(player);
					break;
				case GlobalState.ItemID.Heart:
					Heart.AddEffectToPlayer(player);
					break;
				case GlobalState.ItemID.SpeedUp:
					SpeedUp.AddEffectToPlayer(player);
					break;
				case GlobalState.ItemID.Coin:
					Coin.AddEffectToPlayer(player);
					break;
				default:
					break;
			}
		}
	}
}
