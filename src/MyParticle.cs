using UnityEngine;

public class MyParticle : MonoBehaviour {

	private ParticleSystem particle;
	// Use this for initialization
	void Start () {
		particle = GetComponent<ParticleSystem>();
	}
	
	public void Play () {
		// Stays null if Play is called before Start or without a ParticleSystem.
		if (particle != null)
			particle.Play();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
