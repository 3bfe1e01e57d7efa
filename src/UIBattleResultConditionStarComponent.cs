/*
 * Draws one star condition row of the battle result and, if the condition was met, animates a star
 * flying into its slot. SetData stores the condition, its met flag, its index and the owning star
 * component, then starts ShowAnimator. The coroutine sets the colour, sprite and row position
 * first. For a met condition it waits an index-based delay, then clones the icon and a white flash
 * into the owner and tweens the clone onto the owner's "Star_" + index object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleResultConditionStarComponent:MonoBehaviour
{
    UILabel Label;
    UISprite Icon;
    ConditionStruct conditionStruct;
    /// <summary>
    /// True when the condition was met; it picks the lit star sprite and green text, and enables
    /// the animation.
    /// </summary>
    bool isCmp;
    /// <summary>
    /// Row position; it sets the vertical offset, the start delay, the target slot and the angle.
    /// </summary>
    int index;
    UISprite WhiteIcon;
    /// <summary>
    /// The owning star component; it must have children named Star_0, Star_1 and so on for each met
    /// index.
    /// </summary>
    UIBattleResultStarComponent controlComponent;

    public virtual void init()
    {
        Label = transform.Find("Label").GetComponent<UILabel>();
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        WhiteIcon = transform.Find("WhiteIcon").GetComponent<UISprite>();
    }
    public virtual void SetData(ConditionStruct conditionStruct, bool isCmp, int index, UIBattleResultStarComponent controlComponent)
    {
        this.conditionStruct = conditionStruct;
        this.isCmp = isCmp;
        this.index = index;
        this.controlComponent = controlComponent;
        this.StartCoroutine(ShowAnimator());
    }

    System.Collections.IEnumerator ShowAnimator()
    {
        string color =string.Empty;
        if (isCmp)
        {
            Icon.spriteName = "Xing";
            color ="[5AE400]";
        }
        else
        {
            Icon.spriteName = "XingQuSe";
            color = "[969696]";
        }
        // NGUI colour tags wrap the name; "[-]" closes the colour so later text is not tinted.
        Label.text =color+conditionStruct.Name+"[-]";
        yield return null;
        // Rows stack 60 units apart downward: index 0 at y 0, index 1 at -60, index 2 at -120.
        transform.localPosition = new Vector3(0, -60 * index, 0);
        yield return null;
        //添加星星出现动画
        if (isCmp)
        {
            // The staggered waits (0.05, 0.2, 0.4 seconds) make the stars land one after another.
            // Any other index waits nothing.
            if (index == 0)
            {
                yield return new WaitForSeconds(0.05f);
            }
            else if (index == 1)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else if (index == 2)
            {
                yield return new WaitForSeconds(0.4f);
            }
            UnityEngine.GameObject StarEffectGo = controlComponent.transform.Find("Star_" + index).gameObject;
            //真正要出现的
            UnityEngine.GameObject effectStar = UnityEngine.Object.Instantiate(Icon.gameObject) as UnityEngine.GameObject;
            effectStar.transform.parent = controlComponent.transform;
            // The flying clone starts 260 units per index along x at y 100, at double scale and
            // turned 200 degrees.
            effectStar.transform.localPosition = new Vector3(260 * index, 100, 0);
            effectStar.transform.localScale = Icon.transform.localScale * 2;
            effectStar.transform.localEulerAngles = new Vector3(0, 0, 200);
            //闪白
            UnityEngine.GameObject effectWhite = UnityEngine.Object.Instantiate(WhiteIcon.gameObject) as UnityEngine.GameObject;
            effectWhite.transform.parent = controlComponent.transform;
            // The flash sits at the target slot and draws one depth above the flying star. It
            // starts with alpha 0 so it only shows through its TweenAlpha.
            effectWhite.transform.localPosition = StarEffectGo.transform.localPosition;
            effectWhite.transform.localScale = Icon.transform.localScale;
            // Final tilt is 10 * (index - 1) degrees: -10 for index 0, 0 for index 1, 10 for index
            // 2. The flying star rotates to the same angle.
            effectWhite.transform.localEulerAngles = new Vector3(0, 0, 10 * (index - 1));
            effectWhite.GetComponent<UISprite>().depth = effectStar.GetComponent<UISprite>().depth + 1;
            effectWhite.GetComponent<UISprite>().alpha = 0;
            effectWhite.gameObject.SetActive(true);
            //动画过程
            iTween.ScaleTo(effectStar, iTween.Hash("scale", new Vector3(2f, 2f, 1f), "delay", 0f, "time", 0.2f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));
            // Over 0.2 seconds the clone moves to the slot. On completion iTween sends
            // "starOnComplete" to this object with the slot as its parameter.
            iTween.MoveTo(effectStar, iTween.Hash("position", StarEffectGo.transform.localPosition, "delay", 0f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "starOnComplete", "oncompleteparams", StarEffectGo));
            iTween.RotateTo(effectStar, iTween.Hash("rotation", new Vector3(0, 0, 10 * (index - 1)), "delay", 0f, "time", 0.2f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));

            (effectWhite.GetComponent<TweenScale>()).enabled = true;
            (effectWhite.GetComponent<TweenAlpha>()).enabled = true;
            (effectStar.GetComponent<TweenScale>()).enabled = true;
        }
        yield return null;

    }

    /// <summary>
    /// Plays the landing sound once each star's move tween finishes; the slot parameter is not
    /// used.
    /// </summary>
    void starOnComplete(UnityEngine.GameObject StarEffectGo)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[43], 150, 1);
    }


}
