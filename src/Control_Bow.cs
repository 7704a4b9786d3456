/*
 * Handles aiming and firing the bow. Dragging over a TouchMove collider moves a follow point, and
 * the bow turns toward it. The target bobs up and down on its own, and a countdown forces a shot
 * when time runs out. Update runs input first, then bow activation, aiming and shooting, and
 * finally the timer. Each shot activates the first inactive arrow from a pool built in Start.
 * isAllowMove then blocks dragging until Control_Arrow clears it on a hit.
 */
using UnityEngine;

public class Control_Bow : MonoBehaviour {

	[Header("ControlSoundComponent")]
	public Control_Sound sControlSound;

    [Header("Camera")]
    public Camera cCamera;
    public GameObject goTouchMove;

    [Header("GameObjectBow")]
    public Transform goTarget;
    public GameObject goArrow;

	[Header("BowFollowMove")]
	public Transform tBowFollow;
	public float fMoveSpeed;
	public bool isMove;

	[Header("BowMove")]
	public Transform tBowMove;
	public float fMoveUpDownSpeed, fMoveUpDown;
	float fMoveUpDownTimer;

	float fVelocity;
	float vNewPosition;
	public bool isAllowMove;

	[Header("BowRotate")]
	public Transform tBow;
	float fCurRotateSpeed;
	public float fRotateSpeed;
	Vector3 vTargetDir;
	Quaternion vNewDir;

	[Header("ArrowRound")]
	public int iArrowRound;

	[Header("PoolArrow")]
	public int iArrowPool;
	GameObject[] goArrowPool;

	[Header("Raycast")]
	RaycastHit rHit;
	Ray rRay;

	[Header("PCTouch")]
	public float fMouseAxisX, fMouseAxisY;
	float fMouseMoveX, fMouseMoveY;
	Vector3 vMouseMove;

	[Header("MobileTouch")]
	Touch tTouch;
	int iTouch;

	[Header("RelaseToShoot")]
	public bool isReleaseToShoot;
	public bool isArrowShoot;

	[Header("BowTimer")]
	public tk2dTextMesh tk2dTimer;
	public float fBowTimer = 20;
	public bool isTimerEnd;

	[Header("Control_StartGameComponent")]
	public Control_StartGame sStartGame;

	[Header("ControlVersion")]
	public bool isPC;

//------------------------------------------------------//

	void Start () {
		isReleaseToShoot = false;
		isArrowShoot = false;
		fMoveUpDown = Random.Range(-1.1f, 1.1f);
		tBowFollow = GameObject.FindGameObjectWithTag("ObjectBowFollow").transform;
		// The array must be allocated before ArrowManager fills it. With iArrowPool 0 no arrow can
		// ever be fired.
		goArrowPool = new GameObject[iArrowPool];
		ArrowManager();
		sStartGame = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_StartGame>();
		sControlSound = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Sound>();
	}
	
	void Update () {
		if(!PlatformDefines.isPC){
			touchInput();
		}else {
			mouseInput();
		}


		ActivateBowCamera();
		BowTarget();
		BowTimer();

		
	}

// ----------------------[TOUCH INPUT]-------------------//

	void touchInput(){
		// Touch input overwrites the drag speed and smoothing time every frame: 10 and 0.5 here,
		// 200 and 1 in mouseInput.
		fMoveSpeed = 10;
		fMoveUpDownSpeed = 0.5f;
		int i = Input.touchCount;
		// Only the first touch is processed.
		if (i > 1) {	
			i = 1;
		}

		for (int j = 0; j < i; j++) {
			if (Input.touchCount > 0) {
				tTouch = Input.GetTouch(j);
				iTouch = tTouch.fingerId;
				rRay = cCamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (rRay, out rHit, Mathf.Infinity)){
					if (rHit.collider.tag == "TouchMove" && tTouch.fingerId == iTouch && !isAllowMove){
						// A Began or Moved touch shifts the follow point by delta × fMoveSpeed ×
						// deltaTime. For example, 5 px × 10 × 0.02 moves it 1 unit. An Ended touch
						// stops turning the bow, which lets BowTarget shoot.
						if (tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch ||
						tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch){
							isReleaseToShoot = true;
							isMove = true;
							fMouseMoveX = fMoveSpeed * tTouch.deltaPosition.x;
							fMouseMoveY = fMoveSpeed * tTouch.deltaPosition.y;
							vMouseMove = new Vector3(fMouseMoveX, fMouseMoveY, 0);
							tBowFollow.position += vMouseMove*Time.deltaTime;
						}	
						if (tTouch.phase == TouchPhase.Ended && tTouch.fingerId == iTouch){
							isMove = false;
						}		
					}
				}
			}
		}
	}

// ---------------------[MOUSE INPUT]------------------------//

	void mouseInput(){
		fMoveSpeed = 200;
		fMoveUpDownSpeed = 1f;
		fMouseAxisX = Input.GetAxis("Mouse X");
		fMouseAxisY = Input.GetAxis("Mouse Y");
		rRay = cCamera.ScreenPointToRay(Input.mousePosition);

		// After the timer ends, mouse input is ignored. While the timer runs, releasing the button
		// clears isMove, which arms the shot in BowTarget.
		if (!isTimerEnd){
			if (Input.GetMouseButton(0)){
				if(Physics.Raycast(rRay, out rHit, Mathf.Infinity)){
					if(rHit.collider.gameObject.tag == "TouchMove" && !isAllowMove){
						isReleaseToShoot = true;
						isMove = true;
						// With Mouse X at 0.5 and a 0.02 s frame, the follow point moves 0.5 × 200
						// × 0.02 = 2 units.
						fMouseMoveX = fMoveSpeed * fMouseAxisX;
						fMouseMoveY = fMoveSpeed * fMouseAxisY;
						vMouseMove = new Vector3(fMouseMoveX, fMouseMoveY, 0);
						tBowFollow.position += vMouseMove*Time.deltaTime;
					}
				}

			}else {
				isMove = false;
			}
		}
	}	

	void ActivateBowCamera(){
		if (sStartGame.isBowView){
			goTouchMove.SetActive(true);
			tBow.gameObject.SetActive(true);
		}
	}

// ---------------------[MOUSE INPUT END]------------------------//

	void BowTarget(){

		// SmoothDamp eases toward fMoveUpDown over fMoveUpDownSpeed seconds. fVelocity carries the
		// damping state from frame to frame.
		vNewPosition = Mathf.SmoothDamp(tBowMove.position.y, fMoveUpDown, ref fVelocity, fMoveUpDownSpeed);
		tBowMove.position = new Vector3(tBowMove.position.x, vNewPosition, tBowMove.position.z);

		fMoveUpDownTimer += Time.deltaTime;

		if (fMoveUpDownTimer > 1f){
			// About every second a new height is picked. Rounding a value in [-1.1, 1.1] gives -1,
			// 0 or 1.
			fMoveUpDown = Mathf.Round((Random.Range(-1.1f, 1.1f)));
			fMoveUpDownTimer = 0;
		}

		if (isMove){
			// The Slerp factor is fRotateSpeed × deltaTime. For example, 5 × 0.02 closes 10% of
			// the remaining angle each frame.
			fCurRotateSpeed = fRotateSpeed * Time.deltaTime;
			vTargetDir = tBowFollow.position - tBow.position;
			vNewDir = Quaternion.LookRotation(vTargetDir, Vector3.up);
			tBow.rotation = Quaternion.Slerp(tBow.rotation, vNewDir, fCurRotateSpeed);
		}

		// While armed and not dragging, this hides the held arrow and calls ShootArrow every
		// frame. A shot happens only on the mouse-up frame or after the timer ends.
		if (!isMove && isReleaseToShoot){
			goArrow.SetActive(false);
			ShootArrow();
		}

	}

	void ArrowManager(){
		for (int i = 0; i < iArrowPool; i++){
			goArrowPool[i] = Instantiate(Resources.Load("Arrow/GO_Arrow")) as GameObject;
			goArrowPool[i].gameObject.SetActive(false);
		}
	}

	void BowTimer(){
		if(sStartGame.isBowView && !isArrowShoot){
			// The countdown runs in bow view until the first shot. When it drops below zero it
			// forces a release. Setting it to 0 afterwards keeps either branch from running again.
			if (fBowTimer < 0f){
				isTimerEnd = true;
				isReleaseToShoot = true;
				isMove = false;
				fBowTimer = 0;
			}
			else if (fBowTimer > 0f){
				fBowTimer = fBowTimer - Time.deltaTime;
				tk2dTimer.text = string.Format("{0:0}", fBowTimer);
				tk2dTimer.Commit();
			}
		}
	}

// ---------------------------Shoot Arrow---------------------------------//
	void ShootArrow(){
	// Both paths lock dragging, count the round, reset the sound counters and place the first
	// inactive pooled arrow at goTarget. The timer path fires without input and clears isTimerEnd.
	if(!isTimerEnd){
		if(Input.GetMouseButtonUp(0) && isReleaseToShoot){
			isAllowMove = true;
			isReleaseToShoot = false;
			isArrowShoot = true;
			iArrowRound+= 1;
			sControlSound.iBow = 0;
			sControlSound.iRelease++;

			for (int i =0; i < iArrowPool; i++){
				if (!goArrowPool[i].activeSelf){ //if GameOject have no effect
					goArrowPool[i].transform.position = new Vector3(goTarget.position.x, goTarget.position.y, goTarget.position.z);
					goArrowPool[i].transform.rotation = goTarget.rotation;
					goArrowPool[i].gameObject.SetActive(true);
					return;
				}
			}
		}
	}
		else{
			isAllowMove = true;
			isReleaseToShoot = false;
			isArrowShoot = true;
			iArrowRound+= 1;
			sControlSound.iBow = 0;
			sControlSound.iRelease++;
			for (int i = 0; i < iArrowPool; i++){
				if(!goArrowPool[i].activeSelf){ //if Gameobject have no effect
					goArrowPool[i].transform.position = new Vector3(goTarget.position.x, goTarget.position.y, goTarget.position.z);
					goArrowPool[i].transform.rotation = goTarget.rotation;
					goArrowPool[i].gameObject.SetActive(true);
					isTimerEnd = false;
					return;
				}
			}
		}
	// This check is reached only when no arrow was activated above, because each activation
	// returns early. A count above 3 then resets to 0.
	if(iArrowRound > 3){
		iArrowRound = 0;
	}
	}
}
