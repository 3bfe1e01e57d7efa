/*
 * Displays one resonance level row: a level caption, a note, and four attribute name and value
 * pairs read from that level's MentalResonanceStruct. Init caches the labels and must run before
 * SetData or isReached. SetData stores the level and redraws the row, while setting isReached
 * recolours the caption and attribute names.
 */
using UnityEngine;

public class UIMentalSyncItem : MonoBehaviour
{
    private UILabel labelSyncLevel;
    private UILabel labelTip;
    /// <summary>
    /// Both arrays hold exactly four labels, matching the fixed loops below.
    /// </summary>
    private UILabel[] labelAttributeNames = new UILabel[4];
    private UILabel[] labelAttributeValues = new UILabel[4];
    private bool _reached = false;
    private bool _highest = false;

    public void Init()
    {
        AddReference();
    }

    public void AddReference()
    {
        labelSyncLevel = transform.Find("LabelSyncLevel").GetComponent<UILabel>();
        labelTip = transform.Find("LabelTip").GetComponent<UILabel>();
        labelAttributeNames[0] = transform.Find("LabelAttribute0").GetComponent<UILabel>();
        labelAttributeNames[1] = transform.Find("LabelAttribute1").GetComponent<UILabel>();
        labelAttributeNames[2] = transform.Find("LabelAttribute2").GetComponent<UILabel>();
        labelAttributeNames[3] = transform.Find("LabelAttribute3").GetComponent<UILabel>();
        labelAttributeValues[0] = transform.Find("LabelAttribute0Value").GetComponent<UILabel>();
        labelAttributeValues[1] = transform.Find("LabelAttribute1Value").GetComponent<UILabel>();
        labelAttributeValues[2] = transform.Find("LabelAttribute2Value").GetComponent<UILabel>();
        labelAttributeValues[3] = transform.Find("LabelAttribute3Value").GetComponent<UILabel>();
    }

    private int resonanceLevel = -1;
    public void SetData(int level)
    {
        resonanceLevel = level;
        updateView();
    }
    
    private void updateView()
    {
        // Levels of zero or below, including the initial -1, are drawn as level 1.
        if (resonanceLevel > 0)
        {
            setResonanceLevel(resonanceLevel);
        }
        else
        {
            setResonanceLevel(1);
        }
    }
    private void setResonanceLevel(int level)
    {
        // Text entry 1613 is used as a format string, with the level as its single argument.
        labelSyncLevel.text = string.Format(ViSealedDB<UITextStruct>.Data(1613).Name, level);
        MentalResonanceStruct ms = ViSealedDB<MentalResonanceStruct>.Data(level);
        // When no row exists for the level, only the caption changes; the note and attributes keep
        // their previous text.
        if (ms != null)
        {
            labelTip.text= ms.Note;
            // Reads the first four entries of MentalBookRankNodeList, so each resonance row needs
            // at least four.
            for (int i = 0; i < 4; i++)
            {
                labelAttributeNames[i].text = ViSealedDB<AttributeNameStruct>.Data((int)ms.MentalBookRankNodeList[i].PropertyID).Name;
                labelAttributeValues[i].text = string.Format("{0}", ms.MentalBookRankNodeList[i].PropertyValue);
            }
        }
        else
        {
            HayDebug.Log("the MentalResonanceStruct is null!");
        }
    }

    public bool isReached
    {
        get
        {
            return _reached;
        }
        set
        {
            _reached = value;
            changeLabelColor(_reached);
        }
    }
    private void changeLabelColor(bool bReached)
    {
        // Reached rows get a yellow caption and gold attribute names (RGB 203, 179, 111 over 255),
        // while other rows get a red caption and white names. The tip is white either way, and
        // value labels are never recoloured.
        if (bReached)
        {
            this.labelSyncLevel.color = Color.yellow;
            this.labelTip.color = Color.white;
            for (int i = 0; i < 4; i++)
            {
                labelAttributeNames[i].color = new Color(203.0f / 255, 179.0f / 255, 111.0f / 255);
            }
        }
        else
        {
            this.labelSyncLevel.color = Color.red;
            this.labelTip.color = Color.white;
            for (int i = 0; i < 4; i++)
            {
                labelAttributeNames[i].color = Color.white;
            }
        }
    }
    private string getLevelLabel(int level)
    {
        return string.Format(ViSealedDB<UITextStruct>.Data(1613).Name, level);
    }
    public bool isHighest
    {
        get
        {
            return _highest;
        }
        set
        {
            // Only stores the flag; nothing in this class reads it besides the getter.
            _highest = value;            
        }
    }
}
