/*
 * Builds overhead name plates. Each CreateHead call adds a new container under CloneParent and
 * fills it by cloning template objects: a name label, a VIP block, a title block or a UITable row.
 * The single-name overload wraps its name and colour into one-element lists. The table overload
 * takes RoleHeadTextData and RoleHeadIconData items, which clone their own widgets through
 * CloneData. HandleTitleDisplay is static, so other screens can style a title the same way.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleHeadComp : BaseSubPanelComp
{
    public static Color JudianColor = new Color(224f / 255f, 112f / 255f, 237f / 255f, 1f); //紫
    public static Color NpcColor = new Color(87f / 255f, 203f / 255f, 246f / 255f, 1f); //蓝
    public static Color TopRankColor = new Color(247f / 255f, 237 / 255f, 126 / 255f, 1f);
    public static Color SelfColor = new Color(172f / 255f, 1f, 91 / 255f, 1f);
    public static Color RobotColor = Color.white;
    public GameObject TitleContainer;
    public UITable tableTemplate;
    public UILabel labTemplate;
    public UISprite spriteTemplate;
    public Transform CloneParent;
    public GameObject AnchorBottomLeft;
    public GameObject VipContainer;

    public override void AddReference()
    {
        base.AddReference();
        _SetAnchorBase(AnchorBottomLeft, UIAnchor.Side.BottomLeft);
    }

    public GameObject CreateHead(ulong uuid, string roleName, Color color, int fontSize, int titleId, int vipLevel)
    {
        List<string> roleNames = new List<string>() { roleName };
        List<Color> colors = new List<Color>() { color };

        return CreateHead(uuid, roleNames, colors, fontSize, titleId, vipLevel);
    }

    /// <summary>
    /// Creates one entry per name, so colorList needs at least as many entries as list. Each clone
    /// is named by index plus name: index 1 with name "abc" gives "1abc".
    /// </summary>
    private GameObject CreateHead(ulong uuid, List<string> list, List<Color> colorList, int fontSize, int titleId, int vipLevel)
    {
      
       
        GameObject headContainer = NGUITools.AddChild(CloneParent.gameObject);
        headContainer.name = uuid + string.Empty;

        // A positive VIP level clones the VIP block, which holds the VIP icon, the level label and
        // the name; otherwise a plain label is cloned from labTemplate.
        if (vipLevel > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject vipObj = NGUITools.AddChild(headContainer.gameObject, VipContainer);
                vipObj.SetActive(true);
                UISprite tSprite = vipObj.transform.Find("Vip").GetComponent<UISprite>();
                UILabel vipLabel = vipObj.transform.Find("VipTemplate").GetComponent<UILabel>();
                vipLabel.text = vipLevel.ToString();
                UILabel newLabel = vipObj.transform.Find("NameTemplate").GetComponent<UILabel>();
                vipObj.name = i + list[i];
                newLabel.text = list[i];
                newLabel.color = colorList[i];
                // A fontSize of 0 means the template label's size is kept.
                newLabel.fontSize = fontSize == 0 ? this.labTemplate.fontSize : fontSize;
                // The name starts one unit to the right of the level label's right edge.
                float vipX = vipLabel.gameObject.transform.localPosition.x + vipLabel.width;
                newLabel.gameObject.transform.localPosition = new Vector3(vipX + 1, 0, 0);
                // Half the combined width of the icon, level label and name plus 6 extra units;
                // the block is moved left by that much. Widths 30, 10 and 60 give (30+10+60+6)/2 =
                // 53, so x becomes -53.
                var newWidth = (tSprite.width + vipLabel.width + newLabel.width + 6) / 2;
                vipObj.gameObject.transform.localPosition = new Vector3(-(newWidth), 0, 0);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {

                GameObject labelGO = NGUITools.AddChild(headContainer.gameObject, (labTemplate.gameObject));
                labelGO.SetActive(true);
                UILabel newLabel = labelGO.GetComponent<UILabel>();
                labelGO.name = i + list[i];
                newLabel.text = list[i];
                newLabel.color = colorList[i];
                newLabel.fontSize = fontSize == 0 ? this.labTemplate.fontSize : fontSize;
            }
        }

        //头衔
        if (titleId > 0)
        {
            // A positive titleId adds one title block to the container, styled from the
            // TitleStruct row with that ID.
            GameObject titleContainer = NGUITools.AddChild(headContainer.gameObject, TitleContainer);
            titleContainer.SetActive(true);
            TitleStruct titleStruct = ViSealedDB<TitleStruct>.Data(titleId);
            UITexture titleTexture = titleContainer.transform.Find("TitleTexture").GetComponent<UITexture>();
            UILabel nameLabel = titleContainer.transform.Find("NameLabel").GetComponent<UILabel>();
             HandleTitleDisplay(titleStruct, titleTexture, nameLabel);
        }
       
        return headContainer;

    }

    /// <summary>
    /// Builds a plate from a mixed item list inside a fresh copy of tableTemplate; the container is
    /// named after title.
    /// </summary>
    public GameObject CreateHead(string title, List<RoleHeadBaseData> list)
    {
    
    
        GameObject headContainer = NGUITools.AddChild(CloneParent.gameObject);
        headContainer.name = title;

        GameObject tableObj = NGUITools.AddChild(headContainer, tableTemplate.gameObject);
        tableObj.gameObject.SetActive(true);
        UITable newTable = tableObj.GetComponent<UITable>();

        for (int i = 0; i < list.Count; i++)
        {
            // Text items clone labTemplate and icon items clone spriteTemplate; items of the plain
            // base type are skipped.
            if (list[i] is RoleHeadTextData)
            {
                list[i].CloneData(tableObj, labTemplate.gameObject);
            }
            else if (list[i] is RoleHeadIconData)
            {
                list[i].CloneData(tableObj, spriteTemplate.gameObject);
            }
        }

        // Reposition runs after every item has been added, so the table lays them all out
        // together.
        newTable.repositionNow = true;
        newTable.Reposition();

        return headContainer;
    }

    public static void HandleTitleDisplay(TitleStruct titleStruct, UITexture TitleTexture, UILabel NameLabel, bool gray = false)
    {
        // Unity's object truth test treats a missing or destroyed texture as false; an empty icon
        // name leaves the texture untouched.
        if (TitleTexture && !string.IsNullOrEmpty(titleStruct.Icon))
        {
            string filePath = SysInfosVars.GetPNGFileName(titleStruct.Icon);
            TitleTexture.textureName = filePath;
            if (gray)
            {
                TitleTexture.material = UICommonItemHeadComponent.GreyMat;
            }
            else
            {
                TitleTexture.material = UICommonItemHeadComponent.NormalMat;
            }
            // Resizes the widget to the texture's own pixel size.
            TitleTexture.MakePixelPerfect();
        }

        if (NameLabel)
        {
            NameLabel.text = titleStruct.Name;
            if (gray)
            {
                NameLabel.color = Color.grey;
                NameLabel.applyGradient = false;
            }
            else
            {                
                NameLabel.color = Color.white;
                NameLabel.applyGradient = true;
                // Gradient strings shorter than six characters leave the label's existing gradient
                // colour in place.
                if (titleStruct.gradientBottom.Length >= 6)
                {
                    NameLabel.gradientBottom = NGUIText.ParseColor(titleStruct.gradientBottom);
                }
                if (titleStruct.gradientTop.Length >= 6)
                {
                    NameLabel.gradientTop = NGUIText.ParseColor(titleStruct.gradientTop);
                }
            }
        }
    }
}

public class RoleHeadBaseData
{
    public GameObject cloneGO;
    public string strValue;
    public int order;

    /// <summary>
    /// Clones the template under parent, activates it and names it order_strValue, for example
    /// "2_icon". Subclasses call this first and then style cloneGO.
    /// </summary>
    public virtual void CloneData(GameObject parent, GameObject template)
    {
        cloneGO = NGUITools.AddChild(parent, template);
        cloneGO.SetActive(true);
        cloneGO.name = order + "_" + strValue;
    }
}

public class RoleHeadTextData : RoleHeadBaseData
{
    public UILabel label;
    public Color color;
    public int fontSize;

    /// <summary>
    /// Only stores the values; CloneData applies them to the cloned label later.
    /// </summary>
    public void SetData(int order, string text, Color color, int fontSize)
    {
        this.strValue = text;
        this.color = color;
        this.fontSize = fontSize;
        this.order = order;
    }

    public override void CloneData(GameObject parent, GameObject template)
    {
        base.CloneData(parent, template);
        label = cloneGO.GetComponent<UILabel>();
        label.text = this.strValue;
        label.color = color;
        label.fontSize = fontSize;
    }
}

public class RoleHeadIconData : RoleHeadBaseData
{
    public UISprite sprite;
    public Vector3 scale;

    /// <summary>
    /// Only stores the values. SetData must run before CloneData, because an unset scale is
    /// Vector3.zero.
    /// </summary>
    public void SetData(int order, string spriteName, Vector3 scale)
    {
        this.strValue = spriteName;
        this.scale = scale;
        this.order = order;
    }

    public override void CloneData(GameObject parent, GameObject template)
    {
        base.CloneData(parent, template);
        UISprite sprite = cloneGO.GetComponent<UISprite>();
        sprite.spriteName = strValue;
        // Pixel-perfect sizing runs before the scale is applied to the clone's transform.
        sprite.MakePixelPerfect();
        cloneGO.transform.localScale = scale;
    }
}
