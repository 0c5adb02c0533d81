/*
 * Drives a menu camera that moves between fixed viewpoints and a touch-controlled orbit around a
 * target. Button handlers such as MainMenuView set cameraPosition, cameraViewPosition and the
 * lockView and goToViewFree flags. Update reads those flags each frame and picks one of three
 * modes: eased travel to the chosen viewpoint while the 3D canvas fades in, eased travel to
 * freeCameraPos while it fades out, or a free orbit. In orbit mode, swipe input from
 * GetPlayerInPut builds a rotational velocity that decays over time, and a two-finger pinch
 * changes the orbit distance. ScreenShotView starts the travel mode, and FreeCamActive, run two
 * seconds later, switches to the orbit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMenuFunction : MonoBehaviour {
   
	/// <summary>
	/// Set by the first instance whose Start runs; later instances leave it unchanged.
	/// </summary>
	public static CameraMenuFunction Instance;
	/// <summary>
	/// Looked up by object name in Start, or looked up by the weapon views if they run before
	/// Start.
	/// </summary>
	GameDataManagment.GameDataManager gameData;
	
    public Transform target;
    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public float distanceMin = .5f;
	public float distanceMax = 15f;

	public float smoothTime = 2f;

	/// <summary>
	/// Orbit angles in degrees: the Y angle turns around the vertical axis and the X angle tilts.
	/// Both are reset to the starting angles while the view is locked.
	/// </summary>
	public float rotationYAxis = 0.0f;
	private float rotationXAxis = 0.0f;

	private float velocityX = 0.0f;
	private float velocityY = 0.0f;


    // Touch Related .

    private Touch initTouch = new Touch();
    private float deltaX = 0.0f;
	private float deltaY = 0.0f;
	    /// <summary>
	    /// Euler angles captured once in Start; locked mode copies them back into the orbit angles,
	    /// so each orbit starts from the same orientation.
	    /// </summary>
	    private Vector3 angles;



    /// <summary>
    /// Last swipe vector from GetPlayerInPut, kept between frames until the touch ends.
    /// </summary>
    private Vector3 swipe = Vector3.zero;
	private float swipeLength = 0f;
    /// <summary>
    /// Offset of the orbit position along the camera's rotated right and up axes; zero keeps the
    /// target centred.
    /// </summary>
    public float x = 0.0f;
    public float y = 0.0f;


	public Transform cameraPosition;
	public Transform cameraViewPosition;

	public Transform viewAirMAinMenuTarget;
	public Transform ViewWeaponSectionTarget;
	public Transform FreeCameraTarget;
	public Transform []ViewMainWeaponTarget;
	public Transform []ViewSecondWeaponTarget;

	public Transform firstPositionFreeCam;
	public Transform freeCameraPos;
	public Transform mainMenuPosition;
	public Transform weaponSectionPosition;
	public Transform mainWeaponPos;
	public Transform secondWeaponPos;

	/// <summary>
	/// lockView has priority: while it is true, Update runs only the fixed-view branch, whatever
	/// goToViewFree holds.
	/// </summary>
	public  bool lockView;
	public bool goToViewFree;

	public Button[] maniMenuButton;
	public Button photoGrapherButton;
	
	public Animator m_MenuAnimator;

	public CanvasGroup p_3DCanvas;
	public float fadeRate = 8;


    // Use this for initialization
    void Start()
    {
	    
	
			if (Instance == null)
		{
			Instance = this;
		}
		
			if (gameData == null)
		{
			gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
		}

        angles = transform.eulerAngles;
        rotationYAxis = angles.y;
        rotationXAxis = angles.x;

		// Make the rigid body not change rotation
      if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }

		// Start ends in the main menu view, so the first frame already eases toward the menu
		// viewpoint with its buttons enabled.
		MainMenuView();
    }

	
	void Update()
	{

		// Travel branch used between ScreenShotView and FreeCamActive. The factor 3 * deltaTime
		// closes about 6% of the remaining gap per frame at 50 fps, so the motion slows as it
		// arrives.
		if(lockView == false && goToViewFree == false)
		{
			if(p_3DCanvas.alpha > 0)
			{
				p_3DCanvas.alpha -= fadeRate * Time.deltaTime;
			}
			transform.localPosition = Vector3.Lerp(transform.localPosition , freeCameraPos.position,3 * Time.deltaTime);
			target.localPosition = Vector3.Lerp(target.localPosition , cameraViewPosition.position,3 * Time.deltaTime);
			transform.LookAt(target);
		}
		
		if (lockView == true ) 
		{	
			if(p_3DCanvas.alpha < 1)
			{
				p_3DCanvas.alpha += fadeRate * Time.deltaTime;
			}
			
			transform.localPosition = Vector3.Lerp(transform.localPosition , cameraPosition.position,3 * Time.deltaTime);
			target.localPosition = Vector3.Lerp(target.localPosition , cameraViewPosition.position, 2 * Time.deltaTime);
			transform.LookAt(target);
			// Lerp and Slerp clamp t to 1, so 10 snaps freeCameraPos straight onto
			// firstPositionFreeCam each frame, ready for the next orbit session.
			freeCameraPos.localPosition = Vector3.Lerp(freeCameraPos.localPosition,firstPositionFreeCam.position , 10f);
			freeCameraPos.localRotation = Quaternion.Slerp(freeCameraPos.localRotation,firstPositionFreeCam.rotation , 10f);

			rotationYAxis = angles.y;
			rotationXAxis = angles.x;
		
			
		}
		if (goToViewFree == true && lockView == false) 
		{
		
			 // With xSpeed 120, distance 5 and a swipe x of 0.5, this adds 120 * 0.5 * 5 * 0.02 =
			 // 6 degrees to the yaw velocity each frame. The swipe is measured from where the
			 // touch began, so holding a drag keeps adding velocity. Yaw speed scales with
			 // distance; pitch speed does not.
			 velocityX += xSpeed * GetPlayerInPut().x * distance * 0.02f;
			 velocityY += ySpeed * GetPlayerInPut().y * 0.02f;
              
              rotationYAxis   += velocityX;
              rotationXAxis -= velocityY;
			  

            // Only pitch is clamped, to yMinLimit..yMaxLimit; yaw can grow without bound.
            rotationXAxis = ClampAngle(rotationXAxis, yMinLimit, yMaxLimit);
                
            Quaternion fromRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0f);
            Quaternion toRotation = fromRotation;

            // Pinch To Zoom.

            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

                // Positive when the fingers move together, so pinching in moves the camera out.
                // Fingers 100 px closer in a 0.02 s frame add 2 to distance, which is then clamped
                // to distanceMin..distanceMax.
                float difference = prevMagnitude - currentMagnitude;
                distance = Mathf.Clamp(distance - difference * (1f) * Time.deltaTime, distanceMin, distanceMax);

            }

            Vector3 negDistance = new Vector3(x, y, -distance); // Distance needs to be negetive 
            // Rotating the backward offset puts the camera on a sphere of radius distance around
            // the target; LookAt then turns it to face the target.
            Vector3 position = toRotation * negDistance + target.position;

            transform.position = position;

            // Each frame keeps 1 - deltaTime * smoothTime of the velocity. At 0.02 s and
            // smoothTime 2 that is 96%, so a flick coasts and then slows.
            velocityX = Mathf.Lerp(velocityX, 0f, Time.deltaTime * smoothTime);
            velocityY = Mathf.Lerp(velocityY, 0f, Time.deltaTime * smoothTime);

		transform.LookAt(target);
              	 
		}

	}
	 




	

    /// <summary>
    /// Turns a single touch into a swipe vector measured from where the touch began: a 150 px drag
    /// to the right gives (0.5, 0, 0). A touch that ends resets the swipe to zero, and with no
    /// touches the last value is returned.
    /// </summary>
    public Vector3 GetPlayerInPut()
    {

       
        // With two or more touches swipe is not updated and the last swipe vector is returned, so
        // pinching does not start a new orbit.
        if (Input.touchCount < 2)
        {
            foreach (Touch touch in Input.touches)
            {
                
                if (touch.phase == TouchPhase.Began)
                {
                    initTouch = touch;
                }

                else if (touch.phase == TouchPhase.Ended)
                {
                    initTouch = new Touch();
                    swipe = new Vector3(0, 0, 0);
                }
                
                else
                {
                    swipeLength = 0.0f;
                    swipe = (touch.position - initTouch.position);
                    // Normalizing and then scaling by magnitude/300 equals dividing the swipe by
                    // 300; z is always 0.
                    swipeLength = swipe.magnitude/300;
                    swipe = swipe.normalized * swipeLength;
                }
            }
        }

        return swipe;
    }
    


	/// <summary>
	/// Wraps once by 360 beyond ±360, then clamps. 370 becomes 10 and stays 10 within -20..80; -400
	/// becomes -40 and clamps to -20.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}


	/// <summary>
	/// Only this view enables the menu buttons; the other fixed views leave them as they are.
	/// </summary>
	public void MainMenuView()
	{
		cameraPosition = mainMenuPosition;
		cameraViewPosition = viewAirMAinMenuTarget;
		lockView = true;
		
		for (int i = 0;i < maniMenuButton.Length;i++)
		{
			maniMenuButton[i].interactable = true;
		}
		
		photoGrapherButton.interactable = false;
	}
	public void WeaponSectionView()
	{
		cameraPosition = weaponSectionPosition;
		cameraViewPosition = ViewWeaponSectionTarget;
		lockView = true;
		photoGrapherButton.interactable = false;
	}
	/// <summary>
	/// Same viewpoint as the main menu, but the menu buttons are left unchanged.
	/// </summary>
	public void MachinGunView()
	{
		cameraPosition = mainMenuPosition;
		cameraViewPosition = viewAirMAinMenuTarget;
		lockView = true;
		photoGrapherButton.interactable = false;
	}
	public void MainWeaponView()
	{
		if (gameData == null)
		{
			gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
		}

		// airActive, cast to int, indexes the target array, so each value it can take needs an
		// entry.
		int i = (int)gameData.airActive;

		cameraPosition = mainWeaponPos;
		cameraViewPosition = ViewMainWeaponTarget[i];
		lockView = true;
		photoGrapherButton.interactable = false;

	}
	public void SecondWeaponView()
	{
		if (gameData == null)
		{
			gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
		}

		int i = (int)gameData.airActive;
		cameraPosition = secondWeaponPos;
		cameraViewPosition = ViewSecondWeaponTarget[i];
		lockView = true;
		photoGrapherButton.interactable = false;
	}
	public void ScreenShotView()
	{
		// Clearing both flags makes Update run the travel branch, which fades the 3D canvas out
		// and moves toward freeCameraPos.
		lockView = false;
		goToViewFree = false;
		cameraViewPosition = FreeCameraTarget;
		GoToPhotoScene();
		
		for (int i = 0;i < maniMenuButton.Length;i++)
		{
			maniMenuButton[i].interactable = false;
		}
		
		photoGrapherButton.interactable = true;
	}

	 public void GoToPhotoScene(){
	  
	   // Invoke finds the method by its name string, so renaming FreeCamActive without this string
	   // stops the orbit from starting. A fixed view chosen during the 2 s wait still wins,
	   // because lockView outranks goToViewFree.
	   Invoke("FreeCamActive" ,2);
  }
  
	  public void FreeCamActive(){
	  
	   goToViewFree = true;
  }
}
