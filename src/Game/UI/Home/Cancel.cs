/*
 * Close handler for popup buttons. Every click hides WatchAdCanvas under the UIRoot object; then
 * DontSaveButton or OKButton plays its sound and hides its own parent panel.
 */
using Game.SaveData;
using UnityEngine;

namespace Game.UI.Home
{
  public class Cancel : MonoBehaviour
  {
    private GameObject go;
    private Sound.Play SoundPlayObj;

    private void Start()
    {
      go = UnityEngine.GameObject.FindGameObjectWithTag("UIRoot");
      SoundPlayObj = transform.root.gameObject.GetComponent<Sound.Play>();
    }

    public void ClickCancel()
    {
      go.transform.FindChild ("WatchAdCanvas").gameObject.SetActive(false);
      switch(gameObject.name) {
      case "DontSaveButton":
        SoundPlayObj.CancelSound(1);
        transform.parent.gameObject.SetActive(false);
        break;
      case "OKButton":
        SoundPlayObj.TapSound(1);
        transform.parent.gameObject.SetActive(false);
        break;
      // Any other name only hides WatchAdCanvas.
      default:
        break;
      }
    }
  }
}
