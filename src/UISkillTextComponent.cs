/*
 * Draws floating skill text, per-character fire labels and named effects over the 3D scene. Labels
 * are pooled: clones of the "Template" and "FireLabel" children sit in SkillObjList and are reused
 * once inactive. Skill text is placed once by mapping a world point through the main camera and
 * then the UI camera. Tweens then fade, lift and scale it and deactivate it at the end, which
 * returns it to the pool. Fire labels are tracked per character and moved every frame in Update
 * until their character dies or is gone; effects are children shown for five seconds along with a
 * "Camera" child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISKillTextComponent : BaseWinPanel
{
    /// <summary>
    /// Index into EffectString of the effect shown last; it starts at 0.
    /// </summary>
    private int skillindex;
    private GameObject TextObj;
    private GameObject FireObj;
    private string[] EffectString = new string[12] { "Effect_dazhao_name", "Effect_dazhao_name_afei", "Effect_dazhao_name_heshang", "Effect_name_longxiaoyun", "Effect_name_guosongyang", "Effect_name_meier", "Effect_name_tianjilaoren", "Effect_name_yangyan", "Effect_name_shangguanjinhong", "Effect_name_yunwang", "Effect_name_guiyinger", "Effect_name_zhugeshenjun" };
    /// <summary>
    /// Indexed by ShowFireText's stringIndex; entries 1 and 2 are read from the UITextStruct table
    /// when the component is constructed.
    /// </summary>
    private string[] FireText = new string[3] { "", ViSealedDB<UITextStruct>.Data(105770).Name, ViSealedDB<UITextStruct>.Data(105780).Name };
    private List<GameObject> SkillObjList = new List<GameObject> ();
    private string TextObjName = "Template";
    private string FireObjText = "FireLabel";
    /// <summary>
    /// Keyed by character, so a second ShowFireText for a character still in the map makes
    /// Dictionary.Add throw ArgumentException; each character has at most one fire label at a time.
    /// </summary>
    private Dictionary<iCharacterControllerBaseInterface, GameObject> fireTextList = new Dictionary<iCharacterControllerBaseInterface,GameObject>();
    private float scale = 1f;
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        TextObj= transform.Find(TextObjName).gameObject;
        FireObj = transform.Find(FireObjText).gameObject;
    }

    public void SetSkillText(string textString,Vector3 Pos)
    {
        GameObject ShowObj = GetUseObj(TextObjName);
        ShowObj.SetActive(true);
        ShowObj.transform.GetComponent<UILabel>().text = textString;
        SetObjPosition(ShowObj, Pos);
    }

    public void ShowFireText(int stringIndex, iCharacterControllerBaseInterface icharacter)
    {
        GameObject ShowObj = GetUseObj(FireObjText);
        ShowObj.SetActive(true);
        ShowObj.transform.GetComponent<UILabel>().text = FireText[stringIndex];
        // The label is shown at once but only gets a position on the next Update.
        fireTextList.Add(icharacter,ShowObj);
    }

    public void ClearFireList()
    {
        foreach (var item in fireTextList)
        {
            Destroy(item.Value);
        }
        fireTextList.Clear();
        // Emptying SkillObjList also empties the pool, so later requests clone new label objects.
        SkillObjList.Clear();    
    }

    public void ShowRalationEffect(Vector3 WorldPos,int Index)
    {
        // Only the latest index is saved, so a new effect hides the previous one and restarts the
        // 5-second timer.
        if (skillindex != Index)
        {
            transform.Find(EffectString[skillindex]).gameObject.SetActive(false);
        }
        skillindex = Index;
        GameObject EffectObj = transform.Find(EffectString[Index]).gameObject;
        // A zero vector means no position was given, and the effect then sits at (0, 100, 0).
        // WorldPos is applied as a local position.
        if (WorldPos != Vector3.zero)
        {
            EffectObj.transform.localPosition = WorldPos;
        }
        else
        {
            EffectObj.transform.localPosition = new Vector3(0f, 100f, 0f);
        }
        transform.Find("Camera").GetComponent<Camera>().enabled = true;
        // Turning the object off and on re-enables it even when it is already active, so
        // components that start on enable run again.
        EffectObj.SetActive(false);
        EffectObj.SetActive(true);
        StopCoroutine("EndEffect");
        StartCoroutine("EndEffect");
    }

    IEnumerator EndEffect()
    {
        yield return new WaitForSeconds(5f);
        // Hides whichever effect skillindex names when the timer ends, then turns the effect
        // camera off.
        transform.Find(EffectString[skillindex]).gameObject.SetActive(false);
        transform.Find("Camera").GetComponent<Camera>().enabled = false;
    }

    /// <summary>
    /// Reuses an inactive clone with the same name if there is one. Otherwise it clones the
    /// matching template as a child, names it and adds it to the pool. A new clone starts inactive
    /// and callers turn it on.
    /// </summary>
    private GameObject GetUseObj(string ObjName)
    {
        GameObject UObj = null;
        if (GetVisibleObj(ObjName) == null)
        {
            if (ObjName == TextObjName)
            {
                UObj = NGUITools.AddChild(gameObject, TextObj);
            }
            else if (ObjName == FireObjText)
            {
                UObj = NGUITools.AddChild(gameObject, FireObj);
            }
            UObj.name = ObjName;
            UObj.SetActive(false);
            SkillObjList.Add(UObj);
        }
        else
        {
            UObj = GetVisibleObj(ObjName);
        }
        return UObj;
    }

    private GameObject GetVisibleObj(string ObjName)
    {
        for (var i = 0; i < SkillObjList.Count; i++)
        {
            // An object counts as free only while it is inactive; tweens and Update deactivate
            // objects to hand them back.
            if (!SkillObjList[i].activeSelf && SkillObjList[i].name == ObjName)
            {
                return SkillObjList[i];
            }
        }
        return null;
    }

    private void SetFirePosition(GameObject obj, Vector3 pos)
    {
        // Resets this panel's own local position first so the mapped position is not offset by it.
        transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        // World point goes to screen space through the main camera, then back to UI world space
        // through the UI camera.
        Vector3 screenpos = cMainCameraManager.MainCamera.WorldToScreenPoint(pos);
        Vector3 pos2 = UICamera.currentCamera.ScreenToWorldPoint(screenpos);
        obj.transform.position = pos2;

        // Raises the label 150 units and multiplies its local y by scale; for example, local y 20
        // at scale 1.5 gives (20 + 150) * 1.5 = 255. Here z is set to 0, while SetObjPosition
        // keeps z.
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y + 150) * scale, 0f);
        obj.SetActive(true);
    }

    private void SetObjPosition(GameObject obj, Vector3 pos)
    {
        transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        Vector3 screenpos = cMainCameraManager.MainCamera.WorldToScreenPoint(pos);
        Vector3 pos2 = UICamera.currentCamera.ScreenToWorldPoint(screenpos);
        obj.transform.position = pos2;

        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y + 150) * scale, obj.transform.localPosition.z);

        // The template must carry TweenAlpha, TweenPosition and TweenScale. Each tween's
        // onFinished is cleared before the hide handler is added, so handlers do not pile up
        // across reuses. Whichever tween finishes first deactivates the label.
        TweenAlpha Color = obj.GetComponent<TweenAlpha>();
        Color.gameObject.SetActive(true);
        Color.ResetToBeginning();
        Color.onFinished.Clear();
        Color.onFinished.Add(new EventDelegate(() =>
        {
            Color.gameObject.SetActive(false);
        }));
        Color.PlayForward();
        TweenPosition posAnimation = obj.GetComponent<TweenPosition>();
        posAnimation.gameObject.SetActive(true);
        Vector3 objpos = obj.transform.localPosition;
        posAnimation.from = new Vector3(objpos.x, objpos.y, 0f);
        // The label rises 10 units from where it was placed.
        posAnimation.to = new Vector3(objpos.x, objpos.y + 10, 0f);
        posAnimation.ResetToBeginning();
        posAnimation.onFinished.Clear();
        posAnimation.onFinished.Add(new EventDelegate(() =>
        {
            posAnimation.gameObject.SetActive(false);
        }));
        posAnimation.PlayForward();
        TweenScale scale1 = obj.GetComponent<TweenScale>();
        scale1.gameObject.SetActive(true);
        scale1.ResetToBeginning();
        scale1.onFinished.Clear();
        scale1.onFinished.Add(new EventDelegate(() =>
         {
             scale1.gameObject.SetActive(false);
         }));
        scale1.PlayForward();
    }

    public void SetScalefit(float scale)
    {
        // The factor is applied only to the vertical offset when labels are positioned.
        this.scale = scale;
    }

    void Update()
    {
        if (fireTextList.Count > 0)
        {
            foreach (var item in fireTextList)
            {
                // A live character's label follows its mWorldPosition every frame.
                if (item.Key != null && item.Key.Root != null && item.Key.IsDead == false)
                {
                    SetFirePosition(item.Value, item.Key.mWorldPosition);
                }
                else
                {
                    // The label is deactivated, not destroyed, so it goes back to the pool.
                    item.Value.SetActive(false);
                    fireTextList.Remove(item.Key);
                    // Removing an entry makes the running foreach invalid, so the loop stops after
                    // one removal. At most one stale entry goes per frame, and entries after it
                    // are not moved that frame.
                    break;
                }
            }
        }
    }
}
