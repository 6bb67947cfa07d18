/*
 * Controls the Owl2 opponent in a special-move scene, sharing the Owl model with Owl1. Start finds
 * the model and attaches the Owl2 face component. While the follow flag is set, Update mirrors the
 * enemy, turns it and any player toward the camera, and aims the camera at the enemy. The
 * expression methods forward to that face component.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class Owl2 : Base
  {
    private Face.Characters.Owl2 faceclass;

    public Owl2() : base() {}

    public override void Start()
    {
      base.Start();

      _initEnemyObj("Owl");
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
    /// The player is checked for null because it only exists once setPlayerObj has been called;
    /// EnemyObj and CameraObj come from Start.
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
        faceclass = EnemyObj.AddComponent<Face.Characters.Owl2>();
      }
    }
  }
}
