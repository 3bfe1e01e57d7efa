/*
 * Drives the loading screen. AddReference caches the progress bar, tip label, effect and
 * background widgets, and fills the tip with a random text. Show resets the bar and picks a
 * background for the current scene change. Update pulls a 0–1 progress value through the
 * GetResourceNessary delegate each frame. The bar's fill and the effect's x position both follow
 * that value, so the effect sits at the fill edge. AddReference must run before Show because the
 * background lookup writes to the cached widgets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceLoadComponent : BaseSubPanelComp
{
    /// <summary>
    /// Callback that returns the current load fraction; Update reads it once per frame when one is
    /// assigned.
    /// </summary>
    public delegate float GetRecourceLoad();

    public GetRecourceLoad GetResourceNessary;

    private UITexture Background;
    private UITexture Picture1;
	private UITexture Picture2;
	private UITexture Picture3;
	private UILabel lblIntroduce;


    private float _MaxProgress = 760;						// 滑动进度条的最大进度

    private float _targetValue = 0.0f;						// 进度条目标进度
    private float _time = 0;
    private float _totalTime = 2;                           // 进度条走完全部时间

    private UILabel _description2Label;

    private UITexture _slider;

    private GameObject sliderEffect;


    public override void Show()
    {
        base.Show();
        _time = 0;
        // Starts the bar empty so a reused panel does not keep showing the previous load's
        // progress.
        _SetProcess(0);
        SetBackground();
        transform.localPosition = new Vector3(0f, 0f, -1000f);
    }

    private void SetBackground()
    {
        // Narrows the config rows in two passes, first by the scene being left and then by the
        // scene being entered; an ID of -1 matches any scene.
        List<LoadBgConfigStruct> TempList = new List<LoadBgConfigStruct>();
        List<LoadBgConfigStruct> allData = ViSealedDB<LoadBgConfigStruct>.Datas;
       
        foreach (LoadBgConfigStruct item in allData)
        {
            if (item.QuitSceneID == GameWorld.Instance.LastSpaceID || item.QuitSceneID == -1)
            {
                TempList.Add(item);
            }
        }
        allData = TempList;
        TempList = new List<LoadBgConfigStruct>();
        foreach (LoadBgConfigStruct item in allData)
        {
            if (item.EnterSceneID == GameWorld.Instance.SpaceID || item.EnterSceneID == -1)
            {
                TempList.Add(item);
            }
        }
        LoadBgStruct tempBgStruct = new LoadBgStruct();
        // Only the first surviving row's group list is used; with no match the group string "6" is
        // used instead.
        if (TempList.Count > 0)
        {
            tempBgStruct = GetLoadBgByGroupID(TempList[0].BgGroups);
        }
        else
        {
            tempBgStruct = GetLoadBgByGroupID("6");
        }


        // When no LoadBgStruct belongs to the chosen groups, the current textures stay as they
        // are.
        if (tempBgStruct == null)
        {
            return;
        }

        // BgType 0 sets only the background, and only when Picture0 is given; 1 adds Picture1 and
        // the description label; 2 adds Picture1 to Picture3; any other type changes nothing.
        switch (tempBgStruct.BgType)
        {
            case 0:
                if (!string.IsNullOrEmpty(tempBgStruct.Picture0))
                {
                    Background.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture0),
                        ResType.T_UIDynamicTexture);
                }
                break;
            case 1:
                Background.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture0),
                    ResType.T_UIDynamicTexture);
                Picture1.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture1),
                    ResType.T_UIDynamicTexture);
                lblIntroduce.text = tempBgStruct.Description;

                Picture1.gameObject.SetActive(true);
                lblIntroduce.gameObject.SetActive(true);

                break;
            case 2:
                Background.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture0),
                    ResType.T_UIDynamicTexture);

                Picture1.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture1),
                    ResType.T_UIDynamicTexture);
                Picture2.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture2),
						ResType.T_UIDynamicTexture);
				Picture3.mainTexture = ResourceModule.LoadAsset<Texture2D>(GetFileName(tempBgStruct.Picture3),
						ResType.T_UIDynamicTexture);

                Picture1.gameObject.SetActive(true);
                Picture2.gameObject.SetActive(true);
                Picture3.gameObject.SetActive(true);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Cuts the name at its last dot, so "bg.load.png" becomes "bg.load"; the name must contain a
    /// dot.
    /// </summary>
    private string GetFileName(string fileName)
	{
		string result = fileName;
		return result.Substring(0, result.LastIndexOf('.'));
	}

    /// <summary>
    /// Parses a comma-separated list of group IDs, dropping parts that are not integers, and
    /// returns one random LoadBgStruct whose BgGroup is in the list, or null when none match. For
    /// example "3,x,5" keeps groups 3 and 5; an empty string falls back to "6".
    /// </summary>
    private LoadBgStruct GetLoadBgByGroupID(string strGroupId)
    {
        if (string.IsNullOrEmpty(strGroupId))
        {
            strGroupId = "6";
        }
        string[] groupIdTexts = strGroupId.Split(',');
        List<int> groupIds = new List<int>();
        foreach (var item in groupIdTexts)
        {
            int id;
            if (int.TryParse(item, out id))
            {
                groupIds.Add(id);
            }
        }
        List<LoadBgStruct> candidates = new List<LoadBgStruct>();
        List<LoadBgStruct> allSourceData = ViSealedDB<LoadBgStruct>.Datas;
        foreach (var item in allSourceData)
        {
            if (groupIds.Contains(item.BgGroup))
            {
                candidates.Add(item);
            }
        }
        if (candidates.Count > 0)
        {
            // NGUITools.RandomRange includes both bounds, so Count - 1 is the last valid index.
            return candidates[NGUITools.RandomRange(0, candidates.Count - 1)];
        }
        else
        {
            return null;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _slider = base.transform.Find("AnchorBottom/Foreground").GetComponent<UITexture>();
        _description2Label = base.transform.Find("AnchorBottom/DescLabel").GetComponent<UILabel>();

		// Picks one tip text ID at random between the two configured bounds, both included.
		int id = NGUITools.RandomRange(ConstValue.GameTipsStart.Value, ConstValue.GameTipsEnd.Value);
        _description2Label.text = _GetTextName(id);
        sliderEffect = base.transform.Find("AnchorBottom/Effect_jindutiao").gameObject;

        Background = base.transform.Find("Background").GetComponent<UITexture>();
        Picture1 = base.transform.Find("Picture1").GetComponent<UITexture>();
        Picture2 = base.transform.Find("Picture2").GetComponent<UITexture>();
		Picture3 = base.transform.Find("Picture3").GetComponent<UITexture>();
        lblIntroduce = base.transform.Find("Introduce").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }


    // Update is called once per frame
    void Update()
    {
        // When a source is assigned, its value replaces anything passed to SetProgress earlier, so
        // the delegate wins every frame.
        if (GetResourceNessary != null)
            SetProgress(GetResourceNessary());

        if (_slider != null)
        {
            _slider.fillAmount = _targetValue;
            // The effect tracks the fill edge: a bar 760 wide at 0.5 puts it at x 380.
            float sliderEffectX = _slider.width * _targetValue;
            sliderEffect.transform.localPosition = new Vector3(sliderEffectX, sliderEffect.transform.localPosition.y, sliderEffect.transform.localPosition.z);
        }
    }

    private void _TestProcess()
    {

        _time += Time.deltaTime;
        if (_time > _totalTime)
        {
            _time = _totalTime;
        }
        float percent = _time / _totalTime;
        _SetProcess(percent);
    }

    /// <summary>
    /// Applies a fill value immediately, the same way Update does, but does not store it as the
    /// target.
    /// </summary>
    private void _SetProcess(float value)
    {
        if (_slider != null)
        {
            _slider.fillAmount = value;
            float sliderEffectX = _slider.width * value;
            sliderEffect.transform.localPosition = new Vector3(sliderEffectX, sliderEffect.transform.localPosition.y, sliderEffect.transform.localPosition.z);
        }
    }

    /// <summary>
    /// 设置加载进度
    /// </summary>
    /// <param name="value">加载进度在0到1之间</param>
    public void SetProgress(float value)
    {
        // Only stores the value; Update applies it to the bar on the next frame.
        _targetValue = value;
    }

    /// <summary>
    /// 设置加载过程中要显示的文本
    /// </summary>
    /// <param name="text"></param>
    public void SetLoadText(string text)
    {
    }
}
