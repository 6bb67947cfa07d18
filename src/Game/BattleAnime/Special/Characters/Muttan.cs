/*
 * Sets up Muttan when it appears on the opponent side of a special-move scene, using the Hamster
 * model. Start renames the model HostMuttan and attaches the avatar component and child. _setting
 * then adds the Muttan face, marks it as the losing side in multi-play, mirrors the model and
 * shows the normal face. While following, Update turns enemy, player and avatar toward the camera
 * before the camera turns to the enemy.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class Muttan : Base
  {
    private Face.Characters.Muttan faceclass;

    public Muttan() : base() {}

    public override void Start()
    {
      base.Start();

      _initEnemyObj("Hamster");
      // Takes the name HostMuttan, the same name that _initPlayerObj gives the player model.
      EnemyObj.name = "HostMuttan";
      _initAvatarObj(EnemyObj, "AvatarObject");
      _setting();
    }

    public override void Update()
    {
      if(enemy_follow_flag)
      {
        _follow();
      }
    }

    private void _follow()
    {
      _settingScale();
      EnemyObj.transform.LookAt(CameraObj.transform);
      if(PlayerObj != null)
      {
        PlayerObj.transform.LookAt(CameraObj.transform);
      }
      if(AvatarObj != null)
      {
        AvatarObj.transform.LookAt(CameraObj.transform);
      }
      CameraObj.transform.LookAt(EnemyObj.transform);
    }

    public override void followflag(bool flag)
    {
      enemy_follow_flag = flag;
    }

    public override void normal()
    {
      faceclass.normal(EnemyObj);
    }

    public override void charge()
    {
      faceclass.charge(EnemyObj);
    }

    public override void attack()
    {
      faceclass.attack(EnemyObj);
    }

    public override void win()
    {
      faceclass.win(EnemyObj);
    }

    public override void lose()
    {
      faceclass.lose(EnemyObj);
    }

    public override void damage()
    {
      faceclass.damage(EnemyObj);
    }

    public override void setPlayerObj(GameObject playerObj)
    {
      PlayerObj = playerObj;
    }

    private void _setting()
    {
      if(faceclass == null)
      {
        faceclass = EnemyObj.AddComponent<Face.Characters.Muttan>();
        if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
        {
          faceclass.PlayerSetting("lose");
        }
        // Flips the sign of x once; _settingScale in _follow later keeps it negative whichever
        // sign it started with.
        Vector3 sc = EnemyObj.transform.localScale;
        sc.x = sc.x * -1;
        EnemyObj.transform.localScale = sc;
        normal();
      }
    }
  }
}
