/*
 * Keeps a particle system's start size and speed proportional to its world X scale relative to a
 * parent WeaponStarEffect. Start records the base values and the scale ratio, and removes this
 * component if there is no such parent or either scale is below float.Epsilon. It then scales the
 * sizes of existing particles once by the weapon's scale, and Update recomputes start size and
 * speed every frame.
 */
using UnityEngine;

public class ParticleScaling : MonoBehaviour {

	private float initScale = 1f;
	private float initSize = 0f;
	private float initSpeed = 0f;
	private bool firstResized = false;
	// Use this for initialization
	void Start () {
		initSize = this.particleSystem.startSize;
		initSpeed = this.particleSystem.startSpeed;

		WeaponStarEffect weapon = this.GetComponentInParent<WeaponStarEffect>();
		
		//dead weaponEffect
		if(!weapon || (weapon.transform.lossyScale.x < float.Epsilon || this.transform.lossyScale.x < float.Epsilon))
		{
			Object.Destroy(this);
			return;		
		}
		
		this.initScale = transform.lossyScale.x / weapon.transform.lossyScale.x;
		ResizeForPreward();
	}
	
	private void ResizeForPreward()
	{
		if(firstResized)
			return;
		
		firstResized = true;

		if(this.particleSystem.particleCount <= 0)
			return;

		WeaponStarEffect weapon = this.GetComponentInParent<WeaponStarEffect>();
		
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[this.particleSystem.particleCount];
		int length = this.particleSystem.GetParticles(particles);
		for (int i = 0; i < length; i++) {
				particles[i].size = particles[i].size * weapon.transform.lossyScale.x;
		}

		this.particleSystem.SetParticles(particles, length);		
	}

	
	// Update is called once per frame
	public void Update () {
		if(!this.particleSystem)
			return;

		// Example: initSize 2, initScale 0.5 and a current scale of 1 give startSize 4.
		this.particleSystem.startSize = this.initSize / initScale * this.transform.lossyScale.x;
		this.particleSystem.startSpeed = this.initSpeed / initScale * this.transform.lossyScale.x;
	}
}
