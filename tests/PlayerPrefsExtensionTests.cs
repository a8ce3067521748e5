/*
 * Checks the PlayerPrefsExtension store through its public Set and Get pairs. Every scalar and
 * array type must read back what was written, and keys never written must yield the zero value or
 * the caller's default. HasKey must report only entries written by the extended setters. The
 * constructor resets the simulated player and deletes every saved pref, and xUnit builds a new
 * instance per test, so no test sees keys left by another.
 */
using UnityEngine;
using Xunit;

public class PlayerPrefsExtensionTests
{
	public PlayerPrefsExtensionTests()
	{
		UnityPlayer.Reset();
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void EveryTypeAndArrayRoundTrips()
	{
		PlayerPrefsExtension.SetInt("i", 7);
		PlayerPrefsExtension.SetFloat("f", 2.5f);
		PlayerPrefsExtension.SetString("s", "x");
		PlayerPrefsExtension.SetBool("b", true);
		PlayerPrefsExtension.SetColour("c", new Color(0.1f, 0.2f, 0.3f, 0.4f));
		PlayerPrefsExtension.SetColour32("c32", new Color32(1, 2, 3, 4));
		PlayerPrefsExtension.SetVector2("v2", new Vector2(1, 2));
		PlayerPrefsExtension.SetVector3("v3", new Vector3(1, 2, 3));
		PlayerPrefsExtension.SetVector4("v4", new Vector4(1, 2, 3, 4));
		// This rotation is 90 degrees about Z. It is read back below through eulerAngles, so the
		// check is against (0, 0, 90) rather than the four quaternion components.
		PlayerPrefsExtension.SetQuaternion("q", Quaternion.Euler(new Vector3(0, 0, 90)));
		PlayerPrefsExtension.SetRect("r", new Rect(1, 2, 3, 4));
		Assert.Equal(7, PlayerPrefsExtension.GetInt("i"));
		Assert.Equal(2.5f, PlayerPrefsExtension.GetFloat("f"));
		Assert.Equal("x", PlayerPrefsExtension.GetString("s"));
		Assert.True(PlayerPrefsExtension.GetBool("b"));
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), PlayerPrefsExtension.GetColour("c"));
		Assert.Equal(new Color32(1, 2, 3, 4), PlayerPrefsExtension.GetColour32("c32"));
		Assert.Equal(new Vector2(1, 2), PlayerPrefsExtension.GetVector2("v2"));
		Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsExtension.GetVector3("v3"));
		Assert.Equal(new Vector4(1, 2, 3, 4), PlayerPrefsExtension.GetVector4("v4"));
		Assert.Equal(new Vector3(0, 0, 90), PlayerPrefsExtension.GetQuaternion("q").eulerAngles);
		Assert.Equal(new Rect(1, 2, 3, 4), PlayerPrefsExtension.GetRect("r"));

		PlayerPrefsExtension.SetIntArray("ia", new[] { 4, 7 });
		PlayerPrefsExtension.SetFloatArray("fa", new[] { 1.5f });
		PlayerPrefsExtension.SetStringArray("sa", new[] { "a", "b" });
		PlayerPrefsExtension.SetBoolArray("ba", new[] { true, false });
		// The first element is Color.clear, with all four channels zero. It must still come back
		// as an element, keeping the array length at two.
		PlayerPrefsExtension.SetColourArray("ca", new[] { Color.clear, new Color(1, 1, 1, 1) });
		PlayerPrefsExtension.SetColour32Array("c32a", new[] { new Color32(9, 8, 7, 6) });
		PlayerPrefsExtension.SetVector2Array("v2a", new[] { new Vector2(3, 4) });
		PlayerPrefsExtension.SetVector3Array("v3a", new[] { new Vector3(3, 4, 5) });
		PlayerPrefsExtension.SetVector4Array("v4a", new[] { new Vector4(3, 4, 5, 6) });
		PlayerPrefsExtension.SetQuaternionArray("qa", new[] { Quaternion.Euler(new Vector3(10, 20, 30)) });
		PlayerPrefsExtension.SetRectArray("ra", new[] { new Rect(5, 6, 7, 8) });
		Assert.Equal(new[] { 4, 7 }, PlayerPrefsExtension.GetIntArray("ia"));
		Assert.Equal(new[] { 1.5f }, PlayerPrefsExtension.GetFloatArray("fa"));
		Assert.Equal(new[] { "a", "b" }, PlayerPrefsExtension.GetStringArray("sa"));
		Assert.Equal(new[] { true, false }, PlayerPrefsExtension.GetBoolArray("ba"));
		Assert.Equal(new[] { Color.clear, new Color(1, 1, 1, 1) }, PlayerPrefsExtension.GetColourArray("ca"));
		Assert.Equal(new[] { new Color32(9, 8, 7, 6) }, PlayerPrefsExtension.GetColour32Array("c32a"));
		Assert.Equal(new[] { new Vector2(3, 4) }, PlayerPrefsExtension.GetVector2Array("v2a"));
		Assert.Equal(new[] { new Vector3(3, 4, 5) }, PlayerPrefsExtension.GetVector3Array("v3a"));
		Assert.Equal(new[] { new Vector4(3, 4, 5, 6) }, PlayerPrefsExtension.GetVector4Array("v4a"));
		Assert.Equal(new Vector3(10, 20, 30), PlayerPrefsExtension.GetQuaternionArray("qa")[0].eulerAngles);
		Assert.Equal(new[] { new Rect(5, 6, 7, 8) }, PlayerPrefsExtension.GetRectArray("ra"));

		// Overwriting the two-element array with a one-element array must read back exactly one
		// entry. The read is bounded by the new length, so the earlier 7 does not reappear.
		PlayerPrefsExtension.SetIntArray("ia", new[] { 1 });
		Assert.Equal(new[] { 1 }, PlayerPrefsExtension.GetIntArray("ia"));
	}

	[Fact]
	public void MissingKeysGiveTheDefaults()
	{
		// A key that was never written yields the type's zero value: 0, false, Color.clear, an
		// all-zero Color32 or Rect, the identity rotation, or an empty array. An explicit second
		// argument replaces that value.
		Assert.Equal(0, PlayerPrefsExtension.GetInt("none"));
		Assert.Equal(3, PlayerPrefsExtension.GetInt("none", 3));
		Assert.Equal(1.5f, PlayerPrefsExtension.GetFloat("none", 1.5f));
		Assert.Equal("d", PlayerPrefsExtension.GetString("none", "d"));
		Assert.False(PlayerPrefsExtension.GetBool("none"));
		Assert.True(PlayerPrefsExtension.GetBool("none", true));
		Assert.Equal(Color.clear, PlayerPrefsExtension.GetColour("none"));
		Assert.Equal(new Color32(0, 0, 0, 0), PlayerPrefsExtension.GetColour32("none"));
		Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsExtension.GetVector3("none", new Vector3(1, 2, 3)));
		Assert.Equal(Quaternion.identity.eulerAngles, PlayerPrefsExtension.GetQuaternion("none").eulerAngles);
		Assert.Equal(new Rect(0, 0, 0, 0), PlayerPrefsExtension.GetRect("none"));
		Assert.Equal(new Rect(1, 1, 2, 2), PlayerPrefsExtension.GetRect("none", new Rect(1, 1, 2, 2)));
		Assert.Empty(PlayerPrefsExtension.GetIntArray("none"));
		Assert.Empty(PlayerPrefsExtension.GetRectArray("none"));

		// Vectors are stored per component. After clearing, only the X entry under
		// PPE:Vector2:half-X is written, so GetVector2 takes X = 5 from it and Y = 9 from the
		// default (8, 9); each component falls back on its own.
		PlayerPrefsExtension.SetVector2("half", new Vector2(5, 6));
		PlayerPrefs.DeleteAll();
		PlayerPrefsExtension.SetFloat("PPE:Vector2:half-X", 5);
		Assert.Equal(new Vector2(5, 9), PlayerPrefsExtension.GetVector2("half", new Vector2(8, 9)));
	}

	[Fact]
	public void HasKeyFindsTheExtendedTypesButNotPlainOnesOrEmptyArrays()
	{
		// A false bool and a zero vector still count as present, so HasKey tests whether the entry
		// exists, not what its value is.
		PlayerPrefsExtension.SetBool("b", false);
		PlayerPrefsExtension.SetVector3("v", Vector3.zero);
		PlayerPrefsExtension.SetRectArray("ra", new[] { new Rect(1, 2, 3, 4) });
		// A plain int and an empty array are both reported absent. HasKey recognises only keys
		// written by the extended setters, and an empty array reads as not set.
		PlayerPrefsExtension.SetInt("plain", 1);
		PlayerPrefsExtension.SetIntArray("empty", new int[0]);
		Assert.True(PlayerPrefsExtension.HasKey("b"));
		Assert.True(PlayerPrefsExtension.HasKey("v"));
		Assert.True(PlayerPrefsExtension.HasKey("ra"));
		Assert.False(PlayerPrefsExtension.HasKey("plain"));
		Assert.False(PlayerPrefsExtension.HasKey("empty"));
		Assert.False(PlayerPrefsExtension.HasKey("none"));
	}
}
