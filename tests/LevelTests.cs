/*
 * Loads level scenes and drives them with aim, key, send, press, move, release and wait, checking
 * what shows, moves, animates or reloads. The m14 weapon takes camera and fireSpark messages, and
 * the Police companion takes triggers named after firing points. Level-specific cases are picked
 * by levelNo and, for some, by FPS.LevelScene set before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static float FieldOfView() { return Script<Camera>("MainCamera").fieldOfView; }

	[Fact]
	public void TheFKeyAndCameraOneHideTheAimedEnemyOnly()
	{
		Load("Level1");
		Run("aim", "StandModel");
		// F hides the aimed object only when it is an enemy, so the person stays.
		Run("aim", "Person");
		Run("key", "f");
		Assert.True(Obj("Person").activeSelf);
		Run("aim", "StandAndFireModel");
		Run("key", "f");
		Assert.False(Obj("StandAndFireModel").activeSelf);
		Run("aim", "StandModel");
		// A camera message of 1 hides the aimed enemy just as F does.
		Run("send", "m14", "camera", "1");
		Assert.False(Obj("StandModel").activeSelf);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheScopeTweensTheFieldOfViewAndTheZKeySwapsTheCanvases()
	{
		Load("Level1");
		Run("send", "m14", "camera", "0");
		Assert.True(Obj("CanvasScope").activeSelf);
		Assert.True(Playing("m14", "Zoom_In"));
		// The zoom tweens from 60 towards 25, sitting between 30 and 55 at 0.7 s and reaching 25
		// by 1.7 s. Zooming out snaps back to 60 at once.
		Run("wait", "0.7");
		Assert.InRange(FieldOfView(), 30f, 55f);
		Run("wait", "1");
		Assert.Equal(25f, FieldOfView());
		Run("send", "m14", "camera", "0");
		Assert.Equal(60f, FieldOfView());
		Assert.True(Obj("CanvasNormal").activeSelf);
		Assert.False(Obj("CanvasScope").activeSelf);

		Run("key", "z");
		Assert.False(Obj("CanvasButtons").activeSelf);
		Assert.True(Obj("CanvasScope").activeSelf);
		Run("key", "z");
		Assert.True(Obj("CanvasButtons").activeSelf);
		Assert.False(Obj("CanvasScope").activeSelf);
	}

	[Fact]
	public void TheEighthShotReloadsForThreeSecondsWithTheButtonsHidden()
	{
		Load("Level1");
		// Seven shots keep firing; the eighth starts a reload that hides the buttons and the
		// spark.
		for (int shot = 1; shot < 8; shot++) Run("send", "m14", "fireSpark", "1");
		Assert.True(Obj("fireButton").activeSelf);
		Assert.True(Obj("FireSpark").activeSelf);
		Assert.True(Script<FPS>("m14").playerisfiring);
		Run("send", "m14", "fireSpark", "1");
		Assert.False(Obj("fireButton").activeSelf);
		Assert.False(Obj("zoomButton").activeSelf);
		Assert.False(Obj("FireSpark").activeSelf);
		Assert.True(Playing("m14", "Reload"));
		// The reload takes about three seconds: still hidden at 3.2 s and back by 3.4 s, and the
		// next shot fires without hiding them.
		Run("wait", "3.2");
		Assert.False(Obj("fireButton").activeSelf);
		Run("wait", "0.2");
		Assert.True(Obj("fireButton").activeSelf);
		Assert.True(Obj("zoomButton").activeSelf);
		Run("send", "m14", "fireSpark", "1");
		Assert.True(Obj("fireButton").activeSelf);
	}

	[Fact]
	public void DragLooksAroundExceptWhileFiring()
	{
		Load("Level1");
		Run("send", "m14", "fireSpark", "1");
		// Pressing while firing leaves the look canvas off. After firing stops, press enables the
		// look scripts, a drag turns the player, and release turns them all off.
		Run("press");
		Assert.False(Script<MouseLook>("LookCanvasX").enabled);
		Assert.True(Script<MouseLook>("Player").enabled);
		Run("release");
		Run("send", "m14", "fireSpark", "0");
		Assert.False(Obj("FireSpark").activeSelf);
		Run("press");
		Assert.True(Script<MouseLook>("LookCanvasX").enabled);
		Assert.True(Script<MouseLook>("LookCanvasY").enabled);
		Quaternion before = Obj("Player").transform.rotation;
		Run("move", "10", "0");
		Assert.NotEqual(before, Obj("Player").transform.rotation);
		Run("release");
		Assert.False(Script<MouseLook>("LookCanvasX").enabled);
		Assert.False(Script<MouseLook>("Player").enabled);
		Assert.False(Script<MouseLook>("MainCamera").enabled);
	}

	[Fact]
	public void TheCrosshairTurnsRedOnEnemiesBlueOnPeopleAndWhiteElse()
	{
		Load("Level1");
		// Aiming sets the crosshair and ShootingC statics: red with enemyTag set on an enemy, blue
		// on a person, and white with enemyTag cleared elsewhere.
		Run("aim", "RunAndFireModel");
		Assert.Equal("crosshair_red", Script<Image>("crosshair").sprite.name);
		Assert.True(ShootingC.enemyTag);
		Assert.Same(Obj("RunAndFireModel"), ShootingC.hit.collider.gameObject);
		Run("aim", "Person");
		Assert.Equal("crosshair_blue", Script<Image>("crosshair").sprite.name);
		Run("aim", "EnteranceTigger");
		Assert.Equal("crosshair_white", Script<Image>("crosshair").sprite.name);
		Assert.False(ShootingC.enemyTag);
	}

	[Fact]
	public void FirstEnemyStopsTheCompanionAndShowsTheFirstPersonView()
	{
		Load("Level1");
		Run("wait", "0.5");
		Run("send", "Police", "firstEnemy");
		// After firstEnemy the companion stays put and idles, and the first-person camera faces
		// along z.
		Vector3 stopped = Obj("Police").transform.position;
		Run("wait", "1");
		Assert.Equal(stopped, Obj("Police").transform.position);
		Assert.True(Playing("Police", "Idle"));
		Assert.True(Obj("1stPersonCamera").activeSelf);
		Assert.True(Obj("FirstPersonCanvas").activeSelf);
		Assert.True(Obj("1stPersonCamera").transform.forward.z > 0.99f);
	}

	[Fact]
	public void AFiringPointCrouchesAndThenHidesTheThirdPersonCamera()
	{
		Load("Level1");
		Run("send", "Police", "FiringPoint1Lvl1");
		Assert.True(Playing("Police", "Crouch with carbine aimed"));
		Assert.False(Obj("RedCylinder1").activeSelf);
		// The third-person camera stays on past 0.3 s and is off by 0.5 s, with the companion
		// crouched.
		Run("wait", "0.3");
		Assert.True(Obj("3rdPersonCamera").activeSelf);
		Run("wait", "0.2");
		Assert.False(Obj("3rdPersonCamera").activeSelf);
		Assert.True(GameConstants.Couch);
		Vector3 stopped = Obj("Police").transform.position;

		Script<PoliceMovementControll>("Police").FiringPoint1Lvl1Exit(1, 1);
		Assert.True(Obj("3rdPersonCamera").activeSelf);
		Assert.True(Playing("Police", "StandUp"));
		Assert.True(Script<Renderer>("RedCylinder2").enabled);
		Assert.False(GameConstants.Couch);
		// The companion waits about 0.2 s before running on and showing the objective.
		Run("wait", "0.2");
		Assert.Equal(stopped, Obj("Police").transform.position);
		Run("wait", "0.2");
		Assert.True(Playing("Police", "RunnAimed"));
		Assert.True(GameConstants.isShowingObjective);
		Assert.NotEqual(stopped, Obj("Police").transform.position);
	}

	[Fact]
	public void LaterFiringPointsMoveThePlayerAndRevealTheirEnemies()
	{
		// With LevelScene 2, levels 4, 6 and 8 each reveal their own hidden enemies at the first
		// firing point, and levels 4 and 6 also place the player. In level 4 the trigger also
		// stops the firing started before it.
		FPS.LevelScene = 2;
		LoadLevel(4);
		Run("send", "m14", "fireSpark", "1");
		Run("send", "Police", "FiringPoint1Lvl1");
		Vector3 player = Obj("Player").transform.position;
		Assert.Equal(new Vector3(4f, 3f, 16f), player);
		Assert.Equal(Quaternion.Euler(0f, 185f, 0f), Obj("Player").transform.rotation);
		Assert.True(Obj("HiddenEnemy1").activeSelf);
		Assert.True(Obj("HiddenEnemy4").activeSelf);
		Assert.False(Obj("HiddenEnemy2").activeSelf);
		Assert.False(Script<FPS>("m14").playerisfiring);

		LoadLevel(6);
		Run("send", "Police", "FiringPoint1Lvl1");
		Assert.Equal(5f, Obj("Player").transform.position.y);
		Assert.True(Obj("HiddenEnemy5").activeSelf);

		LoadLevel(8);
		Run("send", "Police", "FiringPoint1Lvl1");
		Assert.True(Obj("HiddenEnemy4").activeSelf);
		Assert.True(Obj("RedCylinder2").activeSelf);
		Assert.True(Playing("Police", "RunnAimed"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void LevelFiveStartsTheCartsAsTimedAndEnterStartsTheLevelTimer()
	{
		LoadLevel(5);
		Run("send", "Police", "FiringPoint1Lvl1");
		// Carts leave z 10 in turn: cart2 within 0.1 s, Cart between 0.3 and 0.5 s, and cart3
		// between 0.5 and 1.5 s.
		Run("wait", "0.1");
		Assert.NotEqual(10f, Obj("cart2").transform.position.z);
		Run("wait", "0.2");
		Assert.Equal(10f, Obj("Cart").transform.position.z);
		Run("wait", "0.2");
		Assert.NotEqual(10f, Obj("Cart").transform.position.z);
		Assert.Equal(10f, Obj("cart3").transform.position.z);
		Run("wait", "1");
		Assert.NotEqual(10f, Obj("cart3").transform.position.z);

		Assert.False(Script<Timer>("LevelTimer").isStarted);
		// The level timer stays stopped until the companion gets enter.
		Run("send", "Police", "enter");
		Assert.True(Script<Timer>("LevelTimer").isStarted);
	}

	[Fact]
	public void AWrongTargetFailsTheMissionOrInLevelTwoRevealsTheNextEnemies()
	{
		FPS.LevelScene = 2;
		LoadLevel(2);
		// In level 2 with LevelScene 2, a wrong target reveals two enemies and the game stays in
		// the level. In levels 5 and 1, it loads GameOver with the failed panel within 0.1 s.
		Run("send", "Police", "FiringPointPassFail", "1");
		Assert.True(Obj("HiddenEnemy1").activeSelf);
		Assert.True(Obj("HiddenEnemy2").activeSelf);
		Run("wait", "0.1");
		Assert.Equal("Level2", Host.Scene);

		LoadLevel(5);
		Run("send", "Police", "FiringPointPassFail", "1");
		Run("wait", "0.1");
		Assert.Equal("GameOver", Host.Scene);
		Assert.True(Obj("levelFailed").activeSelf);

		LoadLevel(1);
		Run("send", "Police", "FiringPointPassFail", "3");
		Run("wait", "0.1");
		Assert.Equal("GameOver", Host.Scene);
		Assert.True(Obj("levelFailed").activeSelf);
	}
}
