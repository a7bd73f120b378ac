/*
 * Checks the ticket screen, in-app purchases, the option, credits, rate and share menus, and the
 * internet check, all through player commands. It seeds a best station and ducks before Start the
 * same way the menu tests do. What the game prints to the console, such as store callbacks and
 * opened pages, is captured with Printed and searched. Weapons are found by name through Locked.
 * The internet check is tested against a local HttpListener that answers one request and against a
 * port that nothing listens on.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sdkbox;
using UnityEngine;
using Xunit;

/// <summary>Tickets, in-app purchases, the small menus and the internet check.</summary>
public class ShopTests : Play
{
	// A returning player (no intro) at the main menu, with that best station and ducks saved.
	void StartAtMenu(int bestStation, int ducks)
	{
		Host.PrefsPath = prefs;
		PlayerPrefs.SetInt("save1howOldAreYou", 3);
		PlayerPrefs.SetInt("ov_bestStationsave1", bestStation);
		PlayerPrefs.SetInt("save1SAVE_TOTAL_DUCKS", ducks);
		Start();
		// The "show" command lists the visible screens, and the main menu must be among them.
		Assert.Contains("screens: mainMenu", Do("wait 11", "show"));
	}

	static bool Locked(string weapon)
	{
		foreach (WeaponProperties.Weapon w in WeaponProperties.instance.weapons)
			if (w.name == weapon) return w.isLocked;
		// A name matching no weapon throws, so a misspelled name fails the test and is not read as
		// locked.
		throw new ArgumentException(weapon);
	}

	[Fact]
	public void Ticket_ListsStationsReached_RefusesWhenShort_StartsAtTheStationBoughtWithItsWeaponBag()
	{
		StartAtMenu(6, 500);
		Manager m = Manager.instance;

		Do("GameVars.moveTrainThenStart");
		Assert.True(m.TICKET_SCREEN.activeSelf);
		BuyTicketManager.TicketSlot[] slots = BuyTicketManager.instance.ticketSlots;
		Assert.Equal("Monumento FREE", slots[0].stationName.text + " " + slots[0].price.text);
		Assert.Equal("Taft 400", slots[1].stationName.text + " " + slots[1].price.text);
		Assert.Equal("Alabang 600", slots[2].stationName.text + " " + slots[2].price.text);
		// Slots go up to the best station reached, 6, so the next one is hidden.
		Assert.False(slots[3].slot.activeSelf);   // Naga (8) not reached

		Do("Manager.closeBuyTicket", "wait 2");
		Assert.False(m.TICKET_SCREEN.activeSelf);
		// Closing the ticket screen goes back without starting a run.
		Assert.False(m.IS_ON_LIVE_GAME);

		Do("GameVars.moveTrainThenStart", "BuyTicketManager.buyTicket 6");
		// The 600-duck ticket is refused with 500 ducks, and nothing is taken.
		Assert.Equal(500, m.TOTAL_DUCK);
		Assert.True(Upgrades.instance.warningNoMoneyText.activeInHierarchy);
		Assert.True(m.TICKET_SCREEN.activeSelf);

		Do("BuyTicketManager.buyTicket 4", "wait 1.6");
		// The 400-duck ticket leaves 500 − 400 = 100.
		Assert.Equal(100, m.TOTAL_DUCK);
		Assert.False(m.TICKET_SCREEN.activeSelf);
		Assert.True(m.IS_ON_LIVE_GAME);
		Assert.Equal(4, Station.instance.stage_num);
		Assert.True(BuyTicketManager.instance.stationNameOnGameplay.gameObject.activeInHierarchy);
		Assert.Equal("Taft", BuyTicketManager.instance.stationNameOnGameplay.text);
		// Santolan's (3) weapon, the station skipped just before: its bag is on its way.
		Assert.Equal("deagle", GameVars.instance.stationUnlockWeaponName);
		// Polls up to 20 half-second waits for the bag to arrive and unlock the weapon.
		for (int i = 0; i < 20 && Locked("deagle"); i++) Do("wait 0.5");
		Assert.False(Locked("deagle"));
	}

	[Fact]
	public void InAppPurchase_ListsProducts_UnpaidGrantsNothing_NoNetworkWarns_PaidGrantsTheReward()
	{
		StartAtMenu(0, 100);
		Manager m = Manager.instance;
		InAppPurchase shop = UnityEngine.Object.FindObjectOfType<InAppPurchase>();

		// Printed captures the console, where the store's product list is written.
		string products = Printed("InAppPurchase.getProducts", "wait 0.1");
		Assert.Contains("Product: 50,000 ducks price: $0.99", products);
		Assert.Contains("Product: Minigun price: $1.99", products);

		foreach (string id in new string[] { "buy_ducks_50k", "buy_ducks_250k", "buy_sniper", "unlock_minigun" })
		{
			// Without payment each purchase shows the loading screen and then reports a failure
			// within 2 s.
			Do("InAppPurchase.Purchase " + id);
			Assert.True(shop.loadingScreen.activeSelf);
			Assert.Contains("onFailure", Printed("wait 2"));
			Assert.False(shop.loadingScreen.activeSelf);
		}
		// Success handlers cannot be typed as commands, so no reward can be granted this way.
		Assert.Contains("is not a player's command", Do("InAppPurchase.successOnBuyDucks50000"));
		Assert.Equal(100, m.TOTAL_DUCK);
		Assert.True(m.GAME_HAS_ADS);
		Assert.True(Locked("sniper") && Locked("minigun"));

		Assert.Contains("Product: Sniper", Printed("InAppPurchase.Refresh", "wait 0.1"));
		Assert.Contains("onRestoreComplete", Printed("InAppPurchase.Restore", "wait 0.1"));

		// With the network off, the purchase stops at the no-internet screen. The network is
		// turned back on so the paid purchases below reach the store.
		Host.NoNetwork = true;
		Do("InAppPurchase.Purchase buy_ducks_50k");
		Assert.True(m.noInternetScreen.activeSelf);
		Assert.False(shop.loadingScreen.activeSelf);
		Host.NoNetwork = false;

		// With payForTests set, the store grants the purchases that follow.
		UnityEngine.Object.FindObjectOfType<IAP>().payForTests = true;
		Do("InAppPurchase.Purchase buy_ducks_50k", "wait 1.4");
		// 100 + 50,000 = 50,100, and buying ducks also turns the ads off.
		Assert.Equal(50100, m.TOTAL_DUCK);
		Assert.False(m.GAME_HAS_ADS);
		Assert.Equal("+50,000 DUCKS!", shop.rewardText.text);
		Assert.False(shop.loadingScreen.activeSelf);
		Do("InAppPurchase.Purchase buy_sniper", "wait 1.4");
		Assert.False(Locked("sniper"));
		Assert.Equal("SNIPER UNLOCKED!", shop.rewardText.text);
	}

	[Fact]
	public void SmallMenus_MuteOpenAndClose_SharesCarryTheScore_PagesOpen()
	{
		StartAtMenu(0, 0);
		Manager m = Manager.instance;
		GameVars gv = GameVars.instance;

		Do("GameVars.toggleMute");
		Assert.Equal(0f, AudioListener.volume);
		// A second toggle restores the volume to 1.
		Do("GameVars.toggleMute");
		Assert.Equal(1f, AudioListener.volume);

		Do("Manager.showOptionScreen");
		Assert.True(m.optionScreen.activeSelf);
		Do("Manager.hideOptionScreen", "GameVars.showCredits");
		Assert.False(m.optionScreen.activeSelf);
		Assert.True(gv.creditsScreen.activeSelf);
		Do("GameVars.disableCreditsScreen", "GameVars.showRateUs");
		Assert.False(gv.creditsScreen.activeSelf);
		Assert.True(gv.rateUsScreen.activeSelf);
		Assert.Contains("OpenURL: http://play.google.com/store/apps/", Printed("GameVars.gotoAppSite"));
		Do("GameVars.closeRateUs", "Manager.showBuyDuckScreen");
		Assert.False(gv.rateUsScreen.activeSelf);
		Assert.True(m.BUYDUCK_SCREEN.activeSelf);
		Do("Manager.hideBuyDuckScreen");
		Assert.False(m.BUYDUCK_SCREEN.activeSelf);

		// The score is set directly so the share links can be checked for it, with spaces encoded
		// as "+".
		gv.score = 1234;
		string shared = Printed("GameVars.FacebookPost", "GameVars.TwitterPost");
		Assert.Contains("OpenURL: http://facebook.com/dialog/feed?", shared);
		Assert.Contains("My+score+is+1234", shared);
		Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=", shared);
		Assert.Contains("My+highscore+is+1234", shared);
		string pages = Printed("Manager.moregames", "Manager.openEllerexPage");
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.example.game", pages);
		Assert.Contains("OpenURL: http://www.facebook.com/example-games-page/", pages);
	}

	[Fact]
	public void InternetChecker_TrueForALocalHttpServer_FalseForAClosedPort()
	{
		StartAtMenu(0, 0);
		int open = FreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + open + "/");
		server.Start();
		// Asked for after the server holds the open port, so no server listens on this one.
		int closed = FreePort();
		Thread answer = new Thread(delegate ()
		{
			try
			{
				// Answers a single request with a small HTML body.
				HttpListenerContext c = server.GetContext();
				byte[] body = System.Text.Encoding.UTF8.GetBytes("<html>hello</html>");
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
			catch (Exception) { }   // closed before any request came
		});
		answer.Start();
		try
		{
			Assert.Equal("InternetChecker.IsConnected = True", Do("InternetChecker.IsConnected http://127.0.0.1:" + open + "/").Trim());
		}
		finally
		{
			// Waits up to 5 s for the answering thread before the server is closed.
			answer.Join(5000);
			server.Close();
		}
		Assert.Equal("InternetChecker.IsConnected = False", Do("InternetChecker.IsConnected http://127.0.0.1:" + closed + "/").Trim());
	}

	static int FreePort()
	{
		// Port 0 makes the system pick a free port, which is read back and released at once.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}
