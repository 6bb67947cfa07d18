/*
 * Resizes live particles each time Discharge gets a distance. Below 0.6 it emits 50 per second
 * with sizes from 0.01 up to 0.11 plus the frame time. Otherwise it emits 200 per second with
 * sizes up to dist plus 0.3 plus the frame time.
 */
using UnityEngine;

public class VoltParticleController : MonoBehaviour {
	
	private float minSize = 0.1f;
	private float maxSize = 0.1f;
	private float baseSize;
	
	ParticleSystem particleComponent;
	
	// Use this for initialization
	void OnEnable () {
		particleComponent=GetComponent<ParticleSystem>();
	}
	
	public void Discharge (float dist) {
		if (dist < 0.6f) {
			particleComponent.emissionRate = 50;
			minSize = 0.01f;
			maxSize = 0.01f;
			baseSize = 0.1f;
		}
		else {
			particleComponent.emissionRate = 200;
			// minSize keeps its last value. For example, after a short discharge, dist 1.0 gives
			// sizes from 0.01 up to 1.3 plus the frame time.
			maxSize = dist;
			baseSize = 0.3f;
		}
		_ParticlePull();
	}
	
	void _ParticlePull(){
		// Only particles alive at this call are resized; particles emitted later keep their
		// default size.
		ParticleSystem.Particle[] particles= new ParticleSystem.Particle[gameObject.particleSystem.particleCount+1];
		int count=particleSystem.GetParticles(particles);
		for(int i=0;i<count;i++){
			particles [i].size = Random.Range (minSize, maxSize + baseSize + Time.deltaTime);
		}
		gameObject.particleSystem.SetParticles(particles,count);
	}
}
