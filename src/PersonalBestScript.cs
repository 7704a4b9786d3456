using UnityEngine;

/// <summary>
/// Only reads the javelin best score on Awake and discards the value.
/// </summary>
public class PersonalBestScript : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		PlayerPrefs.GetFloat("javelinBest");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
