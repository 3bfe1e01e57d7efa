/// <summary>
/// Called with the text a web request answered, or an empty text when it failed.
/// </summary>
public delegate void WebRequestCallback_Secure(string result);
