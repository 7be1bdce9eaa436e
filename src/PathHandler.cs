/*
 * Builds an endless track from pools of segments and recycles segments ahead of the car. Awake
 * picks the environment's prefab set and instantiates it. A coroutine then lays out five easy,
 * five medium and five hard segments end to end, 40.96 units apart along x, and parks the
 * remaining hard segments at x = -500. After layout, Update moves a hard segment to the far end
 * each time the car gets within four segment lengths of the end, and resets that segment's
 * obstacles. ResetPath rebuilds the layout for a new run, and ActivatePowerUp switches power-ups
 * on every registered segment.
 */
using System.Collections;
using UnityEngine;

public class PathHandler : MonoBehaviour
{
	public static PathHandler _ScrPathHandlerInstance;

	public Transform _Car;
	public Transform _BackGround;

	public Transform[] _EasyPathParts;
	public Transform[] _MediumPathParts;
	public Transform[] _HardPathParts;

	Transform[] mEasyPathParts = new Transform[5];
	Transform[] mMediumPathParts = new Transform[5];
	/// <summary>
	/// Obstacle handlers of the 20 hard segments, at the same index as _HardPathParts.
	/// </summary>
	public Obstacles_Handler[] _ScrObsHandler = new Obstacles_Handler[20];

	RandomNumberGenerator mRandomNumberGenerator = new RandomNumberGenerator();

	public GameObject[] CityPath;
	public GameObject[] ForestPath;
	public GameObject[] DesertPath;
	public GameObject[] HilliPath;

	private GameObject[] mPathPrefab;

	/// <summary>
	/// Count of segments placed so far; the segment in slot n sits at x = PathLength * n.
	/// </summary>
	private int miCount;
	private int miIndex;
	/// <summary>
	/// The five most recently placed hard segment indices; they start as 0 to 4 because those hard
	/// segments are laid out first.
	/// </summary>
	private int miFirstUsedIndex;
	private int miSecondUsedIndex = 1;
	private int miThirdUsedIndex = 2;
	private int miForthUsedIndex = 3;
	private int miFifthUsedIndex = 4;

	private float mfPathLength = 40.96f;

	private bool mbChangePathposition;

	private Environment meSelectedEnvironment = Environment.None;
	private int paternCount = 5;

	/// <summary>
	/// Collider child of every laid-out segment, for ActivatePowerUp; after layout it holds 30
	/// entries.
	/// </summary>
	public System.Collections.Generic.List<Transform> mCollider = new System.Collections.Generic.List<Transform>();

	void Awake()
	{
		SelectPath();
		_ScrPathHandlerInstance = this;
		CreatePath();
		OnLoad();
	}

	public void SelectPath()
	{
		// _PathIndex values 0, 1 and 2 override the stored environment and any other value keeps
		// it; if nothing matches below, mPathPrefab stays unset.
		meSelectedEnvironment = DataHadler.Environment;
		switch (DataHadler._PathIndex)
		{
			case 0: meSelectedEnvironment =  Environment.City; break;
			case 1: meSelectedEnvironment =  Environment.Hilli; break;
			case 2: meSelectedEnvironment =  Environment.Forest; break;
		}

		switch (meSelectedEnvironment)
		{
			case Environment.City: mPathPrefab = CityPath; break;
			case Environment.Forest: mPathPrefab = ForestPath; break;
			case Environment.Desert: mPathPrefab = DesertPath; break;
			case Environment.Hilli: mPathPrefab = HilliPath; break;
		}
	}

	public void OnLoad()
	{
		StartCoroutine(CreateRandomPath());
	}

	// Update is called once per frame
	void Update ()
	{
		ChangePathPartPosition();
	}

	void ChangePathPartPosition()
	{
		if(mbChangePathposition)
		{
			// After layout miCount is 15, so once the car passes x = 40.96 * 11 = 450.56 a hard
			// segment moves to 40.96 * 15 = 614.4 and the threshold rises to 491.52; at most one
			// segment moves per frame.
			if (_Car.position.x > (PathLength * (miCount-4)))
			{
				miIndex = GiveMeARandomNumber();

				// Shifts the window, so the new segment joins the five that GiveMeARandomNumber
				// must skip.
				miFirstUsedIndex  = miSecondUsedIndex;
				miSecondUsedIndex = miThirdUsedIndex;
				miThirdUsedIndex = miForthUsedIndex;
				miForthUsedIndex = miFifthUsedIndex;
				miFifthUsedIndex = miIndex;

				_HardPathParts[miIndex].position = new Vector3(PathLength * miCount,0,0);

				_ScrObsHandler[miIndex].Reset_Obstacles();

				miCount++;
			}
		}
	}

	int GiveMeARandomNumber()
	{
		// With five distinct used indices among 0 to 19, fifteen remain, which matches
		// Random.Range(0, 15) and its exclusive upper bound.
		System.Collections.Generic.List<int> unusedIndices = new System.Collections.Generic.List<int>();
		for (int iLoopIndex = 0; iLoopIndex < 20; iLoopIndex++)
		{
			if(!(iLoopIndex  ==  miFirstUsedIndex||
			   iLoopIndex  ==  miSecondUsedIndex ||
			   iLoopIndex  ==  miThirdUsedIndex  ||
			   iLoopIndex  ==  miForthUsedIndex ||
			   iLoopIndex  ==  miFifthUsedIndex)) 
			{
				unusedIndices.Add(iLoopIndex);
			}
		}

		return unusedIndices[Random.Range(0,15)];

	}

	IEnumerator CreateRandomPath()
	{
		miCount = 0;
		mbChangePathposition = false;

		// Five distinct indices from 0 to 14, used for both the easy and the medium pool, so the
		// same positions are picked from each.
		int[] RandomIndex =  mRandomNumberGenerator.NumberGenerator(0,15,paternCount);
		bool removeObject = true;

		yield return null;
		for (int iLoopIndex = 0; iLoopIndex < paternCount; iLoopIndex++)
		{
			Transform environment = _EasyPathParts[RandomIndex[iLoopIndex]].FindChild("EnvironMent");
			StartCoroutine(ActivateObjects(environment,0));
			mCollider.Add(environment.FindChild("Collider"));
			_EasyPathParts[RandomIndex[iLoopIndex]].position = new Vector3(PathLength * miCount,0,0);
			mEasyPathParts[iLoopIndex] = _EasyPathParts[RandomIndex[iLoopIndex]];
			miCount++;
		}

		for (int iLoopIndex = 0; iLoopIndex < paternCount; iLoopIndex++)
		{
			Transform environment = _MediumPathParts[RandomIndex[iLoopIndex]].FindChild("EnvironMent");
			StartCoroutine(ActivateObjects(environment,0));
			mCollider.Add(environment.FindChild("Collider"));
			_MediumPathParts[RandomIndex[iLoopIndex]].position = new Vector3(PathLength * miCount,0,0);
			mMediumPathParts[iLoopIndex] = _MediumPathParts[RandomIndex[iLoopIndex]];
			miCount++;
		}
		// Hard segments go in index order: 0 to 4 follow the medium ones and the rest wait off
		// track until recycled, with a frame yielded after each.
		for (int iLoopIndex = 0; iLoopIndex < 20; iLoopIndex++)
		{
			Transform environment = _HardPathParts[iLoopIndex].FindChild("EnvironMent");
			if(iLoopIndex<5)
			{
				_HardPathParts[iLoopIndex].position = new Vector3(PathLength * miCount,0,0);
				miCount++;
			}
			else
			{
				_HardPathParts[iLoopIndex].position = new Vector3(-500,0,0);
			}

			Transform collider = environment.FindChild("Collider");
			mCollider.Add(collider);
			_ScrObsHandler[iLoopIndex] = collider.GetComponent<Obstacles_Handler>();
			yield return null;
		}

		// Destroys the easy and medium segments that were not chosen, among the first fifteen of
		// each pool, and clears their slots.
		for (int iLoopIndex = 0; iLoopIndex < 15; iLoopIndex++)
		{
			removeObject = true;
			for (int jLoopIndex = 0; jLoopIndex < paternCount; jLoopIndex++)
			{
				if(iLoopIndex == RandomIndex[jLoopIndex])
				{
					removeObject = false;
				}
			}

			if(removeObject)
			{
				Destroy(_EasyPathParts[iLoopIndex].gameObject);
				_EasyPathParts[iLoopIndex] = null;

				Destroy(_MediumPathParts[iLoopIndex].gameObject);
				_MediumPathParts[iLoopIndex] = null;
			}
		}
		// Recycling in Update begins only now, once the whole layout is in place.
		mbChangePathposition = true;
	}

	///All getter and setter
	public float PathLength
	{
		get 
		{
			return mfPathLength;
		}

		set
		{
			mfPathLength = value;
		}

	}

	public int Index
	{
		set
		{
			miIndex = value;
		}
	}
	///All getter and setter


	IEnumerator ActivateObjects(Transform ParentObject, int ptime)
	{
		yield return new WaitForSeconds(ptime);
	}

	/// <summary>
	/// Instantiates the first four prefabs of the chosen set; the children of prefab 1 fill the
	/// easy pool, those of 2 the medium pool and those of 3 the hard pool, while prefab 0 is only
	/// instantiated.
	/// </summary>
	void CreatePath()
	{
		for (int i = 0; i < 4; i++)
		{
			GameObject tileMap = Instantiate(mPathPrefab[i]) as GameObject;
			if(i==1)
			{
				for (int j = 0; j < tileMap.transform.childCount; j++)
				{
					_EasyPathParts[j] = tileMap.transform.GetChild(j);
				}
			}
			else if(i==2)
			{
				for (int j = 0; j < tileMap.transform.childCount; j++)
				{
					_MediumPathParts[j] = tileMap.transform.GetChild(j);
				}
			}
			else if(i==3)
			{
				for (int j = 0; j < tileMap.transform.childCount; j++)
				{
					 _HardPathParts[j] = tileMap.transform.GetChild(j);
				}
			}
		}
	}

	/// <summary>
	/// Counters and the used-index window return to their starting values, and the five kept easy
	/// and medium segments are laid out again in a fresh order, followed by hard segments 0 to 4.
	/// Every segment's obstacles are reset, and recycling is paused until the rebuild ends.
	/// </summary>
	public void ResetPath()
	{
		miCount = 0;
		miIndex = 0;

		miFirstUsedIndex = 0;
		miSecondUsedIndex = 1;
		miThirdUsedIndex = 2;
		miForthUsedIndex = 3;
		miFifthUsedIndex = 4;

		mbChangePathposition = false;

		// Five distinct values from 0 to 4 form a new order for the kept segments, and the same
		// order is used for easy and medium.
		int[] RandomIndex =  mRandomNumberGenerator.NumberGenerator(0,paternCount,paternCount);


		for (int i = 0; i < paternCount; i++)
		{
			if(mEasyPathParts[RandomIndex[i]]!=null)
			{
				mEasyPathParts[RandomIndex[i]].position = new Vector3(PathLength * miCount,0,0);
			}
			else
			{
				Debug.Log(mEasyPathParts[RandomIndex[i]]+ "   "+ i+"   "+RandomIndex[i]);
			}

			if(mEasyPathParts[RandomIndex[i]].FindChild("EnvironMent")!=null)
			{
				Transform environment = mEasyPathParts[RandomIndex[i]].FindChild("EnvironMent");
				Transform collider = environment.FindChild("Collider");
				collider.GetComponent<Obstacles_Handler>().Reset_Obstacles();
			}

			miCount++;
		}

		for (int i = 0; i < paternCount; i++)
		{
			mMediumPathParts[RandomIndex[i]].position = new Vector3(PathLength * miCount,0,0);

			if(mMediumPathParts[RandomIndex[i]].FindChild("EnvironMent")!=null)
			{
				Transform environment = mMediumPathParts[RandomIndex[i]].FindChild("EnvironMent");
				Transform collider = environment.FindChild("Collider");
				collider.GetComponent<Obstacles_Handler>().Reset_Obstacles();
			}

			miCount++;
		}
		for (int i = 0; i < 20; i++)
		{
			if(i<5)
			{
				_HardPathParts[i].position = new Vector3(PathLength * miCount,0,0);
				miCount++;
			
			}
			else
			{
				_HardPathParts[i].position = new Vector3(-500,0,0);
			}
			
			_ScrObsHandler[i].Reset_Obstacles();
		}
		mbChangePathposition = true;
	}

	/// <summary>
	/// True moves every power-up to layer 12 and false moves it to layer 17, across all registered
	/// segments.
	/// </summary>
	public void ActivatePowerUp(bool isTrue)
	{
		if(isTrue)
		{
			for (int i = 0; i < mCollider.Count; i++)
			{
				mCollider[i].GetComponent<Obstacles_Handler>().EablePowerUp();
			}
		}
		else
		{
			for (int i = 0; i < mCollider.Count; i++)
			{
				mCollider[i].GetComponent<Obstacles_Handler>().DesablePowerUp();
			}
		}
	}
}
