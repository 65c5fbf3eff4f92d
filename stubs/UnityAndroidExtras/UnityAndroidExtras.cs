// Stands in for the UnityAndroidExtras plugin: a toast is printed.
using UnityEngine;

public class UnityAndroidExtras
{
	static UnityAndroidExtras _instance;

	public static UnityAndroidExtras instance
	{
		get
		{
			if (_instance == null)
				_instance = new UnityAndroidExtras();
			return _instance;
		}
	}

	public void makeToast(string text, int duration)
	{
		Debug.Log("Toast: " + text);
	}
}
