/*
 * Speed meter for the battle HUD. Each frame it picks a mode from the Player's speed state,
 * updating the label and background layers, then steps the needle toward an angle proportional to
 * the player's Rigidbody speed within the character's configured range. In FEVER the needle jumps
 * to the top angle and sweeps back to zero over the fever time. With no Player the needle is held
 * at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;

namespace Game.UI.Battle {
  public class Meter : MonoBehaviour {

    public GameObject meterNeedle;
    public GameObject normalBG;
    public GameObject fastBG;
    public GameObject feverBG;
    public GameObject meterLabel;
    public GameObject gaugeNormal;
    public GameObject feverPrefab;

    float needleMaxPos;
    float gaugeRange;
    float degreeUnit;
    bool feverStartTrigger;
    float newRotation;

    Vector3 oldRotation;
    Vector3 tempRotation;
    float z;

    float feverNeedleSpeed;
    public string speedMode;

    float minSpeed;
    float maxSpeed;
    float currentSpeed;
    float speedPercentage;

    Image meterNeedleUI;
    Text meterLabelUI;

    public Player Player { get; set; }

    void Awake() {
      // The limits are read once from the selected character's config, so that character must be
      // chosen before this object wakes.
      minSpeed = Config.Instance.playerConfigAt((Config.Character)SaveData.Progress.SelectedCharacterID).Speed.Minimum;
      maxSpeed = Config.Instance.playerConfigAt((Config.Character)SaveData.Progress.SelectedCharacterID).Speed.Maximum;
    }

    void Start() {
      meterNeedleUI = meterNeedle.gameObject.GetComponent<Image>();
      meterLabelUI = meterLabel.gameObject.GetComponent<Text>();
      needleMaxPos = 140.0f;

      // 140 degrees span 0 to 100 percent, giving 1.4 degrees per percent.
      degreeUnit = needleMaxPos / 100.0f;
    }

    void Update() {

      if (!Player) {
        // プレイヤーがいないバトルの際は針を0の位置に固定
        tempRotation = meterNeedleUI.rectTransform.rotation.eulerAngles;
        // Rotating by minus the current z angle returns the needle to 0.
        float resetZ = -tempRotation.z;
        meterNeedleUI.rectTransform.Rotate(0.0f, 0.0f, resetZ);
        return;
      }

      if (Player.Speed.IsSlow()) {

        speedMode = "0";
        meterLabelUI.text = "SLOW";

        normalBG.SetActive(false);
        fastBG.SetActive(false);
        feverBG.SetActive(false);
        feverStartTrigger = false;

      } else if (Player.Speed.IsNormal()) {

        speedMode = "1";
        meterLabelUI.text = "NORMAL";

        normalBG.SetActive(true);
        fastBG.SetActive(false);
        feverBG.SetActive(false);
        feverStartTrigger = false;

      } else if (Player.Speed.IsFast()) {

        speedMode = "2";
        meterLabelUI.text = "FAST";

        // FAST turns on fastBG but leaves normalBG as it was.
        fastBG.SetActive(true);
        feverBG.SetActive(false);
        feverStartTrigger = false;

      } else if (Player.Speed.IsFever()) {

        speedMode = "FEVER";
        meterLabelUI.text = "FEVER!";

        feverBG.SetActive(true);
      }

      var currentRotation = meterNeedleUI.rectTransform.rotation.eulerAngles;
      var zDegree = currentRotation.z;

      // Euler angles read from 0 to 360, so a needle just past zero in the other direction reads
      // above 340 and is nudged 1 degree per frame.
      if (zDegree < 0.0f || zDegree > 340.0f) {

        // 針が範囲外の場合は少しだけ回す
        meterNeedleUI.rectTransform.Rotate(0.0f, 0.0f, 1.0f);

      } else {

        if (speedMode != "FEVER") {
          // フィーバータイム中でない場合の、針の動き
          feverStartTrigger = false;

          currentSpeed = Player.gameObject.GetComponent<Rigidbody>().velocity.magnitude;
          // Example: min 2, max 10, speed 6 gives 50 percent and a 70-degree target; speeds below
          // the minimum clamp to 0, and targets above 140 are not capped here.
          speedPercentage = (currentSpeed - minSpeed) / (maxSpeed - minSpeed) * 100.0f;
          newRotation = Mathf.Max(0.0f, speedPercentage * degreeUnit);

          // 現在の針の角度
          tempRotation = meterNeedleUI.rectTransform.rotation.eulerAngles;

          // Within about 0 to 146 degrees the needle steps 3 down or 2 up per frame, so it can
          // hover around the target; z is a field, so an exact match repeats the previous step.
          if ((tempRotation.z + 2.0f) > 0.0f && (tempRotation.z - 6.0f) < needleMaxPos) {
            // 針が指定の範囲の角度で動く

            if (tempRotation.z > newRotation) {
              z = -3.0f;
            } else if (tempRotation.z < newRotation) {
              z = 2.0f;
            }

          } else if (tempRotation.z > 355.0f) {

            // 画面の角度の微調整
            z = 1.0f;
          } else {

            // 上記以外の場合は止めておく
            z = 0.0f;
          }

          meterNeedleUI.rectTransform.Rotate(0.0f, 0.0f, z);

        } else if (speedMode == "FEVER") {

          // フィーバータイム中の場合、針が最大角度から0までをフィーバー時間の秒数で進む

          if (!feverStartTrigger) {

            // 針を最大角度の位置に合わせる
            tempRotation = meterNeedleUI.rectTransform.rotation.eulerAngles;
            // Jumps to 140 degrees once; feverStartTrigger blocks repeats until a non-fever mode
            // clears it.
            float startZ = needleMaxPos - tempRotation.z;
            meterNeedleUI.rectTransform.Rotate(0.0f, 0.0f, startZ);

            feverStartTrigger = true;

          } else if (feverStartTrigger) {

            var feverSec = Config.Instance.Game.FeverTimeSeconds;
            // Example: 10 fever seconds give 14 degrees per second, scaled by frame time, so the
            // needle reaches 0 as fever ends.
            feverNeedleSpeed = needleMaxPos / feverSec;

            if (meterNeedleUI.rectTransform.rotation.eulerAngles.z > 0.0f) {
              meterNeedleUI.rectTransform.Rotate(0.0f, 0.0f, -(feverNeedleSpeed * Time.deltaTime));
            }
          }
        }
      }
    }
  }
}
