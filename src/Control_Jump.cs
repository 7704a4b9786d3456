/*
 * Runs the player's jump. Each frame it casts a ray down from the character to decide whether it
 * stands on a "floor" collider. It reads the jump from touch or from mouse and keyboard depending
 * on PlatformDefines.isPC, and stores the vertical drive in iGravity. A jump sets iGravity to
 * fJumpPower; once the character's height reaches iJumpHeight, iGravity is held at 0 for iHangTime
 * seconds and then set to -iCurrentGravity until the ray finds the floor again. Input counts only
 * while Control_Timer reports the button ready, no false start and the run not ended. The iJump
 * and iDrop counters make the jump and landing clips play once per event through AudioManager.
 */
using UnityEngine;

public class Control_Jump : MonoBehaviour
{
//Animation
    [Header ("AnimationState")]
    public CharacterAnimationManager   sAnimationManager;

//JumpUpDown
    [Header ("JumpStart")]
    public  bool                isJumpHeight;
    [Range (0, 100)]
    public  int                 iJumpHeight;

//TransformComponentFollowGround
    [Header ("Player")]
    public	Transform		    tCharacter;

//2kd-JumpButton
    [Header ("JumpButton")]
    public tk2dSprite           tk2dJumpButton;

//Raycast
    [Header ("DetectFloor")]
    public  bool                isGrounded;
    private RaycastHit          rHitGravity;
    [Range (0, 100)]
    public  float               iRayLine;
    
    private LayerMask           lmIgnoreLayer;
    private int                 iIgnoreLayer;

//PlayerGravity
    [Header ("JumpPower")]
    [Range (0, 100)]
    public  int                 fJumpPower;
    [Header ("PlayerGravity")]
    public  float               iHangTime;
    private float               iHangTimeAmount;
    public  int                 iGravity;
    [Range (0, 100)]
    public  int                 iCurrentGravity;

//GuiCamera
    [Header ("GuiCamera")]
    private Ray                 rRay;
    private RaycastHit          rHit;
    public Camera               cGuiCam;

//ControlButtonReady
    [Header ("ButtonReady")]
    public Control_Timer        sButtonReady;

//Audio
    [Header ("Audio")]
    private int                 iJump;
    private int                 iDrop;

    public  AudioClip           aJump;
    public  AudioClip           aDrop;

//PlayerGravity-MinusPowerChecker
    [Header ("Minus Power Checker")]
    public bool halfResistance;

//BlobShadow
    [Header ("Shadow")]
    public GameObject           goShadow;
    
//Mobile-Touch
    [Header ("MobileTouch")]
    private bool                isTouch;
    private Touch               tTouch;
    private int                 iTouch;


	void Start ()
	{
        iHangTimeAmount = 0;
        
//Audio
        iJump = 0;
        iDrop = 0;

        sAnimationManager                 = GameObject.FindWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
        
		tCharacter                          = GameObject.FindWithTag ("Character").transform;
        tk2dJumpButton                      = GameObject.FindWithTag("JumpButton").GetComponent<tk2dSprite>();
        cGuiCam                             = GameObject.FindWithTag ("GuiCamera").GetComponent<Camera>();
        sButtonReady                        = GameObject.FindWithTag ("GameManager").GetComponent<Control_Timer>();
        goShadow                            = GameObject.Find ("goBlobShadow");

        halfResistance                      = false;
    }

	void Update ()
	{
        AudioManager ();

//RaycastCheck
		Vector3 vDownFloor = tCharacter.TransformDirection(Vector3.down * iRayLine);

        // Bit 10 set and then inverted, so the ray hits every layer except layer 10.
        iIgnoreLayer = 1 << 10;

        lmIgnoreLayer = ~iIgnoreLayer;

		// A hit on a collider that is not tagged "floor" changes nothing, so isGrounded keeps last
		// frame's value.
		if (Physics.Raycast(tCharacter.position, vDownFloor, out rHitGravity, iRayLine,lmIgnoreLayer)) 
		{
			if (rHitGravity.collider.tag == "floor")
			{
                // iDrop counts grounded frames. It is reset only when a hang ends, so the landing
                // clip plays on the first grounded frame after a fall, and also once after the
                // scene starts.
                iDrop ++;
				isGrounded = true;
			}
		} 
		else
		{
			isGrounded = false;
		}

        if (!isGrounded)
		{
            halfResistance = true;
            
			// Height is rounded to three decimals before the comparison: y 4.99951 becomes 5.0,
			// which meets an iJumpHeight of 5.
			if (Mathf.Round(tCharacter.position.y * 1000) / 1000 >= iJumpHeight)
			{
				isJumpHeight = true;
			}

			// isJumpHeight stays set until the character is grounded. For example, with iHangTime
			// 0.3, iGravity stays 0 until about 0.3 s of frame time has built up, and is then set
			// to -iCurrentGravity on every later airborne frame.
			if (isJumpHeight) 
			{
				iGravity = 0;
				iHangTimeAmount += Time.deltaTime;

				if (iHangTimeAmount > iHangTime)
				{
                    iDrop = 0;
                    sAnimationManager.hurdleFall = true;
                    iGravity = -iCurrentGravity;			
				}
			}
		}
		else
		{
            // Touching ground shows the shadow again and clears all hang state, so the next jump
            // starts its hang count from zero.
            goShadow.SetActive(true);
            isJumpHeight = false;
			iGravity = 0;
			iHangTimeAmount = 0;
            halfResistance = false;
        }

		if (!PlatformDefines.isPC)	
		{
            inputTouch();
        }
		else
		{
            inputMouse();
        }

    }

//AudioManager
    void AudioManager ()
    {
        // Each clip plays only on a frame where its counter is exactly 1, and the counter then
        // moves past 1, so a held counter does not repeat the sound. Since this runs before input
        // handling, the jump clip plays on the frame after the press.
        if(iJump == 1)
        {
            SoundManager.instance.PlaySingle(aJump);
            iJump ++;
        }

        if(iDrop == 1)
        {
            SoundManager.instance.PlaySingle(aDrop);
            iDrop ++;
        }
    }

	void inputTouch ()
	{
		// These three Control_Timer flags gate every jump path; the mouse path checks the same
		// set.
		if(sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun) 
		{
			int Count = Input.touchCount;
			for (int i = 0; i < Count; i++) 
			{
				if (Input.touchCount > 0) 
				{
                    tTouch = Input.GetTouch(i);
                    iTouch = tTouch.fingerId;
                    rRay = cGuiCam.ScreenPointToRay(tTouch.position);

                    // isTouch blocks another jump until the touch ends, wherever the finger lifts.
                    if (Physics.Raycast(rRay, out rHit) && rHit.collider.tag == "JumpButton" && tTouch.fingerId == iTouch && !isTouch && isGrounded) 
					{
						// A jump starts only in the touch's Began phase, so a finger sliding onto
						// the button does not trigger one.
						if (tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch)
						{
                            isTouch = true;
                            goShadow.SetActive(false);
                            iJump++;

                            sAnimationManager.hurdleJump = true;
                            // iGravity becomes the upward push; the airborne logic in Update later
                            // replaces it with 0 and then with the fall value.
                            iGravity = fJumpPower;
                            // The dimmed, smaller button marks the pressed state until release
                            // restores it (0.8 scale here, 0.7 on the mouse path).
                            tk2dJumpButton.color = new Color(1, 1, 1, 0.5f);
                            tk2dJumpButton.scale = new Vector3(0.6f, 0.6f, 0.6f);
                        }
					}
					else if(tTouch.phase == TouchPhase.Ended && tTouch.fingerId == iTouch)
					{
                        iJump = 0;
                        isTouch = false;
                        tk2dJumpButton.color = new Color(1, 1, 1, 1);
                        tk2dJumpButton.scale = new Vector3(0.8f, 0.8f, 0.8f);
                    }
				}
			}
		}
	}

	void inputMouse ()
	{
		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);


		if (sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun) 
		{
			// Space jumps on the frame it is pressed; every other frame resets iJump and restores
			// the button, which also clears the pressed look one frame after a jump.
			if (Input.GetKeyDown(KeyCode.Space) && isGrounded) 
			{
                goShadow.SetActive(false);
                iJump ++;

                sAnimationManager.hurdleJump = true;
                iGravity = fJumpPower;
                tk2dJumpButton.color = new Color (1, 1, 1, 0.5f);
                tk2dJumpButton.scale = new Vector3(0.6f, 0.6f, 0.6f);
            }
			else
			{
                iJump = 0;
                tk2dJumpButton.color = new Color (1, 1, 1, 1);
                tk2dJumpButton.scale = new Vector3(0.7f, 0.7f, 0.7f);
            }


            // The GUI-camera ray reaches 100 units. A click on "JumpButton" while grounded jumps
            // just as Space does, and a frame with neither a click nor a Space press restores the
            // button again.
            if (Physics.Raycast(rRay, out rHit, 100)) 
			{
				if (Input.GetMouseButtonDown (0)) 
				{
					if (rHit.collider.tag == "JumpButton" && isGrounded)
					{
                        goShadow.SetActive(false);
                        iJump++;

                        sAnimationManager.hurdleJump = true;
                        iGravity = fJumpPower;
                        tk2dJumpButton.color = new Color (1, 1, 1, 0.5f);
                        tk2dJumpButton.scale = new Vector3(0.6f, 0.6f, 0.6f);
                    }
				}
				else if (!Input.GetKeyDown(KeyCode.Space))
				{
                    iJump = 0;
                    tk2dJumpButton.color = new Color(1, 1, 1, 1);
                    tk2dJumpButton.scale = new Vector3(0.7f, 0.7f, 0.7f);
                }
            }
		}
	}
}
