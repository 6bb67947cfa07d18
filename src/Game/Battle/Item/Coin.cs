/*
 * Gives a player coins on pickup: it plays the coin effect, adds a random amount between the
 * config's min and max to BattleGetCoin, and updates the battle canvas counter.
 */
using Game.Battle.Wrestlers;
using Game.BattleAnime;
using Game.UI.Battle;
using UnityEngine;

namespace Game.Battle.Item
{
	public class Coin
	{

		/// <summary>
		/// コインを獲得した時のエフェクトを発生させます。
		/// </summary>
		/// <param name="player">プレイヤー</param>
		public static void AddEffectToPlayer(Player player)
		{
			// マルチ対戦時は、自分のプレイヤーのエフェクトのみ発生させます
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY
				&& player.gameObject.GetComponent<Game.Battle.Wrestlers.PlayerMulti>().photonView.isMine == false)
			{
				// Returning here also skips the coin gain, so in multi play only the client whose
				// PhotonView owns the player adds to BattleGetCoin.
				return;
			}
			else
			{
				GameObject.Find("BattleAnimeManager").GetComponent<Manager>().item(Effect.EFFECT_TYPE_COIN, player.gameObject);
			}
			int gainMax;
			int gainMin;

			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				gainMax = Config.Instance.MitemConfig.gainCoin.max;
				gainMin = Config.Instance.MitemConfig.gainCoin.min;
			}
			else
			{
				int i = int.Parse(GlobalState.Instance.SelectedStageID) - 1;
				gainMax = Config.Instance.Stages[i].itemConfig.gainCoin.max;
				gainMin = Config.Instance.Stages[i].itemConfig.gainCoin.min;
			}
			// Random.Range with ints excludes its upper bound, hence the +1: min 1 and max 3
			// yields 1, 2 or 3.
			GlobalState.Instance.BattleGetCoin += Random.Range(gainMin, gainMax + 1);
			GameObject battleCanvas = GameObject.Find("UIObject/BattleCanvas");
			if (battleCanvas)
			{
				battleCanvas.GetComponent<Game.UI.Battle.Main>().countUpCounter.GetMaxCount(GlobalState.Instance.BattleGetCoin);
			}
		}
	}
}
