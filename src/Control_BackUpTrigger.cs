/*
 * Ends the run when this object's trigger touches a collider tagged "EndLine", setting flags on
 * the GameManager's Control_Timer.
 */
using UnityEngine;

public class Control_BackUpTrigger : MonoBehaviour {

//ControlFalseStart
    [Header("Backup Trigger")]
    public Control_Timer                sControlTimer;

    void Start ()
    {
        sControlTimer                   = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Timer> ();
    }

    void Update ()
    {
        
    }

    void OnTriggerEnter (Collider cHit)
    {
        if (cHit.tag == "EndLine")
        {
            // Control_Jump reads isEndRun and isButtonReady before it accepts input, so these
            // flags also stop any further jumps.
            sControlTimer.isPlayerEnd       = true;
            sControlTimer.isEndRun          = true;
            sControlTimer.isButtonReady     = false;
        }
    }
}
