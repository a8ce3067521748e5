/*
 * Wraps Unity PlayerPrefs so more value types can be stored. Ints, floats and strings pass
 * straight through under the caller's key. Bools, colours, vectors, quaternions, rects and all
 * arrays are split into int or float entries whose keys start with "PPE:", a type tag and the
 * caller's key. Each array stores its element count in a "_Length" entry and its elements under
 * "_0", "_1" and so on, and readers rebuild it from that count. All members are static.
 */
using UnityEngine;

public class PlayerPrefsExtension : MonoBehaviour
{
	/// <summary>
	/// Formats each pattern below with the key and tests the prefixed result. For example, key
	/// "speed" tests "PPE:Int:ARRAY:speed_0", "PPE:Bool:speed" and the rest. Arrays are found by
	/// their first element, so one saved with zero elements is not found. Plain SetInt, SetFloat
	/// and SetString values have no prefix and are never found here.
	/// </summary>
	public static bool HasKey (string _key)
	{
		// wont work for setting for some types
		string[] keySubs = new string[] {
		"Int:ARRAY:{0}_0",
		"Float:ARRAY:{0}_0",
		"String:ARRAY:{0}_0",
		"Bool:{0}",
		"Bool:ARRAY:{0}_0",
		"Colour:{0}-R",
		"Colour32:{0}-R",
		"Colour:ARRAY:{0}_0-R",
		"Colour32:ARRAY:{0}_0-R",
		
		"Vector2:{0}-X",
		"Vector3:{0}-X",
		"Vector4:{0}-X",
		"Vector2:ARRAY:{0}_0-X",
		"Vector3:ARRAY:{0}_0-X",
		"Vector4:ARRAY:{0}_0-X",
		"Vector3:Quaternion:{0}-X",
		"Vector4:Rect:{0}-X",
		"Vector3:Quaternion:ARRAY:{0}_0-X",
		"Vector4:Rect:ARRAY:{0}_0-X"};
		
		// Every pattern is tested even after a match, and the result only ever turns true, so one
		// hit is enough.
		bool result = false;
		foreach (string keySub in keySubs)
		if (PlayerPrefs.HasKey ("PPE:" + string.Format (keySub, _key)))
			result = true;
		
		return result;
	}
	
	// int
	public static void SetInt (string _key, int _value)
	{
		// Scalar ints, floats and strings keep the caller's key unchanged, so they share entries
		// with direct PlayerPrefs calls.
		PlayerPrefs.SetInt (_key, _value);
	}
	
	public static int GetInt (string _key)
	{
		// A missing key yields 0 here. The overload below lets the caller choose the fallback.
		return PlayerPrefs.GetInt (_key);
	}
	
	public static int GetInt (string _key, int _defaultValue)
	{
		return PlayerPrefs.GetInt (_key, _defaultValue);
	}
	
	public static void SetIntArray (string _key, int[] _values)
	{
		// The count is written first, then each element. For example, key "s" with {5, 7} writes
		// "PPE:Int:ARRAY:s_Length" = 2, "PPE:Int:ARRAY:s_0" = 5 and "PPE:Int:ARRAY:s_1" = 7.
		// Saving a shorter array later leaves higher-index entries behind, but readers stop at the
		// stored count. A null array throws when its Length is read.
		PlayerPrefs.SetInt ("PPE:Int:ARRAY:" + _key + "_Length", _values.Length);
		for (int i = 0; i < _values.Length; ++i)
			PlayerPrefs.SetInt ("PPE:Int:ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static int[] GetIntArray (string _key)
	{
		// A missing count reads as 0, which gives an empty array rather than null. An element
		// entry missing below the count reads as 0.
		int length = PlayerPrefs.GetInt ("PPE:Int:ARRAY:" + _key + "_Length");
		int[] result = new int[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = PlayerPrefs.GetInt ("PPE:Int:ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	// float
	public static void SetFloat (string _key, float _value)
	{
		PlayerPrefs.SetFloat (_key, _value);
	}
	
	public static float GetFloat (string _key)
	{
		return PlayerPrefs.GetFloat (_key);
	}
	
	public static float GetFloat (string _key, float _defaultValue)
	{
		return PlayerPrefs.GetFloat (_key, _defaultValue);
	}
	
	public static void SetFloatArray (string _key, float[] _values)
	{
		// The layout matches the int arrays, and the count is still stored as an int.
		PlayerPrefs.SetInt ("PPE:Float:ARRAY:" + _key + "_Length", _values.Length);
		for (int i = 0; i < _values.Length; ++i)
			PlayerPrefs.SetFloat ("PPE:Float:ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static float[] GetFloatArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Float:ARRAY:" + _key + "_Length");
		float[] result = new float[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = PlayerPrefs.GetFloat ("PPE:Float:ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	// string
	public static void SetString (string _key, string _value)
	{
		PlayerPrefs.SetString (_key, _value);
	}
	
	public static string GetString (string _key)
	{
		return PlayerPrefs.GetString (_key);
	}
	
	public static string GetString (string _key, string _defaultValue)
	{
		return PlayerPrefs.GetString (_key, _defaultValue);
	}
	
	public static void SetStringArray (string _key, string[] _values)
	{
		// String arrays use the same count-then-elements layout, with each element in its own
		// string entry.
		PlayerPrefs.SetInt ("PPE:String:ARRAY:" + _key + "_Length", _values.Length);
		for (int i = 0; i < _values.Length; ++i)
			PlayerPrefs.SetString ("PPE:String:ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static string[] GetStringArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:String:ARRAY:" + _key + "_Length");
		string[] result = new string[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = PlayerPrefs.GetString ("PPE:String:ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	// bool
	public static void SetBool (string _key, bool _value)
	{
		// Bools are stored as 1 or 0 in an int entry named "PPE:Bool:" plus the key, so they never
		// clash with a plain SetInt of the same key.
		if (_value)
			PlayerPrefs.SetInt ("PPE:Bool:" + _key, 1);
		else
			PlayerPrefs.SetInt ("PPE:Bool:" + _key, 0);
	}
	
	public static bool GetBool (string _key)
	{
		// Falls back to false, so DataManager's bool properties read false until they are written.
		return GetBool (_key, false);
	}
	
	public static bool GetBool (string _key, bool _defaultValue)
	{
		// SetBool never writes 2, so getting the 2 back means the entry is missing, and the
		// caller's default is returned. Any other stored value besides 1, such as 0 or 5, reads as
		// false.
		int defaultValue = 2;
		int value = PlayerPrefs.GetInt ("PPE:Bool:" + _key, defaultValue);
		if (value == defaultValue)
			return _defaultValue;
		else
		if (value == 1)
			return true;
		return false;
	}
	
	public static void SetBoolArray (string _key, bool[] _values)
	{
		// Elements go through SetBool, which gives "PPE:Bool:ARRAY:<key>_<i>". That is the same
		// prefix as the count, and it is why HasKey's "Bool:ARRAY:{0}_0" pattern matches element
		// 0.
		PlayerPrefs.SetInt ("PPE:Bool:ARRAY:" + _key + "_Length", _values.Length);
		for (int i = 0; i < _values.Length; ++i)
			SetBool ("ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static bool[] GetBoolArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Bool:ARRAY:" + _key + "_Length");
		bool[] result = new bool[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetBool ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	// color
	public static void SetColour (string _key, Color _value)
	{
		// A colour becomes four float entries suffixed -R, -G, -B and -A. HasKey looks only at -R.
		PlayerPrefs.SetFloat ("PPE:Colour:" + _key + "-R", _value.r);
		PlayerPrefs.SetFloat ("PPE:Colour:" + _key + "-G", _value.g);
		PlayerPrefs.SetFloat ("PPE:Colour:" + _key + "-B", _value.b);
		PlayerPrefs.SetFloat ("PPE:Colour:" + _key + "-A", _value.a);
	}
	
	public static Color GetColour (string _key)
	{
		return GetColour (_key, Color.clear);
	}
	
	public static Color GetColour (string _key, Color _defaultValue)
	{
		Color result;
		// Each channel falls back on its own, so a partly written colour mixes stored and default
		// channels. The one-argument overload defaults all four channels to 0.
		result.r = PlayerPrefs.GetFloat ("PPE:Colour:" + _key + "-R", _defaultValue.r);
		result.g = PlayerPrefs.GetFloat ("PPE:Colour:" + _key + "-G", _defaultValue.g);
		result.b = PlayerPrefs.GetFloat ("PPE:Colour:" + _key + "-B", _defaultValue.b);
		result.a = PlayerPrefs.GetFloat ("PPE:Colour:" + _key + "-A", _defaultValue.a);
		
		return result;
	}
	
	public static void SetColourArray (string _key, Color[] _values)
	{
		// Each element is saved through SetColour with "ARRAY:<key>_<i>" as its key, which gives
		// entries such as "PPE:Colour:ARRAY:<key>_0-R".
		PlayerPrefs.SetInt ("PPE:Colour:ARRAY:" + _key + "_Length", _values.Length);
		
		for (int i = 0; i < _values.Length; ++i)
			SetColour ("ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static Color[] GetColourArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Colour:ARRAY:" + _key + "_Length");
		Color[] result = new Color[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetColour ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	// color32
	public static void SetColour32 (string _key, Color32 _value)
	{
		// Byte channels are widened into int entries.
		PlayerPrefs.SetInt ("PPE:Colour32:" + _key + "-R", _value.r);
		PlayerPrefs.SetInt ("PPE:Colour32:" + _key + "-G", _value.g);
		PlayerPrefs.SetInt ("PPE:Colour32:" + _key + "-B", _value.b);
		PlayerPrefs.SetInt ("PPE:Colour32:" + _key + "-A", _value.a);
	}
	
	public static Color32 GetColour32 (string _key)
	{
		return GetColour32 (_key, new Color32(0, 0, 0, 0));
	}
	
	public static Color32 GetColour32 (string _key, Color32 _defaultValue)
	{
		Color32 result;
		// The unchecked byte cast keeps only the low 8 bits, so a stored 300 comes back as 44.
		// Values written by SetColour32 lie between 0 and 255 and round-trip exactly.
		result.r = (byte)PlayerPrefs.GetInt ("PPE:Colour32:" + _key + "-R", _defaultValue.r);
		result.g = (byte)PlayerPrefs.GetInt ("PPE:Colour32:" + _key + "-G", _defaultValue.g);
		result.b = (byte)PlayerPrefs.GetInt ("PPE:Colour32:" + _key + "-B", _defaultValue.b);
		result.a = (byte)PlayerPrefs.GetInt ("PPE:Colour32:" + _key + "-A", _defaultValue.a);
		
		return result;
	}
	
	public static void SetColour32Array (string _key, Color32[] _values)
	{
		PlayerPrefs.SetInt ("PPE:Colour32:ARRAY:" + _key + "_Length", _values.Length);
		
		for (int i = 0; i < _values.Length; ++i)
			SetColour32 ("ARRAY:" + _key + "_" + i.ToString (), _values [i]);
	}
	
	public static Color32[] GetColour32Array (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Colour32:ARRAY:" + _key + "_Length");
		Color32[] result = new Color32[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetColour32 ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	public static void SetVector2 (string _key, Vector2 _value)
	{
		// Vectors are stored as one float entry per component, suffixed -X and -Y, plus -Z and -W
		// for the larger types. Missing components default to 0 unless the caller passes a
		// default.
		PlayerPrefs.SetFloat ("PPE:Vector2:" + _key + "-X", _value.x);
		PlayerPrefs.SetFloat ("PPE:Vector2:" + _key + "-Y", _value.y);
	}
	
	public static Vector2 GetVector2 (string _key)
	{
		return GetVector2 (_key, Vector2.zero);
	}
	
	public static Vector2 GetVector2 (string _key, Vector2 _defaultValue)
	{
		Vector2 result;
		result.x = PlayerPrefs.GetFloat ("PPE:Vector2:" + _key + "-X", _defaultValue.x);
		result.y = PlayerPrefs.GetFloat ("PPE:Vector2:" + _key + "-Y", _defaultValue.y);
		
		return result;
	}
	
	public static void SetVector2Array (string _key, Vector2[] values)
	{
		// Each element key is "ARRAY:<key>_<i>", passed to the single-value setter, so elements
		// share the count's prefix.
		PlayerPrefs.SetInt ("PPE:Vector2:ARRAY:" + _key + "_Length", values.Length);
		
		for (int i = 0; i < values.Length; ++i)
			SetVector2 ("ARRAY:" + _key + "_" + i.ToString (), values [i]);
	}
	
	public static Vector2[] GetVector2Array (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Vector2:ARRAY:" + _key + "_Length");
		Vector2[] result = new Vector2[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetVector2 ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	public static void SetVector3 (string _key, Vector3 _value)
	{
		PlayerPrefs.SetFloat ("PPE:Vector3:" + _key + "-X", _value.x);
		PlayerPrefs.SetFloat ("PPE:Vector3:" + _key + "-Y", _value.y);
		PlayerPrefs.SetFloat ("PPE:Vector3:" + _key + "-Z", _value.z);
	}
	
	public static Vector3 GetVector3 (string _key)
	{
		return GetVector3 (_key, Vector3.zero);
	}
	
	public static Vector3 GetVector3 (string _key, Vector3 _defaultValue)
	{
		Vector3 result;
		result.x = PlayerPrefs.GetFloat ("PPE:Vector3:" + _key + "-X", _defaultValue.x);
		result.y = PlayerPrefs.GetFloat ("PPE:Vector3:" + _key + "-Y", _defaultValue.y);
		result.z = PlayerPrefs.GetFloat ("PPE:Vector3:" + _key + "-Z", _defaultValue.z);
		
		return result;
	}
	
	public static void SetVector3Array (string _key, Vector3[] values)
	{
		PlayerPrefs.SetInt ("PPE:Vector3:ARRAY:" + _key + "_Length", values.Length);
		
		for (int i = 0; i < values.Length; ++i)
			SetVector3 ("ARRAY:" + _key + "_" + i.ToString (), values [i]);
	}
	
	public static Vector3[] GetVector3Array (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Vector3:ARRAY:" + _key + "_Length");
		Vector3[] result = new Vector3[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetVector3 ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	public static void SetVector4 (string _key, Vector4 _value)
	{
		PlayerPrefs.SetFloat ("PPE:Vector4:" + _key + "-X", _value.x);
		PlayerPrefs.SetFloat ("PPE:Vector4:" + _key + "-Y", _value.y);
		PlayerPrefs.SetFloat ("PPE:Vector4:" + _key + "-Z", _value.z);
		PlayerPrefs.SetFloat ("PPE:Vector4:" + _key + "-W", _value.w);
	}
	
	public static Vector4 GetVector4 (string _key)
	{
		return GetVector4 (_key, Vector4.zero);
	}
	
	public static Vector4 GetVector4 (string _key, Vector4 _defaultValue)
	{
		Vector4 result;
		result.x = PlayerPrefs.GetFloat ("PPE:Vector4:" + _key + "-X", _defaultValue.x);
		result.y = PlayerPrefs.GetFloat ("PPE:Vector4:" + _key + "-Y", _defaultValue.y);
		result.z = PlayerPrefs.GetFloat ("PPE:Vector4:" + _key + "-Z", _defaultValue.z);
		result.w = PlayerPrefs.GetFloat ("PPE:Vector4:" + _key + "-W", _defaultValue.w);
		
		return result;
	}
	
	public static void SetVector4Array (string _key, Vector4[] values)
	{
		PlayerPrefs.SetInt ("PPE:Vector4:ARRAY:" + _key + "_Length", values.Length);
		
		for (int i = 0; i < values.Length; ++i)
			SetVector4 ("ARRAY:" + _key + "_" + i.ToString (), values [i]);
	}
	
	public static Vector4[] GetVector4Array (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Vector4:ARRAY:" + _key + "_Length");
		Vector4[] result = new Vector4[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetVector4 ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	public static void SetQuaternion (string _key, Quaternion _value)
	{
		// Only the Euler angles are stored, through SetVector3 under "Quaternion:" plus the key,
		// so the entries are "PPE:Vector3:Quaternion:<key>-X" and so on. Reading rebuilds the
		// rotation with Quaternion.Euler. That gives the same rotation up to float rounding, but
		// not necessarily the same four components.
		SetVector3 ("Quaternion:" + _key, _value.eulerAngles);
	}
	
	public static Quaternion GetQuaternion (string _key)
	{	
		// With no caller default, missing entries yield the identity's angles (0, 0, 0), which
		// means no rotation.
		return Quaternion.Euler (GetVector3 ("Quaternion:" + _key, Quaternion.identity.eulerAngles));
	}
	
	public static Quaternion GetQuaternion (string _key, Quaternion _defaultValue)
	{	
		return Quaternion.Euler (GetVector3 ("Quaternion:" + _key, _defaultValue.eulerAngles));
	}
	
	public static void SetQuaternionArray (string _key, Quaternion[] values)
	{
		// The count key spells out the full "PPE:Vector3:Quaternion:ARRAY:" prefix because
		// SetQuaternion adds that nesting only to element keys.
		PlayerPrefs.SetInt ("PPE:Vector3:Quaternion:ARRAY:" + _key + "_Length", values.Length);
		
		for (int i = 0; i < values.Length; ++i)
			SetQuaternion ("ARRAY:" + _key + "_" + i.ToString (), values [i]);
	}
	
	public static Quaternion[] GetQuaternionArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Vector3:Quaternion:ARRAY:" + _key + "_Length");
		Quaternion[] result = new Quaternion[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetQuaternion ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
	
	public static void SetRect (string _key, Rect _value)
	{
		// A Rect is packed into a Vector4 as (x, y, width, height) under "Rect:" plus the key. The
		// getters unpack z as the width and w as the height.
		SetVector4 ("Rect:" + _key, new Vector4 (_value.x, _value.y, _value.width, _value.height));
	}
	
	public static Rect GetRect (string _key)
	{
		// Missing entries give a Rect at the origin with zero width and height.
		Vector4 temp = GetVector4 ("Rect:" + _key, Vector4.zero);
		return new Rect (temp.x, temp.y, temp.z, temp.w);
	}
	
	public static Rect GetRect (string _key, Rect _defaultValue)
	{
		Vector4 temp = GetVector4 ("Rect:" + _key, new Vector4 (_defaultValue.x, _defaultValue.y, _defaultValue.width, _defaultValue.height));
		return new Rect (temp.x, temp.y, temp.z, temp.w);
	}
	
	public static void SetRectArray (string _key, Rect[] values)
	{
		// As with quaternions, the count key carries the nested "PPE:Vector4:Rect:ARRAY:" prefix
		// so it sits beside its elements.
		PlayerPrefs.SetInt ("PPE:Vector4:Rect:ARRAY:" + _key + "_Length", values.Length);
		
		for (int i = 0; i < values.Length; ++i)
			SetRect ("ARRAY:" + _key + "_" + i.ToString (), values [i]);
	}
	
	public static Rect[] GetRectArray (string _key)
	{
		int length = PlayerPrefs.GetInt ("PPE:Vector4:Rect:ARRAY:" + _key + "_Length");
		Rect[] result = new Rect[length];
		
		for (int i = 0; i < result.Length; ++i)
			result [i] = GetRect ("ARRAY:" + _key + "_" + i.ToString ());
		
		return result;
	}
}
