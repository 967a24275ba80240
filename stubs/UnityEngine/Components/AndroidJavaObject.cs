// Stand-in of the Unity engine's AndroidJavaObject, a handle on a Java object. There is no Java here: the base
// answers the default of the asked type; the platform stand-in derives from it to answer the game's calls.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected AndroidJavaObject() { }

        public virtual T Call<T>(string methodName, params object[] args) { return default(T); }
    }
}
