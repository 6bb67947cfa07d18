/*
 * Face component for BuBu, the only character shown here that has color variants and an avatar
 * overlay. Awake prepares only the single-play avatar data. The sprites and charadict are filled
 * later by ColorSetting, through Init in single play or PlayerSetting in multi play, and one of
 * these must run before any face method. Each face override uses the multi-play Status path only
 * when the mode is multi play and PlayerSetting has stored a status. Every other case goes to the
 * single-play path, which uses the Character and AvatarId fields.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.BattleAnime.Face.Characters
{
	public class BuBu : Base
	{
		public override void Awake ()
		{
			//マルチプレイなら抜ける
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				return;
			}
			
			// アバターID（パラメーター）
			AvatarId = (int)Game.SaveData.Progress.BubuEquipAvatar;
			
			Character = Config.Character.BuBu;
		}
		
		public override void Init (int SelectedPlayerColor = 1, int AvatarId = 0)
		{
			ColorSetting(SelectedPlayerColor);
			// The parameter hides the field, so "this" is needed, and this value replaces the one
			// Awake read from the save data.
			this.AvatarId = AvatarId;
		}
		
		public override void PlayerSetting (string name)
		{
			Dictionary<string, Game.MultiPlayer.Status> dict = Game.Battle.State.Instance.MultiJoinPlayerStatus;
			// The indexer throws KeyNotFoundException if no joined player is stored under this
			// name.
			multi_status = dict[name];
			ColorSetting(multi_status.color);
		}
		
		// 色セッティング
		public void ColorSetting(int SelectedPlayerColor)
		{
			// The six Add calls throw on the second call for the same instance, so use Init or
			// PlayerSetting once, not both. The sprite names are the same for every color; only
			// the sheet loaded by _spriteSetting differs.
			int selColor = SelectedPlayerColor;
			
			// 画像の読み込む
			_spriteSetting(selColor);

			// 辞書の作成
			charadict.Add(NORMAL_NAME, "chara_05_01_01");
			charadict.Add(DAMAGE_NAME, "chara_05_02_01"); 
			charadict.Add(WIN_NAME, "chara_05_03_01");
			charadict.Add(LOSE_NAME, "chara_05_04_01");
			charadict.Add(CHARGE_NAME, "chara_05_05_01");
			charadict.Add(ATTACK_NAME, "chara_05_06_01");
		}
		
		// 選択した色でsprite変更
		private void _spriteSetting(int color)
		{
			// Colors 1 to 6 pick a sheet. Any other value leaves sprites as it was, which is null
			// if nothing loaded it before, and change then throws.
			switch(color)
			{
				case 1:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050101");
				break;
				
				case 2:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050102");
				break;
				
				case 3:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050103");
				break;
				
				case 4:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050104");
				break;
				
				case 5:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050105");
				break;
				
				case 6:
				sprites = Resources.LoadAll<Sprite>("Characters/chara050106");
				break;
			}
		}
		
		//アニメーション待機
		public override void normal(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				// multi_status is null when Init was used instead of PlayerSetting, so the call
				// falls back to the single-play path.
				if(multi_status != null)
				{
					base.normal(multi_status, go);
				}
				else
				{
					base.normal(go);
				}
			}
			// シングル
			else
			{
				base.normal(go);
			}
		}
		
		//アニメーション待機（対人攻撃）
		public override void attack(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if(multi_status != null)
				{
					base.attack(multi_status, go);
				}
				else
				{
					base.attack(go);
				}
			}
			// シングル
			else
			{
				base.attack(go);
			}
		}
		
		//アニメーション待機（ダメージ）
		public override void damage(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if(multi_status != null)
				{
					base.damage(multi_status, go);
				}
				else
				{
					base.damage(go);
				}
			}
			// シングル
			else
			{
				base.damage(go);
			}
		}
		
		//アニメーション待機（チャージ）
		public override void charge(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if(multi_status != null)
				{
					base.charge(multi_status, go);
				}
				else
				{
					base.charge(go);
				}
			}
			// シングル
			else
			{
				base.charge(go);
			}
		}			
		
		//アニメーション待機（勝利）
		public override void win(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if(multi_status != null)
				{
					base.win(multi_status, go);
				}
				else
				{
					base.win(go);
				}
			}
			// シングル
			else
			{
				base.win(go);
			}
		}
		
		//アニメーション待機（敗北）
		public override void lose(GameObject go)
		{
			// マルチ設定時
			if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
			{
				if(multi_status != null)
				{
					base.lose(multi_status, go);
				}
				else
				{
					base.lose(go);
				}
			}
			// シングル
			else
			{
				base.lose(go);
			}
		}
	}
}
