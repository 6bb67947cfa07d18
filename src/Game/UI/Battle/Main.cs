/*
 * On each enable, resets the battle coin total, binds the count-up counter to the Coins text
 * child, and makes BattleCanvas under the UIRoot-tagged object fully opaque.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Battle {
  public class Main : MonoBehaviour {

    [HideInInspector]
    public CountUpCounter countUpCounter;

    void OnEnable () {
      GlobalState.Instance.BattleGetCoin = 0;
      countUpCounter = GetComponent<CountUpCounter>();
      countUpCounter.Init(transform.FindChild ("Coins").GetComponent<Text>());

      CanvasGroup _group = GameObject.FindWithTag ("UIRoot").transform.FindChild ("BattleCanvas").GetComponent<CanvasGroup> ();

      _group.alpha = 1.0f;
    }
  }
}
