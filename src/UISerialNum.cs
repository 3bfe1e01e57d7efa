/*
 * Draws an integer as a row of digit sprites that counts up one step per ExecTime call toward the
 * target set by Exec. StartObj must come first: it hides the template item that every digit object
 * is cloned from. Each step redraws all digits, plays a scale-and-fade pop on those that changed
 * and hides objects beyond the current length. Once the target is reached, the next call resets
 * both numbers to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISerialNum : BaseSubPanelComp
{
    UIDelegate.Dele<object> _EventDele;

    GameObject _itemTemplete;
    int _curNum = 0;
    int _targetNum = 0;
    float _deltaTime;
    float _timeScale = 0.08f;
    float _sizeScale = 0.8f;

    List<GameObject> _objList = new List<GameObject>();



    public UISerialNum()
    {
    }

    public void StartObj(GameObject target)
    {
        _curNum = 0;
        _targetNum = 0;
        _itemTemplete = target;
        _itemTemplete.SetActive(false);
    }

    public void End()
    {
        _curNum = 0;
        _targetNum = 0;
    }

    public void Exec(int target)
    {
        _targetNum = target;
    }


    void _ExecNext()
    {
        int offset = 0;
        int dataLen = 0;
        if (_curNum < _targetNum)//当当前数量小于目标数量时
        {
            int oldLen = _curNum.ToString().Length;
            _curNum = _curNum + 1;

            dataLen = _curNum.ToString().Length;
            // The Text child moves 30 units left for each extra digit, so three digits put it at x
            // = -125 - 2 * 30 = -185.
            transform.Find("Text").transform.localPosition = new Vector3(-125 - (dataLen - 1) * 30, -4, 0);
            // Goes from the highest digit down, so the highest sits leftmost. Objects are indexed
            // by digit position, so object 0 always holds the units digit. Going from 9 to 10,
            // both digits differ and both pop.
            for (int i = dataLen - 1; i >= 0; i--)
            {

                int curVal = GetNumOfIndex(_curNum, i);
                int oldVal = GetNumOfIndex(_curNum - 1, i);
                if (curVal != oldVal)
                {
                    _DoEvent(i, curVal, ref offset);
                }
                else
                {
                    _GetWidth(i, curVal, ref offset);
                }
            }

            for (int i = dataLen; i < _objList.Count; i++)
            {
                _objList[i].SetActive(false);
            }


        }
        else
        {
            _targetNum = 0;
            _curNum = 0;
        }


    }

    void _StartSerialHitText(GameObject go)
    {
        var tweenScale = UIScaleItemWithParam.Get(go);
        tweenScale.OnParamScaleIng = _ChangeValue;
        tweenScale.StartScale(0, 1, _timeScale, 0);
    }

    void _ChangeValue(GameObject go, float value)
    {
        // At tween value 0, the scale is 1.8 and Icon1's alpha is 0.8. At value 1, the scale is 1
        // and the alpha is 0.
        float valueScale = (1 - value) * _sizeScale + 1;
        go.transform.Find("Icon1").GetComponent<UISprite>().alpha = (1 - value) * 0.8f;
        go.transform.localScale = new Vector3(valueScale, valueScale, valueScale);
    }

    void _GetWidth(int index, int digit, ref int width)
    {
        GameObject itemObj = _GetItem(index);
        UISprite iconSprite = itemObj.transform.Find("Icon").GetComponent<UISprite>();
        itemObj.SetActive(true);
        iconSprite.spriteName = digit.ToString();
        iconSprite.MakePixelPerfect();
        UISprite iconSprite1 = itemObj.transform.Find("Icon1").GetComponent<UISprite>();
        iconSprite1.spriteName = digit.ToString();
        iconSprite1.MakePixelPerfect();
        itemObj.transform.localPosition = new Vector3(width, 4, 0);
        // Unchanged digits advance the cursor by the sprite width minus 5, while changed digits
        // advance it by the width minus 7.
        width = width + (iconSprite.width - 5);
    }

    void _DoEvent(int index, int digit, ref int width)
    {
        GameObject itemObj = _GetItem(index);
        if (null == itemObj)
        {
            return;
        }
        Transform iconTransform = itemObj.transform.Find("Icon");
        if (null == iconTransform)
        {
            return;
        }

        UISprite iconSprite = iconTransform.GetComponent<UISprite>();
        itemObj.SetActive(true);
        iconSprite.spriteName = digit.ToString();
        iconSprite.MakePixelPerfect();
        UISprite iconSprite1 = itemObj.transform.Find("Icon1").GetComponent<UISprite>();
        iconSprite1.spriteName = digit.ToString();
        iconSprite1.MakePixelPerfect();
        itemObj.transform.localPosition = new Vector3(width, 4, 0);
        width = width + (iconSprite.width - 7);
        _StartSerialHitText(itemObj);
    }

    GameObject _GetItem(int index)
    {
        // Digit objects are cloned under the template's parent as they are needed and are kept for
        // reuse.
        if (index >= _objList.Count)
        {
            GameObject go = NGUITools.AddChild(_itemTemplete.transform.parent.gameObject, _itemTemplete);
            _objList.Add(go);
            return go;
        }
        else
        {
            return _objList[index];
        }
    }

    public void ExecTime()
    {
        _ExecNext();
    }

    //取出某一位上的数
    public static int GetNumOfIndex(int source, int pos)
    {
        if (pos < 0)
        {
            return 0;
        }
        // pos counts from the units digit and the sign is dropped. For 372, pos 0 gives 2 and pos
        // 2 gives 3, while pos 3 or -1 gives 0.
        string starstr = Math.Abs(source).ToString();
        int len = starstr.ToString().Length;
        if (pos >= len)
        {
            return 0;
        }

        int index = len - pos - 1;
        string digitText = starstr.Substring(index, 1);
        return Convert.ToInt32(digitText);
    }
}
