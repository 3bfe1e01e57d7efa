/*
 * Binds one VIP level tab. Setting data shows the level label and icon and subscribes to the
 * data's selection event; clearing the data hides the tab. Selection is kept in step both ways
 * between the UIToggle and the data's isSelected flag, and checks stop the two from calling each
 * other in a loop. doCenter scrolls the parent list so that this tab comes into view.
 */
using UnityEngine;

public class UIVIPTabItem : MonoBehaviour
{
	private UIVIPTabData _data;
    public UILabel labelLevel;
    public UITexture textureIcon;

	public static int TOGGLE_GROUP = 23;

	public void Init()
	{

	}

	public UIVIPTabData data
	{
		get 
		{
			return _data;
		}
		set 
		{
			// Unsubscribes from the previous data so it no longer drives this tab's toggle.
			if (_data != null)
				_data.OnSelectStateChange -= onSelectStateChange;
			_data = value;
            if (_data != null)
			{
				NGUITools.SetActive(gameObject, true);
				labelLevel.text = string.Format("VIP{0}", _data.vrs.ID);
                textureIcon.mainTexture = getTexture(_data.vrs.VipTabIcon);
                data.OnSelectStateChange += onSelectStateChange;
			}
			else
			{
				NGUITools.SetActive(gameObject, false);
			}
			
			if (toggleComponent != null && _data != null)
			{
				// Syncs the toggle to the new data's selection; reading toggleComponent also
				// creates the toggle if it is missing.
				toggleComponent.value = data.isSelected;
			}
		}
	}
	
	private UIToggle _toggleComponent;

	public UIToggle toggleComponent
	{
		get
		{
			if (_toggleComponent == null)
			{
				_toggleComponent = gameObject.GetComponent<UIToggle>();
				// A toggle created here joins TOGGLE_GROUP; a toggle that already exists keeps its
				// own group.
				if (_toggleComponent == null)
				{
					_toggleComponent = gameObject.AddComponent<UIToggle>();
					_toggleComponent.group = TOGGLE_GROUP;
				}
                // This runs only when the toggle is first fetched and cached, so the handler is
                // set once per toggle.
                EventDelegate.Set(_toggleComponent.onChange, onToggleChange);
			}
			return _toggleComponent;
		}
	}

    private void onToggleChange()
    {
        if (data == null)
            return;

        if (_toggleComponent.value)
        {
            // Writing only when the values differ stops the loop: the data event sets the toggle,
            // and the toggle's change handler then finds both values equal.
            if (!data.isSelected)
            {
                data.isSelected = true;
            }
        }
        else
        {
            if (data.isSelected)
            {
                data.isSelected = false;
            }
        }
    }

	private UIButton _buttonComponent;

	public UIButton buttonComponent
	{
		get
		{
			if (_buttonComponent == null)
			{
				_buttonComponent = gameObject.GetComponent<UIButton>();
				if (_buttonComponent == null)
				{
					_buttonComponent = gameObject.AddComponent<UIButton>();
				}
			}
			return _buttonComponent;
		}
	}

	private void onSelectStateChange(UIVIPTabData d)
	{
        if (toggleComponent != null)
        {
            toggleComponent.value = d.isSelected;
        }
    }

	private Texture2D getTexture(string textureName)
    {
        string textureFile = SysInfosVars.GetPNGFileName(textureName); 
        
        Texture2D texture = ResourceModule.LoadAsset<Texture2D>(textureFile, ResType.T_UIDynamicTexture);
        
        return texture;
    }

    private UIPanel _panel;
    private UIScrollView _sv;

	private void doCenter()
	{
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);

        if (_panel == null)
        {
            _panel = NGUITools.FindInParents<UIPanel>(gameObject);
        }

        // A center-on-child component in a parent takes precedence; if it is disabled, nothing
        // moves.
        if (center != null)
        {
            if (center.enabled)
            {
                center.CenterOn(transform);
            }
        }
        else if (_panel != null && _panel.clipping != UIDrawCall.Clipping.None)
        {
            if (_sv == null)
            {
                _sv = _panel.GetComponent<UIScrollView>();
            }

            // This is the panel offset that brings this tab to the panel's origin; any axis the
            // scroll view cannot move keeps its current offset.
            Vector3 targetPosition = -_panel.cachedTransform.InverseTransformPoint(transform.position);

            if (_sv.canMoveHorizontally == false)
            {
                targetPosition.x = _panel.cachedTransform.localPosition.x;
            }

            if (_sv.canMoveVertically == false)
            {
                targetPosition.y = _panel.cachedTransform.localPosition.y;
            }

            // Springs the panel to that offset with a strength of 6.
            SpringPanel spring = SpringPanel.Begin(_panel.cachedGameObject, targetPosition, 6f);
            spring.onFinished = onSpringFinish;
        }
	}

    private void onSpringFinish()
    {
        // Clamps the view inside its bounds, then fires onDragFinished as the end of a drag would.
        _sv.RestrictWithinBounds(false, _sv.canMoveHorizontally, _sv.canMoveVertically);

        if (_sv.onDragFinished != null)
        {
            _sv.onDragFinished();
        }
    }
}
