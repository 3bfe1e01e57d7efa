using UnityEngine;

/// <summary>
/// Keeps a character's head bar (name, title: an object of the head window) over the character:
/// every frame the bar is put at the screen position of the point NameHeight above the
/// character's root. DestroyHead removes the bar and this component.
/// </summary>
public class RoleHeadBar : MonoBehaviour
{
	public float NameHeight = 2.2f;

	GameObject _head;

	public void SetBindUIGameObject(GameObject head)
	{
		_head = head;
		_UpdatePosition();
	}

	public void ModifyHeadName(string name)
	{
		if (_head == null)
		{
			return;
		}
		UILabel label = _head.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = name;
		}
	}

	public void DestroyHead()
	{
		if (_head != null)
		{
			Destroy(_head);
			_head = null;
		}
		Destroy(this);
	}

	void LateUpdate()
	{
		_UpdatePosition();
	}

	void _UpdatePosition()
	{
		if (_head == null)
		{
			return;
		}
		Vector3 uiPos = cWndManager.CalcWorldPositionToNGUI(transform.position + Vector3.up * NameHeight);
		_head.transform.localPosition = uiPos;
	}
}
