/*
 * Plays an inspector-named animation on this object's Animator at Start and from play(), and
 * applies an inspector scale unless it is zero.
 */
using UnityEngine;

public class NpcShowComponent : MonoBehaviour 
{
	public string animatorName;
	public Vector3 scale;
	public Animator animator;
	void Awake()
	{
		animator = transform.GetComponent<Animator>();
	}
	void Start () 
	{
		animator.Play(animatorName);
        if (scale != Vector3.zero)
        {
            transform.localScale = scale;
        }
	}

    public void play()
    {
        animator.Play(animatorName);
    }

	void Update () {
	
	}
}
