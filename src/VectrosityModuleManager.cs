/*
 * Lazily created singleton that keeps a static name-to-LineTemplate dictionary and, through Init,
 * instantiates the LineTemplateContainer prefab from Resources. Init attaches the instance under
 * the dispatcher's main root and resets its local transform, layer, tag and name. When that prefab
 * carries a LineTemplateContainer, the container's Awake calls AddLineTemplate for each template.
 * The dictionary is static, so templates stay registered regardless of which instance added them.
 */
using UnityEngine;
using System.Collections.Generic;

public class VectrosityModuleManager
{
    //-------------------------------------------------------------
    private static Dictionary<string, LineTemplate> mLineTemplateDict = new Dictionary<string, LineTemplate>();

    public static readonly string LineTemplateContainerAssetName = "LineTemplateContainer";

    public GameObject LineTemplateContainerGameObjectRef;
    //----------------------------Instance---------------------
    private static VectrosityModuleManager _mInstance = null;    
    //-----------------------------------------------------------
    public void AddLineTemplate(LineTemplate _tamplate)
    {
        // Null templates, empty names and names already present are ignored silently; no existing
        // entry is replaced.
        if(_tamplate == null) return;
        
        if(string.IsNullOrEmpty(_tamplate.TemplateName)) return;

        if(mLineTemplateDict.ContainsKey(_tamplate.TemplateName)) return;

        mLineTemplateDict.Add(_tamplate.TemplateName, _tamplate);
    }   
    //------------------------------------------------------------
    public void Init()
    {
        // If no asset with this name is found under a Resources folder, Load returns null and
        // Instantiate throws.
        LineTemplateContainerGameObjectRef = Object.Instantiate(
                                                Resources.Load<GameObject>(LineTemplateContainerAssetName),
                                                Vector3.zero, Quaternion.identity);

        Object.DontDestroyOnLoad(LineTemplateContainerGameObjectRef);
        // The local position, rotation and scale are reset after parenting, so the container sits
        // at the parent's origin with identity rotation and unit scale.
        LineTemplateContainerGameObjectRef.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        LineTemplateContainerGameObjectRef.transform.localPosition = Vector3.zero;
        LineTemplateContainerGameObjectRef.transform.localEulerAngles = Vector3.zero;
        LineTemplateContainerGameObjectRef.transform.localScale = Vector3.one;
        LineTemplateContainerGameObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        LineTemplateContainerGameObjectRef.tag = UnityLayerAndTags.mUnityTag_Logic;
        // Resets the name, dropping the "(Clone)" suffix that Instantiate adds.
        LineTemplateContainerGameObjectRef.name = LineTemplateContainerAssetName;
        LineTemplateContainerGameObjectRef.isStatic = true;
    }

    public static VectrosityModuleManager Instance
    {
        get
        {
            // Created on first access; there is no locking.
            if (_mInstance == null)
                _mInstance = new VectrosityModuleManager();

            return _mInstance;
        }
    }
    //--------------------------------------------------------------
}
