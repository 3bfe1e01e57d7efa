/// <summary>
/// Item template that adds nothing to UIItemBase beyond calling its Init.
/// </summary>
public class UIItemNumTemplate : UIItemBase {

	// Use this for initialization
	public override void Init () {
        base.Init();
	}
}
