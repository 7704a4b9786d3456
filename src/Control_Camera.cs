/*
 * Moves the camera along x only, toward the character. Following does not start until the
 * character's x comes within iCameraDistance of a reference x: the "CameraDistance" marker when
 * not swimming, or the camera itself when isSwim is set. Once isCameraDistance is true the check
 * is skipped, and this script clears it only in Start, so the camera keeps tracking from then on.
 * Start replaces the Inspector values with a 3-unit distance and a zero smooth time, which makes
 * SmoothDamp follow almost at once.
 */
using UnityEngine;

public class Control_Camera : MonoBehaviour
{

//CameraFollow-JumpUpDown
    [Header("CameraSwim")]
    public  bool                    isSwim;

    [Header("MoveVelocity")]
    private Vector2                 vVelocity;

    [Range(0f, 1f)]
    public  float                   fSmoothTimeX;
    
    private float                   fXVelocityX;

    [Header("ObjectComponent")]
    public  Transform               tCharacter;
    public  Transform               tCamera;

//CameraFollow-Distance
    [Header("CameraDistance")]
    public float                    fCameraDistance;
    public  Transform               tCameraDistance;
    [Range (0, 100)]
    public float                    iCameraDistance;
    public bool                     isCameraDistance;


    void Start ()
    {
        fSmoothTimeX                = 0f;
        iCameraDistance             = 3;
        tCharacter                  = GameObject.FindWithTag ("Character").transform;
        tCamera                     = GameObject.FindWithTag ("MainCamera").transform;
        tCameraDistance             = GameObject.FindWithTag("CameraDistance").transform;
        isCameraDistance            = false;
    }

    void Update ()
    {
        if(!isSwim)
        {
            if(!isCameraDistance)
            {
                // The positions are flattened to x, so the distance is just the x gap. With the
                // character at x 10 and the marker at x 12, the gap is 2, which is under 3, so
                // following begins.
                Vector3 vPlayer         = new Vector3(tCharacter.position.x, 0, 0);
                Vector3 vCameraDistance = new Vector3(tCameraDistance.position.x, 0, 0);
                fCameraDistance         = Vector3.Distance(vPlayer, vCameraDistance);

                if(fCameraDistance < iCameraDistance)
                {
                    isCameraDistance    = true;
                }
            }

            if (isCameraDistance)
            {
                // Despite its name, fXVelocityX receives the camera's new x position, not a speed.
                fXVelocityX       = Mathf.SmoothDamp (tCamera.position.x, tCharacter.position.x, ref vVelocity.x, fSmoothTimeX);

                // Only x changes; the camera keeps its own height and depth.
                tCamera.position  = new Vector3 (fXVelocityX, tCamera.position.y, tCamera.position.z);
            }
        }
        else
        {
            // When swimming, the gap is measured from the camera's own x instead of the marker, so
            // following starts once the character is within 3 units of the camera.
            if(!isCameraDistance)
            {
                Vector3 vPlayer         = new Vector3(tCharacter.position.x, 0, 0);
                Vector3 vCameraDistance = new Vector3(tCamera.position.x, 0, 0);
                fCameraDistance         = Vector3.Distance(vPlayer, vCameraDistance);

                if(fCameraDistance < iCameraDistance)
                {
                    isCameraDistance    = true;
                }
            }

            if (isCameraDistance)
            {
                fXVelocityX       = Mathf.SmoothDamp (tCamera.position.x, tCharacter.position.x, ref vVelocity.x, fSmoothTimeX);

                tCamera.position  = new Vector3 (fXVelocityX, tCamera.position.y, tCamera.position.z);
            }
        }
    }
}
