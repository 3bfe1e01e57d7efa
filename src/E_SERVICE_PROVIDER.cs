/// <summary>
/// Sign-in service providers, by number.
/// </summary>
public enum E_SERVICE_PROVIDER
{
	E_SERVICE_PROVIDER_Amigo,
}
