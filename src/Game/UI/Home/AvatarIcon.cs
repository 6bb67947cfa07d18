/*
 * Lazily fetches its Image, so SetIcon works even when called before this component has been set
 * up.
 */
using UnityEngine;

namespace Game.UI.Home
{
  public class AvatarIcon : MonoBehaviour
  {
    private bool initialized;
    private UnityEngine.UI.Image image;

    private void Initialize()
    {
      image = GetComponent<UnityEngine.UI.Image>();
      initialized = true;
    }

    public void SetIcon(int itemId)
    {
      if(!initialized) {
        Initialize();
      }
      image.sprite = AvatarImageManager.GetSprite(itemId);
    }
  }
}
