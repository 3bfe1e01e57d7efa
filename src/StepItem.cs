/*
 * Fills one row of a tower progress list with two slots, Item1 and Item2, and passes clicks on
 * each slot's BaoXiang object to a callback as an index. SetData does all of the setup: it looks
 * up the slot objects and hooks their clicks before laying out the row, so it must run before any
 * click can arrive. SetDele supplies the callback. When a slot of the row holds the final floor,
 * that slot's BaoXiang is hidden and a 3D model is shown in its place.
 */
using UnityEngine;

public class StepItem : MonoBehaviour
{
    GameObject _oddStepBaoXiang;
    GameObject _evenStepBaoXiang;
    int _step;
    bool _isLastStep;
    CraftSpace _craftSpace;

    UIDelegate.Dele<int> _showItemDele;

    private void _InitView()
    {
        _oddStepBaoXiang = transform.Find("Item1/BaoXiang").gameObject;
        _evenStepBaoXiang = transform.Find("Item2/BaoXiang").gameObject;

        _AddEvent();
    }

    private void _AddEvent()
    {
        UIEventListener.Get(_oddStepBaoXiang).onClick = _OddStepBaoXiangOnClick;
        UIEventListener.Get(_evenStepBaoXiang).onClick = _EvenStepBaoXiangOnClick;
    }

    #region init data

    /// <summary>
    /// Row index counts from 0, and the row checks floors index*2+1 and index*2+2. Example: index 2
    /// with maxStep 6 checks 5 and then 6, so Item2 gets the model and the floor label. Index 3
    /// with maxStep 7 matches on Item1.
    /// </summary>
    public void SetData(int index, int maxStep, CraftSpace value)
    {
        _InitView();

        _step = index;
        _craftSpace = value;
        for (int i = 1; i < 3; i++)
        {
            transform.Find("Item" + i).gameObject.SetActive(true);

            if (index * 2 + i == maxStep)
            {
                transform.Find("Item" + i + "/BaoXiang").gameObject.SetActive(false);
                transform.Find("Item" + i + "/BaoXiang").GetComponent<UISprite>().enabled = false;
                _CreateFaeryMode(i, value.BossIcon);

                transform.Find("Item" + i + "/Label").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(105890).Name, index * 2 + i);
                transform.Find("Item" + i + "/Sprite").gameObject.SetActive(false);
                // Returning here means that when Item1 matches, Item2 is never activated.
                return;
            }
        }
    }

    private string _GetBaoXiangSpriteName(int index)
    {
        CraftSpace baoxiang = ViSealedDB<CraftSpace>.Data(index);
        switch (baoxiang.CraftType)
        {
            case (int)_craftBoxType.ENUM_COPPER:
                return "BaoXiang";
            case (int)_craftBoxType.ENUM_SILVER:
                return "BaoXiang3";
            default:
                return string.Empty;
        }

    }
    #endregion


    #region Event Handle
    /// <summary>
    /// The odd slot reports _step*2 and the even slot reports _step*2+1, so row 2 reports 4 and 5.
    /// </summary>
    private void _OddStepBaoXiangOnClick(GameObject go)
    {
        if (_showItemDele != null)
            _showItemDele(_step*2);
    }

    private void _EvenStepBaoXiangOnClick(GameObject go)
    {
        if (_showItemDele != null)
            _showItemDele(_step*2+1);
    }
    #endregion

    #region create mode
    /// <summary>
    /// Adds a dim directional light to the slot's Ban object and loads the named prefab under it.
    /// If loading returns nothing, only the light is added. The model root and all of its skinned
    /// meshes, inactive ones included, are moved to the NGUI layer.
    /// </summary>
    private void _CreateFaeryMode(int index, string prefabName)
    {
        Transform createMode = transform.Find("Item"+index+"/Ban");
        Light light = createMode.gameObject.AddComponent<Light>();
        light.type = LightType.Directional;
        light.intensity = 0.3f;
        GameObject gameObject = ResourceModule.LoadGameObject(prefabName, ResType.T_NPC);
        if (gameObject)
        {
            gameObject.SetActive(true);
            gameObject.transform.parent = createMode;
            gameObject.transform.localPosition = new Vector3(0f, 0f, -500f);
            gameObject.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            gameObject.transform.localScale = new Vector3(80f, 80f, 80f);
            gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] skinMeshs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < skinMeshs.Length; i++)
            {
                skinMeshs[i].transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            Animator animator = gameObject.GetComponent<Animator>();
        }

    }
    #endregion


    public void SetDele(UIDelegate.Dele<int> showItemDele)
    {
        _showItemDele = showItemDele;
    }
}
