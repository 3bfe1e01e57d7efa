/*
 * Panel for the response wait that can show a loading icon, label and background together, and can
 * close its window after a set delay.
 */
using UnityEngine;

public class UIWaitingResponseWndComponent : BaseWinPanel
{
	public float AutoCloseTime;
	
	float time;

	bool showLoading;
	
	GameObject LoadingIcon;
	
	UILabel Label;

	GameObject Background;

    public void SetData(bool showLoading = false, float AutoCloseTime = 0, string labelContent = "")
    {
		// Each SetData restarts the auto-close timer from zero.
		time = 0;
		this.AutoCloseTime = AutoCloseTime;
        this.showLoading = showLoading;
        LoadingIcon.SetActive(showLoading);
        // The label and background follow the loading flag, so with showLoading false the panel
        // shows none of these three.
        Label.gameObject.SetActive(showLoading);
		Background.SetActive(showLoading);
        // Empty text falls back to the configured UITextStruct row 106950.
        if (labelContent.Length > 0)
		    Label.text = labelContent;
        else
            Label.text = ViSealedDB<UITextStruct>.Data(106950).Name;
    }

	void Update(){
		if(AutoCloseTime > 0){
			time += Time.deltaTime;
			// With AutoCloseTime 3, the first frame on which the summed frame time passes 3
			// seconds closes the window.
			if(time > AutoCloseTime){
				UIWaitingResponseWnd.CloseResponseWnd();
			}
		}
	}
	
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
		LoadingIcon = transform.Find("AnchorCenter/LoadingIcon").gameObject;
		Label = transform.Find("AnchorCenter/Label").GetComponent<UILabel>();
		Background = transform.Find("AnchorCenter/Background").gameObject;


		transform.localPosition = new Vector3(0,0 , -2000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void OnEnable()
    {

    }
    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
