/*
 * Drives a physics motorbike from on-screen touch buttons and draws those buttons and the level
 * navigation. Update copies the public button fields into private copies and uses them to move the
 * centre of mass, push the body and set motor and brake torque on the rear wheel colliders. It
 * then clears the fields and refills them from the current touches, so each touch acts on the next
 * frame. FixedUpdate places the visible wheel meshes on every second physics step and sets engine
 * pitch from the throttle. isDead and isFinished are shared with other scripts through the static
 * Instance, and either one stops touch input.
 */
using UnityEngine;

public class MotoBikeController : MonoBehaviour
{
	public Transform CoM;
	private float CurSpeed;
	public WheelCollider WheelF;
	public WheelCollider WheelR;
	public float Torque = 30f;
	/// <summary>
	/// Number of grounded rear wheel colliders, counted while the throttle is held; it divides the
	/// drive torque.
	/// </summary>
	private int colGround = 1;
	public float brakeTorque = 150f;
	public float updateInterval = 0.5f;
	public Transform WFmesh;
	public Transform WRmesh;
	public Transform Rsusp;
	/// <summary>
	/// Accumulated spin angles in degrees for the front and rear wheel meshes; they grow without
	/// limit and feed Quaternion.Euler.
	/// </summary>
	private float RotValF;
	private float RotValR;
	private float curTorque;
	/// <summary>
	/// Extra rear colliders; Update stacks them at WheelR's position each frame, and the throttle,
	/// coast and brake blocks set WheelR2 to WheelR17, WheelR20 and the even ones up to WheelR32.
	/// </summary>
	public WheelCollider WheelR2;
	public WheelCollider WheelR3;
	public WheelCollider WheelR4;
	public WheelCollider WheelR5;
	public WheelCollider WheelR6;
	public WheelCollider WheelR7;
	public WheelCollider WheelR8;
	public WheelCollider WheelR9;
	public WheelCollider WheelR10;
	public WheelCollider WheelR11;
	public WheelCollider WheelR12;
	public WheelCollider WheelR13;
	public WheelCollider WheelR14;
	public WheelCollider WheelR15;
	public WheelCollider WheelR16;
	public WheelCollider WheelR17;
	public WheelCollider WheelR18;
	public WheelCollider WheelR19;
	public WheelCollider WheelR20;
	public WheelCollider WheelR21;
	public WheelCollider WheelR22;
	public WheelCollider WheelR23;
	public WheelCollider WheelR24;
	public WheelCollider WheelR25;
	public WheelCollider WheelR26;
	public WheelCollider WheelR27;
	public WheelCollider WheelR28;
	public WheelCollider WheelR29;
	public WheelCollider WheelR30;
	public WheelCollider WheelR31;
	public WheelCollider WheelR32;
	public float rotationTorque;
	public float smeshNazad;
	public float smeshVverh;
	/// <summary>
	/// Private copies taken from the public button fields at the top of Update, so the driving code
	/// works on the previous frame's touches even after the public fields are cleared.
	/// </summary>
	private float ButtonUp;
	private float ButtonLeft;
	private float ButtonRight;
	private float ButtonStart;
	private float ButtonStop;
	public GameObject targetRacer;
	public bool isMobileController;

	private float screenW;
	private float screenH;

	private Vector3 centerOfMass;

	/// <summary>
	/// Placement divisors: each rectangle coordinate is the screen size divided by one of these, so
	/// posXUp = 4 on an 800 pixel wide screen puts the Up button at x = 200; a zero divisor gives
	/// an infinite float, not an exception.
	/// </summary>
	public float posXStop;
	public float posYStop;

	public float posXStart;
	public float posYStart;
	public float widthStop;

	public float posXUp;
	public float posYUp;
	public float posXLeft;
	public float posYLeft;
	public float posXRight;
	public float posYRight;
	/// <summary>
	/// Size divisors for the Up, Left and Right rectangles, used the same way as the position
	/// fields.
	/// </summary>
	public float width;
	public float height;

	public GUIStyle skinUp;
	public GUIStyle skinLeft;
	public GUIStyle skinRight;

	public GUIStyle skinStop;
	public GUIStyle skinStart;
	
	private Touch[] Touches;

	/// <summary>
	/// Input flags written by the touch loop at the end of Update and read at the start of the next
	/// one; Stop holds -1 when pressed, the others 1.
	/// </summary>
	public float buttonUp;
	public float buttonLeft;
	public float buttonRight;
	public float buttonStop;
	public float buttonStart;

	private Rect rectUp;
	private Rect rectLeft;
	private Rect rectRight;
	private Rect rectStart;
	private Rect rectStop;

	private Vector2 vec;

	public Texture textureUp;
	public Texture textureLeft;
	public Texture textureRight;
	public Texture textureStart;
	public Texture textureStop;
	public Texture textureReload;
	public Texture textureMenu;

	/// <summary>
	/// Set in Awake so other scripts, such as the rider's collision handler, can flag death; the
	/// last object to wake owns it.
	/// </summary>
	public static MotoBikeController Instance { get; set; }

	public void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Flips on every FixedUpdate, so the wheel meshes are placed on every second physics step
	/// only.
	/// </summary>
	bool render=false;
	GameObject driver;

	public bool isFinished = false;
	public bool isDead = false;

	/// <summary>
	/// Keeps the finish ad to a single call per loaded level.
	/// </summary>
	private bool showAd = false;

	void Start()
	{
		AdMob.Instance.newRequest();

		Application.targetFrameRate = 30;

		// transform.Find returns null when no child has that name, so without a Driver child this
		// line throws and Start stops; the animation code later in this file uses this object for
		// every pose change.
		driver = transform.Find("Driver").gameObject;
		// The centre of mass starts at CoM's local position; Update replaces it every frame.
		this.rigidbody.centerOfMass = CoM.localPosition;

		this.rigidbody.interpolation = RigidbodyInterpolation.Interpolate;

		screenH = Screen.height;
		screenW = Screen.width;

		// The rectangles are computed once from the screen size at start, so a later resolution or
		// orientation change leaves them where they were; OnGUI draws them and the touch loop
		// hit-tests the same rectangles.
		rectUp = new Rect(screenW / posXUp, screenH / posYUp, screenW /width, screenH /height);
		rectLeft = new Rect(screenW / posXLeft, screenH / posYLeft, screenH /width, screenW /height);
		rectRight = new Rect(screenW / posXRight, screenH / posYRight, screenH /width, screenW /height);
		// Start and Stop are squares, both sides screenW / widthStop.
		rectStart = new Rect(screenW / posXStart, screenH / posYStart, screenW /widthStop, screenW / widthStop);
		rectStop = new Rect(screenW / posXStop, screenH / posYStop, screenW /widthStop, screenW / widthStop);
		// Next and Menu sit side by side, 20 pixels apart around the screen centre and one button
		// height below it; buttonWidth and buttonHeight are inspector values.
		rectNext = new Rect(screenW / 2 - buttonWidth - 10, screenH / 2 + buttonHeight, buttonWidth, buttonHeight);
		rectMenu = new Rect(screenW / 2 + 10, screenH / 2 + buttonHeight, buttonWidth, buttonHeight);
	}

	public float buttonWidth;
	public float buttonHeight;

	private Rect rectNext;
	private Rect rectMenu;

	public GUIStyle styleBg;

	void OnGUI()
	{
		// RepeatButton reports true on every frame it is held, so these reload the current level
		// or load level 0 on the first frame of a press.
		if(GUI.RepeatButton(new Rect(60, 10, 60, 60), textureReload))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.RepeatButton(new Rect(140,10, 60, 60), textureMenu))
		{
			Application.LoadLevel(0);
		}

		if(isFinished)
		{
			// The Next Level button is left out when the loaded level index is 19.
			if(Application.loadedLevel != 19)
			if(GUI.RepeatButton(rectNext, "Next Level", styleBg))
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}

			if(GUI.RepeatButton(rectMenu, "Menu", styleBg))
			{
				Application.LoadLevel(0);
			}
		}
		else if(!isDead)
		{
			// Only the textures are drawn here; presses are found in Update by testing touches
			// against these same rectangles.
			GUI.DrawTexture(rectUp, textureUp);
			GUI.DrawTexture(rectLeft, textureLeft);
			GUI.DrawTexture(rectRight, textureRight);
			GUI.DrawTexture(rectStart, textureStart);
			GUI.DrawTexture(rectStop, textureStop);
		}


	}

	void FixedUpdate()
	{


		if(render)
		{
			RaycastHit hit = new RaycastHit();

			// The ray starts at the collider centre in world space and reaches suspension plus
			// radius; a hit puts the mesh one radius above the contact, a miss leaves it hanging
			// at full suspension travel.
			Vector3 wheelFPos = WheelF.transform.TransformPoint(WheelF.center);
			if(Physics.Raycast(wheelFPos, -WheelF.transform.up, out hit, 
			                   WheelF.suspensionDistance + WheelF.radius) ) {
				
				WFmesh.transform.position = hit.point + (WheelF.transform.up * WheelF.radius);
			}
			else {
				WFmesh.transform.position = wheelFPos - (WheelF.transform.up * WheelF.suspensionDistance);
			}

			// Spins the mesh about x by the accumulated angle and steers it about y, on top of the
			// collider's own rotation.
			WFmesh.transform.rotation = WheelF.transform.rotation * Quaternion.Euler(RotValF, WheelF.steerAngle, 0 );
			// rpm times 6 gives degrees per second (360 / 60); one revolution per minute adds 6
			// degrees a second. Each update covers two physics steps.
			RotValF += WheelF.rpm * 6 * Time.deltaTime * 2;

			RaycastHit hitR = new RaycastHit();
			
			Vector3 wheelRPos = WheelR.transform.TransformPoint(WheelR.center);
			if(Physics.Raycast(wheelRPos, -WheelR.transform.up, out hitR, 
			                   WheelR.suspensionDistance + WheelR.radius) ) {
				
				WRmesh.transform.position = hitR.point + (WheelR.transform.up * WheelR.radius);
				// The rear suspension piece moves to the same point as the rear wheel mesh.
				Rsusp.transform.position = hitR.point + (WheelR.transform.up * WheelR.radius);
			
			}
			else {
				WRmesh.transform.position = wheelRPos - (WheelR.transform.up * WheelR.suspensionDistance);
				Rsusp.transform.position = wheelRPos - (WheelR.transform.up * WheelR.suspensionDistance);
			}
			WRmesh.transform.rotation = WheelR.transform.rotation * Quaternion.Euler(RotValR, WheelR.steerAngle, 0 );

			RotValR += WheelR.rpm * 6 * Time.deltaTime * 2;
		}
		render = !render;

		// Pitch is 1 with the throttle up; with the throttle held at a speed of 15 it is 1 + 1.1 *
		// 15 / 30 = 1.55. ButtonStart here is the copy taken in the last Update.
		audio.pitch = 1.1f * this.rigidbody.velocity.magnitude / 30f * ButtonStart + 1f;
	
	}




	void Update()
	{
		// Overwrites the inspector value every frame, so the drive torque below always starts from
		// 250.
		Torque = 250;

		// isFinished is set outside this file; showAd limits the ad call to the first frame after
		// it turns true.
		if(isFinished && !showAd)
		{
			showAd = true;
			AdMob.Instance.showAd();
		}

		ButtonUp = buttonUp;
		ButtonRight = buttonRight;
		ButtonLeft = buttonLeft;
		ButtonStart = buttonStart;
		ButtonStop = buttonStop;


		//Кнопки поворотов
		centerOfMass = this.rigidbody.centerOfMass;
		// Right moves the centre of mass forward and low, spins the body about the world x axis
		// and adds a world z impulse on every frame it is held; the driver clip is played backward
		// from its last frame.
		if(ButtonRight > 0)
		{
			centerOfMass.z = 0.6f;
			centerOfMass.y = 0.1f;
			this.rigidbody.AddTorque(-Vector3.left*(rotationTorque/3), ForceMode.Acceleration);
			this.rigidbody.AddForce(Vector3.forward*40, ForceMode.Impulse);

			driver.animation["frontAnimationNew"].time = driver.animation["frontAnimationNew"].length;
			driver.animation["frontAnimationNew"].speed = -5;
			driver.animation.CrossFade("frontAnimationNew");
			
		}

		// Below a speed of 1 the body gets double torque and a backward push, otherwise the plain
		// torque. The centre of mass moves to smeshNazad plus a share of the previous frame's
		// CurSpeed, so smeshNazad = -0.3 at CurSpeed 30 gives z = 0.
		if(ButtonLeft > 0)
		{
			if(this.rigidbody.velocity.magnitude < 1)
			{
				this.rigidbody.AddRelativeTorque(Vector3.left*(rotationTorque*2), ForceMode.Acceleration);
				this.rigidbody.AddRelativeForce(Vector3.back*10, ForceMode.Acceleration);
			}
			else
			{
				this.rigidbody.AddRelativeTorque(Vector3.left*(rotationTorque), ForceMode.Acceleration);
			}
			
			centerOfMass.z = (smeshNazad ) + CurSpeed * 0.01f;
			centerOfMass.y = smeshVverh;


			driver.animation["backAnimationNew"].time = driver.animation["backAnimationNew"].length;
			driver.animation["backAnimationNew"].speed = -5;
			driver.animation.CrossFade("backAnimationNew");

		}

		// With neither lean button the centre of mass returns to its rest point; if both are held,
		// the left values replace the right ones because they are written later.
		if(ButtonLeft == 0 && ButtonRight == 0)
		{
			centerOfMass.z = 0.24f;
			centerOfMass.y = 0.4f;
		}
			
		// "Back" must exist as an axis in the input settings, or GetAxis throws an
		// ArgumentException.
		if(Input.GetAxis("Back") > 0)
		{
			this.rigidbody.AddRelativeForce(Vector3.back*100, ForceMode.Impulse);
		}

		
		// Up is set only on a touch's first frame, so this upward push and animation restart
		// happen once per tap.
		if(ButtonUp > 0)
		{
			this.rigidbody.AddForce(Vector3.up*110, ForceMode.Acceleration);

			driver.animation["upAnimation"].time = driver.animation["upAnimation"].length;
			driver.animation["upAnimation"].speed = -5;
			driver.animation.CrossFade("upAnimation");
		}

		
		// The modified centre of mass is written back only here, after every lean branch has run.
		this.rigidbody.centerOfMass = centerOfMass;
				

		colGround =   0;
		// CurSpeed is three times the body's speed; it sets the drive torque below and the next
		// frame's lean offset.
		CurSpeed = this.rigidbody.velocity.magnitude*3;

		if(ButtonStart > 0)
		{	
			// Counts grounded rear colliders; WheelR17 and WheelR20 add one between them, and only
			// when both touch.
			if(WheelR.isGrounded)
				colGround++;
			if(WheelR2.isGrounded)
				colGround++;
			if(WheelR3.isGrounded)
				colGround++;
			if(WheelR4.isGrounded)
				colGround++;
			if(WheelR5.isGrounded)
				colGround++;
			if(WheelR6.isGrounded)
				colGround++;
			if(WheelR7.isGrounded)
				colGround++;
			if(WheelR8.isGrounded)
				colGround++;
			if(WheelR9.isGrounded)
				colGround++;
			if(WheelR10.isGrounded)
				colGround++;
			if(WheelR11.isGrounded)
				colGround++;
			if(WheelR12.isGrounded)
				colGround++;
			if(WheelR13.isGrounded)
				colGround++;
			if(WheelR14.isGrounded)
				colGround++;
			if(WheelR15.isGrounded)
				colGround++;
			if(WheelR16.isGrounded)
				colGround++;
			if(WheelR17.isGrounded && WheelR20.isGrounded)
				colGround++;
			if(WheelR22.isGrounded)
				colGround++;
			if(WheelR24.isGrounded)
				colGround++;
			if(WheelR26.isGrounded)
				colGround++;
			if(WheelR28.isGrounded)
				colGround++;
			if(WheelR30.isGrounded)
				colGround++;
			if(WheelR32.isGrounded)
				colGround++;

			// Torque 250, speed 10 so CurSpeed 30, four grounded: (250 - 90) / 5 = 32 per
			// collider. The +1 keeps the divisor nonzero when none are grounded, and above a speed
			// of about 27.8 the numerator turns negative, so the motor works against the spin.
			curTorque = (Torque  - CurSpeed*3)/(colGround + 1);
					
			WheelR.brakeTorque = 0;
			WheelR2.brakeTorque = 0;
			WheelR3.brakeTorque = 0;
			WheelR4.brakeTorque = 0;
			WheelR5.brakeTorque = 0;
			WheelR6.brakeTorque = 0;
			WheelR7.brakeTorque = 0;
			WheelR8.brakeTorque = 0;
			WheelR9.brakeTorque = 0;
			WheelR10.brakeTorque = 0;
			WheelR11.brakeTorque = 0;
			WheelR12.brakeTorque = 0;
			WheelR13.brakeTorque = 0;
			WheelR14.brakeTorque = 0;
			WheelR15.brakeTorque = 0;
			WheelR16.brakeTorque = 0;
			WheelR17.brakeTorque = 0;
			WheelR20.brakeTorque = 0;
			WheelR22.brakeTorque = 0;
			WheelR24.brakeTorque = 0;
			WheelR26.brakeTorque = 0;
			WheelR28.brakeTorque = 0;
			WheelR30.brakeTorque = 0;
			WheelR32.brakeTorque = 0;


			WheelF.brakeTorque = 0;

			WheelR.motorTorque = curTorque;
			WheelR2.motorTorque = curTorque;
			WheelR3.motorTorque = curTorque;
			WheelR4.motorTorque = curTorque;
			WheelR5.motorTorque = curTorque;
			WheelR6.motorTorque = curTorque;
			WheelR7.motorTorque = curTorque;
			WheelR8.motorTorque = curTorque;
			WheelR9.motorTorque = curTorque;
			WheelR10.motorTorque = curTorque;
			WheelR11.motorTorque = curTorque;
			WheelR12.motorTorque = curTorque;
			WheelR13.motorTorque = curTorque;
			WheelR14.motorTorque = curTorque;
			WheelR15.motorTorque = curTorque;
			WheelR16.motorTorque = curTorque;
			WheelR17.motorTorque = curTorque;
			WheelR20.motorTorque = curTorque;
			WheelR22.motorTorque = curTorque;
			WheelR24.motorTorque = curTorque;
			WheelR26.motorTorque = curTorque;
			WheelR28.motorTorque = curTorque;
			WheelR30.motorTorque = curTorque;
			WheelR32.motorTorque = curTorque;
		}
		else if(ButtonStart == 0 && ButtonStop == 0)
		{
			// Coasting: with neither throttle nor brake held, motor and brake torque are cleared
			// on every driven collider.
			WheelR.motorTorque = 0;
			WheelR2.motorTorque = 0;
			WheelR3.motorTorque = 0;
			WheelR4.motorTorque = 0;
			WheelR5.motorTorque = 0;
			WheelR6.motorTorque = 0;
			WheelR7.motorTorque = 0;
			WheelR8.motorTorque = 0;
			WheelR9.motorTorque = 0;
			WheelR10.motorTorque = 0;
			WheelR11.motorTorque = 0;
			WheelR12.motorTorque = 0;
			WheelR13.motorTorque = 0;
			WheelR14.motorTorque = 0;
			WheelR15.motorTorque = 0;
			WheelR16.motorTorque = 0;
			WheelR17.motorTorque = 0;
			WheelR20.motorTorque = 0;
			WheelR22.motorTorque = 0;
			WheelR24.motorTorque = 0;
			WheelR26.motorTorque = 0;
			WheelR28.motorTorque = 0;
			WheelR30.motorTorque = 0;
			WheelR32.motorTorque = 0;
			
			WheelR.brakeTorque = 0;
			WheelR2.brakeTorque = 0;
			WheelR3.brakeTorque = 0;
			WheelR4.brakeTorque = 0;
			WheelR5.brakeTorque = 0;
			WheelR6.brakeTorque = 0;
			WheelR7.brakeTorque = 0;
			WheelR8.brakeTorque = 0;
			WheelR9.brakeTorque = 0;
			WheelR10.brakeTorque = 0;
			WheelR11.brakeTorque = 0;
			WheelR12.brakeTorque = 0;
			WheelR13.brakeTorque = 0;
			WheelR14.brakeTorque = 0;
			WheelR15.brakeTorque = 0;
			WheelR16.brakeTorque = 0;
			WheelR17.brakeTorque = 0;
			WheelR20.brakeTorque = 0;
			WheelR22.brakeTorque = 0;
			WheelR24.brakeTorque = 0;
			WheelR26.brakeTorque = 0;
			WheelR28.brakeTorque = 0;
			WheelR30.brakeTorque = 0;
			WheelR32.brakeTorque = 0;
			
			WheelF.brakeTorque = 0;
		}
		
		// Stop reads -1 while held; this block runs after the throttle block, so holding both
		// still brakes, and it also brakes whenever the rider is dead. With brakeTorque 150 each
		// collider gets 75.
		if(ButtonStop < 0 || isDead)
		{
			WheelR.brakeTorque = brakeTorque * 0.5f;
			WheelF.brakeTorque = brakeTorque * 0.5f;
			
			WheelR2.brakeTorque = brakeTorque * 0.5f;
			WheelR3.brakeTorque = brakeTorque * 0.5f;
			WheelR4.brakeTorque = brakeTorque * 0.5f;
			WheelR5.brakeTorque = brakeTorque * 0.5f;
			WheelR6.brakeTorque = brakeTorque * 0.5f;
			WheelR7.brakeTorque = brakeTorque * 0.5f;
			WheelR8.brakeTorque = brakeTorque * 0.5f;
			WheelR9.brakeTorque = brakeTorque * 0.5f;
			WheelR10.brakeTorque = brakeTorque * 0.5f;
			WheelR11.brakeTorque = brakeTorque * 0.5f;
			WheelR12.brakeTorque = brakeTorque * 0.5f;
			WheelR13.brakeTorque = brakeTorque * 0.5f;
			WheelR14.brakeTorque = brakeTorque * 0.5f;
			WheelR15.brakeTorque = brakeTorque * 0.5f;
			WheelR16.brakeTorque = brakeTorque * 0.5f;
			WheelR17.brakeTorque = brakeTorque * 0.5f;
			WheelR20.brakeTorque = brakeTorque * 0.5f;
			WheelR22.brakeTorque = brakeTorque * 0.5f;
			WheelR24.brakeTorque = brakeTorque * 0.5f;
			WheelR26.brakeTorque = brakeTorque * 0.5f;
			WheelR28.brakeTorque = brakeTorque * 0.5f;
			WheelR30.brakeTorque = brakeTorque * 0.5f;
			WheelR32.brakeTorque = brakeTorque * 0.5f;
			
			WheelR.motorTorque = 0;
			WheelR2.motorTorque = 0;
			WheelR3.motorTorque = 0;
			WheelR4.motorTorque = 0;
			WheelR5.motorTorque = 0;
			WheelR6.motorTorque = 0;
			WheelR7.motorTorque = 0;
			WheelR8.motorTorque = 0;
			WheelR9.motorTorque = 0;
			WheelR10.motorTorque = 0;
			WheelR11.motorTorque = 0;
			WheelR12.motorTorque = 0;
			WheelR13.motorTorque = 0;
			WheelR14.motorTorque = 0;
			WheelR15.motorTorque = 0;
			WheelR16.motorTorque = 0;
			WheelR17.motorTorque = 0;
			WheelR20.motorTorque = 0;
			WheelR22.motorTorque = 0;
			WheelR24.motorTorque = 0;
			WheelR26.motorTorque = 0;
			WheelR28.motorTorque = 0;
			WheelR30.motorTorque = 0;
			WheelR32.motorTorque = 0;
		}


		// Keeps every extra rear collider at WheelR's world position each frame, whatever their
		// own transforms did since the last one.
		WheelR2.transform.position = WheelR.transform.position;
		WheelR3.transform.position = WheelR.transform.position;
		WheelR4.transform.position = WheelR.transform.position;
		WheelR5.transform.position = WheelR.transform.position;
		WheelR6.transform.position = WheelR.transform.position;
		WheelR7.transform.position = WheelR.transform.position;
		WheelR8.transform.position = WheelR.transform.position;
		WheelR9.transform.position = WheelR.transform.position;
		WheelR10.transform.position = WheelR.transform.position;
		WheelR11.transform.position = WheelR.transform.position;
		WheelR12.transform.position = WheelR.transform.position;
		WheelR13.transform.position = WheelR.transform.position;
		WheelR14.transform.position = WheelR.transform.position;
		WheelR15.transform.position = WheelR.transform.position;
		WheelR16.transform.position = WheelR.transform.position;
		WheelR17.transform.position = WheelR.transform.position;
		WheelR20.transform.position = WheelR.transform.position;
		WheelR22.transform.position = WheelR.transform.position;
		WheelR24.transform.position = WheelR.transform.position;
		WheelR26.transform.position = WheelR.transform.position;
		WheelR28.transform.position = WheelR.transform.position;
		WheelR30.transform.position = WheelR.transform.position;
		WheelR32.transform.position = WheelR.transform.position;

		// Cleared before reading touches; no touch, or a dead or finished rider, leaves every flag
		// at 0 for the next frame.
		buttonUp = 0;
		buttonLeft = 0;
		buttonRight = 0;
		buttonStart = 0;
		buttonStop = 0;

		if(!isDead && !isFinished)
		{
		Touches = Input.touches;
		for(int i = 0; i < Input.touchCount; i++)
		{
			vec = Touches[i].position;
			// Touch positions count y from the bottom of the screen and GUI rectangles from the
			// top, so y is flipped before the tests.
			vec.y = Screen.height - vec.y;

			if(rectUp.Contains(vec) && Touches[i].phase == TouchPhase.Began)
			{

				buttonUp = 1;
			}

			// Left counts as held until the touch ends or is cancelled; its first frame starts the
			// lean clip forward and its last frame plays it back. A touch that slides out of the
			// rectangle before lifting skips the playback.
			if(rectLeft.Contains(vec) && Touches[i].phase != TouchPhase.Canceled && Touches[i].phase != TouchPhase.Ended)
			{
				if(Touches[i].phase == TouchPhase.Began)
				{
					playAnimationBack();
				}

				buttonLeft = 1;
			}
			else if(rectLeft.Contains(vec))
			{
				if(Touches[i].phase == TouchPhase.Ended || Touches[i].phase == TouchPhase.Canceled)
				{
					playAnimationBackReverse();
				}
			}

			// Right, Start and Stop stay pressed through the touch's Ended frame too; only a
			// cancelled touch is ignored.
			if(rectRight.Contains(vec) && Touches[i].phase != TouchPhase.Canceled)
			{				
				buttonRight = 1;
			}
			
			if(rectStart.Contains(vec) && Touches[i].phase != TouchPhase.Canceled)
			{				
				buttonStart = 1;
			}
			
			if(rectStop.Contains(vec) && Touches[i].phase != TouchPhase.Canceled)
			{
				// Stop uses -1 so the brake test in Update checks for a value below zero.
				buttonStop = -1;
			}

		}
		}
	}

	/// <summary>
	/// Starts the lean clip forward at speed 5 unless its state is already enabled, so a new press
	/// does not restart it.
	/// </summary>
	void playAnimationBack()
	{
		if(!driver.animation["backAnimationNew"].enabled)
		{
			driver.animation["backAnimationNew"].speed = 5;
			driver.animation.CrossFade("backAnimationNew");
		}
	}

	/// <summary>
	/// Plays the same clip backward from its current time.
	/// </summary>
	void playAnimationBackReverse()
	{
		driver.animation["backAnimationNew"].speed = -5;
		driver.animation.CrossFade("backAnimationNew");
	}
}
