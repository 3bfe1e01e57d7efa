/*
 * Plays all particle systems and Animation components under this object, inactive ones included;
 * Start plays them once with looping off, and the Play Loop menu polls every 0.1 seconds to
 * restart them.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PlayOnce();
	}
	
	[ContextMenu("Play Loop")]
	public void PlayLoop() 
	{
		InvokeRepeating("Test", 0.0f, 0.1f);
	}
	
	/// <summary>
	/// Restarts everything only when no animation and no particle system is still playing, so each
	/// cycle finishes before the next begins.
	/// </summary>
	private void Test() 
	{
		Animation[] anims = transform.GetComponentsInChildren<Animation>(true);
		foreach(Animation anim in anims)
		{
			if(anim.isPlaying)
			{
				return;
			}
		}
		
		ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>(true);
		foreach(ParticleSystem p in particles)
		{
			if(p.isPlaying)
			{
				return;
			}
		}
		
		foreach(Animation anim in anims)
		{
			anim.Play();
		}
		
		foreach(ParticleSystem p in particles)
		{
			p.Play();
		}
	}

    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem p in particles)
        {
            p.loop = false;
            p.Play();
        }

        Animation[] anims = transform.GetComponentsInChildren<Animation>(true);
        foreach (Animation anim in anims)
        {
            anim.wrapMode = WrapMode.Once;
            anim.Play();
        }
    }

	
}
