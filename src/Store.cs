using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The power-ups bought in the store. Each STORE item keeps its number of uses left in
/// PlayerPrefs under its product name (GameManager.StoreProducts).
/// </summary>
public class Store : MonoBehaviour
{
	public static Store SharedInstance;

	// The owned batting and bowling power-ups offered as buttons in the match.
	public List<STORE> StoreBattingUnLockList = new List<STORE>();
	public List<STORE> StoreBowlingUnLockList = new List<STORE>();

	void Awake()
	{
		if (SharedInstance == null)
			SharedInstance = this;
		UpdateLists();
	}

	static string key(STORE item)
	{
		return GameManager.SharedInstance.StoreProducts[(int)item];
	}

	public bool isUnLock(STORE item)
	{
		return PlayerPrefs.GetInt(key(item)) > 0;
	}

	/// <summary>
	/// Adds one use.
	/// </summary>
	public void UnLock(STORE item)
	{
		PlayerPrefs.SetInt(key(item), PlayerPrefs.GetInt(key(item)) + 1);
		UpdateLists();
	}

	/// <summary>
	/// Uses one up.
	/// </summary>
	public void Lock(STORE item)
	{
		if (isUnLock(item))
			PlayerPrefs.SetInt(key(item), PlayerPrefs.GetInt(key(item)) - 1);
	}

	public void UpdateLists()
	{
		StoreBattingUnLockList.Clear();
		StoreBowlingUnLockList.Clear();
		foreach (STORE item in new STORE[] { STORE.SPRING_BAT, STORE.VAMPIRE_BATSMAN, STORE.BAT_MAD_UMPIRE })
		{
			if (isUnLock(item))
				StoreBattingUnLockList.Add(item);
		}
		foreach (STORE item in new STORE[] { STORE.SPEED_BALL, STORE.FIRE_BALL, STORE.BALL_MAD_UMPIRE })
		{
			if (isUnLock(item))
				StoreBowlingUnLockList.Add(item);
		}
	}
}
