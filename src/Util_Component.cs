/*
 * Static helpers that find a component up the parent chain, get or add a component, and fetch a
 * component at a child path.
 */
using UnityEngine;

public static class Util_Component
{
    /// <summary>
    /// Checks g itself first, then each ancestor in turn, and returns the nearest component matched
    /// by the type-name string, or null.
    /// </summary>
    public static T FindParent<T>(GameObject g) where T : Component
    {
        if (g == null)
            return null;

        var ancestor = g.transform;

        while (ancestor != null)
        {
            var component = ancestor.GetComponent(typeof(T).ToString()) as T;

            if (component != null)
            {
                return component;
            }

            ancestor = ancestor.parent;
        }

        return null;
    }

	public static T AddComponent<T>(GameObject go) where T : Component
	{
		if( go == null )
		{
			return null;
		}
		T ct = go.GetComponent<T>();
		if( ct == null )
		{
			ct = go.AddComponent<T>();
		}

		return ct;
	}

	public static T GetComponent<T>(GameObject go, string path) where T : Component
	{
		Transform ts = go.transform.FindChild( path );
		if( ts == null )
		{
			return null;
		}

		return ts.GetComponent<T>();
	}
}
