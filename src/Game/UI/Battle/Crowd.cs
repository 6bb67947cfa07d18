/*
 * Sets the crowd Animator every frame: CheerWeak follows the battle state's HasWon, and Fever
 * follows the assigned Player's fever state, staying false while no Player is set.
 */
using UnityEngine;
using Game.Battle.Wrestlers;

namespace Game.UI.Battle {
  public class Crowd : MonoBehaviour {

    public Player Player { get; set; }

    Animator animator;
    GameObject playerObject;

    void Awake() {
      animator = GetComponent<Animator>();
    }

    void Update() {
      if (Game.Battle.State.Instance.HasWon) {
        animator.SetBool("CheerWeak", true);
      } else {
        animator.SetBool("CheerWeak", false);
      }
      if (Player) {
        animator.SetBool("Fever", Player.Speed.IsFever());
      } else {
        animator.SetBool("Fever", false);
      }
    }
  }
}
