// Stand-in for UnityEngine.Object (Unity engine, see README.md).
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
