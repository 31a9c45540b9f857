// Characters, the store and its purchases, Unity IAP through the popups, the rewarded video at game
// over, settings, stats, the popups and the free gift, from the example's scene.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class MenusAndPurchasesTests
{
	/// <summary>
	/// Reads the text of the UI Text on the object with this name. GameObject.Find only finds
	/// active objects, so asking for a label on a hidden screen throws instead of returning a
	/// value.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	/// <summary>
	/// Fills the shared popup screen directly with a type code and a message, so the test can then
	/// click its buttons. Every call returns the same singleton.
	/// </summary>
	static PopupScreen Popup(int type, string message)
	{
		ScreenHandler.instance.popupScreen.SetPopup(type, message);
		return ScreenHandler.instance.popupScreen;
	}

	[Fact]
	public void CharactersAreBoughtWithCoinsTooFewOpenTheStoreAndTheChoiceIsKept()
	{
		Play.Fresh();
		// 700 coins buy the 500 character and leave 200, which is too few for the next one at
		// 2000.
		Game.totalJewelsLeft = 700;
		// The menu button opens the characters screen. One step right lands on character 1, whose
		// price the buy button shows.
		Play.Do("Menu BtnCharacterScreen", "Characters BtnRightPressed");
		Assert.Equal("500", Text("buyBtnLabel"));
		Play.Do("Characters BtnSelectCharacter");
		Assert.Equal("200", Text("totalMoneyLabel"));
		// The purchase stores the unlock under the "Heroine" key and selects the character. The
		// button then offers a selection instead of a price.
		Assert.Equal(1, PlayerPrefs.GetInt("Heroine"));
		Assert.Equal(1, Game.currentPlayerIndex);
		Assert.Equal("SELECT CHARACTER", Text("buyBtnLabel"));

		// Too few coins for the 2000 one: the store prompt, whose Yes opens the store.
		Play.Do("Characters BtnRightPressed", "Characters BtnSelectCharacter");
		Assert.Contains("Goto store?", Text("message"));
		Play.Do("Popup yesButton");
		Assert.True(Play.Active("Store"));
		Assert.False(Play.Active("Popup"));
		// Opening the store buys nothing: the balance stays at 200 and "Hero2" stays locked.
		Assert.Equal(200, Game.totalJewelsLeft);
		Assert.Equal(0, PlayerPrefs.GetInt("Hero2"));

		// Unlocked ones are only selected, never paid again.
		Play.Do("Store OnBackButtonPressed", "Characters BtnLeftPressed", "Characters BtnLeftPressed", "Characters BtnSelectCharacter");
		// Back from the store, two steps left from character 2 reach character 0, which is
		// selected without a charge.
		Assert.Equal(0, Game.currentPlayerIndex);
		Play.Do("Characters BtnRightPressed", "Characters BtnSelectCharacter");
		Assert.Equal(1, Game.currentPlayerIndex);
		// Reselecting character 1 costs nothing: the balance is still the 200 left after the first
		// purchase.
		Assert.Equal(200, Game.totalJewelsLeft);
		Play.NoErrors();

		PlayerPrefs.Save(); // as the host does on quit
		// keepData reloads the scene over the saved prefs, so the unlock and the balance shown
		// here are read back after the reload.
		Play.Fresh(keepData: true);
		Play.Do("Menu BtnCharacterScreen");
		Assert.Equal("SELECT CHARACTER", Text("buyBtnLabel"));
		Assert.Equal("200", Text("totalMoneyLabel"));
	}

	[Fact]
	public void StorePagesRewardedVideosAndBack()
	{
		Play.Fresh();
		// The store opens on its first page. One step right gives a middle page with both arrows,
		// another reaches the last page with the right arrow hidden, and two steps left return to
		// the first page with the left arrow hidden.
		Play.Do("Menu BtnStoreScreen", "Store BtnRightPressed");
		Assert.True(Play.Active("leftButton") && Play.Active("rightButton"));
		Play.Do("Store BtnRightPressed");
		Assert.False(Play.Active("rightButton"));
		Play.Do("Store BtnLeftPressed", "Store BtnLeftPressed");
		Assert.False(Play.Active("leftButton"));

		// Chartboost's video (the store cached one on Start), closed before its end and then watched
		// to the end, pays once; then Unity Ads', then none.
		ChartboostSDK.Chartboost.ClosedBeforeEnd = true;
		// A video closed before its end pays nothing, so the balance stays at 0.
		Play.Do("Store ButtonWatchVideoAd");
		Assert.Equal(0, Game.totalJewelsLeft);
		ChartboostSDK.Chartboost.ClosedBeforeEnd = false;
		// Caching again makes a Chartboost video available for the next click.
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);
		// Each full video adds 20 to the store's label. It goes from 0 to 20 through Chartboost,
		// then from 20 to 40 on the next click, which the log shows was served by Unity Ads.
		Play.Do("Store ButtonWatchVideoAd");
		Assert.True(Play.Logged("Chartboost: rewarded video shown"));
		Assert.Equal("20", Text("moneyLabel"));
		Play.Do("Store ButtonWatchVideoAd");
		Assert.True(Play.Logged("Unity Ads: ad 'rewardedVideo' shown to the end"));
		Assert.Equal("40", Text("moneyLabel"));
		// Only the two videos watched to the end are counted.
		Assert.Equal(2, Game.videoAdsCount);
		// With ZoneRewardString null, the next click falls to the no-video popup and adds nothing
		// to the 40.
		VelrinorUnityAds.ZoneRewardString = null;
		Play.Do("Store ButtonWatchVideoAd");
		Assert.True(Play.Active("NoVideoPopup"));
		Assert.Equal(40, Game.totalJewelsLeft);

		// The popup closes by playing its animation in reverse, and the store's back button then
		// leads to the menu.
		Play.Do("NoVideoPopup PlayReverse", "Store OnBackButtonPressed");
		Assert.False(Play.Active("Store"));
		Assert.True(Play.Active("Menu"));
		Play.NoErrors();
	}

	[Fact]
	public void StorePurchasesPayOnlyWhenApprovedAndRestoreGivesBackOnlyWhatWasBought()
	{
		Play.Fresh();
		// Without ApproveNextPurchase, both purchases and the restore are refused: each item logs
		// "not paid", and neither the coins nor the remove-ads flag change.
		Play.Do("Menu BtnStoreScreen", "Store ButtonMoneyPack1", "Store ButtonRemoveAds", "Store BtnRestore");
		Assert.True(Play.Logged("jewels1 not paid") && Play.Logged("removeads not paid"));
		Assert.Equal(0, Game.totalJewelsLeft);
		Assert.Equal(0, Game.adsRemoved);

		// One approval covers one purchase only, so it is renewed before each pack. The three
		// packs together show 26000 coins.
		foreach (string pack in new[] { "1", "2", "3" })
		{
			Reign.InAppPurchaseManager.ApproveNextPurchase();
			Play.Do("Store ButtonMoneyPack" + pack);
		}
		Assert.Equal("26000", Text("moneyLabel"));
		Reign.InAppPurchaseManager.ApproveNextPurchase();
		Play.Do("Store ButtonRemoveAds");
		// The approved remove-ads purchase sets adsRemoved and hides the banner.
		Assert.Equal(1, Game.adsRemoved);
		Assert.False(Advertisement.Banner.isShowing);

		// As on a new install with the same store account: remove ads comes back, the coins do not.
		Game.adsRemoved = 0;
		// The restore brings back only remove-ads. The coin packs are not paid again, so the
		// balance stays at 26000.
		Play.Do("Store BtnRestore");
		Assert.Equal(1, Game.adsRemoved);
		Assert.Equal(26000, Game.totalJewelsLeft);
		Play.NoErrors();

		// Without the remove-ads page the store has one page less.
		PlayerPrefs.Save();
		// After the reload with ads removed, the remove-ads page is gone, and one step right
		// already reaches the last page.
		Play.Fresh(keepData: true);
		Play.Do("Menu BtnStoreScreen");
		Assert.DoesNotContain("Remove ads", Play.Screen());
		Play.Do("Store BtnRightPressed");
		Assert.False(Play.Active("rightButton"));
	}

	[Fact]
	public void KidsModeHeroineAndHero2AreBoughtThroughThePopupsOnlyWhenApproved()
	{
		Play.Fresh();
		// One frame runs first so the scene has started before the popups are shown.
		Play.Do("frames 1");
		// Each entry holds a popup type in its first three characters and the click to make after
		// the space. For these types the purchase follows the listed click, whether that is the
		// yes button or the no button.
		void BuyAll(bool approved)
		{
			foreach (string click in new[] { "154 Popup yesButton", "187 Popup noButton", "197 Popup noButton" })
			{
				// UnityPurchasing approval holds for one purchase, so it is set again before each
				// popup.
				if (approved)
					UnityPurchasing.ApproveNextPurchase();
				Popup(int.Parse(click.Substring(0, 3)), "Buy?");
				Play.Do(click.Substring(4));
				Assert.False(Play.Active("Popup"));
			}
		}
		BuyAll(false);
		// Without approval nothing is bought: kids mode, its switch and both characters all stay
		// at 0.
		Assert.Equal(0, Game.kidsMode + Game.kidsModeEnabled + Game.heroineCharacter + Game.hero2Character);
		BuyAll(true);
		// All three failures come from the unapproved round. The approved round adds none and
		// turns the kids-mode settings button on.
		Assert.Equal(3, Host.Log.Count(l => l.StartsWith("OnPurchaseFailed")));
		Assert.True(RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOn.activeSelf);
		Assert.False(RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOFF.activeSelf);
		Play.NoErrors();

		// After the reload all four flags read 1 and characterType reads 2.
		Play.Fresh(keepData: true);
		Assert.Equal(new[] { 1, 1, 1, 1, 2 }, new[] { Game.kidsMode, Game.kidsModeEnabled, Game.heroineCharacter, Game.hero2Character, Game.characterType });
	}

	[Fact]
	public void TheRewardedVideoAtGameOverAddsTwentyCoinsAndTheCashLabelAFrameLater()
	{
		Play.Fresh();
		// The store visit comes first, then a run that the 150 frames take to its game over.
		Play.Do("Menu BtnStoreScreen", "Store OnBackButtonPressed", "Menu BtnPlayGame", "frames 150");
		// coins tracks the expected balance, and cash tracks the expected earned-cash label, which
		// lags one frame behind.
		int coins = Game.totalJewelsLeft, cash = 0;
		// A video closed before its end pays nothing, and the next one pays once.
		ChartboostSDK.Chartboost.ClosedBeforeEnd = true;
		Play.Do("GameOver BtnWatchVideoAds");
		ChartboostSDK.Chartboost.ClosedBeforeEnd = false;
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);
		foreach (string shown in new[] { "Chartboost: rewarded video shown", "Unity Ads: ad 'rewardedVideo' shown" })
		{
			// Right after the click the coins are already paid, but cashEarnedLabel still shows
			// the old sum until Host.Frame runs. On the first pass it reads "$0" and then "$20";
			// on the second, "$20" and then "$40".
			Assert.Null(SceneKit.Click("GameOver", "BtnWatchVideoAds", null)); // the click, before its frame
			Assert.True(Play.Logged(shown));
			coins += 20;
			Assert.Equal(coins, Game.totalJewelsLeft);
			Assert.Equal("$" + cash, Text("cashEarnedLabel"));
			Host.Frame();
			Assert.Equal("$" + (cash += 20), Text("cashEarnedLabel"));
			Assert.Equal(coins.ToString(), Text("totalStarsLabel"));
		}

		// With ZoneRewardString null, the next click shows NoVideo and leaves the balance
		// unchanged.
		VelrinorUnityAds.ZoneRewardString = null;
		Play.Do("GameOver BtnWatchVideoAds");
		Assert.True(Play.Active("NoVideo"));
		Assert.Equal(coins, Game.totalJewelsLeft);
		Play.NoErrors();
	}

	[Fact]
	public void SettingsToggleMusicAndControlsOpenLinksRateAndClose()
	{
		Play.Fresh();
		// The toggle flips every AudioSource under AudioManager, inactive ones included, and
		// stores -1 for muted and 1 for playing.
		Play.Do("Menu BtnSettingScreen", "Settings ToggleMusicButton");
		AudioSource[] sources = AudioManager.instance.GetComponentsInChildren<AudioSource>(true);
		Assert.All(sources, s => Assert.True(s.mute));
		Assert.Equal(-1, PlayerPrefs.GetInt("musicMuted"));
		Play.Do("Settings ToggleMusicButton");
		Assert.All(sources, s => Assert.False(s.mute));
		Assert.Equal(1, PlayerPrefs.GetInt("musicMuted"));

		Play.Do("Settings ToggleAccelerometerButton", "Settings ToggleInvertSettingButton", "Settings ToggleQualitySettingButton");
		// Each toggle slides its knob to x = -20, the position checked for all three.
		foreach (string knob in new[] { "AccBtn", "invertControlBtn", "qualityBtn" })
			Assert.Equal(-20, ((RectTransform)GameObject.Find(knob).transform).anchoredPosition.x);

		Play.Do("Settings BtnShareGame", "Settings BtnFacebook", "Settings BtnTwitter", "Settings BtnMoreGames", "Settings BtnRateGame");
		Assert.True(Play.Logged("Share: "));
		// Each link is opened through a URL that the host logs. Rating also sets ratedGame to 1.
		foreach (string url in new[] { "facebook.com", "twitter.com", "q=pub:", "market://details" })
			Assert.True(Play.Logged(url), url);
		Assert.Equal(1, Game.ratedGame);

		Play.Do("Settings OnBackButtonPressed");
		Assert.False(Play.Active("Settings"));
		// Both the back button and BtnDisableSettingsScreen close the settings and leave the menu
		// showing.
		Play.Do("Menu BtnSettingScreen", "Settings BtnDisableSettingsScreen");
		Assert.False(Play.Active("Settings"));
		Assert.True(Play.Active("Menu"));
		Play.NoErrors();
	}

	[Fact]
	public void StatsShowTwoGames()
	{
		Play.Fresh();
		// Each of the two runs ends after 150 frames, and Escape returns to the menu before the
		// stats screen opens.
		Play.Do("Menu BtnPlayGame", "frames 150", "key Escape", "Menu BtnPlayGame", "frames 150", "key Escape", "Menu BtnStatsScreen");
		string stats = Play.Screen();
		// Both runs score 10, so every average equals every best. The coins and shields are the
		// sums over both runs.
		foreach (string shown in new[] { "totalGamesPlayed=2", "totalCoinsCollected=6", "totalShieldsCollected=3", "totalDashCollected=0/5",
			"allTimeAvgScore=10", "characterUnlocked=1", "todayAvgScore=10", "sessionAvgScore=10", "todaybestScore=10", "sessionbestScore=10" })
			Assert.Contains(shown, stats);
		Play.NoErrors();
	}

	[Fact]
	public void SaveMeCosts500Then1000AndResumesTheRun()
	{
		Play.Fresh();
		// 2000 coins cover both revivals: 500 and then 1000 leave 500.
		Game.totalJewelsLeft = 2000;
		Play.Do("Menu BtnPlayGame", "frames 150");
		Assert.Equal(GameState.GameOver, Game.gameState);
		int coins = Game.totalJewelsLeft;
		foreach (int cost in new[] { 500, 1000 })
		{
			Popup(153, "Save me?");
			Play.Do("Popup yesButton");
			coins -= cost;
			Assert.Equal(coins, Game.totalJewelsLeft);
			Assert.Equal(coins, PlayerPrefs.GetInt("totalJewelsLeft"));
			Assert.Equal(GameState.Running, Game.gameState);
			Assert.True(Play.Active("HUD") && !Play.Active("GameOver") && !Play.Active("Popup"));
		}
		// The run really resumes: ten frames later the player has moved forward along x.
		float x = PlayerMoveX.instance.transform.position.x;
		Play.Do("frames 10");
		Assert.True(PlayerMoveX.instance.transform.position.x > x);
		Play.NoErrors();
	}

	[Fact]
	public void PopupsFreeCoinsStoreTabsGooglePlayPagesHomeAndReplay()
	{
		Play.Fresh();
		// Type 201 labels its buttons Yes and No. Yes adds 500 coins, saves them, updates the
		// store's total and sets the next free coins 30 minutes ahead.
		Popup(201, "Free coins?");
		Assert.Contains("message=Free coins? | pText=Yes | nText=No", Play.Screen());
		Play.Do("Popup yesButton");
		Assert.Equal(500, PlayerPrefs.GetInt("totalJewelsLeft"));
		Assert.Equal("500", RenderingEngine.rdrEngine.storeScreenTotalCoins.text);
		// The range allows for the time that passes between the click and this check.
		Assert.InRange((RenderingEngine.freeCoinStartTime - DateTime.Now).TotalMinutes, 29.9, 30);

		// For 151 and 152, No only closes the popup, while Yes opens the store on tab 1 scrolled
		// to 0.2.
		foreach (int type in new[] { 151, 152 })
		{
			Popup(type, "Store?");
			Play.Do("Popup noButton");
			Assert.False(Play.Active("Store") || Play.Active("Popup"));
			Popup(type, "Store?");
			Play.Do("Popup yesButton");
			Assert.True(Play.Active("Store"));
			Assert.Equal(1, Game.currentTab);
			Assert.Equal(0.2f, RenderingEngine.rdrEngine.scrollRectStore.verticalNormalizedPosition);
			Play.Do("Store OnBackButtonPressed");
		}

		// Type 541 is answered once with Yes and once with No, and between them both the
		// leaderboard page and the achievements page are logged.
		Popup(541, "Google Play");
		Play.Do("Popup yesButton");
		Popup(541, "Google Play");
		Play.Do("Popup noButton");
		Assert.True(Play.Logged("leaderboard page") && Play.Logged("achievements page"));

		// Home (155) and replay (156) reload the scene: home shows the menu, replay starts a run.
		Play.Do("Menu BtnPlayGame", "frames 150");
		Popup(155, "Home?");
		// No on the home popup only closes it, leaving the game-over screen showing.
		Play.Do("Popup noButton");
		Assert.True(Play.Active("GameOver"));
		Popup(156, "Replay?");
		// After the reload, one more frame is needed before the new run is Running with its HUD.
		Play.Do("Popup yesButton", "frames 1");
		Assert.Equal(GameState.Running, Game.gameState);
		Assert.True(Play.Active("HUD"));
		// Another 150 frames end the replayed run, so home can be tested from game over.
		Play.Do("frames 150");
		Popup(155, "Home?");
		Play.Do("Popup yesButton", "frames 1");
		Assert.True(Play.Active("Menu") && !Play.Active("GameOver"));
		Assert.Equal(GameState.Ready, Game.gameState);
		Play.NoErrors();
	}

	[Fact]
	public void TheFreeGiftCountsDownThenGivesTwentyCoinsAndThePopup()
	{
		Play.Fresh();
		// The first StartUnlock starts a countdown shown as hours:minutes:seconds, which reads
		// 0:0:4 right after the start.
		Play.Do("FreeGift StartUnlock");
		Assert.Equal("0:0:4", Text("notifyLabel"));
		Assert.False(Play.Active("GiftReady"));
		// Real time drives the countdown, so the test sleeps past it and runs one frame to refresh
		// the label.
		Thread.Sleep(5000);
		Play.Do("frames 1");
		Assert.Equal("Claim!", Text("notifyLabel"));
		Assert.True(Play.Active("GiftReady"));

		// Claiming pays 20 coins, saves them and shows the gift popup.
		Play.Do("FreeGift StartUnlock");
		Assert.Equal(20, Game.totalJewelsLeft);
		Assert.Equal(20, PlayerPrefs.GetInt("totalJewelsLeft"));
		Assert.Contains("giftText=Free gift: 20 coins", Play.Screen());
		// Once the popup is closed, StartUnlock starts a longer wait, first shown as 0:0:29.
		Play.Do("GiftPopup PlayReverse", "FreeGift StartUnlock");
		Assert.False(Play.Active("GiftPopup"));
		Assert.Equal("0:0:29", Text("notifyLabel"));
		Play.NoErrors();
	}
}
