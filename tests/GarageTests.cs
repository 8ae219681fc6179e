// The garage (bikes, paint and upgrades), run through the host's commands. Routes: CareerTests.cs.
using UnityEngine;
using Xunit;

/// <summary>
/// Money starts at 10000, and in these tests each upgrade costs 300 times the level it leaves. So
/// one stat's five steps from 1 to 6 cost 300 + 600 + 900 + 1200 + 1500 = 4500.
/// </summary>
public class GarageTests
{
	/// <summary>
	/// The garage's select menu, reached through its instance to read the sprite and progress bar
	/// values that no label shows.
	/// </summary>
	static DalneroClass_SelectMotoMenu Moto { get { return DalneroClass_SelectMotoMenu.instance; } }

	[Fact]
	public void BrowsingWalksBikesZeroToSixHidingTheArrowAtEachEnd()
	{
		Session game = Route.Garage();
		Assert.False(Route.Shown("btPrevious"));
		Assert.Equal("YZF-R1 WGP", Route.Text("motoName"));
		Assert.Equal("165", Route.Text("speedValue"));

		game.Run("click btNext\nwait 1");
		Assert.Equal("GSX-R1000", Route.Text("motoName"));
		Assert.Equal("C", Moto.motoStarStrPic.spriteName);
		Assert.Equal("10000", Route.Text("motoBuyValue"));
		Assert.Equal("174", Route.Text("speedValue"));
		Assert.True(Route.Shown("btPrevious"));
		float bar = Moto.progressBarSpeed.value;

		game.Run("click btNext\nwait 1\nclick btNext\nwait 1\nclick btNext\nwait 1\nclick btNext\nwait 1\nclick btNext\nwait 1");
		// Five more clicks from bike 1 reach bike 6, the last one, where the next arrow is hidden.
		Assert.Equal(6, DalneroClass_WholeData.CurPlayerMotoId);
		Assert.Equal("GSX1300R", Route.Text("motoName"));
		Assert.Equal("S", Moto.motoStarStrPic.spriteName);
		Assert.Equal("35000", Route.Text("motoBuyValue"));
		// A faster bike fills the speed bar further than bike 1 does.
		Assert.True(Moto.progressBarSpeed.value > bar);
		Assert.False(Route.Shown("btNext"));
		// Browsing locked bikes leaves bike 0 the current one.
		Assert.Equal(0, DalneroClass_GameData_.currentPlayerMoto);

		// Walked back to bike 0, and after the upgrade panel, the previous arrow stays hidden.
		game.Run("click btPrevious\nwait 1\nclick btPrevious\nwait 1\nclick btPrevious\nwait 1\nclick btPrevious\nwait 1"
			+ "\nclick btPrevious\nwait 1\nclick btPrevious\nwait 1");
		Assert.Equal("YZF-R1 WGP", Route.Text("motoName"));
		Assert.False(Route.Shown("btPrevious"));
		// Opening the upgrade panel and coming back must leave the arrows as they were at bike 0.
		game.Run("click UpgradeUI\nwait 1\nclick btBack\nwait 1");
		Assert.False(Route.Shown("btPrevious"));
		Assert.True(Route.Shown("btNext"));
		// Every test also checks the session log for exceptions, which a failing menu handler
		// would leave behind.
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void BuyingTheNextBikeTakesItsPricePlaysTheUnlockAndOwnsIt()
	{
		Session game = Route.Garage();
		// The full upgrade after the video brings bike 0 to level 6, which opens the buy for bike
		// 1.
		game.Run(Route.Video + "\nclick UpgradeUI\nwait 1\nclick btUpgrade\nwait 1\nclick btBack\nwait 1\nclick btNext\nwait 1");
		Assert.Equal("20000", Route.Text("moneyValue"));
		game.Run("click btBuy\nwait 3");
		// That is 20000 less bike 1's price of 10000.
		Assert.Equal("10000", Route.Text("moneyValue"));
		Assert.Equal("lock1Move", HostCommands.Find("unlock1").GetComponent<Animation>().lastPlayed);
		Assert.True(DalneroClass_GameData_.isMotoBuy[1]);
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[5]);
		Assert.True(Route.Shown("btStart"));

		// An owned bike browsed to becomes the current one.
		game.Run("click btPrevious\nwait 1");
		// Browsing back to the owned bike 0 and then forward to bike 1 switches the current bike
		// each time.
		Assert.Equal(0, DalneroClass_GameData_.currentPlayerMoto);
		game.Run("click btNext\nwait 1");
		Assert.Equal(1, DalneroClass_GameData_.currentPlayerMoto);

		// After the restart, the money, the ownership and the owned count of 2 all come back from
		// the save.
		game.Start().Run(Route.Home + "\nclick btCareer\nwait 1\nclick BtnNext\nwait 1");
		Assert.Equal("10000", Route.Text("moneyValue"));
		Assert.Equal("GSX-R1000", Route.Text("motoName"));
		Assert.True(DalneroClass_GameData_.isMotoBuy[1]);
		Assert.Equal(2, DalneroClass_GameData_.hasMotoNum);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void PaintSwatchSelectsAColourAndAnUnownedOneIsBoughtWithGoldBeforeStart()
	{
		Session game = Route.Garage();
		game.Run("click btColor[2]\nwait 1");
		Assert.Equal(2, DalneroClass_WholeData.CurCorlourIndex);
		Assert.True(Route.Shown("btBuyColor"));
		// An unowned colour keeps Start disabled until it is bought.
		Assert.Contains("btStart is disabled", game.Run("click btStart"));
		Assert.Contains("toast: Gold is not enough!", game.Run("click btBuyColor\nwait 1"));
		Assert.False(DalneroClass_GameData_.isMotoColorBuy[2]);

		game.Run(Route.Video + "\nclick btBuyColor\nwait 1");
		// The colour is paid for in gold, not money.
		Assert.Equal("71", Route.Text("goldValue"));
		Assert.True(DalneroClass_GameData_.isMotoColorBuy[2]);
		Assert.False(Route.Shown("btBuyColor"));
		Assert.True(Route.Enabled("btStart"));
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[6]);

		// Owned colours become the bike's paint when tapped.
		game.Run("click btColor[0]\nwait 1");
		// Tapping an owned colour writes it to motoColorIndex[0], which holds bike 0's paint.
		Assert.Equal(0, DalneroClass_GameData_.motoColorIndex[0]);
		game.Run("click btColor[2]\nwait 1");
		Assert.Equal(2, DalneroClass_GameData_.motoColorIndex[0]);

		game.Start().Run(Route.Home + "\nclick btCareer\nwait 1\nclick BtnNext\nwait 1");
		Assert.Equal("71", Route.Text("goldValue"));
		// Buying one colour counts once in buyColorNum, and the selected colour survives the
		// restart.
		Assert.Equal(1, DalneroClass_GameData_.buyColorNum);
		Assert.Equal(2, DalneroClass_WholeData.CurCorlourIndex);
		Assert.True(Route.Enabled("btStart"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void UpgradesRaiseEachStatForMoneyToMaxAndTheFullUpgradeSetsAllForGold()
	{
		Session game = Route.Garage();
		game.Run("click UpgradeUI\nwait 1\nclick btUpgradeSpeed\nwait 1");
		// The first speed step costs 300 of the 10000, and the next step is priced at 600.
		Assert.Equal("9700", Route.Text("moneyValue"));
		Assert.Equal("Level2", Route.Text("speedLable"));
		Assert.Equal("600", Route.Text("motoUpgradeSpeedCostTXT"));
		game.Run("click btUpgradeSpeed\nwait 1\nclick btUpgradeSpeed\nwait 1\nclick btUpgradeSpeed\nwait 1\nclick btUpgradeSpeed\nwait 1"
			+ "\nclick btUpgradeBreak\nwait 1\nclick btUpgradeAcc\nwait 1");
		Assert.Equal("MAX", Route.Text("motoUpgradeSpeedCostTXT"));
		Assert.Equal("Level6", Route.Text("speedLable"));
		Assert.Equal("Level2", Route.Text("accLable"));
		Assert.Equal("Level2", Route.Text("breakLable"));
		// The speed steps cost 300 to 1500, 4500 in all, plus 300 each for brake and acceleration:
		// 10000 - 5100 = 4900. That makes seven upgrades, the count saved as upgradenum.
		Assert.Equal("4900", Route.Text("moneyValue"));
		Assert.Equal(7, PlayerPrefs.GetInt("upgradenum"));
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[1]);

		game.Run(Route.Video + "\nclick btUpgrade\nwait 1");
		// The full upgrade costs gold rather than money and raises every stat of bike 0 to 6.
		Assert.Equal("85", Route.Text("goldValue"));
		Assert.Equal("MAX", Route.Text("motoUpgradeAccCostTXT"));
		Assert.Equal("MAX", Route.Text("motoUpgradeBreakCostTXT"));
		Assert.Equal(6, DalneroClass_GameData_.motoLevel[0]);
		Assert.Equal(2, DalneroClass_GameData_.canGetAchievementIndex[1]);

		game.Start().Run(Route.Home);
		Assert.Equal(22, DalneroClass_GameData_.upgradeNum);
		Assert.Equal(2, DalneroClass_GameData_.canGetAchievementIndex[1]);
		game.Run("click btCareer\nwait 1\nclick BtnNext\nwait 1\nclick UpgradeUI\nwait 1");
		Assert.Equal("Level6", Route.Text("breakLable"));
		Assert.Equal("14900", Route.Text("moneyValue"));
		Assert.Equal("85", Route.Text("goldValue"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void StartSavesTheBikeAndLoadsTheRaceThroughTheLoadingScreen()
	{
		Session game = Route.BikeOne();
		Assert.Equal(0, PlayerPrefs.GetInt("currentPlayerMoto"));
		string output = game.Run("click btStart\nwait 3");
		// Loading must be reported before Racing, so the race is never entered directly.
		Assert.True(output.IndexOf("scene: Loading") < output.IndexOf("scene: Racing"));
		// The current-bike pref is written only on Start: it was still 0 while bike 1 was chosen.
		Assert.Equal(1, PlayerPrefs.GetInt("currentPlayerMoto"));
		Assert.Equal(1, DalneroClass_WholeData.CurPlayerMotoId);
		Assert.DoesNotContain("Exception", game.All);
	}

	// The buy rule is the previous bike owned and at level 6; a pop-up's OK (here the reward video's)
	// hands the controls back and must not lift it.
	[Fact]
	public void BuyingNeedsThePreviousBikeAtLevelSixEvenAfterAPopUp()
	{
		Session game = Route.Garage();
		// With bike 0 at level 1, bike 1 shows the upgrade hint and Buy stays disabled.
		game.Run("click btNext\nwait 1");
		Assert.True(Route.Shown("hintUpgradePrevious"));
		Assert.Contains("btBuy is disabled", game.Run("click btBuy"));
		game.Run(Route.Video);
		Assert.Contains("btBuy is disabled", game.Run("click btBuy\nwait 3"));
		Assert.False(DalneroClass_GameData_.isMotoBuy[1]);
		Assert.Equal("20000", Route.Text("moneyValue"));
		Assert.DoesNotContain("Exception", game.All);
	}

	// Bike 0 upgraded stat by stat to 6 opens the buy, but 6500 money left is short of bike 1's 10000.
	[Fact]
	public void BuyingWithoutEnoughMoneyToastsAndTakesNothing()
	{
		Session game = Route.Garage();
		string five = "click btUpgradeSpeed\nwait 1\nclick btUpgradeAcc\nwait 1\nclick btUpgradeBreak\nwait 1\n";
		// Five rounds of the three stats take bike 0 from level 1 to 6 for 3 × 4500 = 13500,
		// leaving 6500 of 20000.
		game.Run(Route.Video + "\nclick UpgradeUI\nwait 1\n" + five + five + five + five + five + "click btBack\nwait 1\nclick btNext\nwait 1");
		Assert.Equal(6, DalneroClass_GameData_.motoLevel[0]);
		Assert.Equal("6500", Route.Text("moneyValue"));
		Assert.Contains("toast: Money is not enough!", game.Run("click btBuy\nwait 3"));
		Assert.False(DalneroClass_GameData_.isMotoBuy[1]);
		Assert.Equal("6500", Route.Text("moneyValue"));
		Assert.DoesNotContain("Exception", game.All);
	}

	// A stat at MAX is not charged again; without the money or gold an upgrade toasts and changes nothing.
	[Fact]
	public void UpgradesAtMaxOrWithoutFundsChargeNothing()
	{
		Session game = Route.Garage();
		// The full upgrade with no gold changes no level.
		Assert.Contains("toast: Gold is not enough!", game.Run("click UpgradeUI\nwait 1\nclick btUpgrade\nwait 1"));
		Assert.Equal(1, DalneroClass_GameData_.motoLevel[0]);
		string speed = "click btUpgradeSpeed\nwait 1\n", acc = "click btUpgradeAcc\nwait 1\n";
		// Six speed clicks make five paid steps to level 6; the sixth click lands on MAX and
		// charges nothing, so 10000 - 4500 = 5500.
		game.Run(speed + speed + speed + speed + speed + speed);
		Assert.Equal(6, PlayerPrefs.GetInt("Speed0"));
		Assert.Equal("5500", Route.Text("moneyValue"));
		game.Run(acc + acc + acc + acc + acc + "click btUpgradeBreak\nwait 1\nclick btUpgradeBreak\nwait 1");
		// Five acceleration steps cost 4500 and two brake steps cost 300 + 600, leaving 5500 -
		// 5400 = 100.
		Assert.Equal("100", Route.Text("moneyValue"));
		// The third brake step costs 900, more than the 100 left.
		Assert.Contains("toast: Money is not enough!", game.Run("click btUpgradeBreak\nwait 1"));
		Assert.Equal("100", Route.Text("moneyValue"));
		Assert.Equal("Level3", Route.Text("breakLable"));
		Assert.DoesNotContain("Exception", game.All);
	}
}
