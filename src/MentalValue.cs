using System.Collections.Generic;

/// <summary>
/// The getter never stores the new object, so each access returns a fresh instance and state is
/// never shared.
/// </summary>
public class MentalValue
{
    private Dictionary<int, float> _CurrentPropertyList                 = new Dictionary<int, float> ();

    private static MentalValue _instance = null;
    public  static MentalValue  instance{
        get{
            if(_instance ==null){
                return new MentalValue();
            }
            return _instance;
        }
    }
}
