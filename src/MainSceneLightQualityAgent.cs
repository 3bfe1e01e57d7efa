/*
 * Sets up the main scene's directional light once at startup: it finds the light, limits it to a
 * fixed list of gameplay layers, sets shadows by render quality and then turns itself off.
 */
using UnityEngine;

public class MainSceneLightQualityAgent : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public Light BindLight;

    public static readonly string MainSceneLightName = "mainlight";

    void Start()
    {
        if (BindLight == null)
        {
            // Falls back to a Light on the same GameObject when none was assigned.
            BindLight = this.GetComponent<Light>();
        }
        if (BindLight != null)
        {
            BindLight.renderMode = LightRenderMode.Auto;
            BindLight.type = LightType.Directional;
            // Each line ORs in the bit of one named layer; a name Unity does not know gives
            // NameToLayer -1, and because C# keeps only the low five bits of an int shift count,
            // that sets bit 31.
            int _lightMask = 0;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Friend))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Friend_pick))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_FriendAttack))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NeutralAttack))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player_pick))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_PlayerAttack))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden))); ;
            _lightMask = (_lightMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Unkown))); ;
            BindLight.cullingMask = _lightMask;
            // Soft shadows only at the high quality level; every other level disables shadows.
            if (RenderQualityManager.IsHighLevel())
            {
                BindLight.shadows = LightShadows.Soft;
            }
            else
            {
                BindLight.shadows = LightShadows.None;
            }
            // Disabling the component after setup makes it a one-time step; if no Light is found
            // it stays enabled but does nothing more.
            this.enabled = false;
        }
    }
}
