using UnityEngine;

public class ChargeParticleController : MonoBehaviour {
	
	private float startSize;
	
	public float chargeSize {get;set;}
	
	// Use this for initialization
	void Start () {
		startSize=gameObject.GetComponent<ParticleSystem>().startSize;
		// Size stays 2.0 until SetUpChargeSize is first called.
		chargeSize = 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
		_ParticlePull();
	}
	
	public void SetUpChargeSize(float dist){
			// Beyond 0.6 the particles use size 1.5. At or below 0.6 they return to the system's
			// start size.
			chargeSize = dist > 0.6f ? 1.5f : startSize;
	}
	
	void _ParticlePull(){
		// The extra slot keeps the buffer non-empty when no particles are alive. Only the first
		// count entries are written back.
		ParticleSystem.Particle[] particles= new ParticleSystem.Particle[gameObject.particleSystem.particleCount+1];
		int count=particleSystem.GetParticles(particles);
		for(int i=0;i<count;i++){
			particles[i].size=chargeSize;
		}
		gameObject.particleSystem.SetParticles(particles,count);
	}
}
