/*
 * Sets wind strength and bullseye placement each frame from the medal count read in Start. Level 0
 * pins the target near. Levels 1 and 2 place it once at a random sideways offset further away.
 * Level 3 or more slides it back and forth between two points. The wind array gets a matching
 * positive and negative value on every frame.
 */
using UnityEngine;

public class Control_Difficulty : MonoBehaviour 
{
	[Header("BullseyeTarger")]
	public Transform tBullseye;

	[Header("WindDirectionLevel")]
	public Control_Wind sControlWind;

	[Header("Level Difficutly")]
	public int iLevel;
	public bool isDoOnce;



	[Header("MovePosition")]
	public Transform tPositionA;
	public Transform tPositionB;

	[Header("MovePositionTimer")]
	public float fTimer;
	public float fSpeed;

	// Use this for initialization
	void Start () 
	{
		fTimer = 0;
		tBullseye = GameObject.Find ("GO_Bullseye").transform;
		sControlWind = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Wind>();
		iLevel = MedalScript.instance.getMedals ();
		isDoOnce = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(iLevel == 0)
		{
			Debug.Log ("Easy EXPECTED");

			sControlWind.fCurWindSpeed [0] = 1.275f;
			sControlWind.fCurWindSpeed [1] = -1.275f;

			tBullseye.position = new Vector3 (0,-12.7f,167f);
			
		}
		
		if(iLevel == 1)
		{
			Debug.Log ("Medium EXPECTED");

			sControlWind.fCurWindSpeed [0] = 2.55f;
			sControlWind.fCurWindSpeed [1] = -2.55f;

			if (isDoOnce == false)
			{
				// isDoOnce limits the random x, between -34 and 35, to the first frame, so the
				// target stays put afterwards.
				tBullseye.position = new Vector3 (Random.Range(-34f,35f),-12.7f,311f);
				isDoOnce = true;
			}
		}

		if(iLevel == 2)
		{
			Debug.Log ("Hard EXPECTED");

			sControlWind.fCurWindSpeed [0] = 3.1f;
			sControlWind.fCurWindSpeed [1] = -3.1f;
			
			if (isDoOnce == false)
			{
				tBullseye.position = new Vector3 (Random.Range(-34f,35f),-12.7f,455.69f);
				isDoOnce = true;
			}
		}
		
		if(iLevel >= 3)
		{
			Debug.Log ("Trophy EXPECTED");

			sControlWind.fCurWindSpeed [0] = 5.1f;
			sControlWind.fCurWindSpeed [1] = -5.1f;

			fTimer += Time.deltaTime;

			// PingPong folds the growing time into 0 to 1 and back. With fSpeed 0.5, after 3
			// seconds the input is 1.5, which gives 0.5, the midpoint of A and B.
			tBullseye.position = Vector3.Lerp(tPositionA.position, tPositionB.position, Mathf.PingPong(fTimer*fSpeed, 1.0f));
		}
	}
}
