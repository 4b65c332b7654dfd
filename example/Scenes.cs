// The scenes, built in code as the scene files would hold them: the names, tags, components and
// inspector fields that the scripts look up. The level builder serves Level1 to Level10; the game's
// level number is GameConstants.levelNo.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.Register("GunSelection", GunSelection);
		Host.Register("GameOver", GameOver);
		// All ten level names share one builder, which reads only
		// GameConstants.SelectedWeaponName, so set that before loading a level to change the
		// weapon object.
		for (int level = 1; level <= 10; level++) Host.Register("Level" + level, Level);
	}

	static Vector3 At(float x, float y, float z) { return new Vector3(x, y, z); }

	/// <summary>
	/// The parent is set before the position, so the position is in world space; activity is set
	/// last, so an object made inactive is still parented, placed and tagged.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.position = position;
		if (tag != null) made.tag = tag;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// The BoxCollider is what makes the button clickable, as OnMouseDown in Unity needs a
	/// collider.
	/// </summary>
	static GameObject Button(string name, Vector3 position, GameObject parent = null)
	{
		GameObject button = Make(name, position, parent);
		button.AddComponent<BoxCollider>();
		return button;
	}

	/// <summary>
	/// The Renderer must be added before DialogButton, whose press and Normal change
	/// GetComponent&lt;Renderer&gt;().material; the texture names end in _normal and _pressed, so
	/// show tells which one is on.
	/// </summary>
	static GameObject PressButton(string name, Vector3 position, GameObject parent = null)
	{
		GameObject button = Button(name, position, parent);
		button.AddComponent<Renderer>();
		DialogButton dialogButton = button.AddComponent<DialogButton>();
		dialogButton.normalTexture = new Texture { name = name + "_normal" };
		dialogButton.pressedTexture = new Texture { name = name + "_pressed" };
		return button;
	}

	static GameObject Text(string name, Vector3 position, GameObject parent = null, string text = "")
	{
		GameObject made = Make(name, position, parent);
		made.AddComponent<TextMesh>().text = text;
		return made;
	}

	/// <summary>
	/// Each clip is stored under its own name, and the first one added becomes Animation.clip;
	/// nothing plays until a caller plays a clip.
	/// </summary>
	static Animation Clips(GameObject owner, params string[] names)
	{
		Animation animation = owner.AddComponent<Animation>();
		foreach (string name in names) animation.AddClip(new AnimationClip(name), name);
		return animation;
	}

	/// <summary>The HUD camera sees the buttons around x 100; the main camera sees the guns and the cash dialog.</summary>
	static void GunSelection()
	{
		// The HUD camera sits 100 units to the right of the main camera, so while both are
		// unturned each sees only its own objects: leftButton at (95, -3, 0) lands near screen
		// point (140, 144) for the HUD camera but at x 5336 for the main camera.
		GameObject hud = Make("HudCamera", At(100f, 0f, -10f));
		hud.AddComponent<AudioSource>();
		Make("MainCamera", At(0f, 0f, -10f), null, "MainCamera").AddComponent<Camera>();
		GunSelectionScript script = Make("GunSelection", At(0f, 0f, 0f)).AddComponent<GunSelectionScript>();
		script.HudCamera = hud.AddComponent<Camera>();
		script.leftButton = PressButton("leftButton", At(95f, -3f, 0f));
		script.rightButton = PressButton("rightButton", At(105f, -3f, 0f));
		script.backButton = Button("backButton", At(95f, 4f, 0f));
		script.selectButton = Button("selectButton", At(100f, -4f, 0f));
		script.totalEarningTxt = Text("totalEarningTxt", At(100f, 4f, 0f));
		script.loadingImage = Make("loadingImage", At(100f, 0f, 2f), null, null, false);
		script.lockedImage = Make("lockedImage", At(100f, 0f, 2f));
		// Seen from the main camera at (0, 0, -10), the cash dialog at (3, 2, -5) lies 5 units
		// ahead and lands near (712, 508) on the 800 x 600 screen, so clicking cashDialogButton
		// works.
		script.cashDialog = Make("cashDialog", At(3f, 2f, -5f));
		script.cashDialogButton = Button("cashDialogButton", At(3f, 2f, -5f), script.cashDialog);
		// The unlock dialog starts below the HUD camera's view: (100, -10, -1) gives a screen y of
		// about -277, so PointAt refuses okButton until the dialog is moved up.
		script.unlockDialog = Make("unlockDialog", At(100f, -10f, -1f));
		script.okButton = PressButton("okButton", At(100f, -10f, -1f), script.unlockDialog);
		script.unLockedText = Text("unLockedText", At(100f, -9f, -1f), script.unlockDialog);
		script.gunParent = Make("gunParent", At(0f, 0f, 0f));
		string[] guns = { "m14", "m200", "sr25", "m107", "mk17" };
		// Each of gun1 to gun5 under gunParent holds one child named after a gun, in the order of
		// the array.
		for (int i = 0; i < guns.Length; i++) Make(guns[i], At(0f, 0f, 0f), Make("gun" + (i + 1), At(0f, 0f, 0f), script.gunParent));
		script.details = new[] { Make("powerBar", At(-4f, -3f, 0f)), Make("rangeBar", At(-4f, -3.5f, 0f)), Make("stabilityBar", At(-4f, -4f, 0f)) };
		script.selectSound = new AudioClip("select");
		script.clickSound = new AudioClip("click");
	}

	/// <summary>The buttons sit in view of the main camera; the rating dialog waits below it at y -5.</summary>
	static void GameOver()
	{
		GameObject camera = Make("MainCamera", At(0f, 0f, -10f), null, "MainCamera");
		camera.AddComponent<Camera>();
		GameOverScript script = Make("GameOver", At(0f, 0f, 0f)).AddComponent<GameOverScript>();
		script.camera = camera;
		// removeAdsButton at (5, 4, 0) lands near (660, 508), inside the main camera's view.
		script.remove = Button("removeAdsButton", At(5f, 4f, 0f));
		script.crash = Make("crash", At(0f, 2f, 1f), null, null, false);
		script.timeUp = Make("timeUp", At(0f, 2f, 1f), null, null, false);
		script.levelComplete = Make("levelComplete", At(0f, 2f, 1f), null, null, false);
		script.buttons = Make("buttons", At(0f, -3f, 0f));
		script.restartButton = Button("restartButton", At(-4f, -3f, 0f), script.buttons);
		script.restartButton2 = Button("restartButton2", At(-4f, -3f, 0f), script.buttons);
		script.mainMenuButton = Button("mainMenuButton", At(0f, -3f, 0f), script.buttons);
		script.nextButton = Button("nextButton", At(4f, -3f, 0f), script.buttons);
		script.loading = Make("loading", At(0f, 0f, 2f), null, null, false);
		script.loadingImage = Make("loadingImage", At(0f, 0f, 2f), null, null, false);
		script.cash = Text("cash", At(2f, 1f, 0f));
		script.objective = Text("objective", At(0f, 3f, 0f));
		script.totalCash = Text("totalCash", At(2f, 0f, 0f));
		script.totalHeadshotsRewardText = Text("totalHeadshotsRewardText", At(2f, -1f, 0f));
		script.totalHeadShotsText = Text("totalHeadShotsText", At(-2f, -1f, 0f));
		script.levelTxt = Text("levelTxt", At(-2f, 3f, 0f));
		// The rating dialog at (0, -5, -5) is 5 units from the camera and its y lands near -220,
		// below the screen, so its buttons cannot be clicked until it is moved up.
		script.dialog = Make("dialog", At(0f, -5f, -5f));
		script.dialogYesButton = Button("dialogYesButton", At(-1.5f, -5f, -5f), script.dialog);
		script.dialogNoButton = Button("dialogNoButton", At(0f, -5f, -5f), script.dialog);
		script.cancelButton = Button("cancelButton", At(1.5f, -5f, -5f), script.dialog);
		script.levelCompleteClip = new AudioClip("levelComplete");
		script.gameOverClip = new AudioClip("gameOver");
		script.click = new AudioClip("click");
		// The effect sounds go to their own AudioSource, so show lists the clips it played, in
		// order.
		script.effectAudioSource = Make("effectAudio", At(0f, 0f, 0f)).AddComponent<AudioSource>();
		script.levelCompleted = Make("levelCompleted", At(0f, 2f, 0f));
		script.levelFailed = Make("levelFailed", At(0f, 2f, 0f));
		script.levelTimeUp = Make("levelTimeUp", At(0f, 2f, 0f));
		// Named compares names exactly, so this LevelComplete object and the script's
		// levelComplete stay apart.
		Make("LevelComplete", At(0f, 2f, 0.5f));
	}

	/// <summary>
	/// The player looks down the z axis from (0, 3, -5). The companion walks that axis through the
	/// entrance trigger at z 5 to the exit trigger at z 30; the enemy area lies to the right.
	/// </summary>
	static void Level()
	{
		GameObject player = Make("Player", At(0f, 3f, -5f), null, "Player");
		player.AddComponent<MouseLook>().enabled = false;
		// The camera is a child of the player at the same spot and carries the MainCamera tag, so
		// Camera.main gives this camera rather than the 3rd-person one.
		GameObject camera = Make("MainCamera", At(0f, 3f, -5f), player, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<GamePlay>();
		camera.AddComponent<MouseLook>().enabled = false;
		GameObject crosshair = Make("crosshair", At(0f, 3f, -4f), camera);
		crosshair.AddComponent<Image>();
		rayCasting aim = camera.AddComponent<rayCasting>();
		aim.pointer = crosshair;
		aim.targetCamera = camera;

		// The weapon object bears the selected weapon's name because
		// GamePlay.GetSelectedWeaponComponent finds its FPS with GameObject.Find on that name.
		GameObject weapon = Make(GameConstants.SelectedWeaponName, At(0.3f, 2.7f, -4.5f), camera);
		weapon.AddComponent<FPS>();
		Clips(weapon, "Show", "Zoom_In", "Zoom_Out", "Single_Shot", "Reload");
		ShootingC shooting = weapon.AddComponent<ShootingC>();
		GameObject hud = Make("HUD", At(0f, -50f, 0f));
		shooting.pointer = crosshair;
		// The order of the canvases is fixed: 3 and 4 are the look canvases that get MouseLook
		// below, and 2 holds the fire and zoom buttons; CanvasScope and FireSpark start inactive.
		shooting.canvas = new[] { Make("CanvasNormal", At(0f, -50f, 0f), hud), Make("CanvasScope", At(0f, -50f, 0f), hud, null, false),
			Make("CanvasButtons", At(0f, -50f, 0f), hud), Make("LookCanvasX", At(0f, -50f, 0f), hud), Make("LookCanvasY", At(0f, -50f, 0f), hud),
			Make("FireSpark", At(0f, -50f, 0f), hud, null, false) };
		shooting.canvas[3].AddComponent<MouseLook>().enabled = false;
		shooting.canvas[4].AddComponent<MouseLook>().enabled = false;
		shooting.fireButtonNormal = Make("fireButton", At(3f, -50f, 0f), shooting.canvas[2]);
		shooting.zoomButtonNormal = Make("zoomButton", At(-3f, -50f, 0f), shooting.canvas[2]);

		GameObject thirdPerson = Make("3rdPersonCamera", At(0f, 6f, -12f), null, "3rdPersonCamera");
		thirdPerson.AddComponent<Camera>();
		// The first-person camera object starts inactive and has no Camera, so while it stays that
		// way it is not in Camera.allCameras; it is handed to the view controller under two
		// fields.
		GameObject firstPerson = Make("1stPersonCamera", At(0f, 3f, -5f), null, null, false);
		GameObject explosion = Make("Explosion", At(0f, -100f, 0f));
		GameObject enemyArea = Make("EnemyArea", At(20f, 0f, 25f));
		Enemy("StandAndFire", global::Enemy.EnemyType.StandAndFire, At(17f, 1f, 22f), enemyArea, camera, explosion);
		Enemy("Stand", global::Enemy.EnemyType.Stand, At(22f, 1f, 25f), enemyArea, camera, explosion);
		Enemy("RunAndFire", global::Enemy.EnemyType.RunAndFire, At(20f, 1f, 30f), enemyArea, camera, explosion);
		Enemy("Jeep", global::Enemy.EnemyType.Jeep, At(26f, 1f, 18f), enemyArea, camera, explosion);
		GameObject wave = Make("HiddenEnemies", At(-10f, 0f, 45f));
		var hidden = new GameObject[11];
		for (int i = 0; i < hidden.Length; i++)
			hidden[i] = Enemy("HiddenEnemy" + (i + 1), (global::Enemy.EnemyType)new[] { 0, 3, 1 }[i % 3], At(-15f + 3f * i, 1f, 45f), wave, camera, explosion, false);

		GameObject police = Make("Police", At(0f, 0f, 0f), null, "PoliceMan");
		// The collider is lifted 1 unit so that it meets the trigger boxes, which span y 0 to 2.
		police.AddComponent<BoxCollider>().center = At(0f, 1f, 0f);
		Clips(police, "Idle", "Crouch with carbine aimed", "StandUp", "RunnAimed").Play("RunnAimed");
		PoliceMovementControll companion = police.AddComponent<PoliceMovementControll>();
		companion.EmenyToShow = hidden;
		companion.enemyArea = enemyArea;
		companion.mainCamera = camera;
		CameraViewController view = police.AddComponent<CameraViewController>();
		view.Camera3rdPerosn = thirdPerson;
		view.Camera1stPerosn = firstPerson;
		view.FirstPerosnCamera = firstPerson;
		view.FirstPersonCanvasNormal = Make("FirstPersonCanvas", At(0f, -50f, 0f), hud, null, false);
		view.MouseLookAt = new[] { player, camera };
		hoMove path = police.AddComponent<hoMove>();
		// The path runs along z from 0 to 34 and so crosses the entrance trigger at z 5 and the
		// exit trigger at z 30.
		path.waypoints = new[] { At(0f, 0f, 0f), At(0f, 0f, 12f), At(0f, 0f, 34f) };
		path.speed = 3f;
		path.onStart = true;

		for (int i = 1; i <= 4; i++)
			Make("RedCylinder" + i, At(i % 2 == 0 ? 4f : -4f, 0f, 8f + 4f * i), null, "RedCylinder" + i).AddComponent<Renderer>().enabled = i == 1;
		foreach (string cart in new[] { "Cart", "cart2", "cart3" })
		{
			hoMove cartPath = Make(cart, At(-10f, 0f, 10f), null, cart).AddComponent<hoMove>();
			cartPath.waypoints = new[] { At(-10f, 0f, 10f), At(-10f, 0f, 40f) };
			cartPath.speed = 2f;
		}
		Make("LevelTimer", At(0f, -50f, 0f), null, "Timer").AddComponent<Timer>();
		Make("FireTimer", At(0f, -50f, 0f), null, "fireTimer").AddComponent<Timer>();
		Text("headshotLabel", At(0f, -50f, 0f), Make("HeadshotText2", At(0f, -50f, 0f)), "HEADSHOT").SetActive(false);
		Make("Person", At(-12f, 1f, 20f), null, "Person").AddComponent<BoxCollider>().size = At(1f, 2f, 1f);

		Trigger("EnteranceTigger", 5f).AddComponent<EnteranceTigger>().enemyArea = enemyArea;
		ExitTrigger exitTrigger = Trigger("ExitTrigger", 30f).AddComponent<ExitTrigger>();
		exitTrigger.enemyArea = enemyArea;
		exitTrigger.mainCamera = camera;
	}

	/// <summary>A trigger box across the companion's path at z.</summary>
	static GameObject Trigger(string name, float z)
	{
		// The box is 6 wide, 2 high and 1 deep around (0, 1, z), so a walker on the z axis within
		// 3 units of it passes through.
		GameObject trigger = Make(name, At(0f, 1f, z));
		BoxCollider box = trigger.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = At(6f, 2f, 1f);
		return trigger;
	}

	/// <summary>
	/// An enemy: its first child is the model (animations, collider tagged EnemyCollider), then its
	/// health bar, muzzle flash and the fire and blast sounds.
	/// </summary>
	static GameObject Enemy(string name, Enemy.EnemyType type, Vector3 at, GameObject parent, GameObject camera, GameObject explosion, bool active = true)
	{
		// The active flag is applied to the root alone; the children stay active themselves, so a
		// hidden enemy's parts come on with the root.
		GameObject root = Make(name, at, parent, null, active);
		// The collider and the EnemyCollider tag sit on the model, not on the root that holds the
		// Enemy script.
		GameObject model = Make(name + "Model", at, root, "EnemyCollider");
		model.AddComponent<BoxCollider>().size = At(1f, 2f, 1f);
		Clips(model, "Idle", "Firing", "Death", "RunLoop", "run_death", "JeepBlastRotation").Play("Idle");
		Make("RedDeer", at, model).AddComponent<Renderer>();
		// The health bar sits 1.5 units above the enemy, inside a holder named enemyhealth.
		GameObject bar = Make("bar", at + At(0f, 1.5f, 0f), Make("enemyhealth", at + At(0f, 1.5f, 0f), root));
		// One flash object serves as the jeep's firing point, the fire effect and both muzzles.
		GameObject flash = Make("FireEffect", at + At(0f, 0.5f, -0.5f), root);
		GameObject fireAudio = Make("FireAudio", at, root);
		fireAudio.AddComponent<AudioSource>().clip = new AudioClip("enemyShot");
		GameObject blastAudio = Make("BlastAudio", at, root);
		blastAudio.AddComponent<AudioSource>().clip = new AudioClip("blast");

		Enemy enemy = root.AddComponent<Enemy>();
		enemy.enemyType = type;
		enemy.currentAnimation_ = global::Enemy.CurrentAnimation.Idle;
		enemy.target_fps = camera.transform;
		enemy.enemyHealthBar = bar;
		enemy.jeepFiringPoint = flash;
		enemy.blastAudio = blastAudio;
		enemy.prefeb_explosion = explosion;
		enemy.CustomForce = 12;
		EnemyFiring firing = root.AddComponent<EnemyFiring>();
		firing.prefab_fireEffect = flash;
		firing.rightFireMuzzel = flash;
		firing.leftFireMuzzel = flash;
		firing.fireAudio = fireAudio;
		firing.StartBeginTime = 1f;
		firing.FireTimeDelay = 0.2f;
		firing.totalBulletToFire = 4;
		firing.StartTimeDelay = 2f;
		hoMove path = root.AddComponent<hoMove>();
		// Each enemy's path goes 6 units toward -x and then 6 toward -z; RunAndFire at (20, 1, 30)
		// goes to (14, 1, 30) and then to (14, 1, 24), and only RunAndFire gets onStart set.
		path.waypoints = new[] { at, at + At(-6f, 0f, 0f), at + At(-6f, 0f, -6f) };
		path.StopAtPoint = new[] { 1f, 1f, 1f };
		path.speed = 1.5f;
		path.onStart = type == global::Enemy.EnemyType.RunAndFire;
		root.AddComponent<Rigidbody>().isKinematic = true;
		return root;
	}
}
