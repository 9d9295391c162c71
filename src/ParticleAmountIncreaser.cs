using UnityEngine;

public class ParticleAmountIncreaser : MonoBehaviour
{
	//Add this script to particle system
	
	private ParticleSystem particles;
	// Use this for initialization
	void Start () 
	{
		particles = GetComponent<ParticleSystem> ();
		// Starts silent; Update only ever raises the rate, never lowers it.
		particles.emissionRate = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Singleton<net.evtanex.FPSCounter.FramerateCounter>.Instance.currentFrameRate >= Singleton<net.evtanex.AutoQualityChooser.AutoQualityChooser>.Instance.settings.minAcceptableFramerate * 0.9) 
		{
			// Grows by 10 per healthy second, e.g. 30 after three seconds.
			particles.emissionRate += Time.deltaTime * 10;
		}
	}
}
