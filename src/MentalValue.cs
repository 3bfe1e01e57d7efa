using System.Collections.Generic;

/// <summary>
/// The getter stores the new object on first access, so each access returns the same instance and state is
/// shared.
/// </summary>
public class MentalValue
{
    private Dictionary<int, float> _CurrentPropertyList                 = new Dictionary<int, float> ();

    private static MentalValue _instance = null;
    public  static MentalValue  instance{
        get{
            if(_instance ==null){
                _instance = new MentalValue();
            }
            return _instance;
        }
    }
}
