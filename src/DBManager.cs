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
	/// makes ta null, and reading its text then throws.
	/// </summary>
	void PushAsyncLoad(string resource_name, NotifyFunc func)
	{
		UnityEngine.TextAsset ta = (UnityEngine.TextAsset)UnityEngine.Resources.Load(resource_name,typeof(UnityEngine.TextAsset));
		func(ta.text);
	}
}
