/*
 * Drives the player's side of a special-move scene. Awake, which Unity runs before Start, finds
 * and renames the player model, attaches its avatar and picks the face component. In multi-play
 * the face comes from the winning remote player's status; otherwise it comes from saved progress.
 * While player_follow_flag is set, Update turns each present model toward the camera and aims the
 * camera. For the backdrop motion it also flips and rotates models according to camera_flag, the
 * shot last passed to cameraMove.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using System;
using System.Collections.Generic;

using Game.MultiPlayer;

using Character = Game.Config.Character;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class Player : Base
  {
    private Face.Characters.Base faceclass;

    private Status multi_status;

    public Player() : base() {}

    public override void Awake()
    {
      _initPlayerObj();
      _initAvatarObj(PlayerObj, "AvatarObject");
      _setting();
    }

    public override void Start()
    {
      base.Start();
    }

    public override void Update()
    {
      if(player_follow_flag)
      {
        _follow();
      }
    }

    private void _follow()
    {
      if(PlayerObj != null)
      {
        PlayerObj.transform.LookAt(CameraObj.transform);
      }
      if(EnemyObj != null)
      {
        EnemyObj.transform.LookAt(CameraObj.transform);
        _settingScale();
        if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
        {
          // In multi-play the enemy model must have an AvatarObject child, which is also turned to
          // the camera.
          EnemyObj.transform.FindChild("AvatarObject").gameObject.transform.LookAt(CameraObj.transform);
        }
      }
      if(AvatarObj != null)
      {
        AvatarObj.transform.LookAt(CameraObj.transform);
      }
      if(SubPlayerObj != null)
      {
        SubPlayerObj.transform.LookAt(CameraObj.transform);
      }
      //　花道タッグ
      if(motion_flag == CONST.BACKDROP_MOTION)
      {
        switch(camera_flag)
        {
          // Backdrop shot 5: _setScale makes the enemy's x positive again after _settingScale made
          // it negative earlier in this frame, the sub-player is forced to negative x, and the
          // enemy is rolled 180 degrees about z, replacing the rotation LookAt gave it.
          case 5:
            _setScale();
            _setSubPlayerScale("Right");

            EnemyObj.transform.rotation = Quaternion.Euler(0,0,180);
            break;

          // Shots 6 and 7 roll player, sub-player and enemy 180 degrees; PlayerObj and
          // SubPlayerObj must be set, since these lines do not check for null.
          case 6:
          case 7:
            _setScale();

            PlayerObj.transform.rotation = Quaternion.Euler(0,0,180);
            SubPlayerObj.transform.rotation = Quaternion.Euler(0,0,180);
            EnemyObj.transform.rotation = Quaternion.Euler(0,0,180);
            break;
        }
        CameraObj.transform.LookAt(PlayerObj.transform);
      }
      else
      {
        switch(camera_flag)
        {
          // 中心を注視
          case 5:
            // Looks at a child named Center of the object this script is on; other motions at any
            // other shot look at the player.
            CameraObj.transform.LookAt(gameObject.transform.FindChild("Center"));
            break;

          default:
            CameraObj.transform.LookAt(PlayerObj.transform);
            break;
        }
      }
    }

    public override void followflag(bool flag)
    {
      player_follow_flag = flag;
    }

    public override void normal()
    {
      faceclass.normal(PlayerObj);
    }

    public override void charge()
    {
      faceclass.charge(PlayerObj);
    }

    public override void attack()
    {
      faceclass.attack(PlayerObj);
    }

    public override void win()
    {
      faceclass.win(PlayerObj);
    }

    public override void lose()
    {
      faceclass.lose(PlayerObj);
    }

    public override void damage()
    {
      faceclass.damage(PlayerObj);
    }

    private void _setting()
    {
      if(faceclass == null)
      {
        if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
        {
          Dictionary<string, Game.MultiPlayer.Status> remoteStatus = Battle.State.Instance.MultiJoinPlayerStatus;
          // The remote status dictionary must hold a win entry; in multi-play the player side
          // always shows the winner.
          multi_status = remoteStatus["win"];
          Character cha = (Character)multi_status.characterId;
          // The face type is found by name, e.g. Character.Muttan gives
          // Game.BattleAnime.Face.Characters.Muttan; the as cast leaves faceclass null if the
          // added component is not a Face.Characters.Base.
          faceclass = PlayerObj.AddComponent(Type.GetType(CLASS_NAME + cha.ToString())) as Face.Characters.Base;
          faceclass.PlayerSetting("win");
          _settingBuBuPosition(cha);
        }
        else
        {
          Character cha = (Character)Game.SaveData.Progress.SelectedCharacterID;
          faceclass = PlayerObj.AddComponent(Type.GetType(CLASS_NAME + cha.ToString())) as Face.Characters.Base;
          // Single play takes the character, colour and equipped avatar from saved progress
          // instead of calling PlayerSetting.
          faceclass.Init((int)Game.SaveData.Progress.SelectedPlayerColor, Game.SaveData.Progress.SelectedEquipAvatar);
          _settingBuBuPosition(cha);
        }
      }
    }

    public override void setEnemyObj(GameObject enemyObj)
    {
      EnemyObj = enemyObj;
    }

    public override void setSubPlayerObj(GameObject subPlayerObj)
    {
      base.setSubPlayerObj(subPlayerObj);
    }

    private void _setScale()
    {
      Vector3 sc = EnemyObj.transform.localScale;
      // The opposite of _settingScale: forces x to be non-negative, e.g. -1.5 becomes 1.5 and 1.5
      // stays.
      if(sc.x <= 0) { sc.x = sc.x * -1; }
      EnemyObj.transform.localScale = sc;
    }

    private void _setSubPlayerScale(string name)
    {
      // サブプレイヤー
      Vector3 scs = SubPlayerObj.transform.localScale;
      // Right forces a negative x and Left a positive one; any other name writes the scale back
      // unchanged.
      switch(name)
      {
        case "Right":
          if(scs.x > 0)
          {
            scs.x = scs.x * -1;
          }
          break;

        case "Left":
          if(scs.x < 0)
          {
            scs.x = scs.x * -1;
          }
          break;
      }
      SubPlayerObj.transform.localScale = scs;
    }

    private void _settingBuBuPosition(Character character)
    {
      if(character == Character.BuBu)
      {
        PlayerObj.transform.localPosition = new Vector3(0f,0.5f,0f);
      }
    }
  }
}
