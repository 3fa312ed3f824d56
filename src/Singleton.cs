using UnityEngine;

namespace Utils
{
    /// <summary>
    /// One instance per type. getInstance makes a GameObject named after T, with T on it, when
    /// there is none or it was destroyed; the engine then drives it like any component.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        private static T instance;

        public static T getInstance()
        {
            if (instance == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}
