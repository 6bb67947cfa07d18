/*
 * Face component for Kuma. Awake loads the sheet and maps each face name to a sprite, for example
 * "normal" to "chara_02_01_01". Init and PlayerSetting are empty, and every face method forwards
 * to the base single-play path, which swaps the sprite without any avatar update for this
 * character.
 */
using UnityEngine;

namespace Game.BattleAnime.Face.Characters
{
	public class Kuma : Base
	{
		/// <summary>
		/// charadict.Add throws on a duplicate key, so Awake's fill must happen only once for each
		/// component.
		/// </summary>
		public override void Awake ()
		{
			// 画像の読み込む
			sprites = Resources.LoadAll<Sprite>("Characters/chara0201");
			
			// 辞書の作成
			charadict.Add(NORMAL_NAME, "chara_02_01_01");
			charadict.Add(DAMAGE_NAME, "chara_02_02_01"); 
			charadict.Add(WIN_NAME, "chara_02_03_01");
			charadict.Add(LOSE_NAME, "chara_02_04_01");
			charadict.Add(CHARGE_NAME, "chara_02_05_01");
			charadict.Add(ATTACK_NAME, "chara_02_06_01");
		}
		
		
		public override void Init (int SelectedPlayerColor = 1, int AvatarId = 0)
		{
			
		}
		
		public override void PlayerSetting (string name)
		{
		}	
		
		//アニメーション待機
		public override void normal(GameObject go)
		{
			base.normal(go);
		}
		
		//アニメーション待機（対人攻撃）
		public override void attack(GameObject go)
		{
			base.attack(go);
		}
		
		//アニメーション待機（ダメージ）
		public override void damage(GameObject go)
		{
			base.damage(go);
		}
		
		//アニメーション待機（チャージ）
		public override void charge(GameObject go)
		{
			base.charge(go);
		}			
		
		//アニメーション待機（勝利）
		public override void win(GameObject go)
		{
			base.win(go);
		}
		
		//アニメーション待機（敗北）
		public override void lose(GameObject go)
		{
			base.lose(go);
		}
	}
}
