/*
 * Base classes for pooled objects. Each object keeps a reference back to its pool and a flag for
 * whether it is handed out. Subclasses override the empty init, reset and destroy hooks that the
 * pools call.
 */
using UnityEngine;
public class iManagedObjectInterface:iMemoryEventInterface
{
    public const string UserPoolObjectDefaultParameter ="_DefaultParameter_";

    public iObjectPoolInterface miObjectPoolInterfaceRef;
    public bool            mIsUsing;
  

    /// <summary>
    ///  用来区分下次拿取此物件的父类别产生的属性!
    /// </summary>
    /// <param name="UserDefaultParameter"></param>
    /// <param name="cloneRef"></param>
    public  virtual void InitObject(string UserDefaultParameter=UserPoolObjectDefaultParameter, iManagedObjectInterface cloneRef=null )
    {

    }

    public  virtual void Reset()
    {

    }

    public  virtual void Destroy()
    {

    }


}


/// <summary>
/// Parameterless variant used by the simple pool, which calls InitObject with no arguments on each
/// new instance.
/// </summary>
public class iSimpleManagedObjectInterface
{
    public iSimpleObjectPoolInterface miObjectPoolInterfaceRef;
    public bool            mIsUsing;
  

    /// <summary>
    ///  用来区分下次拿取此物件的父类别产生的属性!
    /// </summary>
    public  virtual void InitObject()
    {

    }

    public  virtual void Reset()
    {

    }

    public  virtual void Destroy()
    {

    }
}
