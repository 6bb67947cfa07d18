/*
 * Moves a floating label every frame by a random horizontal step and an upward step that shrinks
 * by 0.1 each frame.
 */
using UnityEngine;

namespace Game.UI.Battle {
  public class Label : MonoBehaviour {

    float moveX;
    float moveY;

    void DeleteMe() {
      Destroy (gameObject);
    }

    void Start() {
      moveX = Random.Range(-4.0f, 4.0f);
      moveY = 2.0f;
    }

    void Update() {
      RectTransform _rectTransform = transform.FindChild ("LabelPanel").GetComponent<RectTransform> ();

      Vector2 position = _rectTransform.localPosition;
      position.x += moveX;
      position.y += moveY;

      _rectTransform.localPosition = position;

      // Starting at 2.0, moveY reaches zero after 20 frames and the panel then falls; steps are
      // per frame and not scaled by time.
      moveY -= 0.1f;
    }
  }
}
