using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a hero's model on a UI object: SetData loads the hero's prefab (once, then cached),
/// puts it under this object facing the camera at the given scale and plays an animation.
/// Dragging over the object turns the model.
/// </summary>
public class UIHeroShowComponent : MonoBehaviour
{
    private const float DRAG_ROTATE_SPEED = 0.5f;

    private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();
    private GameObject _current;

    public GameObject CurrentModel
    {
        get { return _current; }
    }

    /// <summary>
    /// The component already on the object, added when there is none.
    /// </summary>
    public static UIHeroShowComponent Get(GameObject go)
    {
        UIHeroShowComponent comp = go.GetComponent<UIHeroShowComponent>();
        if (comp == null)
        {
            comp = go.AddComponent<UIHeroShowComponent>();
        }
        return comp;
    }

    public void AddReference()
    {
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onDrag = _OnDrag;
    }

    public void RemoveEventListener()
    {
        UIEventListener.Get(gameObject).onDrag = null;
    }

    /// <summary>
    /// Shows the hero (HeroStruct id) playing the animation; whether it repeats is the animation
    /// state's own setting, so loop is not read here. A hero without a prefab shows nothing.
    /// </summary>
    public void SetData(int heroTemplateID, float scale, string animName, bool loop)
    {
        HeroStruct hero = ViSealedDB<HeroStruct>.GetData(heroTemplateID);
        string prefabName = hero != null ? hero.PrefabName : null;
        foreach (GameObject model in _models.Values)
        {
            model.SetActive(false);
        }
        _current = null;
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }
        GameObject obj;
        if (!_models.TryGetValue(prefabName, out obj) || obj == null)
        {
            obj = ResourceModule.LoadGameObject(prefabName, ResType.T_NPC);
            if (obj == null)
            {
                return;
            }
            _models[prefabName] = obj;
        }
        _current = obj;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        obj.transform.localScale = Vector3.one * scale;
        obj.SetActive(true);
        Animator animator = obj.GetComponent<Animator>();
        if (animator != null && !string.IsNullOrEmpty(animName))
        {
            animator.Play(animName);
        }
    }

    private void _OnDrag(GameObject go, Vector2 delta)
    {
        if (_current != null)
        {
            _current.transform.Rotate(0f, -delta.x * DRAG_ROTATE_SPEED, 0f);
        }
    }
}
