// Stand-in for 2D Toolkit (tk2d): sprites and animators only keep the names they are given.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;

	public void SetSprite(string _name)
	{
		spriteName = _name;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string clipName;

	public void Play(string _clipName)
	{
		clipName = _clipName;
	}
}

public static class tk2dUITime
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
