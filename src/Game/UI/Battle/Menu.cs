/*
 * Pause button: in single play it pauses the battle, then shows PauseCanvas under UIObject and
 * plays tap sound 1; Start must have run first.
 */
using UnityEngine;

namespace Game.UI.Battle {
  public class Menu : MonoBehaviour {

    GameObject go;

    UI.Sound.Play SoundPlayObj;

    public void Start() {
      go = GameObject.Find ("UIObject");
      SoundPlayObj = transform.root.gameObject.GetComponent<UI.Sound.Play>();
    }

    public void ClickMenu () {

      if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {
        Game.Battle.State.Instance.GamePause ();
      }

      go.transform.Find ("PauseCanvas").gameObject.SetActive(true);

      SoundPlayObj.TapSound(1);
    }
  }
}
