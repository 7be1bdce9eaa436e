/*
 * Turns mouse or touch, device tilt and arrow keys into one steering value that other scripts read
 * through GetInput, and passes brake presses to the car. Each Update first picks the _layer mask
 * from the car's grounded state and remaining boost. It then eases the steering value toward -1 or
 * 1 through a per-side ramp, and lets it drift back when nothing is held. Steering state sits in
 * static fields, so every reader shares the values of whichever instance ran last.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour
{
	public Camera _Camera;
	private RaycastHit RayHit;

	public LayerMask _layer = -1;
	public LayerMask _Layernew;
	/// <summary>
	/// Per-side ramp that grows by mfTouchSenstivity per second up to 1.3 and serves as the Lerp
	/// factor; Mathf.Lerp clamps it, so any ramp past 1 sets the steering value straight to its
	/// target.
	/// </summary>
	private float mfLeftRamp = 0;
	private float mfRightRamp = 0;

	private float mfTouchSenstivity = 8.5f;
	/// <summary>
	/// Stays within -1 to 1, because it only ever moves by Lerp toward -1 or 1, or by MoveTowards
	/// toward 0.3.
	/// </summary>
	private static float mfTouchValue = 0;

	private static int miDir;

	private static bool mbTouchEnable;
	private static bool mbInverted;

	public CarController carinstance;

	public static InputHandler instance;

	public Texture2D _NormalTexture;
	public Texture2D _PressedTexture;

	GameObject mObLastSelectedObject;
	GameObject mObCurSelectedObj;

	void Start ()
	{
		instance = this;
		_layer.value =-1;
		mbInverted = false;
		// The inverted setting is read only here, so a change takes effect from the next Start.
		if(DataHadler.Inverted == 1)
		{
			mbInverted = true;
		}
	}
	void Update ()
	{
		// Every layer while grounded with boost left, every layer except 25 once boost is used up;
		// airborne with boost left keeps the previous mask.
		if(carinstance.IsGrounded && DataHadler.RemainingBoost != 0)
		{
			_layer.value = -1;
		}
		else if(DataHadler.RemainingBoost <= 0f)
		{
			_layer.value = 1<<25;
			_layer.value =~_layer.value;

		}

		if (Input.GetMouseButtonDown (0))
		{
			mbTouchEnable = true;
		}

		if(GameManager._gameManagerInstance._IsTilt)
		{
			// Tilt and arrow keys steer only while airborne and not inverted; in every other case
			// both ramps are zeroed.
			if((!mbInverted)&& (!CarController._ScrCarController.IsGrounded))
			{
				if (Input.acceleration.x > 0.1f || Input.GetKey(KeyCode.RightArrow))
				{
					// At 60 fps the ramp step is about 0.14, so from rest the value goes to 0.14,
					// then about 0.39, then about 0.65, and reaches 1 on the eighth frame when the
					// ramp passes 1.
					mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
					mfTouchValue = Mathf.Lerp(mfTouchValue,1, mfRightRamp);
				}
				else if (Input.acceleration.x < -0.1f || Input.GetKey(KeyCode.LeftArrow))
				{
					mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
					mfTouchValue = Mathf.Lerp(mfTouchValue,-1, mfLeftRamp);
				}
			}
			else
			{

				mfLeftRamp = 0;
				mfRightRamp = 0;
			}
		}

		if(Input.GetKey(KeyCode.Space))
		{
			// GetKey is true on every held frame, so a new ApplyBreak coroutine starts each frame
			// the key is down.
			StartCoroutine(CarController._ScrCarController.ApplyBreak());
		}
		if(Input.GetKeyUp(KeyCode.Space))

		{
			CarController._ScrCarController.EndBreak();
			BoostHandler.Instance.EndBoost();
        }

		if (Input.GetMouseButton(0))
		{
			// Ignores the layers in _Layernew; the first collider hit decides whether this is a
			// steering touch or the boost button.
			if (Physics.Raycast (_Camera.ScreenPointToRay (Input.mousePosition), out RayHit, Mathf.Infinity, ~_Layernew))
			{
				mObCurSelectedObj = RayHit.collider.gameObject;

				if(mObCurSelectedObj != mObLastSelectedObject)
				{
					mObLastSelectedObject = mObCurSelectedObj;
				}

				if(mObCurSelectedObj.CompareTag("TP"))
				{
					if(GameManager._gameManagerInstance._Istouch)
					{

						// The left half of the screen steers left and the right half steers right;
						// inverted swaps the halves.
						if(!mbInverted)
						{
							if(Input.mousePosition.x < Screen.width/2)
							{
								mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue,-1, mfLeftRamp);
							}
							else
							{
								mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue,1, mfRightRamp);
							}
						}
						else
						{
							if(Input.mousePosition.x >Screen.width/2)
							{
								mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue,-1, mfLeftRamp);
							}
							else
							{
								mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue,1, mfRightRamp);
							}
						}
					}
				}
				else if(mObCurSelectedObj.CompareTag("BtnBoost") && !DataHadler.GameOver)
				{
					// Shows the pressed texture and, as with Space, starts ApplyBreak on every
					// frame the button is held.
					mObCurSelectedObj.renderer.material.mainTexture = _PressedTexture;
					if(CarController._ScrCarController != null)
					{
						StartCoroutine(CarController._ScrCarController.ApplyBreak());
					}

				}
			}
		}
		else
		{
			// With no button held the ramps restart from zero and the value eases toward 0.3 at 2
			// per second; this runs after the tilt block, so tilt ramps also start again from zero
			// each frame.
			mfLeftRamp = 0;
			mfRightRamp = 0;
			mfTouchValue = Mathf.MoveTowards(mfTouchValue, 0.3f, 2 * Time.deltaTime);
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(GamePlayScreenManager.instance!=null)
			{
				// On release both brake button textures are restored and braking and boost end,
				// whatever the press landed on.
				GamePlayScreenManager.instance._LeftBreak.gameObject.renderer.material.mainTexture = _NormalTexture;
				GamePlayScreenManager.instance._RightBreak.gameObject.renderer.material.mainTexture = _NormalTexture;
			}
			if(CarController._ScrCarController != null)
			{
				CarController._ScrCarController.EndBreak();
				BoostHandler.Instance.EndBoost();
			}
		}
	}

	public static float GetInput
	{
		get
		{
			return mfTouchValue;
		}
	}
	public static int Direction
	{
		get
		{
			return miDir;
		}
		set
		{
			miDir = value;
		}
	}

	public static bool TouchEnable
	{
		set
		{
			mbTouchEnable = value;
		}

		get
		{
			return mbTouchEnable;
		}
	}
}
