// Stand-in for the Facebook SDK's side of IOSFacebookLoader: FB keeps the IFacebook a compiled
// loader hands it; nothing talks to Facebook.
using UnityEngine;

public static class FB
{
	/// <summary>
	/// The implementation the loader handed over, read by the host.
	/// </summary>
	public static Facebook.IFacebook FacebookImpl { get; private set; }

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }

		void Start()
		{
			FacebookImpl = fb;
			Destroy(this);
		}
	}
}

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public enum IfNotExist
	{
		AddNew,
		ReturnNull
	}

	public static class FBComponentFactory
	{
		static GameObject s_object;

		/// <summary>
		/// The T on one object kept across scenes, added there when asked.
		/// </summary>
		public static T GetComponent<T>(IfNotExist _ifNotExist) where T : MonoBehaviour
		{
			if (s_object == null)
			{
				s_object = new GameObject("UnityFacebookSDKPlugin");
				Object.DontDestroyOnLoad(s_object);
			}
			T component = s_object.GetComponent<T>();
			if (component == null && _ifNotExist == IfNotExist.AddNew)
				component = s_object.AddComponent<T>();
			return component;
		}
	}
}
