/*
 * Controls the opponent model for BlackMask in a special-move scene. Start finds the Bear object,
 * attaches the BlackMask face component and shows its normal expression. Update keeps the models
 * and the camera turned toward each other while the follow flag is set.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class BlackMask : Base
  {
    Face.Characters.BlackMask faceclass;

    public BlackMask() : base() {}

    public override void Start()
    {
      base.Start();

      _initEnemyObj("Bear");
      _setting();
    }

    public override void Update()
    {
      if(enemy_follow_flag)
      {
        _follow();
      }
    }

    /// <summary>
    /// Order matters: the enemy's x scale is made negative before it turns to the camera, the
    /// player turns only if one was handed in, and the camera turns last to look at the enemy.
    /// </summary>
    private void _follow()
    {
      _settingScale();
      EnemyObj.transform.LookAt(CameraObj.transform);

      if(PlayerObj != null)
      {
        PlayerObj.transform.LookAt(CameraObj.transform);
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
        faceclass = EnemyObj.AddComponent<Face.Characters.BlackMask>();
        normal();
      }
    }
  }
}
