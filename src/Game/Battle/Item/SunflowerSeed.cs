/*
 * Plays the giant effect on the player, then starts PlayerAction's Giant action with that player
 * as its only target.
 */
using Game.Battle.Wrestlers;
using Game.BattleAnime;

namespace Game.Battle.Item
{
	using Game.Battle.Wrestlers.Motion.Players;
	using UnityEngine;

	public class SunflowerSeed
	{
		/// <summary>
		/// 覚醒の種を獲得した時のエフェクトを発生させます。
		/// </summary>
		/// <param name="player">プレイヤー</param>
		public static void AddEffectToPlayer(Player player)
		{
			var battleEffects = GameObject.Find("BattleAnimeManager");
			battleEffects.GetComponent<Manager>().item(Effect.EFFECT_TYPE_GIANT, player.gameObject);

			// play takes an array of targets, and here it holds just the player.
			GameObject[] targets = new GameObject[1];
			targets[0] = player.gameObject;
			player.transform.GetComponent<PlayerAction>().play(PlayerAction.ActionData.Giant, targets);
		}
	}
}
