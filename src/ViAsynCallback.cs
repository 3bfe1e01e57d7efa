
/// <summary>The callback slot the game keeps per listener; see ViCallback.</summary>
public class ViAsynCallback<T0, T1> : ViCallback<T0, T1>
{
}

/// <summary>One-argument form of ViAsynCallback.</summary>
public class ViAsynCallback<T> : ViCallback<T>
{
}
