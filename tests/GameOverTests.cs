/*
 * Sets statics and PlayerPrefs, loads the GameOver scene, and checks several results: the cash
 * paid, the saved total, the panel and buttons shown, the rating dialog, the unlock and earning
 * counters, and each button's target scene. Every test starts from fresh prefs and start-time
 * statics, so a second Load in one test shows what a visit clears or counts.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	static string Text(string name) { return Script<TextMesh>(name).text; }

	[Fact]
	public void AWrongKillPaysTheFailedBonusOntoTheSavedCash()
	{
		PlayerPrefs.SetInt("total_cash", 1000);
		GameConstants.levelNo = 3;
		GameConstants.isWrongKilled = true;
		GameConstants.totalHeadshots = 2;
		FPS.menTotalKills = 4;
		FPS.shorst = 2;
		Load("GameOver");
		// 4 men x health 4 x failed bonus 12, and 2 headshots x 110.
		Assert.Equal("192", Text("cash"));
		Assert.Equal("220", Text("totalHeadshotsRewardText"));
		Assert.Equal("2", Text("totalHeadShotsText"));
		// The saved 1000 gains both amounts: 1000 + 192 + 220 = 1412, shown on screen and written
		// back to PlayerPrefs.
		Assert.Equal("1412", Text("totalCash"));
		Assert.Equal(1412, PlayerPrefs.GetInt("total_cash"));
		Assert.True(Obj("levelFailed").activeSelf);
		Assert.False(Obj("levelCompleted").activeSelf);
		Assert.False(Obj("nextButton").activeSelf);
		// After paying, the scene clears the wrong-kill flag and the kill count, so a later visit
		// cannot pay them twice.
		Assert.False(GameConstants.isWrongKilled);
		Assert.Equal(0, FPS.menTotalKills);
		Assert.Equal(new[] { "gameOver" }, Script<AudioSource>("GameOver").played);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AWrongKillWinsOverCompletionAndTimeUpIsTheDefault()
	{
		// With both flags set, the failed panel wins and the completion flag is left set.
		GameConstants.isWrongKilled = true;
		GameConstants.isMissionCompleted = true;
		Load("GameOver");
		Assert.True(Obj("levelFailed").activeSelf);
		Assert.True(GameConstants.isMissionCompleted);

		// With neither flag set, time-up is the fallback; the previous load already cleared the
		// wrong-kill flag, so only completion needs resetting.
		GameConstants.isMissionCompleted = false;
		FPS.menTotalKills = 2;
		Load("GameOver");
		Assert.True(Obj("levelTimeUp").activeSelf);
		Assert.True(Obj("restartButton").activeSelf);
		Assert.False(Obj("restartButton2").activeSelf);
		Assert.Equal("60", Text("cash"));
	}

	[Fact]
	public void CompletionPaysTheCompleteBonusAndCountsPlays()
	{
		PlayerPrefs.SetInt("removeads", 1);
		GameConstants.levelNo = 10;
		GameConstants.isMissionCompleted = true;
		FPS.menTotalKills = 1;
		Load("GameOver");
		Assert.Equal("800", Text("cash"));
		Assert.True(Obj("levelCompleted").activeSelf);
		Assert.False(Obj("restartButton").activeSelf);
		Assert.True(Obj("restartButton2").activeSelf);
		Assert.False(Obj("nextButton").activeSelf);
		Assert.False(Obj("removeAdsButton").activeSelf);
		// Fresh prefs start GamePlayCount at 0, so one completed visit makes it 1.
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayCount"));
		Assert.True(Script<AudioSource>("GameOver").loop);

		// In training, a completed mission shows neither next nor the second restart button, and
		// the visit switches training off.
		GameConstants.isMissionCompleted = true;
		MissionSelectionScript.training = true;
		GameConstants.levelNo = 2;
		Load("GameOver");
		Assert.False(Obj("nextButton").activeSelf);
		Assert.False(Obj("restartButton2").activeSelf);
		Assert.False(MissionSelectionScript.training);
	}

	[Fact]
	public void TheRatingDialogComesOnOddPlaysFromThreeUntilRated()
	{
		// Counting starts at 1, so the loop's loads make it 2 to 9. The dialog shows at 3, 5 and 7
		// but not at 9, because the yes click at 7 saves RateUs as 1.
		PlayerPrefs.SetInt("GamePlayCount", 1);
		for (int play = 2; play <= 9; play++)
		{
			GameConstants.isMissionCompleted = true;
			Load("GameOver");
			Run("wait", "1.1");
			// Shown means raised above y -1 and active, read after the 1.1 s slide-in.
			bool shown = Obj("dialog").transform.position.y > -1f;
			Assert.Equal(play == 3 || play == 5 || play == 7, shown && Obj("dialog").activeSelf);
			// Cancel and no both dismiss without rating, so the dialog comes back on the next odd
			// count.
			if (play == 3) Run("click", "cancelButton");
			if (play == 5)
			{
				Run("click", "dialogNoButton");
				Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
			}
			if (play == 7)
			{
				Run("click", "dialogYesButton");
				Assert.False(Obj("dialog").activeSelf);
				Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
			}
			if (play == 3 || play == 5)
			{
				Run("wait", "1.1");
				Assert.Equal(-5f, Obj("dialog").transform.position.y, 3);
			}
		}
	}

	[Fact]
	public void TheGameOverPreferenceLayersItsPanelAndUnlocksTheNextLevel()
	{
		// The GameOver string picks the panel; LevelComplete also unlocks the level after the
		// saved Level 4.
		PlayerPrefs.SetString("GameOver", "LevelComplete");
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		Load("GameOver");
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(Obj("levelComplete").activeSelf);
		Assert.Equal("4", Text("levelTxt"));
		// Loading again leaves UnlockedLevel at 5 rather than adding another level.
		Load("GameOver");
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));

		PlayerPrefs.SetString("GameOver", "TimeUp");
		Load("GameOver");
		Assert.True(Obj("timeUp").activeSelf);
		Assert.False(Obj("LevelComplete").activeSelf);
		Assert.Equal(4f, Obj("restartButton").transform.position.x);

		PlayerPrefs.SetString("GameOver", "Crash");
		Load("GameOver");
		Assert.True(Obj("crash").activeSelf);
		Assert.False(Obj("LevelComplete").activeSelf);
	}

	[Fact]
	public void EachVisitAddsTheEarningToTheTotal()
	{
		PlayerPrefs.SetInt("TotalEarning", 100);
		PlayerPrefs.SetInt("Earning", 50);
		// Each visit adds Earning once: 100 + 50 + 50 = 200.
		Load("GameOver");
		Load("GameOver");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
	}

	[Fact]
	public void TheButtonsLoadTheirScenesAndClearTheCounters()
	{
		string[,] routes = { { "restartButton", "Level3" }, { "mainMenuButton", "MissionSelection" } };
		for (int i = 0; i < routes.GetLength(0); i++)
		{
			GameConstants.levelNo = 3;
			GameConstants.isWrongKilled = true;
			Load("GameOver");
			// These are set after Load, so only the click can have zeroed them.
			GameConstants.totalHeadshots = 3;
			FPS.checkcurrentKills = 5;
			Run("click", routes[i, 0]);
			Assert.Equal(routes[i, 1], Host.Scene);
			Assert.Equal(0, GameConstants.totalHeadshots);
			Assert.Equal(0, FPS.checkcurrentKills);
		}
		GameConstants.isMissionCompleted = true;
		Load("GameOver");
		Run("click", "restartButton2");
		Assert.Equal("Level3", Host.Scene);
		GameConstants.isMissionCompleted = true;
		Load("GameOver");
		Run("click", "nextButton");
		Assert.Equal("LevelSelection", Host.Scene);
	}
}
