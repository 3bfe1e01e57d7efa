
/// <summary>The event list the received data raises its updates on; see ViEventList.</summary>
public class ViEventAsynList<T0, T1> : ViEventList<T0, T1>
{
}

/// <summary>One-argument form of ViEventAsynList.</summary>
public class ViEventAsynList<T> : ViEventList<T>
{
}
