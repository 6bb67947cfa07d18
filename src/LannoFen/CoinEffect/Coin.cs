/*
 * Drives a coin effect through its Animator. PlayGetCoinAnimation sets the Get trigger;
 * PlayBurstParticle clears that trigger and plays the burstParticle child. Delete destroys the
 * parent object. With debug on, the A key starts the animation.
 */
using UnityEngine;

namespace LannoFen.CoinEffect
{
		public class Coin : MonoBehaviour
		{
				Animator coinAnimeState;
				ParticleSystem burstParticle;
				[SerializeField]
				bool debug = false;

				// Use this for initialization
				void Start ()
				{
						coinAnimeState = GetComponent<Animator> ();
						burstParticle = transform.FindChild ("burstParticle").gameObject.GetComponent<ParticleSystem> ();
				}
	
				// Update is called once per frame
				void Update ()
				{
						if (Input.GetKeyDown (KeyCode.A) && debug) {
								PlayGetCoinAnimation ();
						}
			
				}
		
				public void PlayGetCoinAnimation ()
				{
						coinAnimeState.SetTrigger ("Get");
				}
		
				public void PlayBurstParticle ()
				{
						coinAnimeState.ResetTrigger ("Get");
						burstParticle.Play ();
				}
		
				void Delete ()
				{
						Destroy (this.transform.parent.gameObject);
				}
		}
}
