using UnityEngine;

namespace Game.UI.BattleResult {
	/// <summary>
	/// Both methods have empty bodies.
	/// </summary>
	public class Win : MonoBehaviour{
		// Use this for initialization
		public void Start(){
		}
		
		public void PlayWinSound(){
		}
	}
}
