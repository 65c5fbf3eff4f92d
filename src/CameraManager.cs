/*
    manage all camera movement and tracking
*/

using UnityEngine;
using System.Collections;

/// <summary>
/// One controller for all views: setCurrentCameraTypeTo switches which cameras are enabled and sets
/// a per-frame delegate that LateUpdate runs, so tracking reads object positions after every Update
/// of the frame has moved them.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public delegate void CurrentState ();
    public CAMERA_TYPES cameraType;
    /// <summary>
    /// Null for types whose view is static or driven by an animation clip, in which case LateUpdate
    /// does nothing.
    /// </summary>
    public CurrentState _currentState;
    /// <summary>
    /// Filled in Start with the active objects tagged StadiumCamera; GetNearestStadiumCamera
    /// chooses among them.
    /// </summary>
    public GameObject[] Cameras;
    /// <summary>
    /// The pitch pose is applied to this camera in SHOW_PITCH; the exit pose is captured from
    /// ExitCamera in Start and restored in EXIT_GROUND_CAMERA.
    /// </summary>
    public Vector3 PitchCameraPosition, PitchCameraAngles;
    public Vector3 ExitCameraPosition, ExitCameraAngles;
    public Camera EntireGroundViewCamera;
    public Camera UmpireDecisionCamera;
    public Camera WK_RH_StumpingCamera;
    public Camera WK_LH_StumpingCamera;
    public Camera DissapointCamera;
    public Camera ExitCamera;
    public Camera BatsmanEnteringCamera;
    public Camera CheerGirlsCamera;
    public Camera TossCamera;
    public Camera FieldViewCamera;
    public Camera BatsManRunningCamera;

    public Camera BowlerReturnBackCamera;
    public Camera ShotAccuracyCamera;
    
    
    /// <summary>
    /// Played on this object's Animation in FOLLOW_BOWLER and chosen by the bowler's type.
    /// </summary>
    public AnimationClip fasterClip,spinnerClip;
    
    
    public Transform target;
    public float damping = 6.0f;
    /// <summary>
    /// Horizontal distance behind the target in SmoothFollowBall, which rewrites it each frame;
    /// height is the camera's fixed world Y in that mode.
    /// </summary>
    public float distance = 6.0f;
    public float height = 8.0f;
    
    public float rotationDamping = 0;
    public float heightDamping = 5.0f;
    public float distanceDamping = 1.5f;
    
    /// <summary>
    /// oldDistance and currentDistance are the endpoints of the distance lerp; both are reset to
    /// distance on entering SMOOTH_FOLLOW_BALL.
    /// </summary>
    float oldDistance;
    public float currentDistance;
    /// <summary>
    /// Cached by getBallTransform.
    /// </summary>
    Transform Ball;
    
    static CameraManager _instance=null;

     public Vector3 exitAngle;
     public float exitHeight;
     public float exitDistance;

    /// <summary>
    /// Lazily found with FindObjectOfType on first access and cached; yields null if no
    /// CameraManager exists in the scene.
    /// </summary>
    public static	CameraManager SharedInstance 
    {
        get 
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
            }
            return _instance;
        
        } 
    }
    
    /// <summary>
    /// The camera list and the exit pose are read only here, so StadiumCamera objects that are
    /// inactive at this point never enter the list.
    /// </summary>
    void Start()
    {
        Cameras = GameObject.FindGameObjectsWithTag("StadiumCamera");

        ExitCameraPosition  = ExitCamera.transform.position;
        ExitCameraAngles = ExitCamera.transform.eulerAngles;
			
    }

    /// <summary>
    /// Runs the current delegate after every Update call of the frame.
    /// </summary>
    void LateUpdate()
    {
        if(_currentState!=null)
        {
            _currentState();
        }
    }

    /// <summary>
    /// Delays a type change by sec seconds with a coroutine on this component; pending changes are
    /// not cancelled, so two calls both apply, each after its own delay.
    /// </summary>
    public void setCurrentCameraTypeAfter(float sec,CAMERA_TYPES type)
    {
        StartCoroutine(wait(sec,type));
    }

    IEnumerator wait(float sec,CAMERA_TYPES type)
    {
        yield return new WaitForSeconds(sec);
        setCurrentCameraTypeTo(type);
    }
    
    /// <summary>
    /// Each case sets cameraType and the delegate; only some cases call DisabledAllCameras first,
    /// so the others add to whatever cameras are already enabled.
    /// </summary>
    public void setCurrentCameraTypeTo(CAMERA_TYPES type)
    {
        cameraType = type;
        switch (cameraType)
        {
            case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
                _currentState = showEntireGroundView;
                
                DisabledAllCameras();
                EntireGroundViewCamera.enabled = true;
                // Plays the flyover clip for the selected ground: the GROUND entry at PlayerPrefs
                // GroundIndex (0 when that key is unset) followed by "_GroundView".
                EntireGroundViewCamera.GetComponent<Animation>().Play(EntireGroundViewCamera.GetComponent<Animation>()[GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt("GroundIndex")]+"_GroundView"].name);
                BatsManRunningCamera.enabled=false;
                break;
                
            case CAMERA_TYPES.TOSS_CAMERA:
                _currentState = null;
                
                DisabledAllCameras();
                GetComponent<Camera>().enabled = false;
                TossCamera.enabled = true;
                break;
            
            case CAMERA_TYPES.BOWLER_RETURN_BACK:
                _currentState = bowlerReturnBack;
                
                DisabledAllCameras();
                
                BowlerReturnBackCamera.enabled = true;
                BowlerReturnBackCamera.GetComponent<Animation>().Play();
                
                break;
             
            case CAMERA_TYPES.SHOW_PITCH:
                _currentState = showPitch;
                transform.position = PitchCameraPosition;
                transform.eulerAngles = PitchCameraAngles;
                DisabledAllCameras();
                
                GetComponent<Camera>().enabled = true;
                // Camera.main is the first enabled camera tagged MainCamera, so this field of view
                // applies to that camera.
                Camera.main.fieldOfView = 18f;
                FieldViewCamera.enabled = true;
                BatsManRunningCamera.enabled=false;               
                break;
            
            case CAMERA_TYPES.FOLLOW_BOWLER:
                // The followBowler delegate is empty; the chosen clip moves the camera.
                // BowlerScript requests this type when its run cycle starts.
                _currentState = null;
                _currentState = followBowler;
                
                
                
                GetComponent<Animation>().clip = (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)? spinnerClip : fasterClip;
                GetComponent<Animation>().Play();
                break;
        
            case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:
                GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView=30f;
                _currentState = smoothLookAtBall;
                
                target = getBallTransform();
                break;
            case CAMERA_TYPES.JUST_LOOK_AT_BALL:
                _currentState = justLookAtBall;
                target = getBallTransform();
                GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView=18f;
                
                break;
            case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:
                _currentState = SmoothFollowBall;
                target = getBallTransform();
                
                currentDistance = distance;
                oldDistance = distance;
                
                GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView=30f;
                break;
                
            case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA:
                // A steady camera is kept as it is. Otherwise this camera jumps to the stadium
                // camera nearest the ball, and the recursive call switches to JUST_LOOK_AT_BALL,
                // which overwrites cameraType and the delegate.
                if (_currentState == steady)
                {
                    return;
                }
                
                GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView=30f;
                
                transform.position = GetNearestStadiumCamera().position;
                setCurrentCameraTypeTo(CAMERA_TYPES.JUST_LOOK_AT_BALL);
                break;
            case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
                _currentState = null;;
                
                GetComponent<Camera>().enabled = false;
                UmpireDecisionCamera.enabled = true;
                FieldViewCamera.enabled = false;
                BatsManRunningCamera.enabled=false;
                break;
            case CAMERA_TYPES.STEADY:
                _currentState = steady;
                break;

            case CAMERA_TYPES.WK_STUMPING_CAMERA :
                _currentState = stumpingCamera;
                DisabledAllCameras();

                // WicketKeeper.stumpRightSide picks which stumping camera is enabled.
                if(WicketKeeper.SharedInstance.stumpRightSide)
                {
                    WK_RH_StumpingCamera.enabled = true;
                }
                else
                {
                    WK_LH_StumpingCamera.enabled = true;
                }
                
                break;
                
            case CAMERA_TYPES.DISSAPOINTMENT_Camera:
                _currentState = dissappointment;
                GetComponent<Camera>().enabled = false;
                DissapointCamera.enabled = true;
                FieldViewCamera.enabled = false;
                 BatsManRunningCamera.enabled=false;
                break;
                
            case CAMERA_TYPES.EXIT_GROUND_CAMERA:
                _currentState = exitGroundCamera;
                DisabledAllCameras();
                GetComponent<Camera>().enabled = false;
                // Restores the world pose saved in Start, then parents the camera to the batsman
                // so it moves with the batsman from that pose.
                ExitCamera.transform.parent = null;
                ExitCamera.transform.position=ExitCameraPosition;
                ExitCamera.transform.eulerAngles=ExitCameraAngles;
                ExitCamera.transform.parent = BatsmanScript.SharedInstance.transform;
                ExitCamera.enabled = true; 
                FieldViewCamera.enabled = false;
                BatsManRunningCamera.enabled=false;
                break;
                
            case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
                _currentState = enterGroundCamera;
                target = BatsmanScript.SharedInstance.transform;
                
                DisabledAllCameras();
                
                BatsmanEnteringCamera.enabled = true; 
                BatsmanEnteringCamera.GetComponent<Animation>().Play();
                break;
                
            case CAMERA_TYPES.SHOW_CHEERS_GIRLS:
                _currentState = cheerGirls; 
                
                DisabledAllCameras();

                CheerGirlsCamera.enabled = true; 
                CheerGirlsCamera.GetComponent<Animation>().Play();
                break;
             
        }
    }

    /// <summary>
    /// Disables this camera and the dedicated cameras and stops their animations; FieldViewCamera
    /// and BatsManRunningCamera are left alone, so cases that need them off set them separately.
    /// </summary>
    void DisabledAllCameras()
    {
        GetComponent<Camera>().enabled = false;
        
        EntireGroundViewCamera.enabled = false;
        EntireGroundViewCamera.GetComponent<Animation>().Stop();
        
        UmpireDecisionCamera.enabled = false;
        WK_RH_StumpingCamera.enabled = false;
        WK_LH_StumpingCamera.enabled = false;
        DissapointCamera.enabled = false;
        ExitCamera.enabled = false;
        BatsmanEnteringCamera.enabled = false;
        TossCamera.enabled = false;
        BowlerReturnBackCamera.enabled = false;
        BowlerReturnBackCamera.GetComponent<Animation>().Stop();
        CheerGirlsCamera.enabled = false;
        ShotAccuracyCamera.enabled=false;
        CheerGirlsCamera.GetComponent<Animation>().Stop();
        
    }
    
    /// <summary>
    /// Polls until the flyover clip ends. It then moves InGamecontroller to TOSS_SCREEN when
    /// isBattingBowling is set and the state is not already TOSS_SCREEN, and in every other case to
    /// TARGET_SCREEN unless already there. Clearing the delegate makes this run only once.
    /// </summary>
    public void showEntireGroundView()
    {
        if (!EntireGroundViewCamera.GetComponent<Animation>().isPlaying)
        {
            EntireGroundViewCamera.GetComponent<Animation>().Stop();
            
            if(InGamecontroller.SharedInstance.isBattingBowling && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN)
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
            }
            else if(InGamecontroller.SharedInstance.currentState != INGAME_STATES.TARGET_SCREEN)
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
            }
            
            _currentState = null;
        }
    }
    
    void bowlerReturnBack()
    {
        
    }

    public void showPitch()
    {
        
    }
    
    public void followBowler()
    {
    }
    
    /// <summary>
    /// Turns the fraction Time.deltaTime*4 of the remaining angle toward the ball each frame, about
    /// 0.067 at 60 frames per second, for an eased turn without moving the camera.
    /// </summary>
    void smoothLookAtBall()
    {
        Quaternion rotation = Quaternion.LookRotation(target.position- transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*4);
    }
    
    /// <summary>
    /// Snaps the rotation onto the ball every frame.
    /// </summary>
    void justLookAtBall()
    {
        transform.LookAt(target);
    }
    
    void SmoothFollowBall ()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float currentRotationAngle = transform.eulerAngles.y;
        // The height is an absolute world Y, not an offset from the target.
        float currentHeight = height;
        
        // Lerps from oldDistance, not from last frame's distance. With oldDistance 6,
        // currentDistance 10, distanceDamping 1.5 and a 0.02 s frame, t is 0.03 and distance
        // becomes 6.12. Both endpoints start equal on entry, so distance stays fixed until
        // currentDistance is changed.
        distance = Mathf.Lerp(oldDistance ,currentDistance, distanceDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt (target);
        
    }
    
    /// <summary>
    /// Scans Cameras in order, skipping destroyed entries, and keeps the camera with the strictly
    /// smallest distance to the ball, so on a tie the earlier entry wins.
    /// </summary>
    Transform GetNearestStadiumCamera()
    {
        float minimumDistance = Mathf.Infinity;
        int indexOfNearestCamera = -1;
        
        for(int i=0;i<Cameras.Length;i++)
        {
            if (Cameras[i] != null)
            {
                float ballDistance = Vector3.Distance(Cameras[i].transform.position, getBallTransform().position);
                
                if (ballDistance < minimumDistance)
                {
                    minimumDistance = ballDistance;
                    indexOfNearestCamera = i;
                }
            }
        
        }
        
        return Cameras[indexOfNearestCamera].transform;
    }

    /// <summary>
    /// Finds the object tagged Ball and caches it. Unity's == null also holds for a destroyed
    /// object, so the search repeats after the ball is destroyed, and while no such object exists
    /// this returns null.
    /// </summary>
    public Transform getBallTransform()
    {
        
        if(Ball==null)
        {
          GameObject ballGameObject = GameObject.FindGameObjectWithTag("Ball");  
          
          if(ballGameObject!=null)
          {
            Ball = ballGameObject.transform;
          }
        }
        return Ball;

    }
    
    void showUmpireDecision()
    {
    }
    
    /// <summary>
    /// Empty, but used as a marker: SWITCH_TO_NEAREST_STADIUM_CAMERA checks for this delegate and
    /// leaves the camera alone.
    /// </summary>
    void steady()
    {
        
    }
    
    void stumpingCamera()
    {
        
    }
    
    void dissappointment()
    {
        
    }
    
    void exitGroundCamera()
    {
        
    }
    
    void enterGroundCamera()
    {
        
    }
    
    void cheerGirls()
    {
    }
    
    
}
