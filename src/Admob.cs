/*
 * Keeps one Admob component alive across scene loads and hands it out through a lazily found
 * static instance that is cleared on quit.
 */
using UnityEngine;

public class Admob : MonoBehaviour
{

		static Admob s_instance = null;

		public static Admob instance {
				get {
						if (s_instance == null) {
								s_instance = FindObjectOfType(typeof(Admob)) as Admob;
								if (s_instance == null) {		
										Debug.LogError ("Fail");
								}
						}
						return s_instance;
				}
		}

		void Awake ()
		{
				DontDestroyOnLoad (this);
		}

		void OnApplicationQuit ()
		{
				s_instance = null;
		}
}
