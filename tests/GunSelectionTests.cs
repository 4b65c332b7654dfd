/*
 * Drives the GunSelection scene with arrows, select, ok, back and escape. It checks the shown gun
 * and lock, the stat bars, the unlock hint dialog, and the weapon name and kill power set before
 * the level for levelNo loads.
 */
using UnityEngine;
using Xunit;

public class GunSelectionTests : GameTest
{
	[Fact]
	public void ArrowsBrowseTheGunsAndSelectLoadsTheLevelWithTheWeapon()
	{
		Load("GunSelection");
		Run("click", "rightButton");
		Assert.True(Obj("gun2").activeSelf);
		Assert.False(Obj("gun1").activeSelf);
		Assert.True(Obj("lockedImage").activeSelf);
		Assert.Equal(new[] { 0.4f, 0.25f, 0.35f }, new[] { Obj("powerBar").transform.localScale.x, Obj("rangeBar").transform.localScale.x, Obj("stabilityBar").transform.localScale.x });
		Assert.True(Obj("leftButton").activeSelf);

		Run("click", "leftButton");
		// On the first gun the left arrow hides, and a fresh save leaves that gun unlocked.
		Assert.False(Obj("leftButton").activeSelf);
		Assert.False(Obj("lockedImage").activeSelf);
		Run("click", "selectButton");
		Assert.Equal("Level1", Host.Scene);
		Assert.Equal("m14", GameConstants.SelectedWeaponName);
		Assert.Equal(10, GameConstants.SelectedWeaponKillPower);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ALockedGunShowsItsHintAndBlocksTheButtonsUntilOk()
	{
		Load("GunSelection");
		Run("click", "rightButton");
		Run("click", "selectButton");
		Run("wait", "1.1");
		Assert.Equal(-1f, Obj("unlockDialog").transform.position.y, 3);
		Assert.Equal("  You have to complete 1th Level", Script<TextMesh>("unLockedText").text);

		// While the hint dialog is up, select and the arrows do nothing.
		Run("click", "selectButton");
		Run("click", "rightButton");
		Assert.True(Obj("gun2").activeSelf);
		Assert.Equal("GunSelection", Host.Scene);

		Run("click", "okButton");
		Assert.Equal("okButton_pressed", Obj("okButton").GetComponent<Renderer>().material.mainTexture.name);
		Run("wait", "1.1");
		// ok slides the dialog out to y -10, which frees the arrows again.
		Assert.Equal(-10f, Obj("unlockDialog").transform.position.y, 3);
		Run("click", "rightButton");
		Assert.True(Obj("gun3").activeSelf);
	}

	[Fact]
	public void MissionProgressUnlocksGunsBelowTheUnlockedCount()
	{
		PlayerPrefs.SetInt("Mission", 2);
		PlayerPrefs.SetInt("Mission2Level", 8);
		Load("GunSelection");
		// Mission 2 at level 8 saves UnlockedGun as 3: the first three guns are free and the
		// fourth stays locked.
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedGun"));
		Run("click", "rightButton");
		Run("click", "rightButton");
		Assert.False(Obj("lockedImage").activeSelf);
		Run("click", "rightButton");
		Assert.True(Obj("lockedImage").activeSelf);
		Run("click", "leftButton");
		// The level comes from levelNo at click time, so setting it after Load still picks Level7.
		GameConstants.levelNo = 7;
		Run("click", "selectButton");
		Assert.Equal("Level7", Host.Scene);
		Assert.Equal("sr25", GameConstants.SelectedWeaponName);
		Assert.Equal(21, GameConstants.SelectedWeaponKillPower);
	}

	[Fact]
	public void BackAndEscapeLeaveForLevelSelectionAndTheCashDialogSlidesAway()
	{
		Load("GunSelection");
		Run("click", "cashDialogButton");
		Run("wait", "1.1");
		// The cash dialog slides down to y -5 over about a second.
		Assert.Equal(-5f, Obj("cashDialog").transform.position.y, 3);
		Run("click", "backButton");
		Assert.Equal("LevelSelection", Host.Scene);

		Load("GunSelection");
		Run("key", "escape");
		Assert.Equal("LevelSelection", Host.Scene);
	}
}
