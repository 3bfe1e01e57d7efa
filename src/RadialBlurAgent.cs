/*
 * Applies a radial blur image effect for durationTime seconds after being enabled, then disables
 * itself. Timing uses real time since startup: OnEnable and Reset mark the start, FixedUpdate
 * records the current time and switches off once the duration has passed, and OnRenderImage ramps
 * the strength up over blurFadeinTime and down over the last blurFadeOutTime before blitting
 * through a lazily created material.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RadialBlurAgent : MonoBehaviour {
	
	public float durationTime = 3.0f;
    public float blurFadeinTime = 1.0f;
    public float blurFadeOutTime;
    public float blurStrength = 3.0f;
    private float _blurStrength;
    private float _lastInterval;
    private float _timeNow;


    /// <summary>
    /// Found once by name and shared by every instance.
    /// </summary>
    private static Shader mShader = null;
 	public static Shader rbShader
	{
		get{
			if(!mShader)
                mShader = Shader.Find("Hidden/radialBlur");
			return mShader;
		}
	}

	private Material rbMaterial;
    private float _sampleDist = 0.3f;
    private float _sampleStrength = 5.0f;
	

	
	Material GetMaterial()
	{
		if (!rbMaterial)
		{
			rbMaterial = new Material(rbShader);
			rbMaterial.hideFlags=HideFlags.HideAndDontSave;
		}
		return rbMaterial;
	}

	public void Reset()
	{
		GetMaterial().SetFloat("_SampleDist", _sampleDist);
		GetMaterial().SetFloat("_SampleStrength", _sampleStrength);

		_lastInterval = Time.realtimeSinceStartup;

	}

    
	void Awake()
	{
		if (!rbShader) Debug.LogError("shader missing!", this);
        _blurStrength = blurStrength;
		_lastInterval = Time.realtimeSinceStartup;

	}

	void OnEnable()
	{
		_lastInterval = Time.realtimeSinceStartup;
	}

    void OnDisable() 
    { 
        if (this.enabled) 
        { 
            this.enabled = false; 
        } 
    }
	
	void FixedUpdate()
	{
        _timeNow = Time.realtimeSinceStartup;
       
        if (_timeNow > _lastInterval + durationTime)
        {
            enabled = false;
            _blurStrength = blurStrength;
            return;
        }

	}

    // Called by the camera to apply the image effect
    void OnRenderImage(RenderTexture source, RenderTexture dest)
    {

        float __blurStrength = _blurStrength;
        float timePassed = _timeNow - _lastInterval;
        float timeLeft = durationTime - timePassed;
        
        //淡入时间内渐亮
        if (timePassed <= blurFadeinTime)
        {
            // Example: blurFadeinTime 1 and 0.5 seconds passed gives half of _blurStrength, 1.5
            // with the default 3.
            __blurStrength = Mathf.Lerp(0.0f, _blurStrength, timePassed / blurFadeinTime);
        }
        else if (blurFadeOutTime > timeLeft)
        {
            // Example: blurFadeOutTime 1 with 0.25 seconds left gives t = 0.75, so the strength is
            // a quarter of _blurStrength.
            __blurStrength = Mathf.Lerp(_blurStrength, 0.0f, 1.0f - timeLeft / blurFadeOutTime);
        }
          
       
        GetMaterial().SetFloat("_BlurStrength", __blurStrength);

		GetMaterial().SetTexture("_MainTex",source);

        Graphics.Blit(source, dest, GetMaterial());

    }

	
}
