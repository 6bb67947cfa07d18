/*
 * Supplies the shared state and camera placement for special-move animation scripts, with one
 * subclass per fighter. Start finds the main camera; subclasses then look up their models with the
 * _init helpers, and callers hand over the other fighter through the set methods. cameraMove
 * records the chosen finishing move and shot number in motion_flag and camera_flag, which subclass
 * Update code reads later, and places the camera for that shot. The expression methods and Update
 * are empty here, so a subclass only gets the behaviour it overrides.
 */
using UnityEngine;

using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;
using Random = UnityEngine.Random;
using GameObject = UnityEngine.GameObject;

using CONST = Game.BattleAnime.Special.Const;


namespace Game.BattleAnime.Special.Characters
{
  /// <summary>
  /// Attached as a component; the six GameObject fields are shared by the helpers below and stay
  /// null until a subclass or caller fills them.
  /// </summary>
  public abstract class Base : MonoBehaviour
  {
    // 表情・モーションの番号 (BattleAnime.Player.Main.motionPlay と同じ並び)
    protected const int MOTION_NORMAL = 1, MOTION_DAMAGE = 2, MOTION_WIN = 3, MOTION_LOSE = 4, MOTION_CHARGE = 5, MOTION_ATTACK = 6;
    // ファイルパス(クラス名)
    protected const string CLASS_NAME = "Game.BattleAnime.Face.Characters.";

    // 要 Template Method のパターン
    protected GameObject PlayerObj,EnemyObj,CameraObj,AvatarObj,SubPlayerObj,SubAvatarObj;

    // カメラ演出追従判断フラグ
    // プレイヤー
    protected bool player_follow_flag;
    // 敵
    protected bool enemy_follow_flag;
    // サブプレイヤー
    protected bool sub_player_follow_flag;
    // ポジションフラグ：ポジションごとのカメラ位置に変更
    protected int position_flag;
    // 決まり手フラグ
    protected int motion_flag;
    // 位置フラグ
    protected int camera_flag;
    /****************
     * 共通
     ****************/
    public virtual void Awake() {}

    /// <summary>
    /// Subclasses call this first so that CameraObj exists before their own setup or follow code
    /// uses it; GameObject.Find only returns an active object with that name.
    /// </summary>
    public virtual void Start()
    {
      // カメラを取得
      CameraObj = GameObject.Find("Main Camera");
    }

    public virtual void Update() {}

    // カメラ移動用フラグ取得
    public virtual void followflag(bool flag) {}

		// 各立ち絵の変更に
    public virtual void normal() {}

    public virtual void charge() {}

    public virtual void attack() {}

    public virtual void win() {}

    public virtual void lose() {}

    public virtual void damage() {}

    /// <summary>
    /// The path AnimationSpecial/EnemyObject/name must exist, or reading gameObject from the
    /// missing child throws; the model is then activated in the scene.
    /// </summary>
    protected void _initEnemyObj(string name)
    {
			// EnemyObject
      EnemyObj = GameObject.Find("AnimationSpecial")
                 .transform
                 .FindChild("EnemyObject")
                 .FindChild(name).gameObject;
      EnemyObj.SetActive(true);
    }

    /// <summary>
    /// The object is renamed from Muttan1 to HostMuttan after it is found, so a second call would
    /// no longer find Muttan1.
    /// </summary>
    protected void _initPlayerObj()
    {
      // MainCanvas() のとこで Muttan1 という名前を付けられて SetActive(true) しているのを参照
      PlayerObj = GameObject.Find("Muttan1").gameObject;

      // ゲームオブジェクトの名前を変更
      PlayerObj.name = "HostMuttan";
    }

    //　サブプレイヤー
    protected void _initSubPlayerObj()
    {
      SubPlayerObj = GameObject.Find("SubPlayer").gameObject;

      // ゲームオブジェクトの名前を変更
      SubPlayerObj.name = "SubPlayer";
    }

    // AvatarObj を初期化
    // AvatarObj の GameObject を渡すから Base に渡す
    protected void _initAvatarObj(GameObject go, string name)
    {
      // AvatarObj に Main.cs をつける
      go.AddComponent<Battle.Avatar.Main>();

      // The Avatar component goes on go itself, while AvatarObj is set to go's child with the
      // given name, e.g. AvatarObject.
      AvatarObj = go.transform.FindChild(name).gameObject;
    }

    protected void _initSubAvatarObj(GameObject go, string name)
    {
      // AvatarObj に Main.cs をつける
      go.AddComponent<Battle.Avatar.Main>();

      SubAvatarObj = go.transform.FindChild(name).gameObject;
    }

    public GameObject getEnemyObj()
    {
      return EnemyObj;
    }

    public GameObject getPlayerObj()
    {
      return PlayerObj;
    }

    // サブプレイヤーオブジェクト取得：
    public GameObject getSubPlayerObj()
    {
      return SubPlayerObj;
    }

    public virtual void setPlayerObj(GameObject go)
    {
      PlayerObj = go;
    }

    public virtual void setEnemyObj(GameObject go)
    {
      EnemyObj = go;
    }

    // サブプレイヤー
    public virtual void setSubPlayerObj(GameObject go)
    {
      SubPlayerObj = go;
    }

    /*******************
     * カメラ移動メソッド
     *******************/
    public void cameraMove(int motionflag, int flag, Vector3 position)
    {
      //決まり手フラグの保持
      motion_flag = motionflag;
      //カメラ位置フラグの保持
      camera_flag = flag;
      // Both flags are stored before dispatch, so they change even for a motion number with no
      // case; in that case the camera is left where it was.
      switch (motionflag)
      {
        // ドロップキック
        case CONST.DROPKICK_MOTION:
          _dropkick(flag, position);
          break;

        // バックドロップ
        case CONST.BACKDROP_MOTION:
          _backDrop(flag, position);
          break;

        // ボディプレス
        case CONST.BODY_PRESS_MOTION:
          _bodyPress(flag, position);
          break;
      }
    }

    /// <summary>
    /// Forces the enemy model's x scale negative without flipping a value that is already negative:
    /// 1.5 becomes -1.5, -1.5 stays -1.5, and 0 stays 0. Follow code calls it every frame, so a
    /// positive x set in an earlier frame does not last.
    /// </summary>
    protected void _settingScale()
    {
      Vector3 sc = EnemyObj.transform.localScale;
      if (sc.x >= 0) { sc.x = sc.x * -1; }
      EnemyObj.transform.localScale = sc;
    }

    // ドロップキック
    private void _dropkick(int flag, Vector3 position)
    {
      // Shot 0 is the only one that uses position; the other shots ignore it and use fixed world
      // coordinates. Unknown shot numbers change nothing.
      switch (flag)
      {
        // 操作キャラ以外の指定ポジションのカメラ位置
        case 0:
          CameraObj.transform.position = position;
          break;
        // ドロップキック（蹴る）
        case 1:
          CameraObj.transform.position = new Vector3(0,5,-5);
          CameraObj.transform.rotation = Quaternion.Euler(30,0,0);
          break;
        // ドロップキック（寄る）
        case 2:
          CameraObj.transform.position = new Vector3(-6,2,-3);
          CameraObj.transform.rotation = Quaternion.Euler(0,40,0);
          break;
        // ドロップキック（離れる）
        case 3:
          CameraObj.transform.position = new Vector3(-6,3,-3);
          CameraObj.transform.rotation = Quaternion.Euler(0,40,0);
          break;
        // ドロップキック (one shot)
        case 4:
          // Sets position and field of view only, so the rotation from the previous shot stays.
          CameraObj.transform.position = new Vector3(0,3,0);
          CameraObj.camera.fieldOfView = 70;
          break;
        // ドロップキック (wheel up)
        case 5:
          CameraObj.transform.position = new Vector3(0,5,-10);
          CameraObj.transform.rotation = Quaternion.Euler(15,0,0);
          // Field-of-view changes are not undone by shots that leave it out; after shot 5, shot 1
          // still renders at 30.
          CameraObj.camera.fieldOfView = 30;
          break;
      }
    }

    // ボディプレス
    private void _bodyPress(int flag, Vector3 position)
    {
      switch (flag)
      {
        // 操作キャラ以外の指定ポジションのカメラ位置
        case 0:
          CameraObj.transform.position = position;
          break;
        // 通常
        case 1:
          CameraObj.transform.position = new Vector3(0,5,-5);
          CameraObj.transform.rotation = Quaternion.Euler(30,0,0);
          break;
        // ボディプレス（寄る）
        case 2:
          CameraObj.transform.position = new Vector3(6,2,-3);
          CameraObj.transform.rotation = Quaternion.Euler(0,-20,0);
          break;
        // ボディプレス（離れる）
        case 3:
          CameraObj.transform.position = new Vector3(6,3,-3);
          CameraObj.transform.rotation = Quaternion.Euler(0,-40,0);
          break;
        //空舞：ボディープレスの追加
        case 4:
          // Pitch 90 aims the camera straight down from 10 units up, with a 180-degree yaw.
          CameraObj.transform.position = new Vector3(-1.5f,10,0);
          CameraObj.transform.rotation = Quaternion.Euler(90,180,0);
          CameraObj.camera.fieldOfView = 20;
          break;
      }
    }

    // バックドロップ
    private void _backDrop(int flag, Vector3 position)
    {
      switch (flag)
      {
        // 操作キャラ以外の指定ポジションのカメラ位置
        case 0:
          CameraObj.transform.position = position;
          break;
        // 通常
        case 1:
          CameraObj.transform.position = new Vector3(0,5,-5);
          CameraObj.transform.rotation = Quaternion.Euler(30,0,0);
          break;
        // バックドロップ（投げ落とす）
        case 2:
          CameraObj.transform.position = new Vector3(0,3,0);
          CameraObj.transform.rotation = Quaternion.Euler(-90,0,0);
          break;
        // バックドロップ（落下）
        case 3:
          CameraObj.transform.position = new Vector3(0,15,0);
          // -90 + 360 is 270, the same orientation as the -90 in shot 2; here the camera sits 15
          // units up instead of 3 and widens to 50.
          CameraObj.transform.rotation = Quaternion.Euler(-90 + 360,0,0);
          CameraObj.camera.fieldOfView = 50;
          break;
        // バックドロップ（投げる）
        case 4:
          CameraObj.transform.position = new Vector3(0,5,-5);
          CameraObj.transform.rotation = Quaternion.Euler(30,0,0);
          break;
        // バックドロップ（落下開始）
        case 5:
          CameraObj.transform.position = new Vector3(0,3,-10);
          // Quaternion (0,0,0,1) is the identity rotation, so the camera faces along world +z with
          // no tilt.
          CameraObj.transform.rotation = new Quaternion(0,0,0,1);
          CameraObj.camera.fieldOfView = 55;
          break;
        // バックドロップ（落下中）
        case 6:
          CameraObj.transform.position = new Vector3(0,10,-2);
          CameraObj.transform.rotation = new Quaternion(0,0,0,1);
          CameraObj.camera.fieldOfView = 25;
          break;
        // バックドロップ（地面）
        case 7:
          CameraObj.transform.position = new Vector3(0,3,-5);
          CameraObj.transform.rotation = new Quaternion(0,0,0,1);
          CameraObj.camera.fieldOfView = 20;
          break;
        //バックドロップ（振り上げ）
        case 8:
          CameraObj.transform.position = new Vector3(0,5,-10);
          CameraObj.transform.rotation = Quaternion.Euler(25,0,0);
          CameraObj.camera.fieldOfView = 40;
          break;

        case 9:
          // Matches shot 8 in position and angle; only the field of view differs, 15 instead of
          // 40, which gives a tighter frame.
          CameraObj.transform.position = new Vector3(0,5,-10);
          CameraObj.transform.rotation = Quaternion.Euler(25,0,0);
          CameraObj.camera.fieldOfView = 15;
          break;
      }
    }
  }
}
