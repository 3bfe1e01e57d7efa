/*
 * Draws a fill bar split into _count equal segments cloned from the ForeGround sprite. Init sizes
 * the background from the screen width and creates the segments. SetData then shows a 0–1 fraction
 * by filling whole segments and cutting the last one short. Init must run before SetData, and
 * calling Init again destroys the old segments first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIExpComponent : MonoBehaviour
{
    public UISprite ForeGround;

    public UISprite BackGround;

    int _deltaSize;
    int _panding;

    Dictionary<int, UISprite> _forGrounds = new Dictionary<int, UISprite>();

    int _count = 1;
    void Awake()
    {
    }

    public void Init(int deltaSize, float scaleSize, int panding)
    {
        _Destroy();

        _deltaSize = deltaSize;
        _panding = panding;
        // ratio turns screen pixels into UIRoot units. An activeHeight of 720 on a 1080-pixel-high
        // screen gives about 0.667, so a 1920-wide screen becomes 1280 units before deltaSize is
        // taken off.
        float ratio = _getRatio();
        float width = ratio * Screen.width - deltaSize;
        if (scaleSize > 0)
        {
            BackGround.width = (int)(width / 0.6f);
        }
        else
        {
            BackGround.width = (int)width;
        }

        for (int i = 0; i < _count; i++)
        {
            UISprite sp = NGUITools.AddChild(gameObject, ForeGround.gameObject).GetComponent<UISprite>();
            int length = _GetLength();
            sp.name = i.ToString();
            sp.width = _GetLength();
            sp.transform.localPosition = new Vector3(ForeGround.transform.localPosition.x + i * length, ForeGround.transform.localPosition.y, ForeGround.transform.localPosition.z);
            // The template is hidden once cloned, so only the clones draw.
            ForeGround.gameObject.SetActive(false);
            _forGrounds[i] = sp;

        }
    }

    float _getRatio()
    {
        UIRoot uiroot = NGUITools.FindInParents<UIRoot>(gameObject);
        float ratio = uiroot.activeHeight / (float)Screen.height;
        return ratio;
    }
    int _GetWidth()
    {
        return _GetLength();
    }

    //得到每格的长度
    int _GetLength()
    {
        // Each segment is the background width less _panding, split evenly. With _count at 1, it
        // is the whole usable width.
        int length = BackGround.width - _panding;
        return length / _count;
    }

    public void SetData(float value)
    {
        float newValue = value;
        if (value < 0)
        {
            newValue = 0;
        }
        if (value > 1f)
        {
            newValue = 1f;
        }
        // With _count at 1, a value of 0.4 gives index 0 and offset 0.4, so segment 0 is cut to
        // 40% of its length. A value of 1 gives index 1 and offset 0; there is no segment 1, so
        // the bar stays full.
        float real = newValue * _count;
        int index = (int)(real);
        float offset = real - index;

        for (int i = 0; i <= index; i++)
        {
            if (_forGrounds.ContainsKey(i))
            {
                _forGrounds[i].gameObject.SetActive(true);
                _forGrounds[i].transform.localScale = new Vector3(1, ForeGround.transform.localScale.y, ForeGround.transform.localScale.z);
                _forGrounds[i].width = _GetLength();
            }
        }
        if (_forGrounds.ContainsKey(index))
        {

            _forGrounds[index].width = (int)(offset * _GetLength());
        }

        for (int i = index + 1; i < _count; i++)
        {
            if (_forGrounds.ContainsKey(i))
            {
                _forGrounds[i].gameObject.SetActive(false);
            }
        }
    }

    void _Destroy()
    {
        foreach (int index in _forGrounds.Keys)
        {
            Destroy(_forGrounds[index].gameObject);
        }
        _forGrounds.Clear();
    }
}
