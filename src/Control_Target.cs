/*
 * Scores one archery shot. Each frame it looks for a live arrow clone. When that arrow reports a
 * hit, the tDistance marker moves to the arrow's x and y; when it reports a miss, the marker moves
 * to tScoreZero after half a second. TargetScore then grades the marker's distance from the target
 * centre against the fArrowPosition thresholds. Scoring works as a two-frame handshake: the first
 * frame records the hit, places a pooled dummy copy of the arrow and starts the score animation,
 * and the next frame clears the arrow's flags and parks it out of view. After that, ScoreFloat
 * runs every frame, showing the tap-to-continue prompt and the score text while ScoreAnim moves
 * the text through pop-up, settle, drift and fade.
 */
using UnityEngine;
using System.Collections;

public class Control_Target : MonoBehaviour
{
//ControlSound
    [Header ("ControlSoundComponent")]
    public	Control_Sound		sControlSound;

//ControlArrow
    [Header ("Arrow")]
    public	Transform			tArrow;
    public  Control_Arrow       sControlArrow;
    public  Transform           tScoreZero;
    /// <summary>
    /// Seconds built up since the arrow reported a miss; the miss is handled once this passes 0.5.
    /// </summary>
    public  float               fTriggerArrowMiss;

    [Header ("PoolDummyArrow")]
    public  int                 iDummyArrowPool;
    /// <summary>
    /// Built in Start with iDummyArrowPool inactive copies; PlaceDummyArrow activates one per
    /// scored hit.
    /// </summary>
    private GameObject[]        goDummyArrowPool;

//ControlTarget
    [Header ("Target")]
	public	Transform			tTarget;
	public	Transform			tDistance;
	public 	float 				fArrowHitPosition;

//ControlScoreandCenter
    [Header ("Hit")]
    public  bool                isArrowHit;
    /// <summary>
    /// 0 until the first scoring frame. This script only increments it, and any value above 0 keeps
    /// the score display running.
    /// </summary>
    public  int                 iOnce;

    [Header ("Score")]
    public  float[]             fArrowPosition;
    public  int                 iScore;
    public  bool                isCenter;

    [Header ("ScoreTimer")]
    public  int                 iScoreAnim;
    private float               fPopUpTime;
    private float               fPopDownTime;

//ControlTapToContinue
    [Header ("TapToContinue")]
    public	GameObject			goTapToContinue;

//2kdScoreText
    [Header ("TextScoreFloat")]
    public	tk2dTextMesh		tk2dScoreText;
    public  Transform           tk2dScoreTextPos;
    private float               fCurSpeedFloat;
    public  float               fSpeedFloat;
    public  float               fAlphaSpeed;


	void Awake ()
	{
//ControlSound
        sControlSound       = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Sound>();

        // These objects are found here because Start deactivates them, and tag lookups only find
        // active objects.
        goTapToContinue     = GameObject.FindGameObjectWithTag("TapToContinue");
	    tk2dScoreText       = GameObject.FindGameObjectWithTag("ArrowScore").GetComponent<tk2dTextMesh>();
    }

	void Start ()
	{
        isArrowHit          = false;
        isCenter            = false;

		tTarget             = GameObject.FindGameObjectWithTag ("TargetCenter").transform;
		tDistance           = GameObject.FindGameObjectWithTag ("TargetDistance").transform;
        goTapToContinue.SetActive(false);
        tk2dScoreText.gameObject.SetActive(false);

        goDummyArrowPool    = new GameObject[iDummyArrowPool];
        DummyArrowManager();
    }

	void Update ()
	{
		// Kept current every frame, so the distance shown in the Inspector follows the marker.
		fArrowHitPosition = Vector3.Distance (tTarget.position, tDistance.position);

        // Update scores before it calls GiveScore, so the frame on which GiveScore sets isArrowHit
        // is scored on the next frame. From then on TargetScore re-grades from the marker every
        // frame.
        if(isArrowHit)
        {
            fArrowHitPosition = Vector3.Distance (tTarget.position, tDistance.position);
            TargetScore();
        }

//Arrow
        if (GameObject.Find("GO_Arrow(Clone)") != null)
        {
            // An active object named "GO_Arrow(Clone)" means an arrow is in play, and its
            // "TriggerArrow"-tagged object supplies the transform and script. Without one, both
            // are cleared so that GiveScore skips the arrow checks.
            tArrow              = GameObject.FindGameObjectWithTag("TriggerArrow").transform;
            sControlArrow       = GameObject.FindGameObjectWithTag("TriggerArrow").GetComponent<Control_Arrow>();
        }
        else
        {
            tArrow              = null;
            sControlArrow       = null;
        }

        GiveScore();
    }

//ControlScoreTiming
    void TargetScore()
    {
        // Both bounds of each band are inclusive, so a distance exactly on a boundary matches two
        // tests, and the later, lower score wins. With thresholds 0.5 at index 1 and 1.0 at index
        // 2, a distance of 0.5 first gets 10 and then 9. Each matching test also bumps its
        // Control_Sound counter.
        if (fArrowHitPosition <= fArrowPosition [0])
        {
            sControlSound.iHitBullseye ++;
            isCenter = true;
            iScore = 10;
        }

        if (fArrowHitPosition >= fArrowPosition [0] && fArrowHitPosition <= fArrowPosition [1])
        {
            sControlSound.iArrowHit ++;
            iScore = 10;
        }
        if (fArrowHitPosition >= fArrowPosition [1] && fArrowHitPosition <= fArrowPosition [2])
        {
            sControlSound.iArrowHit ++;
            iScore = 9;
        }
        if (fArrowHitPosition >= fArrowPosition [2] && fArrowHitPosition <= fArrowPosition [3])
        {
            sControlSound.iArrowHit ++;
            iScore = 8;
        }
        if (fArrowHitPosition >= fArrowPosition [3] && fArrowHitPosition <= fArrowPosition [4])
        {
            sControlSound.iArrowHit ++;
            iScore = 7;
        }
        if (fArrowHitPosition >= fArrowPosition [4] && fArrowHitPosition <= fArrowPosition [5])
        {
            sControlSound.iArrowHit ++;
            iScore = 6;
        }
        if (fArrowHitPosition >= fArrowPosition [5] && fArrowHitPosition <= fArrowPosition [6])
        {
            sControlSound.iArrowHit ++;
            iScore = 5;
        }
        if (fArrowHitPosition >= fArrowPosition [6] && fArrowHitPosition <= fArrowPosition [7])
        {
            sControlSound.iArrowHit ++;
            iScore = 4;
        }
        if (fArrowHitPosition >= fArrowPosition [7] && fArrowHitPosition <= fArrowPosition [8])
        {
            sControlSound.iArrowHit ++;
            iScore = 3;
        }
        if (fArrowHitPosition >= fArrowPosition [8] && fArrowHitPosition <= fArrowPosition [9])
        {
            sControlSound.iArrowHit ++;
            iScore = 2;
        }
        if (fArrowHitPosition >= fArrowPosition [9] && fArrowHitPosition <= fArrowPosition [10])
        {
            sControlSound.iArrowHit ++;
            iScore = 1;
        }
        if (fArrowHitPosition > fArrowPosition [10])
        {
            sControlSound.iArrowNoHit++;
            iScore = 0;
        }
    }

//ControlDummyArrow
    void DummyArrowManager()
    {
        for (int a = 0; a < iDummyArrowPool; a++)
        {
            // Loads the prefab from a Resources folder and creates every copy up front, hidden, so
            // hits need no instantiation.
            goDummyArrowPool[a]           = Instantiate (Resources.Load ("Arrow/GO_DArrow")) as GameObject;
            goDummyArrowPool[a].gameObject.SetActive (false);
        }
    }

    void PlaceDummyArrow()
    {
        for (int a = 0; a < iDummyArrowPool; a++)
        {
            // The first inactive copy is used. If every copy is active, the method returns without
            // placing one.
            if (!goDummyArrowPool[a].activeSelf)
            {
                goDummyArrowPool[a].transform.position = new Vector3 (tArrow.position.x, tArrow.position.y, tArrow.position.z);
                goDummyArrowPool[a].transform.rotation = tArrow.rotation;
                goDummyArrowPool[a].gameObject.SetActive(true);

                if(sControlArrow.isHitBullseye)
                {
                    // On a bullseye the copy becomes a child of this target, so it moves with the
                    // target afterwards.
                    goDummyArrowPool[a].transform.parent = transform;
                }
                return;
            }
        }
    }

//ControlTapToContinue
    void GiveScore ()
    {
		if (tArrow != null)
        {
            if (sControlArrow.isHitBullseye || sControlArrow.isHitNotBullseye)
			{
                // On the first frame the hit is recorded; on any later frame the else branch
                // clears the arrow's flags and parks it, which ends this branch for that arrow.
                if (iOnce == 0)
			    {
                    isArrowHit = true;
                    // The marker takes only the arrow's x and y and keeps its own z, so the scored
                    // distance follows the arrow's position across the target.
                    tDistance.position = new Vector3(tArrow.position.x, tArrow.position.y, tDistance.position.z);
				    PlaceDummyArrow ();

                    iScoreAnim = 1;

                    iOnce ++;
			    }
                else
				{
					sControlArrow.isHitBullseye           = false;
                    sControlArrow.isHitNotBullseye        = false;
                    sControlArrow.isHitMissBullseye     = false;
					tArrow.gameObject.SetActive (false);
					// The spent arrow is deactivated and moved far above the scene.
					tArrow.position                     = new Vector3 (0, 200, 0);
                }
			}

            if (sControlArrow.isHitMissBullseye)
            {
                // At 60 fps the half-second delay is about 30 frames. The first frame past 0.5
                // scores the miss, and the next frame clears and parks the arrow and resets this
                // timer.
                fTriggerArrowMiss += Time.deltaTime;
                if(fTriggerArrowMiss > 0.5f)
                {
                    if (iOnce == 0)
                    {
                        isArrowHit = true;
                        // The marker goes to tScoreZero, so a miss is graded by that point's
                        // distance from the centre.
                        tDistance.position = tScoreZero.position;

                        iScoreAnim = 1;
                        iOnce++;
                    }
                    else
                    {
                        sControlArrow.isHitBullseye = false;
                        sControlArrow.isHitNotBullseye = false;
                        sControlArrow.isHitMissBullseye = false;
                        tArrow.gameObject.SetActive(false);
                        tArrow.position = new Vector3(0, 200, 0);

                        fTriggerArrowMiss = 0f;
                    }
                }
            }
		}

        if (iOnce > 0)
        {
            // Runs on every frame after the first scoring, so the text is rewritten each frame and
            // ScoreAnim can advance its stages.
            ScoreFloat ();
        }
    }

//Score
    void ScoreFloat ()
    {
        goTapToContinue.SetActive (true);
        tk2dScoreText.gameObject.SetActive (true);

        if (!isCenter)
        {
            // isCenter replaces the number with "BULLSEYE!" after a centre hit.
            tk2dScoreText.text = string.Format ("{0}", iScore);
            tk2dScoreText.Commit ();
        }
        else
        {
            tk2dScoreText.text = "BULLSEYE!";
            tk2dScoreText.Commit ();
        }
        
        ScoreAnim();
    }

//ScoreAnim
    void ScoreAnim()
    {
        // A stage clears iScoreAnim as it starts, so it starts once, and its coroutine advances
        // iScoreAnim when it ends, so the next stage starts on the following frame; case 4 resets
        // to 0 and stops the chain.
        switch (iScoreAnim)
        {
            case 1:
            iScoreAnim = 0;
            StartCoroutine(PopUp());
            break;

            case 2:
            iScoreAnim = 0;
            StartCoroutine(PopDown());
            break;

            case 3:
            iScoreAnim = 0;
            StartCoroutine(Move());
            break;

            case 4:
            iScoreAnim = 0;
            break;
        }
    }

    /// <summary>
    /// Scales the text from 0 to 2 over 0.2 s. The factor gains deltaTime / 0.2 per frame, about
    /// 0.083 at 60 fps, so it reaches 1 after about 12 frames and then hands over to stage 2.
    /// </summary>
    IEnumerator PopUp()
    {
        float           fScaleDuration = 0.2f;
        Vector3         vActualSize = new Vector3(0f, 0f, 0f);
        Vector3         vTargetScale = new Vector3(2f, 2f, 2f);
        fPopUpTime = 0f;

        while (fPopUpTime < 1.0f)
        {
            tk2dScoreText.gameObject.transform.localScale = Vector3.Lerp(vActualSize, vTargetScale, fPopUpTime);

            yield return null;
            fPopUpTime += Time.deltaTime / fScaleDuration;
        }
        iScoreAnim = 2;
    }

    /// <summary>
    /// Vector3.Lerp clamps its factor at 1, so the scale reaches 1 after 0.1 s and holds there for
    /// another 0.1 s while the loop runs to 2.
    /// </summary>
    IEnumerator PopDown()
    {
        float           fScaleDuration               = 0.1f;
        Vector3         vActualSize                  = new Vector3(2f, 2f, 2f);
        Vector3         vTargetScale                 = new Vector3 (1f, 1f, 1f);
        fPopDownTime                                 = 0f;

        while (fPopDownTime < 2.0f)
        {
            tk2dScoreText.gameObject.transform.localScale = Vector3.Lerp(vActualSize, vTargetScale, fPopDownTime);

            yield return null;
            fPopDownTime += Time.deltaTime / fScaleDuration;
        }
        iScoreAnim = 3;
    }

    /// <summary>
    /// Each frame the text moves from where it currently is toward tk2dScoreTextPos, so it eases
    /// in, while its alpha fades linearly from 1 to 0. With fSpeedFloat 2 the stage lasts about 0.5
    /// s.
    /// </summary>
    IEnumerator Move()
    {
        fCurSpeedFloat                                   = 0.0f;

        while (fCurSpeedFloat < 1.0f)
        {
            tk2dScoreText.gameObject.transform.position  = Vector3.Lerp(tk2dScoreText.gameObject.transform.position, tk2dScoreTextPos.position, fCurSpeedFloat);
            tk2dScoreText.color                          = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), fCurSpeedFloat);

            yield return null;
            fCurSpeedFloat += Time.deltaTime * fSpeedFloat;
        }
        // Stage 4 tells ScoreAnim to reset the counter to 0, which ends the chain.
        iScoreAnim = 4;
    }
}
