using UnityEngine;

public class CarDamageHandler : MonoBehaviour
{
	public float _HitDamage = 0.34f;
	private static CarDamageHandler mScrCarDamageHandler = null;

	private void Awake()
	{
		mScrCarDamageHandler = this;
	}

	/// <summary>
	/// An obstacle hit takes _HitDamage / (1 + the car's _DamageResistance level) of health, never
	/// below 0, and knocks the obstacle away. A knocked obstacle (no longer kinematic) hits no more,
	/// and flies well ahead so it leaves the truck's front before it can rise into the roof trigger.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		Rigidbody body = other.attachedRigidbody;
		if (DataHadler.GameOver || !other.gameObject.CompareTag("Obstacle") || (body != null && !body.isKinematic))
		{
			return;
		}
		GameManager manager = GameManager._gameManagerInstance;
		int level = manager == null ? 0 : manager._Carmanager._Cars[manager.selectedcar]._DamageResistance;
		DataHadler.TruckHealth = Mathf.Max(0f, DataHadler.TruckHealth - _HitDamage / (1 + level));
		if (body != null)
		{
			body.isKinematic = false;
			body.velocity = new Vector3(rigidbody.velocity.x + 15f, 4f, 0f);
		}
	}

	public void ResetCarHealth()
	{
		DataHadler.TruckHealth = 1f;
	}

	#region Properties
	public static CarDamageHandler Instance
	{
		get
		{
			return mScrCarDamageHandler;
		}
	}
	#endregion
}
