/*
 * After a tap sound, hides the panel holding this button and re-shows HomeCanvas under the object
 * tagged UIRoot.
 */
using Game.SaveData;

namespace Game.UI.GetCoins
{
  public class OKButton : UnityEngine.MonoBehaviour
  {
    private Sound.Play SoundPlayObj;
    
    private void Start()
    {
      SoundPlayObj = transform.root.gameObject.GetComponent<Sound.Play>();
    }
    
    public void Click()
    {
      SoundPlayObj.TapSound(1);
      UnityEngine.GameObject.FindGameObjectWithTag("UIRoot").transform.FindChild("HomeCanvas").gameObject.SetActive(true);
      transform.parent.gameObject.SetActive(false);		
    }
  }
}
