/*
 * Fills the cave-layer win panel. SetText reads the names of the cleared space and of the space
 * with the next ID, then formats four labels from numbered text entries. It then slides the info
 * block in from half a screen width to the right, ending at x 0, over half a second. _StartPos
 * puts the block at the start point first, so it does not show at its old place before the slide
 * begins.
 */
using UnityEngine;

public class UISettleCaveLayerWinComponent : BaseSubPanelComp
{
    private UILabel _rateLabel;
    private UILabel _rateCaption;

    private GameObject _infoObj;
    private UILabel _successLabel;
    private UILabel _nextLayerLabel;
    public override void AddReference()
    {
        base.AddReference();
        _successLabel = transform.Find("TopLeft/Info/SuccessLabel").GetComponent<UILabel>();
        _nextLayerLabel = transform.Find("TopLeft/Info/NextLabel").GetComponent<UILabel>();
        _rateLabel = transform.Find("TopLeft/Info/RateLabel").GetComponent<UILabel>();
        _rateCaption = transform.Find("TopLeft/Info/RateCaption").GetComponent<UILabel>();

        _infoObj = transform.Find("TopLeft/Info").gameObject;

    }
    public void SetText(uint mapid, float value)
    {
       
       _StartPos();
       string successFmt = ViSealedDB<SpaceStruct>.Data(mapid).Name;
       // The next layer is taken to be mapid + 1, so for map 12 the name of entry 13 is shown.
       string nextFmt = ViSealedDB<SpaceStruct>.Data(mapid+1).Name;

       _successLabel.text = string.Format(_GetTextName(205), successFmt, value);
       _nextLayerLabel.text = string.Format(_GetTextName(204), nextFmt);
       _rateLabel.text = string.Format(_GetTextName(207), value);
       _rateCaption.text = _GetTextName(206);

       _StartFlowIn();
       
    }
    private void _StartPos()
    {
        // This must match startPos in _StartFlowIn, or the block jumps when the slide starts.
        Vector3 pos = new Vector3(Screen.width / 2f, -204f, 0f);
        _infoObj.transform.localPosition = pos;
   
    }
    private void _StartFlowIn()
    {
        Vector3 startPos = new Vector3(0f + Screen.width / 2f, -204f, 0f);
        Vector3 endPos = new Vector3(0f, -204f, 0f);

        UILocalFlowBase flowLT = UILocalFlowBase.Get(_infoObj);
        flowLT.OnFlowEnd = _EndFlowIn;

        // The second argument is the distance to travel (end minus start), not the end point. On a
        // 1280-wide screen it is (-640, 0, 0).
        flowLT.StartFlow(startPos, endPos - startPos, 0.5f);
    }
    private void _EndFlowIn()
    {

    }
}
