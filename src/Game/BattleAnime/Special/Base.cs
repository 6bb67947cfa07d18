/*
 * Gives special-move animation scripts one place to fire sound effects and character voices. Each
 * protected helper forwards to the sound manager held in GameSoundManager, passing a fixed number
 * where the manager needs one. The voice helpers choose a voice group from CharacterId: player
 * characters map to groups 1 and 6, opponents to groups 2 through 5. The second argument is 1 for
 * a damage voice and 2 for a special-move voice.
 */
using Character = Game.Config.Character;
using UnityEngine;


namespace Game.BattleAnime.Special
{
  /// <summary>
  /// Abstract, so it is used only through a subclass; GameSoundManager must be set before any
  /// helper runs, because none of them check it for null.
  /// </summary>
  public abstract class Base : MonoBehaviour
  {
    // 表情・モーションの番号 (BattleAnime.Player.Main.motionPlay と同じ並び)
    protected const int MOTION_NORMAL = 1, MOTION_DAMAGE = 2, MOTION_WIN = 3, MOTION_LOSE = 4, MOTION_CHARGE = 5, MOTION_ATTACK = 6;
    // サウンド Manager
    protected Sound.Manager GameSoundManager;

		// キャラクターID 格納用
		protected Character CharacterId;

    //効果音
    //　接近、接触
    protected void gongSound(int flag)
    {
      GameSoundManager.gongSound(flag);
    }
    //プレイヤー攻撃（蹴り）
    protected void playerAttackSound()
    {
      GameSoundManager.playerAttackSound();
    }
    //対戦相手　攻撃（蹴り）
    protected void enemyAttckSound()
    {
      GameSoundManager.enemyAttackSound();
    }
    //　ジャンプ
    protected void jumpSound()
    {
      // The jump helper always asks for variant 2 of the manager's jump sound.
      GameSoundManager.jumpSound(2);
    }
    //爆発１
    protected void explodeSound1()
    {
      GameSoundManager.explodeSound(1);
    }
    //爆発2
    protected void explodeSound2()
    {
      GameSoundManager.explodeSound(2);
    }
    //プレイヤーダメージ
    protected void playerVoiceDamageSound()
    {
      // Only Muttan and BuBu have a player voice here; any other CharacterId plays nothing.
      switch (CharacterId)
      {
        case Character.Muttan:
          GameSoundManager.CharacterVoice(1, 1);
          break;

        case Character.BuBu:
          GameSoundManager.CharacterVoice(6, 1);
          break;
      }
    }
    //プレイヤー必殺
    protected void playerVoiceSpecialSound()
    {
      switch (CharacterId)
      {
        case Character.Muttan:
          GameSoundManager.CharacterVoice(1, 2);
          break;

        case Character.BuBu:
          GameSoundManager.CharacterVoice(6, 2);
          break;
      }
    }
    //エネミーダメージ
    protected void enemyVoiceDamageSound()
    {
      // Several opponents share one voice group, e.g. Kuma, CrazyFoot and BlackMask all play group
      // 3. Player characters fall to the default case and stay silent.
      switch (CharacterId)
      {
        case Character.SmallWonder:
        case Character.WildThunder:
        case Character.BallinFuzz:
          GameSoundManager.CharacterVoice(2, 1);
          break;

        case Character.Kuma:
        case Character.CrazyFoot:
        case Character.BlackMask:
          GameSoundManager.CharacterVoice(3, 1);
          break;

        case Character.SilverTurtle:
          GameSoundManager.CharacterVoice(4, 1);
          break;

        case Character.Owl1:
        case Character.Owl2:
          GameSoundManager.CharacterVoice(5, 1);
          break;

        default:
          break;
      }
    }
    //エネミー必殺
    protected void enemyVoiceSpecialSound()
    {
      switch (CharacterId)
      {
        case Character.SmallWonder:
        case Character.WildThunder:
        case Character.BallinFuzz:
          GameSoundManager.CharacterVoice(2, 2);
          break;

        case Character.Kuma:
        case Character.CrazyFoot:
        case Character.BlackMask:
          GameSoundManager.CharacterVoice(3, 2);
          break;

        case Character.SilverTurtle:
          GameSoundManager.CharacterVoice(4, 2);
          break;

        case Character.Owl1:
        case Character.Owl2:
          GameSoundManager.CharacterVoice(5, 2);
          break;

        default:
          break;
      }
    }
  }
}
