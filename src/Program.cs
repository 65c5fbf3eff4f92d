using System;
using UnityEngine;

/// <summary>
/// The start: registers the scenes with the engine stand-in, loads the first one and hands the
/// typed commands on stdin to the stand-in's loop. Options: `--ads NONE|ADMOB|VMAX|ADMOFI` (the
/// ad provider build setting, default VMAX), `--carrier` (a carrier build) and a first argument
/// `VmaxSample` for the VMAX SDK's sample screen.
/// </summary>
public static partial class Program
{
	public static bool CarrierBuild;

	public static void Main(string[] args)
	{
		string first = "MainMenu";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--ads" && i + 1 < args.Length)
				GameManager.m_CurrentAdtype = (GameManager.AdType)Enum.Parse(typeof(GameManager.AdType), args[++i]);
			else if (args[i] == "--carrier")
				CarrierBuild = true;
			else if (args[i] == "VmaxSample")
				first = "VmaxSample";
		}
		RegisterScenes();
		Engine.LoadScene(first);
		Engine.Run(Console.In);
	}

	public static void RegisterScenes()
	{
		Engine.RegisterScene("MainMenu", BuildMainMenu);
		Engine.RegisterScene("InGame", BuildInGame);
		Engine.RegisterScene("VmaxSample", BuildVmaxSample);
	}

	/// <summary>
	/// The menu scene: the camera and the GameManager object, which carries the sound, store
	/// and achievement components and is kept across loads.
	/// </summary>
	static void BuildMainMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject manager = new GameObject("GameManager");
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.m_CarrierBuild = CarrierBuild;
		gameManager.buttonList = new ToggleAction[6];
		for (int i = 0; i < gameManager.buttonList.Length; i++)
		{
			// The spin-to-win rows: the hit area of each row's checkbox and its ball count.
			gameManager.buttonList[i] = new ToggleAction();
			gameManager.buttonList[i].position = new Rect(155, 52 * i + 206, 34, 34);
			gameManager.buttonList[i].currentValue = "" + gameManager.ballCount[i];
		}
		manager.AddComponent<MySound>();
		manager.AddComponent<Store>();
		manager.AddComponent<Achievement>();
	}

	/// <summary>
	/// The SDK's sample screen is laid out for a tall phone, down to y 1020.
	/// </summary>
	static void BuildVmaxSample()
	{
		Screen.height = 1024;
		new GameObject("VmaxSample").AddComponent<AndroidVMAXUnitySampleApp>();
	}
}
