// Stand-in for the Facebook Unity SDK 6.x namespace Facebook (HttpMethod, IFacebook, IOSFacebook,
// FBComponentFactory): only what src/Facebook/IOSFacebookLoader.cs and BPSocial name.
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IFacebook
    {
    }

    public class IOSFacebook : MonoBehaviour, IFacebook
    {
    }

    public static class FBComponentFactory
    {
        public enum IfNotExist
        {
            AddNew
        }

        static GameObject host;

        public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
        {
            if (host == null) host = new GameObject("UnityFacebookSDKPlugin");
            T component = host.GetComponent<T>();
            if (component == null) component = host.AddComponent<T>();
            return component;
        }
    }
}
