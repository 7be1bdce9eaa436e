using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the truck (this object) right. The engine stops nothing, so each frame a ray cast down
/// from 2 units above the centre finds the top of the ground (_GroundLayer) and the truck is kept
/// on it; in the air gravity acts and InputHandler.GetInput turns it. Upright is rotation identity.
/// </summary>
public class CarController : MonoBehaviour
{
	public static CarController _ScrCarController = null;
	public Transform mTruck;
	public LayerMask _GroundLayer = 1 << 9;
	public float _HalfHeight = 0.5f;
	public float _Clearance = 0.25f;
	public float _MaxSpeed = 15f;
	public float _Acceleration = 6f;
	public float _BrakeDeceleration = 20f;
	public float _TurnSpeed = 300f;
	public float _BoostAcceleration = 40f;
	public float _FuelPerUnit = 1f / 300f;
	public float _FallLimit = -20f;

	private Rigidbody mRigidbody;
	private Vector3 mStartPosition;
	private Vector3 mChkPoint;
	private Vector3 mPausedVelocity;
	private int miSegment;
	private float mfLastX;
	private float mfGroundY;
	private float mfClimbSpeed;
	private float mfFuelPerUnit;
	private bool mbGrounded;
	private bool mbBrake;
	private bool mbPaused;

	/// <summary>
	/// Each new truck replaces the previous one here and in the scene's InputHandler.
	/// </summary>
	private void Awake()
	{
		_ScrCarController = this;
		mTruck = transform;
		mRigidbody = rigidbody;
		mStartPosition = mTruck.position;
		mChkPoint = mStartPosition;
		mfLastX = mStartPosition.x;
		GameManager manager = GameManager._gameManagerInstance;
		if (manager != null && manager._inputhandler != null)
		{
			manager._inputhandler.carinstance = this;
		}
	}

	/// <summary>
	/// A full tank lasts 300 units of x at _FuelCapacity level 0, and 300 * (level + 1) above.
	/// </summary>
	private void Start()
	{
		GameManager manager = GameManager._gameManagerInstance;
		int level = manager == null ? 0 : manager._Carmanager._Cars[manager.selectedcar]._FuelCapacity;
		mfFuelPerUnit = _FuelPerUnit / (1 + level);
	}

	private void Update()
	{
		float deltaTime = Time.deltaTime;
		// Paused, stopped or frozen by a roof hit, the truck is kinematic.
		if (mRigidbody.isKinematic || deltaTime <= 0f)
		{
			return;
		}
		Vector3 position = mTruck.position;
		Vector3 velocity = mRigidbody.velocity;
		if (position.x > mfLastX)
		{
			DataHadler.RemainingFuel = Mathf.Max(0f, DataHadler.RemainingFuel - (position.x - mfLastX) * mfFuelPerUnit);
		}
		mfLastX = position.x;
		// An empty tank or a fall out of the world ends the run as a crash does.
		if (!DataHadler.GameOver && (DataHadler.RemainingFuel <= 0f || position.y < _FallLimit))
		{
			DataHadler.TruckHealth = 0f;
		}
		RaycastHit hit;
		bool wasGrounded = mbGrounded;
		// Ground whose top lies from _Clearance below the bottom up to 2.5 above it carries the truck
		// (it climbs steps); a ray starting inside ground (distance 0) meets a wall. In the air it
		// lands only while falling and within 90 degrees of upright: further over it sinks until its
		// roof trigger meets the ground.
		mbGrounded = Physics.Raycast(position + Vector3.up * 2f, -Vector3.up, out hit, 2f + _HalfHeight + _Clearance, _GroundLayer)
			&& hit.distance > 0f && mTruck.up.y > 0f && (wasGrounded || velocity.y <= 0f);
		if (mbGrounded)
		{
			// The ground's rise per second, smoothed so a run of steps adds up: the truck leaves the
			// ground with it as upward speed.
			mfClimbSpeed = wasGrounded ? Mathf.Lerp(mfClimbSpeed, (hit.point.y - mfGroundY) / deltaTime, 2f * deltaTime) : 0f;
			mfGroundY = hit.point.y;
			mTruck.position = new Vector3(position.x, mfGroundY + _HalfHeight, position.z);
			mTruck.rotation = Quaternion.identity;
			mRigidbody.angularVelocity = Vector3.zero;
			float target = mbBrake || DataHadler.TruckHealth <= 0f ? 0f : _MaxSpeed;
			if (BoostHandler.Instance != null && BoostHandler.Instance.IsBoosting)
			{
				target = Mathf.Max(target, velocity.x);
			}
			velocity.x = Mathf.MoveTowards(velocity.x, target, (mbBrake ? _BrakeDeceleration : _Acceleration) * deltaTime);
			velocity.y = 0f;
			// The checkpoint is where the truck first stands in each new path segment.
			int segment = PathHandler._ScrPathHandlerInstance == null ? 0 : (int)(position.x / PathHandler._ScrPathHandlerInstance.PathLength);
			if (segment > miSegment)
			{
				miSegment = segment;
				mChkPoint = mTruck.position;
			}
		}
		else
		{
			if (wasGrounded)
			{
				velocity.y = Mathf.Min(mfClimbSpeed, Mathf.Abs(velocity.x));
			}
			// GetInput rests at 0.3 with nothing pressed, so values under 0.35 either way do not turn.
			// Positive input turns clockwise.
			float input = InputHandler.GetInput;
			if (Mathf.Abs(input) >= 0.35f)
			{
				mTruck.Rotate(new Vector3(0f, 0f, -input * _TurnSpeed * deltaTime));
			}
		}
		mRigidbody.velocity = velocity;
	}

	/// <summary>
	/// Puts the truck at position, upright, still and free to drive, with its checkpoint there.
	/// </summary>
	private void Place(Vector3 position)
	{
		mTruck.position = position;
		mTruck.rotation = Quaternion.identity;
		mRigidbody.velocity = Vector3.zero;
		mRigidbody.angularVelocity = Vector3.zero;
		mRigidbody.isKinematic = false;
		mbPaused = false;
		mbGrounded = false;
		mChkPoint = position;
		mfLastX = position.x;
	}

	/// <summary>
	/// Shows or hides the truck's renderers; GameManager's _GameOverCar, where set, takes the other
	/// state at the truck's position.
	/// </summary>
	private void Show(bool show)
	{
		foreach (Renderer part in gameObject.GetComponentsInChildren<Renderer>(true))
		{
			part.enabled = show;
		}
		GameObject gameOverCar = GameManager._gameManagerInstance == null ? null : GameManager._gameManagerInstance._GameOverCar;
		if (gameOverCar != null)
		{
			gameOverCar.transform.position = mTruck.position;
			gameOverCar.SetActive(!show);
		}
	}

	/// <summary>
	/// Callers start this every frame the brake is held: it only sets the brake, kept until EndBreak.
	/// </summary>
	public IEnumerator ApplyBreak()
	{
		mbBrake = true;
		yield break;
	}

	public void EndBreak()
	{
		mbBrake = false;
	}

	public IEnumerator AcivateCar()
	{
		Show(true);
		mbPaused = false;
		mRigidbody.isKinematic = false;
		yield break;
	}

	/// <summary>
	/// Stops and hides the truck; it stays active, so its scripts and statics keep working.
	/// </summary>
	public IEnumerator DeactivateCar()
	{
		StopCar();
		Show(false);
		yield break;
	}

	public void ResetCar()
	{
		Place(mStartPosition);
		miSegment = 0;
	}

	public void StopCar()
	{
		mRigidbody.velocity = Vector3.zero;
		mRigidbody.isKinematic = true;
	}

	public void Pause()
	{
		if (!mbPaused)
		{
			mbPaused = true;
			mPausedVelocity = mRigidbody.velocity;
			StopCar();
		}
	}

	public void Resume()
	{
		if (mbPaused)
		{
			mbPaused = false;
			mRigidbody.isKinematic = false;
			mRigidbody.velocity = mPausedVelocity;
		}
	}

	/// <summary>
	/// A run whose health ran out ends once the truck is on the ground, almost still (under 1 unit/s)
	/// or fallen below _FallLimit, never in mid-flight.
	/// </summary>
	public bool ApplyGameOver()
	{
		return DataHadler.TruckHealth <= 0f && (mbGrounded || mRigidbody.velocity.magnitude < 1f || mTruck.position.y < _FallLimit);
	}

	public void ReviveCarFromLastChkPoint()
	{
		Place(mChkPoint);
		Show(true);
		DataHadler.TruckHealth = 1f;
		DataHadler.RemainingFuel = 1f;
		DataHadler.GameOver = false;
	}

	/// <summary>
	/// One push forward; while pushes keep coming the truck may pass _MaxSpeed.
	/// </summary>
	public void AddManualBoost()
	{
		if (mRigidbody.isKinematic)
		{
			return;
		}
		if (BoostHandler.Instance != null)
		{
			BoostHandler.Instance.Push();
		}
		mRigidbody.velocity += new Vector3(_BoostAcceleration * Time.deltaTime, 0f, 0f);
	}

	#region Properties
	public static CarController Inctance
	{
		get
		{
			return _ScrCarController;
		}
	}

	public bool IsGrounded
	{
		get
		{
			return mbGrounded;
		}
	}
	#endregion
}
