// Stands in for the VMAX ads SDK's rewarded-video delegate; the plugin itself plays the video.
using UnityEngine;

public class RewardVideo
{
	string name;

	public RewardVideo(string name)
	{
		this.name = name;
	}

	public void setDelegate()
	{
		Debug.Log("VMAX reward video delegate set: " + name);
	}

	public void setCallbackHandlerName(string handlerName) { }
}
