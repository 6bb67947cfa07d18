/*
 * Watches the sibling Coins text. Each frame the text differs from the last value seen, it sets
 * this object's Animator Get trigger, so any change, up or down, replays the animation.
 */
using UnityEngine;

namespace LannoFen.CoinEffect{
	public class UICoin : MonoBehaviour {
		
		private UnityEngine.UI.Text coins;
		
		private string coinCount;

		// Use this for initialization
		void Start () {
			coins = this.transform.parent.transform.FindChild ("Coins").gameObject.GetComponent<UnityEngine.UI.Text> ();
			coinCount = coins.text;
		}
		
		void Update () {
			if (coinCount != coins.text) {
				coinCount = coins.text;
				this.GetComponent<Animator> ().SetTrigger ("Get");
			}
		}
	}
}
