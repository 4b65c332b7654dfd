/*
 * Tests Level1's enemies through the shared GameTest helpers. Each test loads the scene and drives
 * it with Run steps, mainly waits and sends, or calls Enemy methods directly. It then checks
 * positions, the active scene, animations that are playing, AudioSource plays, kill counts and the
 * GameConstants statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	static Enemy Enemy(string name) { return Script<Enemy>(name); }

	[Fact]
	public void EnteringTheAreaStartsTheJeepAndLeavingWithEnemiesLeftFails()
	{
		Load("Level1");
		Vector3 jeep = Obj("Jeep").transform.position;
		// The jeep holds its place through the first second and has moved once 2.5 seconds have
		// passed, so it sets off between the two waits.
		Run("wait", "1");
		Assert.Equal(jeep, Obj("Jeep").transform.position);
		Run("wait", "1.5");
		Assert.NotEqual(jeep, Obj("Jeep").transform.position);
		Run("wait", "9");
		// After 11.5 seconds the player has left the area with all four enemies still there, so
		// GameOver is loaded with the levelFailed panel shown.
		Assert.Equal("GameOver", Host.Scene);
		Assert.True(Obj("levelFailed").activeSelf);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void LeavingAnEmptiedAreaKeepsTheLevelGoing()
	{
		Load("Level1");
		// All four enemies of the area are gone, so leaving it fails nothing: the scene stays
		// Level1 and Police ends at z 34.
		foreach (string name in new[] { "StandAndFire", "Stand", "RunAndFire", "Jeep" }) Object.Destroy(Obj(name));
		Run("wait", "12");
		Assert.Equal("Level1", Host.Scene);
		Assert.Equal(34f, Obj("Police").transform.position.z);
	}

	[Fact]
	public void EachKindReactsOnceThePlayerFires()
	{
		Load("Level1");
		Run("wait", "0.5");
		Assert.True(Playing("StandAndFireModel", "Idle"));
		// The enemies react to a shot from the player's m14; before it StandAndFire was idling.
		Run("send", "m14", "fireSpark", "1");
		Run("wait", "0.1");
		Assert.True(Playing("StandAndFireModel", "Firing"));
		Assert.True(Enemy("StandAndFire").firing);
		Assert.True(Playing("StandModel", "Firing"));
		Assert.True(Script<EnemyFiring>("Jeep").enemyFireTime.isStarted);
		// The shot also speeds RunAndFire's mover to 7, and StandAndFire turns from its identity
		// rotation.
		Assert.Equal(7f, Script<hoMove>("RunAndFire").speed);
		Assert.NotEqual(Quaternion.identity, Obj("StandAndFire").transform.rotation);
		Run("wait", "1");
		// RunAndFire runs by 1.6 seconds after the shot and has stopped to fire by 5.6 seconds, by
		// which time Stand and the jeep have each played their fire sound at least five times.
		Assert.True(Playing("RunAndFireModel", "RunLoop"));
		Run("wait", "4");
		Assert.True(Playing("RunAndFireModel", "Firing"));
		Assert.True(Enemy("RunAndFire").firing);
		Assert.All(new[] { "Stand", "Jeep" }, name => Assert.True(Obj(name).transform.Find("FireAudio").GetComponent<AudioSource>().played.Count >= 5));
	}

	[Fact]
	public void NoEnemyReactsWhileFireIsDisabledAndPauseFreezesAnimations()
	{
		GameConstants.isFireEnabled = false;
		Load("Level1");
		// With fire disabled a shot changes nothing, so StandAndFire still idles 0.2 seconds
		// later.
		Run("send", "m14", "fireSpark", "1");
		Run("wait", "0.2");
		Assert.True(Playing("StandAndFireModel", "Idle"));

		GameConstants.isFireEnabled = true;
		// Pausing sets the speed of every animation state to 0 even while the animation is Hit,
		// and unpausing sets them back to 1.
		Enemy("Stand").currentAnimation_ = global::Enemy.CurrentAnimation.Hit;
		GameConstants.isGamePaused = true;
		Run("wait", "0.1");
		Assert.True(Playing("StandAndFireModel", "Idle"));
		Assert.All(Script<Animation>("StandModel").Cast<AnimationState>(), s => Assert.Equal(0f, s.speed));
		GameConstants.isGamePaused = false;
		Run("wait", "0.1");
		Assert.All(Script<Animation>("StandModel").Cast<AnimationState>(), s => Assert.Equal(1f, s.speed));

		GameConstants.isGamePaused = true;
		// After LoadLevel(9) with the pause flag still set, StandModel's states keep speed 1.
		LoadLevel(9);
		Run("wait", "0.1");
		Assert.All(Script<Animation>("StandModel").Cast<AnimationState>(), s => Assert.Equal(1f, s.speed));
	}

	[Fact]
	public void BodyHitsShrinkTheHealthBarAndAHeadshotEmptiesIt()
	{
		Load("Level1");
		// With kill power 2 the bar goes from 1 to about 0.667 after one body hit, and it reads 0
		// after four hits, so it never goes below 0.
		GameConstants.SelectedWeaponKillPower = 2;
		Enemy("Stand").decreaseHealth();
		Assert.Equal(0.667f, Enemy("Stand").enemyHealthBar.transform.localScale.x, 3);
		Enemy("Stand").decreaseHealth();
		Enemy("Stand").decreaseHealth();
		Enemy("Stand").decreaseHealth();
		Assert.Equal(0f, Enemy("Stand").enemyHealthBar.transform.localScale.x);

		// A headshot empties health in one call and hides both the bar and its parent.
		GameConstants.wasHeadShot = true;
		Enemy("StandAndFire").decreaseHealth();
		Assert.Equal(0f, Enemy("StandAndFire").GetHealth());
		Assert.False(Enemy("StandAndFire").enemyHealthBar.activeSelf);
		Assert.False(Enemy("StandAndFire").enemyHealthBar.transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void AHitCountsAndSavesTheKillOnceAndPlaysTheDeathOfItsKind()
	{
		Load("Level1");
		Enemy("Stand").isHitInBody = true;
		// A second HitMe on the same enemy counts nothing more: the game, PlayerPrefs and the FPS
		// script each hold one kill.
		Enemy("Stand").HitMe();
		Enemy("Stand").HitMe();
		Assert.Equal(1, GameConstants.totalKills);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(1, Script<FPS>("m14").totalKills);
		Assert.True(Playing("StandModel", "Death"));

		// A head hit shows headshotLabel, a blast kill plays Death, and the jeep gets its own
		// blast rotation, one blast sound and an Explosion clone.
		Enemy("StandAndFire").isHitInHead = true;
		Enemy("StandAndFire").HitMe();
		Assert.True(Obj("headshotLabel").activeSelf);
		Assert.True(Playing("StandAndFireModel", "Death"));

		Enemy("RunAndFire").killByBlast = true;
		Enemy("RunAndFire").HitMe();
		Assert.True(Playing("RunAndFireModel", "Death"));

		Enemy("Jeep").HitMe();
		Assert.True(Playing("JeepModel", "JeepBlastRotation"));
		Assert.Equal(new string[] { "blast" }, Obj("Jeep").transform.Find("BlastAudio").GetComponent<AudioSource>().played);
		Assert.Contains(Host.Objects, g => g.name == "Explosion(Clone)");
		float ground = Obj("Jeep").transform.position.y;
		// After 1.1 seconds the label is hidden again and the jeep has been lifted above where it
		// stood.
		Run("wait", "1.1");
		Assert.False(Obj("headshotLabel").activeSelf);
		Assert.True(Obj("Jeep").transform.position.y > ground);
		// At 2.1 seconds Stand, StandAndFire and the jeep are gone but RunAndFire remains; by 3.1
		// seconds it and the explosion are gone too, and four kills are counted.
		Run("wait", "1");
		Assert.DoesNotContain(Host.Objects, g => g.name == "Stand" || g.name == "StandAndFire" || g.name == "Jeep");
		Assert.Contains(Host.Objects, g => g.name == "RunAndFire");
		Run("wait", "1");
		Assert.DoesNotContain(Host.Objects, g => g.name == "RunAndFire" || g.name == "Explosion(Clone)");
		Assert.Equal(4, GameConstants.totalKills);
	}

	[Fact]
	public void ARunningEnemyDiesMirroredWithTheWoundedTexture()
	{
		Load("Level1");
		// An enemy killed while its animation is Run Loop plays run_death, is mirrored with x
		// scale -1, shows the deerwounded texture and is still there 4 seconds later.
		Enemy("RunAndFire").animationName = "Run Loop";
		Enemy("RunAndFire").HitMe();
		Assert.True(Playing("RunAndFireModel", "run_death"));
		Assert.Equal(-1f, Obj("RunAndFireModel").transform.localScale.x);
		Assert.Equal("deerwounded", Obj("RunAndFireModel").transform.Find("RedDeer").GetComponent<Renderer>().material.mainTexture.name);
		Run("wait", "4");
		Assert.Contains(Host.Objects, g => g.name == "RunAndFire");
	}

	[Fact]
	public void AnEnemyWaitsThenFiresABurstAndEnoughDamageEndsTheGame()
	{
		Load("Level1");
		// With RunAndFire removed, the Police object is sent firstEnemy and the player fires,
		// which sets the other enemies firing.
		Object.Destroy(Obj("RunAndFire"));
		Run("send", "Police", "firstEnemy");
		FPS player = Script<FPS>("m14");
		player.health = 100;
		Run("send", "m14", "fireSpark", "1");
		Run("wait", "0.9");
		Assert.Empty(Script<AudioSource>("FireAudio").played);
		// FireAudio stays silent for 0.9 seconds, has played 2 times by 1.5 seconds and 4 times by
		// 2.0, with health still at 100, and 5 times by 2.3.
		Run("wait", "0.6");
		Assert.Equal(2, Script<AudioSource>("FireAudio").played.Count);
		Run("wait", "0.5");
		Assert.Equal(4, Script<AudioSource>("FireAudio").played.Count);
		Assert.Equal(100, player.health);
		Run("wait", "0.3");
		Assert.Equal(5, Script<AudioSource>("FireAudio").played.Count);
		// StandAndFire, Stand and the jeep end their first bursts together, each rolling once for damage.
		Assert.InRange(player.health, 97, 100);
		// With health at 1, the loop waits a second at a time for up to 60 seconds until the scene
		// leaves Level1; it ends in GameOver with levelTimeUp shown.
		player.health = 1;
		for (int second = 0; second < 60 && Host.Scene == "Level1"; second++) Run("wait", "1");
		Assert.Equal("GameOver", Host.Scene);
		Assert.True(Obj("levelTimeUp").activeSelf);
	}
}
