/*
 * Moves an on-screen cursor with a Moga controller and publishes the controller's buttons as
 * static flags, which other scripts read like mouse and Escape input. Each frame, while a
 * controller manager exists and the controller is connected, the stick moves the cursor and the
 * states of buttons A and B are mapped to the flags. Otherwise the cursor's child renderer is
 * hidden, and the manager is searched for again.
 */
using UnityEngine;

public class MogaCursorScript : MonoBehaviour {

	private Renderer childRenderer;
	private Moga_ControllerManager mControllerManager;

	private float deltaX;
	private float deltaY;
	/// <summary>
	/// At most one of the three mouse flags is true in any frame: Down on the press frame, Up on
	/// the release frame, and the plain flag while the button is held; the Escape flags follow the
	/// same pattern.
	/// </summary>
	public static bool simulateMouseButtonDown;
	public static bool simulateMouseButtonUp = false;
	public static bool simulateMouseButton;
	
	public static bool simulateEscape;
	public static bool simulateEscapeUp;
	public static bool simulateEscapeDown;
	void Awake()
	{
		childRenderer = transform.GetChild(0).renderer;
	}

	// Use this for initialization
	void Start () {
		if(GameObject.Find("MogaControllerManager(Clone)") != null)
		{
			mControllerManager = GameObject.Find("MogaControllerManager(Clone)").GetComponent<Moga_ControllerManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(mControllerManager != null)
		{
			if(Moga_Input.isConnected)
			{
				childRenderer.enabled = true;
				
				// Stick input is scaled by 1/8 per frame, so a full deflection of 1 moves the
				// cursor 0.125 units each frame.
				float deltaX = (Moga_Input.GetAxis(mControllerManager.p1AxisHorizontal) / 8);
				float deltaY = -(Moga_Input.GetAxis(mControllerManager.p1AxisVertical) / 8);
				
				
				///MouseButton Simulation///
				if(Moga_Input.GetKeyDown(mControllerManager.p1ButtonA))
				{
					simulateMouseButton = simulateMouseButtonUp = false;
					simulateMouseButtonDown = true;
				}
				else if(Moga_Input.GetKeyUp(mControllerManager.p1ButtonA))
				{
					simulateMouseButton = simulateMouseButtonDown = false;
					simulateMouseButtonUp = true;
				}
				else if(Moga_Input.GetKey(mControllerManager.p1ButtonA))
				{
					simulateMouseButtonUp = simulateMouseButtonDown = false;
					simulateMouseButton = true;
				}
				else
				{
					simulateMouseButton = simulateMouseButtonDown = simulateMouseButtonUp = false;
				}
				///----------------------///
				
				
				///Escape Simulation///
				if(Moga_Input.GetKeyDown(mControllerManager.p1ButtonB))
				{
					simulateEscape = simulateEscapeUp = false;
					simulateEscapeDown = true;
				}
				else if(Moga_Input.GetKeyUp(mControllerManager.p1ButtonB))
				{
					simulateEscape = simulateEscapeDown = false;
					simulateEscapeUp = true;
				}
				else if(Moga_Input.GetKey(mControllerManager.p1ButtonB))
				{
					simulateEscapeUp = simulateEscapeDown = false;
					simulateEscape = true;
				}
				else
				{
					simulateEscape = simulateEscapeDown = simulateEscapeUp = false;
				}
				///-------------///
				
				//keep within camera's bounds
				if(deltaX > 0)
				{
					// The horizontal bound is the orthographic half-width, size times aspect. With
					// size 5 and aspect 1.6 the limit is 8, so at x 7.9 a step of 0.125 is cut to
					// 0.1.
					if(transform.localPosition.x + deltaX > (Camera.main.orthographicSize * Camera.main.aspect))
					{
						deltaX = (Camera.main.orthographicSize * Camera.main.aspect) - transform.localPosition.x;
					}
				}
				else if(transform.localPosition.x + deltaX < -(Camera.main.orthographicSize * Camera.main.aspect))
				{
					deltaX = (-(Camera.main.orthographicSize * Camera.main.aspect) - transform.localPosition.x);
				}
				
				if(deltaY > 0)
				{
					// The vertical bound is the orthographic size itself, which is the camera's
					// half-height.
					if(transform.localPosition.y + deltaY > (Camera.main.orthographicSize))
					{
						deltaY = (Camera.main.orthographicSize) - transform.localPosition.y;
					}
				}
				else if(transform.localPosition.y + deltaY < -(Camera.main.orthographicSize))
				{
					deltaY = (-(Camera.main.orthographicSize) - transform.localPosition.y);
				}
				
				
				transform.Translate(deltaX, deltaY, 0);
			}
			else
			{
				childRenderer.enabled = false; 
			}
		}
		else
		{
			childRenderer.enabled = false;
			// Retries the lookup by name every frame until the manager object appears.
			if(GameObject.Find("MogaControllerManager(Clone)") != null)
			{
				mControllerManager = GameObject.Find("MogaControllerManager(Clone)").GetComponent<Moga_ControllerManager>();
			}
		}
	}
}
