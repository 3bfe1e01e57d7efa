using System.Collections.Generic;

/// <summary>
/// A buff a character holds (template and unique ID), taken from a small pool: Instance hands out
/// a pooled item and Discard gives it back.
/// </summary>
public class BuffInstanceData
{
    public int BuffTemplate;
    public int BuffUniqueID;

    private static readonly Stack<BuffInstanceData> _pool = new Stack<BuffInstanceData>();

    public static BuffInstanceData Instance(int buffTemplate, int buffUniqueID)
    {
        BuffInstanceData data = _pool.Count > 0 ? _pool.Pop() : new BuffInstanceData();
        data.BuffTemplate = buffTemplate;
        data.BuffUniqueID = buffUniqueID;
        return data;
    }

    public static void Discard(BuffInstanceData data)
    {
        if (data != null)
        {
            _pool.Push(data);
        }
    }
}
