using UnityEngine;

/// <summary>
/// Fades the renderer on its object out while enabled: the material's alpha falls from 1 to 0 over
/// FadeTime. Disabling it stops the fade where it is.
/// </summary>
public class ProgressFadeOut : MonoBehaviour
{
	public float FadeTime = 0.5f;

	float _elapsed = 0.0f;

	void OnEnable()
	{
		_elapsed = 0.0f;
	}

	void Update()
	{
		Renderer r = GetComponent<Renderer>();
		if (r == null || r.material == null)
		{
			return;
		}
		_elapsed += Time.deltaTime;
		Color color = r.material.color;
		color.a = FadeTime > 0 ? 1.0f - Mathf.Clamp01(_elapsed / FadeTime) : 0.0f;
		r.material.color = color;
	}
}
