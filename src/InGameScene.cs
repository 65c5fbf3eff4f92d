/*
 * BuildInGame assembles the whole match scene in code through a handful of helpers. Obj makes a
 * named, placed object that can be tagged and parented, and Zone, Cam, Quad, Fielder and Batsman
 * build on it to add trigger boxes, disabled cameras with an Animation, hidden renderers and fully
 * wired script rigs. Objects that scripts load or search for later are either registered under a
 * Resources path (stadium and toss prefabs) or given the name, tag or layer those searches use.
 * Everything else is handed straight to fields of the scripts added here. The only outside input
 * is the ground list read from GameManager.SharedInstance.
 */
using System;
using UnityEngine;

/// <summary>
/// The match scene, built in code: the pitch runs along z, the ball travels toward +z from the
/// bowler's end (z = -20) to the batsman (z = 0) and the keeper (z = 3); the boundary is about 70
/// units out. Only the objects the scripts find, or that carry them, are made; clips are
/// placeholders with a name and a length.
/// </summary>
public static partial class Program
{
	/// <summary>
	/// The order of steps matters in two places. The StadiumBoundary lookup by name works only
	/// after the contact loop has made that object, and the cheer-girl tag search finds the dancers
	/// only once the loop above it has created them.
	/// </summary>
	static void BuildInGame()
	{
		GameManager manager = GameManager.SharedInstance;

		// Prefabs are active children of an inactive holder: not part of play, but their clones
		// are active.
		GameObject prefabs = Obj("Prefabs", new Vector3(0, -100, 0), null, null);
		prefabs.SetActive(false);
		foreach (string ground in manager.GROUND)
		{
			GameObject stadium = Obj(ground, Vector3.zero, prefabs.transform, "Stadium");
			// One prefab is registered per name in manager.GROUND, under Prefabs/Stadium/ plus
			// that name, so a Resources load of that path returns this object instead of a blank
			// placeholder; an empty GROUND list registers none.
			Resources.Register("Prefabs/Stadium/" + ground, stadium);
		}
		// These names serve both as clip names and as the keys under Toss/, so a lookup must match
		// them character for character, spacing included.
		string[] toss = { "Toss - Umpire", "Toss - Player_Captain", "Toss -Opponent_Captain" };
		foreach (string name in toss)
		{
			GameObject tossObject = Obj(name, Vector3.zero, prefabs.transform, null);
			// Setting clip both makes it the default clip that Play() starts and adds it as a
			// state of the same name.
			tossObject.AddComponent<Animation>().clip = Clip(name, 3f);
			Resources.Register("Toss/" + name, tossObject);
		}
		// The stumps stand in the scene; each ball's pitch view adds a fresh clone of them.
		GameObject stumps = Obj("Stumps_Batsman", new Vector3(0, 0, 1), null, "Stumps");
		stumps.AddComponent<BoxCollider>();
		// One 1-second clip is added per STUMPS_ANIMATION name, so a state is played by the text
		// of an enum value; Anim keeps the component from playing on its own.
		Animation stumpsAnimation = Anim(stumps);
		foreach (string name in Enum.GetNames(typeof(STUMPS_ANIMATION)))
			stumpsAnimation.AddClip(Clip(name, 1f));
		stumps.AddComponent<Stumps>();

		// Contact targets, found by tag by the typed contact commands.
		string[] contacts = { "Ground", "StadiumBoundary", "Wide", "Fielder_DeadZone", "WK_catchPos", "Wk_Body", "AccuracyZone",
			"WK_RightSide", "WK_LeftSide", "CreasePoint", "CreaseEnd", "BatsMan" };
		foreach (string tag in contacts)
			Obj(tag, Vector3.zero, null, tag).AddComponent<BoxCollider>().isTrigger = tag != "Ground";
		// Every contact object starts at the origin; only the boundary is moved, 70 units along
		// +z.
		GameObject.Find("StadiumBoundary").transform.position = new Vector3(0, 0, 70);
		Obj("FireBallHitPoint", new Vector3(0, 0, 2), null, null);
		// This transform is kept to hand to every fielder built below, so all of them share it.
		Transform swipePoint = Obj("SwipePoint", new Vector3(0, 0, 0), null, null).transform;
		// The two idle spots sit 0.5 either side of the centre line x = 0, with the right-hander
		// on +x.
		Obj("RH_BatsMan_idle_Pos", new Vector3(0.5f, 0, 0), null, "RH_BatsMan_idle_Pos");
		Obj("LH_BatsMan_idle_Pos", new Vector3(-0.5f, 0, 0), null, "LH_BatsMan_idle_Pos");
		for (int i = 0; i < 4; i++)
		{
			// One camera goes at each corner of the ground: i = 0 gives (-60, 15, -60), 1 gives
			// (-60, 15, 60), 2 gives (60, 15, -60) and 3 gives (60, 15, 60); all share a tag and
			// start disabled.
			GameObject camera = Obj("StadiumCamera" + i, new Vector3(i < 2 ? -60 : 60, 15, i % 2 == 0 ? -60 : 60), null, "StadiumCamera");
			camera.AddComponent<Camera>().enabled = false;
		}
		// The sides of the batsman the AI's raycast looks for (layer 11).
		Transform left = Zone("LEG_SIDE", new Vector3(-1.6f, 5, 0), new Vector3(1.7f, 10, 2), 11);
		Transform right = Zone("OFF_SIDE", new Vector3(1.6f, 5, 0), new Vector3(1.7f, 10, 2), 11);
		Zone("FRONT_SIDE", new Vector3(0, 5, 0), new Vector3(1.5f, 10, 2), 11);
		// The keeper's zones (layer 9).
		Zone("WK_FRONT_SIDE", new Vector3(0, 5, 3), new Vector3(1.5f, 10, 1), 9);
		Zone("WK_OFF_SIDE", new Vector3(1.9f, 5, 3), new Vector3(2.3f, 10, 1), 9);
		Zone("WK_LEG_SIDE", new Vector3(-1.9f, 5, 3), new Vector3(2.3f, 10, 1), 9);
		Zone("WK_LONG_OFF_SIDE", new Vector3(5.5f, 5, 3), new Vector3(5, 10, 1), 9);
		Zone("WK_LONG_LEG_SIDE", new Vector3(-5.5f, 5, 3), new Vector3(5, 10, 1), 9);

		// The ball, its cursor and the accuracy markers.
		GameObject cursor = Obj("Ball_Cursor", new Vector3(0, 0, -8), null, "Ball_Cursor");
		cursor.AddComponent<SphereCollider>().isTrigger = true;
		GameObject cursorSprite = Obj("Ball_Cursor_Sprite", new Vector3(0, 0, -8), cursor.transform, null);
		cursorSprite.AddComponent<MeshRenderer>();
		cursorSprite.AddComponent<Ball_Cursor_Animate>();
		GameObject ball = Obj("Ball", new Vector3(0, 2, -20), null, "Ball");
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<SphereCollider>();
		// The ball is kinematic from the start, so it neither falls nor takes forces until a
		// script clears the flag.
		ball.AddComponent<Rigidbody>().isKinematic = true;
		BallScript ballScript = ball.AddComponent<BallScript>();
		GameObject shadow = Obj("BallShadow", new Vector3(0, 0, -20), null, null);
		shadow.AddComponent<MeshRenderer>();
		ballScript.ballShadow = shadow.transform;
		// The accuracy ball and the markers below sit at x = 100, well off the pitch.
		ballScript.Accuracy_Ball = Obj("Accuracy_Ball", new Vector3(100, 0, -26.77f), null, null).transform;
		string[] accuracy = { "EARLY", "PERFECT", "LATE" };
		ballScript.shotAccuracyTypes = new Transform[3];
		for (int i = 0; i < 3; i++)
			ballScript.shotAccuracyTypes[i] = Obj(accuracy[i], new Vector3(100, 0, i - 1.5f), null, null).transform;
		// The pitch collider sits halfway between the bowler's end (z = -20) and the batsman (z =
		// 0); unlike the zones, its box is solid.
		GameObject pitch = Obj("PitchCollider", new Vector3(0, 0, -10), null, null);
		pitch.AddComponent<BoxCollider>();
		ballScript.PitchCollider = pitch.transform;

		// The wicket keeper.
		GameObject keeper = Obj("WicketKeeper", new Vector3(0.5f, 0, 3), null, "Wk_Body");
		keeper.AddComponent<CapsuleCollider>();
		WicketKeeper wk = keeper.AddComponent<WicketKeeper>();
		// Clip names are WK_ plus each WICKET_KEEPER_STATES name, in the order of the enum's
		// values, so index i of animationClip follows that order.
		wk.animationClip = Clips("WK_", Enum.GetNames(typeof(WICKET_KEEPER_STATES)), 1f);
		Anim(keeper, wk.animationClip);
		wk.idleAnimationSpeed = wk.stumpingAnimationSpeed = wk.catchAnimationSpeed = wk.RunAnimationSpeed = 1f;
		wk.IdlePosition = Obj("WK_IdlePosition", new Vector3(0, 0, 3), null, null).transform;
		// The idle position is turned 180 degrees about y, so a keeper placed here faces -z, back
		// up the pitch toward the bowler.
		wk.IdlePosition.eulerAngles = new Vector3(0, 180, 0);
		wk.RightSidePosition = Obj("WK_RightSidePosition", new Vector3(0.5f, 0, 3), null, null).transform;
		wk.LeftSidePosition = Obj("WK_LeftSidePosition", new Vector3(-0.5f, 0, 3), null, null).transform;
		wk.RH_StumpingPosition = Obj("WK_RH_StumpingPosition", new Vector3(0.3f, 0, 1.5f), null, null).transform;
		wk.LH_StumpingPosition = Obj("WK_LH_StumpingPosition", new Vector3(-0.3f, 0, 1.5f), null, null).transform;
		wk.StumpPosition = Obj("WK_StumpPosition", new Vector3(0, 0, 1.5f), null, null).transform;
		// The gloves point is a child of the keeper, one unit up, so it moves with the keeper; the
		// keeper script and the ball script both hold this same transform.
		GameObject gloves = Obj("WK_BallPosition", new Vector3(0.5f, 1, 3), keeper.transform, null);
		gloves.AddComponent<MeshRenderer>();
		wk.BallPosition = gloves.transform;
		ballScript.WicketKeeperGlovesPosition = gloves.transform;

		// The umpire at the bowler's end.
		GameObject umpire = Obj("Umpire", new Vector3(1, 0, -23), null, null);
		Umpire ump = umpire.AddComponent<Umpire>();
		ump.animationClip = Clips("Umpire_", Enum.GetNames(typeof(UMPIRE_DECISION)), 1.5f);
		Anim(umpire, ump.animationClip);
		ump.animationSpeed = ump.idleAnimationSpeed = 1f;
		// The idle position is the umpire's own transform, so it moves whenever the umpire does.
		ump.IdlePosition = umpire.transform;

		// The bowler, and the fielder he turns into after his follow-through.
		GameObject bowler = Obj("Bowler", new Vector3(0.8f, 0, -22), null, null);
		Anim(bowler);
		// The root and the mesh each get their own Animation; the SkinnedMeshRenderer goes on the
		// mesh.
		GameObject bowlerMesh = Obj("BowlerMesh", bowler.transform.position, bowler.transform, null);
		Anim(bowlerMesh);
		BowlerScript bowlerScript = bowler.AddComponent<BowlerScript>();
		bowlerScript.SkinMeshRenderer = bowlerMesh.AddComponent<SkinnedMeshRenderer>();
		string[] bowlerClips = { "Idle", "IdleToRunPose", "RunCycle", "ThrowBall", "BodySettlement",
			"Spin_Idle", "Spin_IdleToRunPose", "Spin_RunCycle", "Spin_ThrowBall", "Spin_BodySettlement", "WalkCycle",
			"RunUp_Fast_Left", "RunUp_Spin_Left", "RunUp_Fast_Right", "RunUp_Spin_Right", "Spin_WalkCycle", "ReturnBack" };
		bowlerScript.animationClip = new AnimationClip[bowlerClips.Length];
		for (int i = 0; i < bowlerClips.Length; i++)
			bowlerScript.animationClip[i] = Clip("Bowler_" + bowlerClips[i], i >= 11 && i <= 14 ? 1.5f : (i % 5 == 1 ? 0.5f : 1.2f));
		bowlerScript.animationSpeed = bowlerScript.BallThrowAnimationSpeed = bowlerScript.IdleAnimSpeed = 1f;
		bowlerScript.idleToRunPoseAnimSpeed = bowlerScript.RunCycleAnimationSpeed = 1f;
		// The release point is a child of the bowler at height 2 and z = -20, the height and z at
		// which the ball starts.
		GameObject release = Obj("BallReleasePosition", new Vector3(0.8f, 2, -20), bowler.transform, null);
		release.AddComponent<MeshRenderer>();
		bowlerScript.BallReleasePosition = release.transform;
		// BallToThrow and ball are the same ball transform.
		bowlerScript.BallToThrow = ball.transform;
		bowlerScript.ball = ball.transform;
		bowlerScript.FastBowlerPos = Obj("FastBowlerPos", new Vector3(0.8f, 0, -22), null, null).transform;
		bowlerScript.SpinBowlerPos = Obj("SpinBowlerPos", new Vector3(0.8f, 0, -21), null, null).transform;
		bowlerScript.ReturnBackLeftPosition = Obj("ReturnBackLeftPosition", new Vector3(1.5f, 0, -24), null, null).transform;
		bowlerScript.ReturnBackRightPosition = Obj("ReturnBackRightPosition", new Vector3(-1.5f, 0, -24), null, null).transform;
		// The follow-through fielder starts on the bowler's spot and is given a link back to the
		// bowler.
		bowlerScript.Fielder = Fielder("BowlerFielder", new Vector3(0.8f, 0, -22), ball.transform, swipePoint).gameObject;
		bowlerScript.Fielder.GetComponent<Fielder>().Bowler = bowler.transform;

		// The fielders and the twenty field layouts (1-10 left-handers, 11-20 right-handers).
		for (int i = 0; i < 9; i++)
			Fielder("Fielder" + (i + 1), new Vector3(0, 0, 40), ball.transform, swipePoint);
		for (int layout = 0; layout < 20; layout++)
		{
			GameObject field = Obj("Fielding - Type" + (layout + 1), Vector3.zero, null, null);
			for (int spot = 0; spot < 9; spot++)
			{
				// Spots are 40 degrees apart, turned 7 degrees further per layout, and the
				// distance is 25, 35, 45 or 55 according to (spot + layout) % 4. For example,
				// layout 1, spot 2 gives an angle of 87 degrees and a distance of 55, so x ≈ 54.9
				// and z ≈ 2.9 - 10 = -7.1.
				float angle = (spot * 40 + layout * 7) * Mathf.Deg2Rad;
				float distance = 25 + ((spot + layout) % 4) * 10;
				// The -10 centres every ring on the middle of the pitch, z = -10.
				Obj("Spot" + (spot + 1), new Vector3(Mathf.Sin(angle) * distance, 0, Mathf.Cos(angle) * distance - 10), field.transform, null);
			}
		}

		// The batsmen: the player's rig, and the opponent's, which starts inactive.
		Transform playerRig = Batsman("Player_BatsMan_RH", left, right);
		Transform opponentRig = Batsman("Opp_BatsMan_RH", left, right);
		opponentRig.gameObject.SetActive(false);

		// The runner starts at the bowler's end, at x = -1, z = -21.
		GameObject runner = Obj("Runner", new Vector3(-1, 0, -21), null, null);
		Anim(runner);
		GameObject runnerMesh = Obj("RunnerMesh", runner.transform.position, runner.transform, null);
		Anim(runnerMesh);
		runner.AddComponent<CapsuleCollider>();
		runner.AddComponent<CharacterController>();
		Runner runnerScript = runner.AddComponent<Runner>();
		runnerScript.skinnedMeshRenderer = runnerMesh.AddComponent<SkinnedMeshRenderer>();
		runnerScript.FlipMesh = new Mesh();
		runnerScript.NormalMesh = new Mesh();
		runnerScript.idleAnimationSpeed = runnerScript.cancelAnimationSpeed = runnerScript.runAnimationspeed = 1f;
		// The flip angle is a half-turn about y.
		runnerScript.FlipAngle = new Vector3(0, 180, 0);

		// The cameras.
		GameObject main = Obj("Main Camera", new Vector3(0, 6, -30), null, "MainCamera");
		main.AddComponent<Camera>();
		Animation followBowler = Anim(main);
		CameraManager cameras = main.AddComponent<CameraManager>();
		cameras.fasterClip = Clip("Camera_FollowFastBowler", 1.5f);
		cameras.spinnerClip = Clip("Camera_FollowSpinBowler", 1.5f);
		// Both clips are added to the main camera's Animation as well, so either one can be played
		// there by name.
		followBowler.AddClip(cameras.fasterClip);
		followBowler.AddClip(cameras.spinnerClip);
		cameras.PitchCameraPosition = new Vector3(0, 6, -30);
		// Cam gave this camera an Animation, so GetComponent finds it; it gets one 6 s clip per
		// ground, named after the ground plus _GroundView.
		cameras.EntireGroundViewCamera = Cam("EntireGroundViewCamera", null);
		foreach (string ground in manager.GROUND)
			cameras.EntireGroundViewCamera.GetComponent<Animation>().AddClip(Clip(ground + "_GroundView", 6f));
		cameras.UmpireDecisionCamera = Cam("UmpireDecisionCamera", null);
		cameras.WK_RH_StumpingCamera = Cam("WK_RH_StumpingCamera", null);
		cameras.WK_LH_StumpingCamera = Cam("WK_LH_StumpingCamera", null);
		cameras.DissapointCamera = Cam("DissapointCamera", null);
		cameras.ExitCamera = Cam("ExitCamera", null);
		// A non-null clip name gives the camera a 3 s default clip; the other cameras get an empty
		// Animation.
		cameras.BatsmanEnteringCamera = Cam("BatsmanEnteringCamera", "Camera_BatsmanEntering");
		cameras.CheerGirlsCamera = Cam("CheerGirlsCamera", "Camera_CheerGirls");
		cameras.TossCamera = Cam("TossCamera", null);
		cameras.FieldViewCamera = Cam("FieldViewCamera", null);
		cameras.BatsManRunningCamera = Cam("BatsManRunningCamera", null);
		cameras.BowlerReturnBackCamera = Cam("BowlerReturnBackCamera", "Camera_BowlerReturnBack");
		cameras.ShotAccuracyCamera = Cam("ShotAccuracyCamera", null);

		// Effects, banners, cheer girls and the input helpers.
		GameObject effects = Obj("Effects", Vector3.zero, null, null);
		effects.AddComponent<Effects>();
		effects.AddComponent<Banners>();
		EffectHandler handler = effects.AddComponent<EffectHandler>();
		// Every effect quad starts with its renderer off.
		handler.glowRight = Quad("GlowRight");
		handler.glowLeft = Quad("GlowLeft");
		handler.EffectType = Quad("EffectType");
		handler.Yellow_Patch = Quad("Yellow_Patch");
		handler.BlurEffect = Quad("BlurEffect");
		handler.effectCamera = Cam("EffectCamera", null);
		GameObject cheer = Obj("CheerGirls", new Vector3(0, 0, 72), null, null);
		cheer.AddComponent<CheerGirls>();
		for (int i = 0; i < 4; i++)
			Obj("CheerGirl" + (i + 1), new Vector3(i * 3 - 4, 0, 72), cheer.transform, "CheerGirls").AddComponent<Animation>().AddClip(Clip("CheerGirl_Dance", 8f));
		// AddClip alone does not make the dance the default clip; this pass sets it on every
		// object tagged CheerGirls.
		foreach (GameObject girl in GameObject.FindGameObjectsWithTag("CheerGirls"))
			girl.GetComponent<Animation>().clip = girl.GetComponent<Animation>().GetClip("CheerGirl_Dance");
		GameObject input = Obj("BallIndicator", Vector3.zero, null, null);
		input.AddComponent<BallIndicatorScript>();
		input.AddComponent<Tutorial>();

		// The controller comes last, so the actors' Start runs before its own.
		GameObject controllerObject = Obj("InGamecontroller", Vector3.zero, null, null);
		InGamecontroller controller = controllerObject.AddComponent<InGamecontroller>();
		controller.playerBatsMan_RH = playerRig;
		controller.OpponentBatsMan_RH = opponentRig;
		controller.RunPositons = new Transform[4];
		for (int i = 0; i < 4; i++)
			controller.RunPositons[i] = Obj("RunPosition" + i, new Vector3(i % 2 == 0 ? 1 : -1, 0, i < 2 ? 1 : -21), null, null).transform;
		// The array is sized so that every value up to NONE can index it; each state's clip sits
		// at the state's numeric value.
		controller.BatsmanAnimationClips = new AnimationClip[(int)BATSMAN_STATES.NONE + 1];
		foreach (BATSMAN_STATES state in Enum.GetValues(typeof(BATSMAN_STATES)))
			controller.BatsmanAnimationClips[(int)state] = Clip("Batsman_" + state, state == BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1 || state == BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2 ? 4f : 1f);
		for (int i = 0; i < Constants.totalNumberOfShots; i++)
			controller.BatsmanAnimationClips[i + 19] = Clip("Batsman_" + (BATSMAN_STATES)i + "_FollowThrough", 1f);
		// These are eight fresh blank materials; nothing here sets a texture or a colour.
		controller.playerMaterial = new Material();
		controller.playerPropsMaterial = new Material();
		controller.opponentMaterial = new Material();
		controller.opponentPropsMaterial = new Material();
		controller.RunnerMaterial = new Material();
		controller.RunnerPropsMaterial = new Material();
		controller.fielderMaterial = new Material();
		controller.FielderPropsMaterial = new Material();
		controller.stumps = stumps.transform;
		controller.ExitPosition = Obj("ExitPosition", new Vector3(2, 0, 2), null, null).transform;
		// The exit position is turned 90 degrees about y to face +x.
		controller.ExitPosition.eulerAngles = new Vector3(0, 90, 0);
		// The runner enters two units further out than the batsman.
		controller.BatsManEnterPosition = Obj("BatsManEnterPosition", new Vector3(-30, 0, 20), null, null).transform;
		controller.RunnerEnterPosition = Obj("RunnerEnterPosition", new Vector3(-32, 0, 20), null, null).transform;
	}

	/// <summary>
	/// A null parent or tag skips that step.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, Transform parent, string tag)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		go.transform.position = position;
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// A placeholder clip carries only a name and a length; its wrap mode stays at the default.
	/// </summary>
	static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	/// <summary>
	/// Clips makes one clip per name, in the same order, each named prefix plus name and all of the
	/// same length.
	/// </summary>
	static AnimationClip[] Clips(string prefix, string[] names, float length)
	{
		AnimationClip[] clips = new AnimationClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			clips[i] = Clip(prefix + names[i], length);
		return clips;
	}

	// An Animation holding these clips, that plays only when told to.
	static Animation Anim(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.playAutomatically = false;
		foreach (AnimationClip clip in clips)
			animation.AddClip(clip);
		return animation;
	}

	/// <summary>
	/// Zone makes a trigger box of the given size on the given layer and returns its transform for
	/// the caller to keep.
	/// </summary>
	static Transform Zone(string name, Vector3 position, Vector3 size, int layer)
	{
		GameObject zone = Obj(name, position, null, null);
		zone.layer = layer;
		BoxCollider box = zone.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return zone.transform;
	}

	static Camera Cam(string name, string clip)
	{
		// Every camera made here starts at (0, 10, -40), disabled, and always carries an
		// Animation, even when it has no clip.
		GameObject go = Obj(name, new Vector3(0, 10, -40), null, null);
		Camera camera = go.AddComponent<Camera>();
		camera.enabled = false;
		Animation animation = Anim(go);
		if (clip != null)
			animation.clip = Clip(clip, 3f);
		return camera;
	}

	static GameObject Quad(string name)
	{
		GameObject go = Obj(name, Vector3.zero, null, null);
		go.AddComponent<MeshRenderer>().enabled = false;
		return go;
	}

	static Fielder Fielder(string name, Vector3 position, Transform ball, Transform swipe)
	{
		// Each fielder's clip names start with its own name, so clips of different fielders never
		// share a name. NearPointToBall is a separate root object that starts on the fielder's
		// spot, while the held ball is a child one unit up.
		GameObject go = Obj(name, position, null, "Fielder_Body");
		go.AddComponent<CharacterController>();
		Fielder fielder = go.AddComponent<Fielder>();
		fielder.animationClip = Clips(name + "_", Enum.GetNames(typeof(FIELDER_STATES)), 1f);
		Anim(go, fielder.animationClip);
		fielder.idleAnimationSpeed = fielder.moveAnimationspeed = fielder.throwAnimationSpeed = fielder.walkAnimationSpeed = 1f;
		fielder.walkMovespeed = 5f;
		fielder.Ball = ball;
		fielder.Swipe = swipe;
		fielder.NearPointToBall = Obj(name + "_NearPointToBall", position, null, null).transform;
		GameObject held = Obj(name + "_Ball", position + Vector3.up, go.transform, null);
		held.AddComponent<MeshRenderer>();
		fielder.ballPosition = held.transform;
		return fielder;
	}

	// A batsman rig: the script on the root, the animated mesh as child 0, the shot colliders,
	// the bat and the crease lines.
	static Transform Batsman(string name, Transform left, Transform right)
	{
		// The rig stands at (0.5, 0, 0), the right-handed idle spot.
		GameObject rig = Obj(name, new Vector3(0.5f, 0, 0), null, null);
		rig.AddComponent<CapsuleCollider>();
		Anim(rig);
		GameObject mesh = Obj(name + "_Mesh", rig.transform.position, rig.transform, null);
		Anim(mesh);
		BatsmanScript batsman = rig.AddComponent<BatsmanScript>();
		batsman.skinnedMeshRenderer = mesh.AddComponent<SkinnedMeshRenderer>();
		batsman.FlipMesh = new Mesh();
		batsman.NormalMesh = new Mesh();
		batsman.LEFT = left;
		batsman.RIGHT = right;
		batsman.pos = rig.transform;
		for (int i = 0; i < Constants.totalNumberOfShots; i++)
			Obj("Collider - " + (BATSMAN_STATES)i, rig.transform.position, rig.transform, null).AddComponent<BoxCollider>();
		// The bat and the accuracy bat share the Bat tag and are both triggers.
		Obj("Batt", rig.transform.position + Vector3.up, rig.transform, "Bat").AddComponent<BoxCollider>().isTrigger = true;
		Obj("Collider - Accuracy BAT", rig.transform.position + Vector3.up, rig.transform, "Bat").AddComponent<BoxCollider>().isTrigger = true;
		// The crease lines sit at z = 1 and z = -21, the same z as the run positions at each end.
		batsman.CreaseLineAtWK = Obj("CreaseLine_WK", new Vector3(0, 0, 1), rig.transform, "CreaseLine_WK").transform;
		batsman.CreaseLineAtWK.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		batsman.CreaseLineAtUmpire = Obj("CreaseLine_Umpire", new Vector3(0, 0, -21), rig.transform, "CreaseLine_Umpire").transform;
		batsman.CreaseLineAtUmpire.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return rig.transform;
	}
}
