/*
 * Plays the heart effect on the player through BattleAnimeManager, then restores 50 through
 * Player.Recover.
 */
using Game.Battle.Wrestlers;
using Game.BattleAnime;
using UnityEngine;

namespace Game.Battle.Item
{
	public class Heart
	{

		/// <summary>
		/// ハートを獲得した時のエフェクトを発生させます。
		/// </summary>
		/// <param name="player">プレイヤー</param>
		public static void AddEffectToPlayer(Player player)
		{
			GameObject.Find("BattleAnimeManager").GetComponent<Manager>().item(Effect.EFFECT_TYPE_HEART, player.gameObject);
			// 体力回復処理
			player.Recover(50);
		}
	}
}
