using UnityEngine;

/// <summary>
/// Sits on the login window's shade; the shade itself is all it shows.
/// </summary>
public class LoginTipComponent : MonoBehaviour
{
}
