using UnityEngine;

/// <summary>
/// Fades the renderer on its object in: the material's alpha rises from 0 to 1 over FadeTime.
/// ProgressDiscard stops the fade and leaves the material fully shown.
/// </summary>
public class ProgressFadeIn : MonoBehaviour
{
	public float FadeTime = 0.5f;

	float _elapsed = 0.0f;
	Renderer _renderer;

	void Start()
	{
		_renderer = GetComponent<Renderer>();
		_SetAlpha(0.0f);
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		float alpha = FadeTime > 0 ? Mathf.Clamp01(_elapsed / FadeTime) : 1.0f;
		_SetAlpha(alpha);
		if (alpha >= 1.0f)
		{
			enabled = false;
		}
	}

	public void ProgressDiscard()
	{
		_SetAlpha(1.0f);
		enabled = false;
	}

	void _SetAlpha(float alpha)
	{
		if (_renderer == null)
		{
			_renderer = GetComponent<Renderer>();
		}
		if (_renderer == null || _renderer.material == null)
		{
			return;
		}
		Color color = _renderer.material.color;
		color.a = alpha;
		_renderer.material.color = color;
	}
}
