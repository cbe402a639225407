// Stand-in for Stan's Assets' singleton base and its Facebook service: a plain sign-in stand-in
// whose pending app requests are an empty list unless the host sets them.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}

public class SPFacebook : SA.Common.Pattern.Singleton<SPFacebook>
{
    public List<object> AppRequests = new List<object>();
}
