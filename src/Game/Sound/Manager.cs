/*
 * Gives game code one method per sound event and forwards each to the shared Player instance
 * through playSE, so callers never handle clip keys themselves. Most methods take an int flag and
 * switch on it to pick one of several keys; a flag with no matching case plays nothing, because
 * none of the switches has a default. CharacterVoice first routes on a character id to a
 * per-character helper, which then routes on the flag. Looping sounds are started only through the
 * two-argument playSE and keep playing until stop is called or another clip-based call replaces
 * them.
 */
using UnityEngine;

namespace Game.Sound
{
	/// <summary>
	/// Every public method resolves Player.Instance on each call, so whichever sound is requested
	/// first also creates the persistent SoundPlayer object.
	/// </summary>
	public class Manager : MonoBehaviour
	{
//==============================================
//------- 定数宣言 ------------
//==============================================
		//キャラクターのID
		public const int PLAYER_ID        = 1 ;
		/// <summary>
		/// These ids are the values CharacterVoice switches on; PLAYER_ID and BUBU_ID both go to
		/// _playerVoice, while the other four each have their own helper.
		/// </summary>
		public const int ENEMY_HAMU_ID    = 2 ;
		public const int ENEMY_KUMA_ID    = 3 ;
		public const int ENEMY_TURTLE_ID  = 4 ;
		public const int ENEMY_OWL_ID     = 5 ;
		public const int BUBU_ID          = 6 ;

//==============================================
//------- 初期化処理 ------------
//==============================================
		public void Awake()
		{
		}

//==============================================
//------- 汎用 ------------
//==============================================

		public void stop()
		{
			// Stops whatever the single shared AudioSource is playing and detaches its clip; this
			// is how a loop started by specialCheersSound(3) or battleBooSound(1) is ended.
			Player.Instance.stopSE();
		}


//==============================================
//------- 引っ張りdrag共通SE ------------
//==============================================

		//伸ばし音

		public void strechSound()  //↓開発側で作成変更する関数名
        {
			// The literal must match a key registered in Player exactly; on a mismatch playSE
			// returns false and plays nothing, and every method here ignores that result.
			Player.Instance.playSE("strech");
        }

		public void ropeReleaseSound()
		{
			Player.Instance.playSE("rope_release");
		}

		public void jumpSound()
		{
			Player.Instance.playSE("player_jump");
		}
		public void ropeBoundSound(int flag)
		{
			// Flag 1 is accepted but plays nothing; flags 2 to 4 pick rope_bound_sound1 to
			// rope_bound_sound3, so the key suffix is the flag minus one.
			switch(flag)
			{
			case 1:
				break;
			case 2:
				Player.Instance.playSE("rope_bound_sound1");
				break;
			case 3:
				Player.Instance.playSE("rope_bound_sound2");
				break;
			case 4:
				Player.Instance.playSE("rope_bound_sound3");
				break;
			}
		}
		//攻撃SE関係
		public void playerAttackSound()
		{
			Player.Instance.playSE("player_attack");
		}
		public void enemyAttackSound()
		{
			Player.Instance.playSE("enemy_attack");
		}

		//特殊攻撃
		public void specialAttackSound()
		{
			// Both calls use PlayOneShot, so the hit sound and the special sound overlap instead
			// of one cutting the other off.
			Player.Instance.playSE("player_attack");
			Player.Instance.playSE("speical_attack");
		}

		//チアSE関係
		public void chearsSound(int flag = 1)
		{
			// Forwards the flag unchanged, so chearsSound(3) starts the same cheering loop as
			// specialCheersSound(3).
			specialCheersSound(flag);
		}
		public void specialCheersSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("special_cheers1");
				break;
			case 2:
				Player.Instance.playSE("special_cheers2");
				break;
			case 3:
				// Passing true selects the playSE overload that assigns the clip to the
				// AudioSource and loops it, replacing any clip-based sound already set there.
				Player.Instance.playSE("animal_se_cheers_loop",true);
				break;
			case 4:
				Player.Instance.playSE("animal_se_cheers_Special");
				break;
			}
		}
		public void cheersThrowSound()
		{
			Player.Instance.playSE("animal_se_whistle");
		}

		public void itemThrowSound()
		{
			Player.Instance.playSE("animal_se_item");
		}

		// バトル開始ＳＥ関係

		public void battleSound(int flag = 2)
		{
			// The default flag 2 plays battle_start_sound2; there is no case 1, so battleSound(1)
			// plays nothing.
			switch(flag)
			{
			case 2:
				Player.Instance.playSE("battle_start_sound2");
				break;
			case 3:
				Player.Instance.playSE("animal_me_start03");
				break;
			}
		}

		public void playerSpeedUpSound()
		{
			Player.Instance.playSE("player_speed_up");
		}
		public void tapSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("tap_sound_name1");
				break;
			case 2:
				Player.Instance.playSE("tap_sound_name2");
				break;
			}
		}
		//リザルトSE関係
		public void battleWinSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("animal_me_win");
				break;
			case 2:
				Player.Instance.playSE("battle_win1");
				break;
			case 3:
				Player.Instance.playSE("battle_win2");
				break;
			}
		}
		public void battleBooSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				// Flag 1 loops the boo sound on the shared source and needs stop() to end it,
				// whereas flags 2 to 4 are one-shots that finish on their own.
				Player.Instance.playSE("animal_se_boo_loop",true);
				break;
			case 2:
				Player.Instance.playSE("battle_boo1");
				break;
			case 3:
				Player.Instance.playSE("battle_boo2");
				break;
			case 4:
				Player.Instance.playSE("animal_me_lose");
				break;
			}
		}

		//敵チャージ
		public void enemyChargeSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("enemy_charge_sound1");
				break;
			}
		}
		//ランクアップ
		public void playerRankUpSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("player_rank_up_sound1");
				break;
			case 2:
				Player.Instance.playSE("player_rank_up_sound2");
				break;
			}
		}

		public void playerItemGetSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("item_get_sound1");
				break;
			case 2:
				Player.Instance.playSE("item_get_sound2");
				break;
			case 3:
				Player.Instance.playSE("item_get_sound3");
				break;
			}
		}
		public void playerHpUpSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("player_hp_up_sound1");
				break;
			}
		}


		public void transitionSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("transition_sound1");
				break;
			case 2:
				Player.Instance.playSE("transition_sound2");
				break;
			case 3:
				Player.Instance.playSE("transition_sound3");
				break;
			}
		}

		public void vsSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("vs_sound1");
				break;
			case 2:
				Player.Instance.playSE("vs_sound2");
				break;
			}
		}
		public void cancelSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("cancel_sound1");
				break;
			case 2:
				Player.Instance.playSE("cancel_sound2");
				break;
			}
		}

		/// <summary>
		/// Overloads the parameterless jumpSound: that one plays player_jump, while this one plays
		/// jump_sound1 or jump_sound2 for flags 1 and 2.
		/// </summary>
		public void jumpSound(int flag)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("jump_sound1");
				break;
			case 2:
				Player.Instance.playSE("jump_sound2");
				break;
			}
		}

		public void gongSound(int flag)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("gong_sound1");
				break;
			case 2:
				Player.Instance.playSE("gong_sound2");
				break;
			case 3:
					Player.Instance.playSE("gong_sound3");
					break;
			}
		}

		public void powerDownSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("power_down_sound1");
				break;
			}
		}

		public void explodeSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("animal_se_explode01");
				break;
			case 2:
				Player.Instance.playSE("animal_se_explode02");
				break;
			}
		}
		public void bigSound()
		{
			Player.Instance.playSE("animal_se_big");
		}
		public void smallSound()
		{
			Player.Instance.playSE("animal_se_small");
		}

		public void coinSound(int flag = 1)
		{
			switch(flag)
			{
			case 1:
				Player.Instance.playSE("animal_se_coin01");
				break;
			case 2:
				Player.Instance.playSE("animal_se_coin02");
				break;

			}
		}
		public void CutinSound()
		{
			Player.Instance.playSE("animal_se_cutin");
		}

//ボイス
		public void CharacterVoice(int characterId,int flag)
		{
			// Routes on characterId first, then the helper routes on flag; for example
			// CharacterVoice(ENEMY_KUMA_ID, 2) reaches _enemyKumaVoice(2) and plays
			// enemy_kuma_voice_special_sound1. An unknown id does nothing.
			switch(characterId)
			{
				case PLAYER_ID:
					_playerVoice(flag,PLAYER_ID);
					break;
				case ENEMY_HAMU_ID:
					_enemyHamuVoice(flag);
					break;
				case ENEMY_KUMA_ID:
					_enemyKumaVoice(flag);
					break;
				case ENEMY_TURTLE_ID:
					_enemyTurtleVoice(flag);
					break;
				case ENEMY_OWL_ID:
					_enemyOwlVoice(flag);
					break;
				case BUBU_ID:
					_playerVoice(flag,BUBU_ID);
					break;
			}
		}
		/// <summary>
		/// Shared by PLAYER_ID and BUBU_ID: the outer switch picks flag 1 (damage) or 2 (special),
		/// the inner switch picks that character's key, so any other charaId plays nothing.
		/// </summary>
		private void _playerVoice(int flag,int charaId)
		{
            switch (flag)
            {
                case 1:
                	switch(charaId)
                	{
                		case PLAYER_ID:
                    	Player.Instance.playSE("player_voice_damage_sound1");
                    	break;
                		case BUBU_ID:
                    	Player.Instance.playSE("animal_voice_usagi_O_03_hit");
                    	break;
                	}
                    break;
                case 2:
                	switch(charaId)
                	{
                		case PLAYER_ID:
                    	Player.Instance.playSE("player_voice_special_sound1");
                    	break;
                		case BUBU_ID:
                    	Player.Instance.playSE("animal_voice_usagi_O_05_attack");
                    	break;
                	}
                    break;
            }

		}

		/// <summary>
		/// Flag 1 plays the damage key and flag 2 the special key; the kuma, turtle and owl helpers
		/// below keep the same flag meaning.
		/// </summary>
		private void _enemyHamuVoice(int flag)
		{
            switch (flag)
            {
                case 1:
                    Player.Instance.playSE("enemy_hamu_voice_damage_sound1");
                    break;
                case 2:
                    Player.Instance.playSE("enemy_hamu_voice_special_sound1");
                    break;
            }

		}

		private void _enemyKumaVoice(int flag)
		{
            switch (flag)
            {
                case 1:
                    Player.Instance.playSE("enemy_kuma_voice_damage_sound1");
                    break;
                case 2:
                    Player.Instance.playSE("enemy_kuma_voice_special_sound1");
                    break;
            }
		}

		private void _enemyTurtleVoice(int flag)
		{
            switch (flag)
            {
                case 1:
                    Player.Instance.playSE("animal_voice_kame_M_12_hit");
                    break;
                case 2:
                    Player.Instance.playSE("animal_voice_kame_M_11_attack");
                    break;
            }
		}

		private void _enemyOwlVoice(int flag)
		{
            switch (flag)
            {
                case 1:
                    Player.Instance.playSE("animal_voice_owl_T_04_hit");
                    break;
                case 2:
                    Player.Instance.playSE("animal_voice_owl_M_11_attack");
                    break;
            }
		}
	}
}
