using UnityEngine;

/// <summary>
/// ベースクラス
/// </summary>
public class Base : MonoBehaviour
{
	/// <summary>
	/// Empty Unity message stubs; adding code here runs on every instance.
	/// </summary>
	void Awake()
	{
	}

	void Start()
	{
	}
		
	void Update()
	{
	}
}
