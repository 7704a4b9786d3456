using UnityEngine;

/// <summary>
/// Turns the world X distance from the start line to the thrown object or jumper into metres and
/// shows it on the distance text every frame.
/// </summary>
public class ShowDistance_Calculation : MonoBehaviour {
    public float Distance;
    public Transform startPos;
    private Transform javelinPos;
    private Transform playerPos;
    private Transform hammerPos;
    private tk2dTextMesh tk2dTimer;

    /// <summary>
    /// Hammer throw measures from the zero-metre line, while every other mode measures from the
    /// fault line.
    /// </summary>
    void Start() {

        //get gamemode to get the right starting pos
        if (PlayerPrefs.GetString("gameMode") == "hammerThrow") {
            //change transform2 to zeroline
            startPos = GameObject.FindGameObjectWithTag("zeroMetreLine").transform;
        }
        else {
            startPos = GameObject.FindGameObjectWithTag("faultLine").transform;
        }

        //get gamemode to determine which object to use to calculate distance
        if (PlayerPrefs.GetString("gameMode") == "javelin") {
            javelinPos = GameObject.FindGameObjectWithTag("javelin").transform;
        }
        else if (PlayerPrefs.GetString("gameMode") == "longJump") {
            playerPos = GameObject.FindGameObjectWithTag("Character").transform;
        }
        else if (PlayerPrefs.GetString("gameMode") == "hammerThrow") {
            hammerPos = GameObject.FindGameObjectWithTag("Hammer").transform;
        }

        //gets the text object
        tk2dTimer = GameObject.FindWithTag("textDistance").GetComponent<tk2dTextMesh>();
    }

    /// <summary>
    /// The text is committed every frame, even when the mode matches no case and Distance keeps its
    /// last value.
    /// </summary>
    void Update() {
        //javelin selected
        switch(PlayerPrefs.GetString("gameMode")) {
            case "javelin":
                javelinDistance();
                break;
            case "longJump":
                longJumpDistance();
                break;
            case "hammerThrow":
                hammerThrowDistance();
                break;
        }

        //update description and commit at the last part
        tk2dTimer.text = string.Format("{0:0.00} M", Distance);
        tk2dTimer.Commit();
    }

    //intentionally separated for clarity
    void javelinDistance() {
        if (GetComponent<Javelin_Input>().thrown) {
            // When the object is behind the start line, Distance is not updated, so it keeps its
            // previous value instead of going negative.
            if ((javelinPos.transform.position.x - startPos.transform.position.x >= 0.0f)) {
                // 14.3 world units count as one metre, so an offset of 143 units shows 10.00 M.
                Distance = (javelinPos.transform.position.x - startPos.transform.position.x) / 14.3f;

                //clamp distance so it will not go negative when resetting
                if (Distance <= 0.0f) {
                    Distance = 0.0f;
                }
            }
        }
        //makes sure that fault is 0m
        else if (GetComponent<Javelin_Input>().fault) {
            Distance = 0.0f;
        }
    }

    void longJumpDistance() {
        if (GetComponent<Longjump_Input>().jumped) {
            if ((playerPos.transform.position.x - startPos.transform.position.x >= 0.0f)) {
                // Long jump uses 40.7 units per metre, so an offset of 407 units shows 10.00 M.
                Distance = (playerPos.transform.position.x - startPos.transform.position.x) / 40.7f;

                //clamp distance so it will not go negative when resetting
                if (Distance <= 0.0f) {
                    Distance = 0.0f;
                    //temp debug for distance
                    Debug.Log("Start pos = " + startPos.position);
                    Debug.Log("Player pos = " + playerPos.position);
                }
            }
        }
        //makes sure that fault is 0m
        else if (GetComponent<Longjump_Input>().fault) {
            Distance = 0.0f;
        }
    }

    void hammerThrowDistance() {
        if (GetComponent<HammerThrow_Input>().thrown) {
            if ((hammerPos.transform.position.x - startPos.transform.position.x >= 0.0f)) {
                Distance = (hammerPos.transform.position.x - startPos.transform.position.x) / 14.3f;

                //clamp distance so it will not go negative when resetting
                if (Distance <= 0.0f) {
                    Distance = 0.0f;
                }
            }
        }
        // Unlike javelin and long jump, this is not an else branch, so a fault forces 0 m even
        // after the hammer has been thrown.
        if (GetComponent<HammerThrow_Input>().fault) {
            Distance = 0.0f;
        }
    }
}
