using UnityEngine;

/// <summary>
/// Attached component with no behaviour.
/// </summary>
public class Control_Level : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
