using UnityEngine;


public class PlatformDefines : MonoBehaviour {

/// <summary>
/// Static, so the value outlives scene loads; any instance's Start sets it back to false.
/// </summary>
public static bool isPC;

	// Use this for initialization
	void Start () 
	{
		isPC = false;
	}
}
