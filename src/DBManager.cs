public class DBManager
{
	public delegate void NotifyFunc(string text);
	
	public DBActivity mActivity;
	
	public void Init()
	{
		mActivity= new DBActivity();	
		PushAsyncLoad("DB/Activity/Activity.xml",mActivity.LoadData);
	}
	
	/// <summary>
	/// Despite its name, this loads synchronously and calls func right away. A missing resource
	/// makes textAsset null, and reading its text then throws.
	/// </summary>
	void PushAsyncLoad(string resource_name, NotifyFunc func)
	{
		UnityEngine.TextAsset textAsset = (UnityEngine.TextAsset)UnityEngine.Resources.Load(resource_name,typeof(UnityEngine.TextAsset));
		func(textAsset.text);
	}
}
