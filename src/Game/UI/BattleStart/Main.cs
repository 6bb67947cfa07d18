/*
 * Declares an empty MonoBehaviour whose Start, Update and _start have no bodies, so adding it to
 * an object gives no behaviour.
 */
using UMP = UnityEngine.MonoBehaviour;

namespace Game.UI.BattleStart {
	// Use UnityEngine API
	using Animator = UnityEngine.Animator;
	using GameObject = UnityEngine.GameObject;
	using Input = UnityEngine.Input;
	using KeyCode = UnityEngine.KeyCode;
	using MonoBehaviour = UnityEngine.MonoBehaviour;
	using Resources = UnityEngine.Resources;

	public class Main : MonoBehaviour {
		private void Start() {
		}

		private void Update() {
		}

		private void _start() {
		}
	}
}
