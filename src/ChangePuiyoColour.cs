/*
 * Tints this object's material once at start from MedalScript's medal count: 1 yellow, 2 cyan, 3
 * or more red. In the scene with build index 11, a PodiumScript result of "win" moves each count
 * one colour down (1 white, 2 yellow, 3 cyan, 4 red), and "lose" repeats the base mapping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangePuiyoColour : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		int medal = MedalScript.instance.getMedals();
		if(medal == 1)
		{
			GetComponent<Renderer>().material.color = Color.yellow;
		}
		if(medal == 2)
		{
			GetComponent<Renderer>().material.color = Color.cyan;
		}
		if(medal >= 3)
		{
			GetComponent<Renderer>().material.color = Color.red;
		}

		// Under "win", a count of 5 or more keeps the red set above, and a count of 0 or less
		// leaves the material untouched in every branch.
		if (SceneManager.GetActiveScene().buildIndex == 11)
		{
			if(PodiumScript.instance.result == "win")
			{
				if(medal == 1)
				{
					GetComponent<Renderer>().material.color = Color.white;
				}
				if(medal == 2)
				{
					GetComponent<Renderer>().material.color = Color.yellow;
				}
				if(medal == 3)
				{
					GetComponent<Renderer>().material.color = Color.cyan;
				}
				if(medal == 4)
				{
					GetComponent<Renderer>().material.color = Color.red;
				}
			}

			if(PodiumScript.instance.result == "lose")
			{
				if(medal == 1)
				{
					GetComponent<Renderer>().material.color = Color.yellow;
				}
				if(medal == 2)
				{
					GetComponent<Renderer>().material.color = Color.cyan;
				}
				if(medal >= 3)
				{
					GetComponent<Renderer>().material.color = Color.red;
				}
			}


		}
	}
	

}
