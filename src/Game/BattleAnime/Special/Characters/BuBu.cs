/*
 * Sets up BuBu when it appears on the opponent side of a special-move scene, reusing the Hamster
 * model. Start renames that model HostMuttan and attaches an avatar child. Through _setting it
 * adds the face component, lifts and mirrors the model and shows the normal face. While the follow
 * flag is on, Update turns the enemy, player and avatar toward the camera and then the camera
 * toward the enemy.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class BuBu : Base
  {
    private Face.Characters.BuBu faceclass;

    public BuBu() : base() {}

    public override void Start()
    {
      base.Start();

      _initEnemyObj("Hamster");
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
        faceclass = EnemyObj.AddComponent<Face.Characters.BuBu>();
        // In multi-play the face component is told it is on the losing side before normal() below
        // draws its first expression.
        if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
        {
          faceclass.PlayerSetting("lose");
        }
        // BuBu sits 0.3 units above its parent's origin; Player's _settingBuBuPosition lifts a
        // player-side BuBu to 0.5 instead.
        EnemyObj.transform.localPosition = new Vector3(0f,0.3f,0f);
        Vector3 sc = EnemyObj.transform.localScale;
        sc.x = sc.x * -1;
        EnemyObj.transform.localScale = sc;
        normal();
      }
    }
  }
}
