/*
 * Shows one aggregated tower-battle buff as an icon and a percentage. Pressing it shows a shared
 * tip panel with the buff's formatted note, and releasing hides it. init must run before SetData,
 * since SetData reads the cached label and texture.
 */
using UnityEngine;

public class UITowerBattleBuffItemComponent : MonoBehaviour {

    private CraftHaveBuffer data = null;
    private CraftSpaceBuffer buffer = null;
    private UITexture IconTexture;
    private UILabel Label;
    private GameObject TipPanel;

    public virtual void init(GameObject TipPanel) {        
        Label = transform.Find("Label").GetComponent<UILabel>();
        IconTexture = transform.Find("IconTexture").GetComponent<UITexture>();
        UIEventListener.Get(gameObject).onPress = _onPress;
        this.TipPanel = TipPanel;
    }
    /// <summary>
    /// Looks up the display record by ShowBufferID, and then draws.
    /// </summary>
    public virtual void SetData(CraftHaveBuffer data) {
        this.data = data;
        buffer = ViSealedDB<CraftSpaceBuffer>.Data(this.data.ShowBufferID);
        AddEventListener();
        initView();
    }
    public void AddEventListener() {
    }
    public void RemoveEventListener() {
    }
    private void initView() {

        // The stored value is divided by 100 for display, and the tip text below uses the same
        // scaling.
        Label.text = (data.BufferValue / 100) + "%";
        string pngName = SysInfosVars.GetPNGFileName(buffer.BufferIconName);
        IconTexture.textureName = pngName;
    }

    void _onPress(GameObject go, bool isPress) {
        if (isPress)
        {
            TipPanel.SetActive(true);
            // The tip is placed from the item's position plus its grid's position, so it follows
            // the item wherever the grid lays it out.
            TipPanel.transform.localPosition = this.gameObject.transform.localPosition + this.gameObject.transform.parent.localPosition + new Vector3(-148 ,-60 , 0);
            UILabel DesclLabel = TipPanel.transform.Find("DesclLabel").GetComponent<UILabel>();
            DesclLabel.text = string.Format(buffer.Note, data.BufferValue / 100);
        }
        else {
            TipPanel.SetActive(false);
        }
    }

}
