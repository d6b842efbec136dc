/*
 * Chooses and spawns the path prefab used each time play restarts from a start point. Init must
 * run first, since it loads both ratings from PlayerPrefs. CreatePath asks ThinkAboutPosition for
 * a goal or miss outcome, which depends on a call counter, the rating gap and the score from a
 * nearby MatchControl. SelectPostiton then maps the outcome and start point to an inspector
 * prefab. CreatePath instantiates that prefab at the origin, turned 180 degrees or not by start
 * point and isRotated.
 */
using System.Collections.Generic;
using UnityEngine;

public class Angela : MonoBehaviour 
{
    [SerializeField]
    private Transform dataObj;

	/// <summary>
	/// ThinkAboutPosition returns only garantedMiss or garantedGoal, the two outcomes
	/// SelectPostiton has branches for.
	/// </summary>
	public enum PathTypes
	{
		garantedMiss,
		garantedGoal,
		variativeGoal,
	}

	/// <summary>
	/// Miss prefabs per start point, set in the inspector: center serves middle, EnemyOut serves
	/// outLeft and UserGoal serves userGoal; the enemy lists below serve enemyGk and enemyMiddle.
	/// </summary>
	public List<GameObject> garantedMiss_center;
	public List<GameObject> garantedMissEnemyOut;
	public List<GameObject> garantedMissUserGoal;

	public List<GameObject> enemy_garantedMiss_enemygk;
	public List<GameObject> enemy_GarantedMiss_center;

	public List<GameObject> garantedGoalCenter;
	public List<GameObject> garantedLoose;

	public List<GameObject>  enemy_garantedGoal_Center;
	public List<GameObject>  enemy_garantedGoal_gk;
	public List<GameObject>  garantedGoal_gk;

	/// <summary>
	/// When assigned, SelectPostiton returns this prefab for every outcome and start point.
	/// </summary>
	public GameObject 		 testPos;

	//used
	private List<int> garantedMiss = new List<int>();
	private List<int> variativeWins = new List<int>();

	/// <summary>
	/// Set through IsRotated; it swaps which start points CreatePath turns by 180 degrees.
	/// </summary>
	private bool 			isRotated;

	/// <summary>
	/// Read once in Init from PlayerPrefs; a missing key gives 0.
	/// </summary>
	private int baseRating;
	private int enemyRating;
	/// <summary>
	/// Counts ThinkAboutPosition calls; because it is serialized, its start value can come from the
	/// inspector.
	/// </summary>
	[SerializeField]
	private int iteration;

	private GameObject createdPath;

	public void Init ()
	{ 
		Debug.Log ("Hello, I am Angela!");

		UsersTeam  team = dataObj.GetComponentInChildren<UsersTeam> ();
		Team userTeam = team.GetTeam (); 
		//base rating from user team
		baseRating = PlayerPrefs.GetInt ("selectedRating");
		Debug.Log ("Angela: Base rating / " + baseRating);

		UsersEnemyTeams eTeams = dataObj.GetComponentInChildren<UsersEnemyTeams> ();
		EnemyTeam currentEnemyTeam = eTeams.currentEnemyTeam;
		//rating of enemy team
		enemyRating = PlayerPrefs.GetInt ("selectedEnemyRating");
		Debug.Log ("Angela: Enemy rating / " + enemyRating);

		garantedMiss.Add (0);
		garantedMiss.Add (2);
		garantedMiss.Add (3);

		variativeWins.Add (1);

	}

	/// <summary>
	/// Dispatches on the outcome to the miss or goal picker; any other outcome logs and leaves the
	/// result null.
	/// </summary>
	public GameObject SelectPostiton (PathTypes selectedType, MatchControl.fieldStartPoints startPoint)
	{
		GameObject selectedPos = null;

		//test
		if (testPos != null)
		{
			return testPos;
		}

		switch (selectedType)
		{
		case PathTypes.garantedMiss : selectedPos = SelectGarantedMiss(startPoint); 
			break;
		case PathTypes.garantedGoal : selectedPos = SelectGarantedGoal(startPoint); 
			break;
		default: Debug.Log ("No code for " + selectedType);
			break;
		}

		Debug.Log ("Angela: Selecting position / " + selectedPos.transform.name);

		return selectedPos;

	}

	/// <summary>
	/// Maps the start point to its miss list and draws a random index; a start point without a
	/// branch logs an error and yields null.
	/// </summary>
	private GameObject SelectGarantedMiss (MatchControl.fieldStartPoints startPoint)
	{
		Debug.Log ("Sp + " + startPoint);
		if (startPoint == MatchControl.fieldStartPoints.middle)
		{
			return garantedMiss_center [Random.Range (0, garantedMiss_center.Count - 1)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.enemyGk)
		{
			
			return enemy_garantedMiss_enemygk [Random.Range (0, enemy_garantedMiss_enemygk.Count- 1)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.enemyMiddle)
		{
			return enemy_GarantedMiss_center [Random.Range (0, enemy_GarantedMiss_center.Count - 1)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.outLeft)
		{
			return garantedMissEnemyOut [Random.Range (0, garantedMissEnemyOut.Count - 1)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.userGoal)
		{
			return garantedMissUserGoal [Random.Range (0, garantedMissUserGoal.Count - 1)];
		}
		Debug.LogError ("No code for " + startPoint.ToString ());
		return null;
	}

	/// <summary>
	/// Goal counterpart of the miss picker; outLeft has no branch here and yields null after the
	/// error log.
	/// </summary>
	private GameObject SelectGarantedGoal (MatchControl.fieldStartPoints startPoint)
	{

		if (startPoint  == MatchControl.fieldStartPoints.middle)
		{
			// Integer Random.Range excludes its upper bound, so with 4 prefabs the index is 0 to
			// 3.
			return garantedGoalCenter [Random.Range (0, garantedGoalCenter.Count)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.enemyMiddle)
		{
			return enemy_garantedGoal_Center [Random.Range (0, enemy_garantedGoal_Center.Count)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.userGoal)
		{
			return garantedGoal_gk [Random.Range (0, garantedGoal_gk.Count- 1)];
		}
		else if (startPoint == MatchControl.fieldStartPoints.enemyGk)
		{
			return enemy_garantedGoal_gk [Random.Range (0, enemy_garantedGoal_gk.Count - 1)];
		}
		Debug.LogError ("No code for " + startPoint.ToString ());
		return null;
	}

	public Transform CreatePath(MatchControl.fieldStartPoints startPoint)
	{
		Debug.Log ("Angela: Time to recreate path in " + startPoint); 
		Debug.Log ("Angela: I need to think about position ... "); 
		PathTypes selectedType = ThinkAboutPosition (startPoint);
		Debug.Log ("Angela: My choise is " + selectedType);
		GameObject selectedPos = SelectPostiton (selectedType, startPoint);
		Quaternion rotation;

		// When unrotated, enemyMiddle and enemyGk get a 180-degree yaw and all other start points
		// get none; with isRotated set, the two groups swap.
		if (!isRotated)
		{
				
			if (startPoint == MatchControl.fieldStartPoints.enemyMiddle)
			{
				rotation = Quaternion.Euler (0, 180f, 0);
			}
			else if (startPoint == MatchControl.fieldStartPoints.enemyGk)
			{
				rotation = Quaternion.Euler (0, 180f, 0);
			}
			else
			{
				rotation = Quaternion.identity;
			}
		}
		else
		{

			if (startPoint == MatchControl.fieldStartPoints.enemyMiddle)
			{
				rotation = Quaternion.identity;
			}
			else if (startPoint == MatchControl.fieldStartPoints.enemyGk)
			{
				rotation = Quaternion.identity;
			}
			else
			{
				rotation = rotation = Quaternion.Euler (0, 180f, 0);
			}
		}

		createdPath = Instantiate (selectedPos, Vector3.zero,rotation) as GameObject;


		return createdPath.transform;
	}

	/// <summary>
	/// Decides goal or miss. MatchControl is looked up among the children of this object's parent.
	/// With the counter starting at 0, calls one and two are coin flips; later calls follow the
	/// rating and score rules below.
	/// </summary>
	private PathTypes ThinkAboutPosition (MatchControl.fieldStartPoints startPoint)
	{
		MatchControl curMatch = transform.parent.GetComponentInChildren<MatchControl> ();
		int curScore = curMatch.GetScore ();
		int curEnemyScore = curMatch.GetEnemyScore ();

		UsersTeam  team = dataObj.GetComponentInChildren<UsersTeam> ();
		int curRating = team.GetRating ();
		iteration++;


		if (iteration < 3)
		{
			Debug.Log (" 0 ");
			// Gives values 0 to 99, so under 50 is an even split.
			int rnd = UnityEngine.Random.RandomRange (0, 100);
			if (rnd < 50)
			{
				return PathTypes.garantedGoal;

			}
			else
			{
				return PathTypes.garantedMiss;
			}

		}

		if (iteration >= 3)
		{
				
			// Passes when the user rates at least as high as the enemy or exactly one lower: 3 vs
			// 4 passes, 3 vs 5 does not.
			if (baseRating >= enemyRating || baseRating + 1 == enemyRating)
			{
				//in your league

				if ((curScore - curEnemyScore) < 2)
				{
					// When the user leads by less than 2 (a draw or trailing too), enemyGk and
					// enemyMiddle starts give a miss and other starts a goal; a 2-0 lead goes to
					// the coin flip instead.
					if (startPoint == MatchControl.fieldStartPoints.enemyGk || startPoint == MatchControl.fieldStartPoints.enemyMiddle)
					{
						Debug.Log ("  11 ");
						return PathTypes.garantedMiss;
					}
					else
					{
						Debug.Log ("  12 ");
						return PathTypes.garantedGoal;
					}

				}
				//score difference to less
				else
				{
					//ok
					Debug.Log (" 2 ");
					int rnd = UnityEngine.Random.RandomRange (0, 100);
					if (rnd < 50)
					{
						return PathTypes.garantedGoal;

					}
					else
					{
						return PathTypes.garantedMiss;
					}
				}
			
			}
			else
			{
				//you play with worse team
				if (curEnemyScore <= curScore)
				{
					// With the enemy rated at least two above and the user level or ahead,
					// enemy-side starts give a goal and the rest a miss; trailing gives a coin
					// flip instead.
					if (startPoint == MatchControl.fieldStartPoints.enemyGk || startPoint == MatchControl.fieldStartPoints.enemyMiddle)
					{
						Debug.Log ("  41 ");
						return PathTypes.garantedGoal;
					}
					else
					{
						Debug.Log ("  42 ");
						return PathTypes.garantedMiss;
					}
				}
				else
				{
					Debug.Log (" 5 ");
					int rnd = UnityEngine.Random.RandomRange (0, 100);
					if (rnd < 50)
					{
						return PathTypes.garantedGoal;

					}
					else
					{
						return PathTypes.garantedMiss;
					}
				}


			}
		}
		Debug.LogError ("unexpected");
		if (startPoint == MatchControl.fieldStartPoints.enemyGk || startPoint == MatchControl.fieldStartPoints.enemyMiddle)
		{
			
			return PathTypes.garantedGoal;
		}
		return PathTypes.garantedMiss;
	
	}

	public void IsRotated (bool isRotated)
	{
		this.isRotated = isRotated;
	}


}
