using UnityEngine;

/// <summary>
/// The view of one activity tab: name, description, icon, the lock shown while the activity is not
/// open to the player, the state mark (a reward to take) and the collider that receives clicks.
/// The prefab sets the fields.
/// </summary>
public class ActivityTabTemplateView : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel LblDesc;
	public UITexture Icon;
	public UISprite LockIcon;
	public UISprite StateIcon;
	public BoxCollider BoxColliderClick;
}
