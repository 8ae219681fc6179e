// The achievement list, run through the host's commands.
using UnityEngine;
using Xunit;

public class AchievementTests
{
	// From the career screen: gold from the garage's video, then a paint bought with it, which reaches
	// the first step of the paint track (6).
	static void BuyAPaint(Session game)
	{
		// Opens the garage through its upgrade screen and back, then has the garage report a
		// finished reward video, which pays the gold and money the later steps spend.
		game.Run("click BtnNext\nclick UpgradeUI\nclick btBack\nclick btfreegold\nsend UISelecteMoto(Clone) WatchVideoSuccess\nclick btOK");
		// One paint bought moves the paint track's progress to 1/4, so its step becomes claimable
		// and the achievement button gains its NEW hint.
		game.Run("click PaintUI\nclick btColor[1]\nclick btBuyColor");
	}

	static Session Career()
	{
		var game = Menu.Ready();
		// Closes the daily bonus window that opens on its own, so the career button can be
		// clicked.
		game.Run("click UIDailyBonus(Clone)/btClose\nclick btCareer");
		return game;
	}

	[Fact]
	public void TheListShowsTheSevenTracksWithTheStepReachedAndTheNextToClaim()
	{
		var game = Career();
		// On a fresh save no track has reached a step, so every claim button is disabled and no
		// hint is shown.
		string list = game.Run("click btAchievement\nscreen");
		Assert.Contains("UIAchievement(Clone)/descLabel[0]: Claim the daily bonus 3 times", list);
		Assert.Contains("UIAchievement(Clone)/descLabel[6]: Buy 1 paints", list);
		Assert.Contains("UIAchievement(Clone)/progressLabel[3]: 0/5", list);
		Assert.Contains("UIAchievement(Clone)/rewardLabel[1]: 1000 money", list);
		for (int i = 0; i < 7; i++) Assert.Contains("UIAchievement(Clone)/btnGet[" + i + "] [button, disabled]", list);
		Assert.DoesNotContain("achievementHint", list);

		// Escape closes the list first, because BuyAPaint starts from the career screen.
		game.Run("key escape");
		BuyAPaint(game);
		list = game.Run("click btAchievement\nscreen");
		Assert.Contains("UIAchievement(Clone)/progressLabel[6]: 1/4", list);
		Assert.Contains("UIAchievement(Clone)/btnGet[6] [button]", list);
		Assert.Contains("btAchievement/achievementHint/hintText: NEW", list);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void ClaimingAReachedStepPaysItMovesToTheNextAndIsSaved()
	{
		var game = Career();
		BuyAPaint(game);
		// Claiming is expected to pay 1000 money and raise the step's goal from 1 paint to 2 with
		// a 2000 reward.
		string list = game.Run("click btAchievement\nclick btnGet[6]\nscreen");
		Assert.Contains("btMoney/moneyValue: 21000", list);   // 10000, 10000 from the video, 1000 for the step
		Assert.Contains("UIAchievement(Clone)/descLabel[6]: Buy 2 paints", list);
		Assert.Contains("UIAchievement(Clone)/rewardLabel[6]: 2000 money", list);
		Assert.Contains("UIAchievement(Clone)/btnGet[6] [button, disabled]", list);
		Assert.DoesNotContain("achievementHint", list);
		// With one paint bought and two now needed, a second claim is refused.
		Assert.Contains("btnGet[6] is disabled", game.Run("click btnGet[6]"));

		// Restarts on the same save to show that the money and the claimed step were stored rather
		// than held only in memory.
		game.Start();
		list = game.Run("wait 3\nclick UIDailyBonus(Clone)/btClose\nclick btCareer\nclick btAchievement\nscreen");
		Assert.Contains("btMoney/moneyValue: 21000", list);
		Assert.Contains("UIAchievement(Clone)/progressLabel[6]: 1/4", list);
		Assert.Contains("UIAchievement(Clone)/btnGet[6] [button, disabled]", list);
		// The stored value 1 is the index of the paint track's next step, one past the step just
		// claimed.
		Assert.Equal(1, PlayerPrefs.GetInt("nextachievementget6"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void AStepNotReachedCannotBeClaimed()
	{
		var game = Career();
		Assert.Contains("btnGet[0] is disabled", game.Run("click btAchievement\nclick UIAchievement(Clone)/btnGet[0]"));
		// The claim itself checks the step too, whatever the button shows.
		HostCommands.Find("UIAchievement(Clone)/btnGet[0]").GetComponent<UIButton>().isEnabled = true;
		game.Run("click UIAchievement(Clone)/btnGet[0]");
		// The step index stays at 0, so nothing was claimed and no gold was paid.
		Assert.Equal(0, DalneroClass_GameData_.nextAchievementGetIndex[0]);
		Assert.Contains("btGold/goldValue: 0", game.Screen());
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void BackLeavesTheListForTheScreenItWasOpenedFrom()
	{
		var game = Career();
		string career = game.Run("click btAchievement\nclick btBack\nscreen");
		Assert.DoesNotContain("UIAchievement", career);
		Assert.Contains("CareerModeMenuObj/BtnNext [button]", career);

		game.Run("click BtnNext\nclick UpgradeUI\nclick btBack");
		// Opened from the garage, escape must return there and not to the career list.
		string garage = game.Run("click btAchievement\nkey escape\nscreen");
		Assert.DoesNotContain("UIAchievement", garage);
		Assert.Contains("UISelecteMoto(Clone)/btStart [button]", garage);
		Assert.DoesNotContain("Exception", game.All);
	}
}
