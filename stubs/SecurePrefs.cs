// Stand-in for SecurePrefs (an encrypting PlayerPrefs wrapper). Values are kept through PlayerPrefs
// as they are: the keys set by the game are placeholders and are not used to encode anything.
using UnityEngine;

public class SecurePrefs
{
	// Set by Manager.Awake; kept only so the assignment compiles and can be read back.
	public static string[] keys;

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
}
