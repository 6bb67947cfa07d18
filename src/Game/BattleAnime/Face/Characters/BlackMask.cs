/*
 * Face component for BlackMask. Awake loads one sprite sheet and maps the six face names to sprite
 * names in it. Init and PlayerSetting do nothing, and every face override defers to the base
 * single-play path, so no color or status is ever applied.
 */
using UnityEngine;

namespace Game.BattleAnime.Face.Characters
{
	public class BlackMask : Base
	{
		/// <summary>
		/// Each sprite name added here must match a sprite in the loaded sheet, or change leaves
		/// the renderer unchanged for that face.
		/// </summary>
		public override void Awake ()
		{
			// 画像の読み込む
			sprites = Resources.LoadAll<Sprite>("Characters/chara0203");
			
			// 辞書の作成
			charadict.Add(NORMAL_NAME, "chara_02_01_03");
			charadict.Add(DAMAGE_NAME, "chara_02_02_03"); 
			charadict.Add(WIN_NAME, "chara_02_03_03");
			charadict.Add(LOSE_NAME, "chara_02_04_03");
			charadict.Add(CHARGE_NAME, "chara_02_05_03");
			charadict.Add(ATTACK_NAME, "chara_02_06_03");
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
