/*
 * Freezes the main-scene camera animator at a chosen frame and shares the animator and that
 * normalized time through UIMainComponent's static fields. The same pose is replayed each time the
 * object is enabled.
 */
using UnityEngine;

public class MainSceneAnimatorComponent : MonoBehaviour {

	private Animator animator;
    public int startSceneFrame = 213;
    public int totalSceneFrame = 336;
	void Awake () {
		animator = transform.GetComponent<Animator>();
		animator.enabled = true;
		animator.speed = 0;
		// With the defaults this is 213 / 336 ≈ 0.634 of the clip, and a speed of 0 holds that
		// pose instead of playing on.
		float time = startSceneFrame * 1.0f / totalSceneFrame;
        UIMainComponent.animator = animator;
		UIMainComponent.animatorTime = time;
	}

    void OnEnable()
    {
        if (UIMainComponent.animator != null)
        {
            animator.Play("MainCamera", 0, UIMainComponent.animatorTime);
        }
    }
	
	void Start () {
	}
}
