/*
 * Drives the opponent model used for BallinFuzz in a special-move scene. Start finds the Hamster
 * object under the enemy container, attaches the matching face component and mirrors the model.
 * While the follow flag is on, each frame turns both fighters toward the camera and the camera
 * toward the enemy. The expression methods forward to the face component on EnemyObj, so they need
 * Start to have run.
 */
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  public class BallinFuzz : Base
  {
    Face.Characters.BallinFuzz faceclass;

    public BallinFuzz() : base() {}

    public override void Start()
    {
      base.Start();

      _initEnemyObj("Hamster");
      // Must run after _initEnemyObj, because it adds its component to EnemyObj.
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
        // The null check keeps a second call from adding another component and flipping the scale
        // back.
        faceclass = EnemyObj.AddComponent<Face.Characters.BallinFuzz>();
        Vector3 sc = EnemyObj.transform.localScale;
        sc.x = sc.x * -1;
        EnemyObj.transform.localScale = sc;
      }
    }
  }
}
