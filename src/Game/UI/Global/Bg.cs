/*
 * Turns the background by -0.5 degrees around z each frame, so its speed follows the frame rate.
 */
using UnityEngine;

namespace Game.UI.Global
{
  public class Bg : MonoBehaviour
  {
    private void Update()
    {
      gameObject.transform.Rotate(0, 0, -0.5f);
    }
  }
}
