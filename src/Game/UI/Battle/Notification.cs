/*
 * DeleteMe destroys the root object of this notification's hierarchy, not only this object.
 */
using UnityEngine;

namespace Game.UI.Battle {
  public class Notification : MonoBehaviour {

    void DeleteMe() {
      Destroy(gameObject.transform.root.gameObject);
    }
  }
}
