/*
 * Scrolls a label that is too wide for its panel as a looping marquee, using a second label that
 * carries the same text. Refresh measures the panel and label, then either parks the label centred
 * and hides the clone, or arms the scroll. Update then moves whichever labels are active leftwards
 * each frame. When one label's right edge crosses the panel centre, the other label starts moving,
 * so the text wraps around without a gap.
 */
using UnityEngine;

public class LabelSlide : MonoBehaviour {


    public UIPanel labelpanel;

    public UILabel labelobj;
    public UILabel labelobjClone;

    /// <summary>
    /// Cached panel width, set only in Refresh and only when labelpanel is assigned; Update's wrap
    /// thresholds depend on it.
    /// </summary>
    private float mPanelSize;
    private float mLabelSize;

    /// <summary>
    /// Scroll flags for the main label and the clone. Each label, once it is half past the centre,
    /// sets the other one's flag, so the two take turns.
    /// </summary>
    bool mIsOpen;
    bool mIsCloneOpen;
    public float slideSpeed = 0.3f;

    [HideInInspector]
    public bool IsFirst = true;

    // Use this for initialization
    void Start ()
    {
        Refresh();

    }


    public void Refresh ()
    {
        // Copies the text first so that the clone has the same width as labelobj; Update reuses
        // labelobj.width when it resets the clone.
        labelobjClone.text = labelobj.text;

        if (labelpanel != null)
        {
            mPanelSize = labelpanel.width;

            mLabelSize = labelobj.width;
            // Scrolling starts only when the label is at least as wide as the panel, with one unit
            // of slack. For example, with panel 200 and label 300, the label starts at x=150 and
            // the clone waits at x=250, just past the right edge.
            if (labelobj.width + 1 >= mPanelSize)
            {
                labelobj.transform.localPosition = new Vector3(mLabelSize * 0.5f, labelobj.transform.localPosition.y, labelobj.transform.localPosition.z);
                labelobjClone.gameObject.SetActive(true);
                labelobjClone.transform.localPosition = new Vector3(mPanelSize * 0.5f + labelobj.width * 0.5f, labelobjClone.transform.localPosition.y, labelobjClone.transform.localPosition.z);

                mIsOpen = true;
                mIsCloneOpen = false;

                labelobjClone.text = labelobj.text;
            }
            else
            {
                mIsOpen = false;
                mIsCloneOpen = false;
                // When the text fits, x is set to 0 and z is also reset to 0.
                labelobj.transform.localPosition = new Vector3(0, labelobj.transform.localPosition.y, 0);
                labelobjClone.gameObject.SetActive(false);
            }
        }


    }

    // Update is called once per frame
    void Update ()
    {
        if (mIsOpen)
        {
            // The move is applied to the world position, but the thresholds below are checked
            // against the local position. slideSpeed is therefore in world units per second.
            labelobj.transform.position = new Vector3(labelobj.transform.position.x - (slideSpeed) * Time.deltaTime, labelobj.transform.position.y, labelobj.transform.position.z);

            // With panel 200 and label 300, the label leaves fully on the left below x=-250. It
            // then jumps to x=250 on the right and stops until the clone hands control back.
            if (labelobj.transform.localPosition.x < (0 - mPanelSize * 0.5f) - labelobj.width * 0.5f)
            {
                labelobj.transform.localPosition = new Vector3(mPanelSize * 0.5f + labelobj.width * 0.5f, labelobj.transform.localPosition.y, labelobj.transform.localPosition.z);

                mIsOpen = false;
            }
            // Below x=-150, the label's right edge has passed the panel centre, so the clone
            // starts following.
            if (labelobj.transform.localPosition.x < 0 - labelobj.width * 0.5f)
            {
                mIsCloneOpen = true;
            }
        }

        if (mIsCloneOpen)
        {
            labelobjClone.transform.position = new Vector3(labelobjClone.transform.position.x - (slideSpeed) * Time.deltaTime, labelobjClone.transform.position.y, labelobjClone.transform.position.z);

            if (labelobjClone.transform.localPosition.x < (0 - mPanelSize * 0.5f) - labelobjClone.width * 0.5f)
            {
                labelobjClone.transform.localPosition = new Vector3(mPanelSize * 0.5f + labelobj.width * 0.5f, labelobjClone.transform.localPosition.y, labelobjClone.transform.localPosition.z);
                mIsCloneOpen = false;
            }
            if (labelobjClone.transform.localPosition.x < 0 - labelobjClone.width * 0.5f)
            {
                mIsOpen = true;
            }
        }

        
    }

}
