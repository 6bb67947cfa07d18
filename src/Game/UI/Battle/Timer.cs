/*
 * Shows the remaining battle seconds as ':' followed by the number, or nothing once time reaches
 * zero, and drives two timer effects from the same value.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Battle;

namespace Game.UI.Battle {
  public class Timer : MonoBehaviour {

    Animator animator;
    Text text;

    void Start() {
      text = gameObject.GetComponent<Text>();
      animator = GetComponent<Animator>();
    }

    void OnEnable() {
      transform.parent.FindChild ("TimerAnimation").gameObject.SetActive (false);
    }

    void Update() {
      float remainedSeconds = Game.Battle.State.Instance.RemainedSeconds();
      if (remainedSeconds > 0.0f) {
        text.text = ":" + remainedSeconds;
      } else {
        text.text = string.Empty;
      }

      // The sibling TimerAnimation, hidden in OnEnable, is turned on only when the remaining time
      // is exactly 3.0.
      if (remainedSeconds == 3.0f && !(transform.parent.FindChild ("TimerAnimation").gameObject.activeSelf)) {
        transform.parent.FindChild ("TimerAnimation").gameObject.SetActive (true);
      }

      // LastSeconds stays on for the final 10 seconds, including zero and below.
      if (Game.Battle.State.Instance.RemainedSeconds() <= 10.0f) {
        animator.SetBool("LastSeconds", true);
      } else {
        animator.SetBool("LastSeconds", false);
      }
    }
  }
}
