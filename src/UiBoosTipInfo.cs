/*
 * Controller for a small tooltip window showing one text label. SetFont and SetUiOffsetPos store
 * the text and root position, Open applies them to the root and its "Label" child, and each
 * CallbackUpdate then forces that label to rebuild its text and logs it, so both setters must be
 * called before Open.
 */
using UnityEngine;

public class UiBoosTipInfo : ViewController
{
    private UILabel m_pLabel;
    /// <summary>
    /// Shown when SetFont was not called before Open.
    /// </summary>
    private string m_strName = "空";
    private Vector3 m_v3OffsetPos;

    public UiBoosTipInfo(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public void Update()
    {
        if (null != m_pLabel)
        {
            m_pLabel.MarkAsChanged();
            m_pLabel.ProcessText();

            HayDebug.Log(m_pLabel.text);
        }
    }

    public override void CallbackUpdate()
    {
        Update();
    }

    public override void Open()
    {
        if (null != WndRootGameobject)
        {
            // The offset is applied only if the root object already exists before base.Open runs.
            WndRootGameobject.transform.localPosition = m_v3OffsetPos;
        }
        base.Open();
        if (null != WndRootGameobject)
        {
           
            Transform pLabeltf = WndRootGameobject.transform.Find("Label");

            if (null != pLabeltf)
            {
                m_pLabel = pLabeltf.GetComponent<UILabel>();
                if (null != m_pLabel)
                {
                    // Assigning a different value first means the next assignment always differs
                    // from the current text, so the label registers it even if the name did not
                    // change.
                    m_pLabel.text = " ";
                    m_pLabel.text = m_strName;
                    m_pLabel.transform.localPosition = new Vector3(-25, -17, 0);
                }
            }
        }
    }

    public void SetFont(string strname)
    {
        m_strName = strname;
    }
    public void SetUiOffsetPos(Vector3 v3OffPos)
    {
        m_v3OffsetPos = v3OffPos;
    }
}
