/*
 * Typewriter text for one talk record. SetData stores the record and resets the shown length to
 * zero. Update then grows the label by one character each time more than delteTime seconds have
 * built up, until the whole talk text is shown. IsEnd compares the shown length with the text
 * length. _Reflesh performs the same one-character step and re-arms a timer to call itself again
 * after FrameRate seconds; RemoveEventListener detaches that timer.
 */
using UnityEngine;

/// <summary>
/// 打字机组件
/// </summary>

public class UITypeWritingCompoent : BaseSubPanelComp {
    int _current = 0;
    object _data;

    UILabel _textLabel;
    public float FrameRate = 0.1f;
    float time;
    float delteTime = 0.05f;
    ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public override void AddReference() {
        base.AddReference();
        _textLabel = this.transform.Find("TextLabel").GetComponent<UILabel>();
        _textLabel.text = string.Empty;
    }

    public override void RemoveEventListener(){
        base.RemoveEventListener();
        _tipTimerNode.Detach();
    }

    public override void Show() {
        base.Show();
    }

    public void SetData(object data) {
        _current = 0;
        this._data = data;
        _Bind();
    }

    protected virtual void _Bind() {

    }

    /// <summary>
    /// Moves the position to one before the end, so the next character step shows the full text and
    /// IsEnd becomes true. For example, a 10-character text leaves _current at 9 and the next step
    /// shows all 10.
    /// </summary>
    public void SkipCurrentStep() {
        if (_data == null) {
            return;
        }
        string talkText = _GetData().TalkID.Data.Name;
        int len = talkText.Length;
        _current = len - 1;
    }

    /// <summary>
    /// Returns false while there is no data, so an unset typewriter is never treated as finished.
    /// </summary>
    public bool IsEnd() {
        if (_data == null) {
            return false;
        }
        string talkText = _GetData().TalkID.Data.Name;
        int len = talkText.Length;
        return _current >= len;
    }

    protected virtual void _Reflesh() {
        if (_data == null) {
            return;
        }
        string talkText = _GetData().TalkID.Data.Name;
        int len = talkText.Length;
        if (_current < len) {
            _current ++;
            _textLabel.text = talkText.Substring(0, _current);
        }
        ViTimerInstance.SetTime(_tipTimerNode, FrameRate, OnStartTime);
    }

    private TalkBasicStruct _GetData() {
        return (TalkBasicStruct)_data;
    }

    void OnStartTime(ViTimeNodeInterface node) {
        _Reflesh();
    }

    void Update() {
        if (_data == null) {
            return;
        }
        // time accumulates frame time since the last step and resets to 0 after each one, so at
        // most one character is added per frame.
        if (time > delteTime) {
            string talkText = _GetData().TalkID.Data.Name;
            int len = talkText.Length;
            if (_current < len) {
                _current ++;
                _textLabel.text = talkText.Substring(0, _current);
            }
            time =0f ;
        } else {
            time += Time.deltaTime;
        }
        
    }
}
