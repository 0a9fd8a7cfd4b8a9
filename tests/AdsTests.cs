/*
 * Checks AdsManager by typing host console commands (click, send, wait, back, pause, install,
 * resume) into a fresh install from GameFixture, then reading the printed output, the saved coin
 * total and fields through get. The install-ping tests send the engine's web requests through
 * LocalCounter, a listener on loopback that records each request line and answers with a status
 * the test picks. Mark and Since restrict a search to the lines printed after a given step, so
 * start-up output cannot satisfy the assertion. Expected bonuses, codes and level counts come from
 * the loaded XML config, not from literals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// What AdsManager does, one test each through the host's commands, then the rules it rests on.
/// </summary>
public class AdsTests : GameFixture
{
	/// <summary>
	/// Read straight from PlayerPrefs, so each test compares against a total read before its step
	/// rather than against a fixed amount.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.Total_Coins); } }
	/// <summary>
	/// The running configuration, read from the XML resource at start, so expected bonuses, codes
	/// and level lists follow the XML.
	/// </summary>
	static ReadXML Config { get { return AdsManager.Instance; } }
	// Searches of what a step printed start from a mark taken before it.
	static int Mark { get { return SceneRunner.History.Count; } }
	static string Since(int mark) { return string.Join("\n", SceneRunner.History.GetRange(mark, SceneRunner.History.Count - mark)); }

	/// <summary>
	/// The install counter on 127.0.0.1, reached as the HTTP proxy (the game's URL never leaves the
	/// machine). Records each request line and answers with Status.
	/// </summary>
	sealed class LocalCounter : IDisposable
	{
		/// <summary>
		/// Port 0 makes the system choose a free port; Proxy reads the chosen one back from
		/// LocalEndpoint after Start.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		public readonly List<string> Requests = new List<string>();
		/// <summary>
		/// The test thread sets Status between starts while the serving thread reads it for each
		/// answer, hence volatile.
		/// </summary>
		public volatile int Status = 200;

		public LocalCounter()
		{
			listener.Start();
			// A background thread, so a pending accept does not keep the test process alive after
			// the tests end.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string Proxy { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

		void Serve()
		{
			try
			{
				while (true)
				{
					using (var client = listener.AcceptTcpClient())
					{
						var stream = client.GetStream();
						var head = new StringBuilder();
						var buffer = new byte[4096];
						// Reads until the blank line that ends the headers; a read of 0 bytes
						// means the client closed, and whatever arrived is still recorded.
						while (!head.ToString().Contains("\r\n\r\n"))
						{
							int n = stream.Read(buffer, 0, buffer.Length);
							if (n == 0) break;
							head.Append(Encoding.ASCII.GetString(buffer, 0, n));
						}
						// Only the request line is kept; a request sent through a proxy carries
						// the absolute URL there, which the first-start test compares in full.
						lock (Requests) Requests.Add(head.ToString().Split("\r\n")[0]);
						// The body is the two bytes OK, matching Content-Length 2; Connection:
						// close ends this exchange, and the loop goes back to accept the next
						// client.
						var answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + Status + " Counter\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
						stream.Write(answer, 0, answer.Length);
					}
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		/// <summary>
		/// Stopping the listener makes the blocked AcceptTcpClient throw SocketException or
		/// ObjectDisposedException, which Serve catches to end its loop.
		/// </summary>
		public void Dispose() { listener.Stop(); }
	}

	/// <summary>A new install started with the engine's web requests going to the proxy.</summary>
	void FirstStartThrough(string proxy)
	{
		// Clears saved progress first, so the boot sees no CountIncreasedOnInstall flag and treats
		// the start as a new install.
		PlayerPrefs.DeleteAll();
		StartThrough(proxy);
	}

	void StartThrough(string proxy)
	{
		// Both spellings are set to the counter, replacing the closed-port proxy the fixture put
		// in HTTP_PROXY, so whichever one the request code reads points here.
		Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
		Environment.SetEnvironmentVariable("http_proxy", proxy);
		Host.Boot();
		// Advances game time so the start-up request can complete and its result is printed before
		// the test asserts on it.
		Exec("wait 0.1");
	}

	void StartRide()
	{
		// Play, then Next in the garage, then 3 s for the scene load; with the default choices of
		// a fresh install the ride scene is City_Day.
		Run("click MenuManager.BtnAct_Play", "click MenuManager.BtnAct_NextUpgrade", "wait 3");
		Assert.Equal("City_Day", SceneRunner.ActiveScene);
	}

	// ---- what it does ----

	[Fact]
	public void GameConfigIsReadFromTheXmlResourceAtStart()
	{
		Assert.Contains("Game config read: 14 products, 10 achievements, 2 promoted games", History);
		// Index 5 of the product list is the no-ads product; the no-ads purchase test buys it by
		// that same index.
		Assert.Equal("com.example.bikegame.noads", Get("AdsManager.productIds").Split(", ")[5]);
		Assert.Equal("[3, 8, 15]", Get("AdsManager.rateLevels"));
		Assert.Equal("[1, 3, 4, 5]", Get("AdsManager.admobPlacementsInfo"));
		Assert.Equal("30", Get("AdsManager.adtoAdDelay"));
		Assert.Equal("RIDEFREE", Get("AdsManager.promoSuccessCode"));
		Assert.Equal("com.example.racinggame", Get("AdsManager.currentPackageMoreGame"));
	}

	[Fact]
	public void FirstStartPingsTheInstallCounterOnceAndRemembersIt()
	{
		using (var counter = new LocalCounter())
		{
			FirstStartThrough(counter.Proxy);
			Assert.Contains("Download count increased Successfully", History);
			Assert.Equal("Increased", PlayerPrefs.GetString("CountIncreasedOnInstall"));

			// A second start on the same saved prefs: the counter still holds exactly one request,
			// so the saved flag stops a second ping, and gamesid carries Application.identifier.
			StartThrough(counter.Proxy);
			Assert.Equal(new[] { "GET http://games-stats.example/gamedownload/installcount.php?gamesid=" + Application.identifier + " HTTP/1.1" },
				counter.Requests.ToArray());
		}
	}

	[Fact]
	public void RateDialogYesOpensTheStorePageAndPaysTheBonus()
	{
		int before = Coins;
		Assert.Contains("[dialog] " + Application.productName + ": " + Config.rateMessage + " [Ok/Cancel]", Exec("click AdsManager.ShowRateDialog"));
		Assert.Contains("[url] market://details?id=" + Application.identifier, Exec("send AdsManager AlertCallback yes"));
		Assert.Equal(before + Config.rateBonus, Coins);
		// After a yes, asking for the rate dialog again shows nothing.
		Assert.DoesNotContain("[dialog]", Exec("click AdsManager.ShowRateDialog"));
	}

	[Fact]
	public void ShareDialogYesSharesAndPaysTheBonusOnce()
	{
		int before = Coins;
		Assert.Contains("[Share/Cancel]", Exec("click AdsManager.ShowShareDialog"));
		Assert.Contains("[share] ", Exec("send AdsManager AlertCallback yes"));
		Assert.Equal(before + Config.shareBonus, Coins);
		Run("click AdsManager.ShowShareDialog");
		// A second share still prints [share], but the coin total stays at before plus one
		// shareBonus.
		Assert.Contains("[share] ", Exec("send AdsManager AlertCallback yes"));
		Assert.Equal(before + Config.shareBonus, Coins);
	}

	[Fact]
	public void QuitDialogYesQuits()
	{
		Assert.Contains("[dialog] " + Application.productName + ": Do you want to quit the game? [Yes/No]", Exec("back"));
		Exec("send AdsManager AlertCallback no");
		// No leaves isQuitRequested false, and the next back shows the dialog again.
		Assert.False(Application.isQuitRequested);
		Assert.Contains("[dialog]", Exec("back"));
		Exec("send AdsManager AlertCallback yes");
		Assert.True(Application.isQuitRequested);
	}

	[Fact]
	public void PromoCodeIsAppliedOnceThenRefused()
	{
		Assert.Contains("Enter promo code [text field] [Ok/Cancel]", Exec("click AdsManager.ShowPromoPopup"));
		Assert.Contains("[toast] Promo code applied successfully", Exec("send AdsManager PromoCallback " + Config.promoSuccessCode));
		// 100 is the coin total a fresh install starts with, as MenuTests checks on first start.
		Assert.Equal(100 + Config.promoBonus, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Run("click AdsManager.ShowPromoPopup");
		// Sending the same code again gets the one-time message and adds nothing.
		Assert.Contains("[toast] Promo code is valid for one time", Exec("send AdsManager PromoCallback " + Config.promoSuccessCode));
		Assert.Equal(100 + Config.promoBonus, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}

	[Fact]
	public void InterstitialsAlternateNetworksWithTheAdToAdDelay()
	{
		int mark = Mark;
		StartRide();
		Assert.Contains("[ads] admob interstitial loaded", Since(mark));
		// Retries alternate networks: admob, then a unity skippable video, then admob again, which
		// has not reloaded yet; after waiting adtoAdDelay seconds (30 in the config) admob reports
		// loaded and the next retry shows it.
		Assert.Contains("[ads] admob interstitial shown", Exec("click GameManager.Call_Retry"));
		Exec("wait 3");
		Assert.Contains("[ads] unity skippable video shown", Exec("click GameManager.Call_Retry"));
		Exec("wait 3");
		Assert.Contains("[ads] admob interstitial not loaded", Exec("click GameManager.Call_Retry"));
		Assert.Contains("[ads] admob interstitial loaded", Exec("wait " + Config.adtoAdDelay));
		Assert.Contains("[ads] admob interstitial shown", Exec("click GameManager.Call_Retry"));
	}

	[Fact]
	public void RewardedVideosPayByRewardType()
	{
		int before = Coins;
		string output = Exec("click UpgradeManager.Check_RewardvideoBtn");
		Assert.Contains("[ads] unity rewarded video played to the end", output);
		// A rewarded video must not be served as the skippable kind.
		Assert.DoesNotContain("skippable", output);
		Assert.Equal(before + 500, Coins);
		Run("click Tween_Packs.WatchVideoForPack");
		// The pack video adds 1000 on top of the 500, giving before plus 1500.
		Assert.Equal(before + 1500, Coins);
	}

	[Fact]
	public void PromotedGameInstalledFromItsButtonPaysOnceOnReturn()
	{
		int before = Coins;
		Assert.StartsWith("active=True", Get("MoreGamesPopupHandler.MoreGameButton"));
		Assert.Contains("[url] market://details?id=com.example.racinggame", Exec("click MoreGamesPopupHandler.MoreGameClick"));
		// The promoted game is installed while the game is paused, so the reward comes on resume:
		// 1000 coins, then the offer moves on to the next promoted package, and a later pause and
		// resume pays nothing more.
		Run("pause", "install com.example.racinggame");
		Assert.Contains("[toast] Thank you for installing, You have earned 1000 coins", Exec("resume"));
		Assert.Equal(before + 1000, Coins);
		Assert.Equal("com.example.offroadgame", Get("AdsManager.currentPackageMoreGame"));
		Run("pause", "resume");
		Assert.Equal(before + 1000, Coins);
		// The more-games button opens the publisher search built from moreGamesPackage.
		Assert.Contains("[url] market://search?q=pub:" + Config.moreGamesPackage, Exec("click AdsManager.ShowMoreGames"));
	}

	// ---- rules it rests on ----

	[Fact]
	public void PromotedGamesSkipPaidAndAlreadyInstalledOnes()
	{
		// A package saved as already paid for is skipped at boot, and a package reported as
		// installed is skipped too; with neither left, the offer is empty and its button is
		// hidden.
		PlayerPrefs.SetString(ReadXML.DOWNLOADED_GAMES, "com.example.racinggame");
		Host.Boot();
		Assert.Equal("com.example.offroadgame", Get("AdsManager.currentPackageMoreGame"));
		Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", "com.example.offroadgame");
		Host.Boot();
		Assert.Equal("", Get("AdsManager.currentPackageMoreGame"));
		Assert.StartsWith("active=False", Get("MoreGamesPopupHandler.MoreGameButton"));
	}

	[Fact]
	public void PromotedGameNotInstalledOnReturnPaysNothingAndStaysOffered()
	{
		int before = Coins;
		// The button was pressed but nothing was installed before resume: no coins, and the same
		// package stays on offer.
		Run("click MoreGamesPopupHandler.MoreGameClick", "pause", "resume");
		Assert.Equal(before, Coins);
		Assert.Equal("com.example.racinggame", Get("AdsManager.currentPackageMoreGame"));
		// Installed later without pressing the button again: no coins on the next return.
		Run("pause", "install com.example.racinggame", "resume");
		Assert.Equal(before, Coins);
	}

	[Fact]
	public void FailedInstallPingIsRetriedOnTheNextStart()
	{
		using (var counter = new LocalCounter())
		{
			// A 500 answer prints the failure line and leaves the flag unset.
			counter.Status = 500;
			FirstStartThrough(counter.Proxy);
			Assert.Contains("Download count couldn't be increased", History);
			Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));

			counter.Status = 200;
			StartThrough(counter.Proxy);
			// The second start pings again, so the counter holds two requests in all, and the 200
			// answer saves the flag.
			Assert.Equal(2, counter.Requests.Count);
			Assert.Equal("Increased", PlayerPrefs.GetString("CountIncreasedOnInstall"));
		}
	}

	[Fact]
	public void RateBonusIsPaidOnlyOnce()
	{
		int before = Coins;
		// Rating twice still opens the store page, but rateBonus is added only once.
		Run("click AdsManager.RateGame");
		Assert.Contains("[url] market://details?id=" + Application.identifier, Exec("click AdsManager.RateGame"));
		Assert.Equal(before + Config.rateBonus, Coins);
	}

	[Fact]
	public void DialogAnsweredNoDoesNothing()
	{
		int before = Coins;
		Run("click AdsManager.ShowRateDialog");
		// Answering no opens no URL and pays nothing, and the dialog can still be shown
		// afterwards.
		string answer = Exec("send AdsManager AlertCallback no");
		Assert.DoesNotContain("[url]", answer);
		Assert.Equal(before, Coins);
		Assert.Contains("[dialog]", Exec("click AdsManager.ShowRateDialog"));
	}

	[Fact]
	public void RateAndShareDialogsAfterALevelOnlyOnTheConfiguredCounts()
	{
		// Dialogs after a level appear only when the level count is in the configured list: with
		// rateLevels [3, 8, 15], level 4 shows nothing and level 3 shows the rate dialog; share
		// works the same way with shareLevels.
		Assert.DoesNotContain("[dialog]", Exec("click AdsManager.ShowShareDialog " + (Config.shareLevels[0] - 1)));
		Assert.Contains("[Share/Cancel]", Exec("click AdsManager.ShowShareDialog " + Config.shareLevels[0]));
		Assert.DoesNotContain("[dialog]", Exec("click AdsManager.ShowRateDialog " + (Config.rateLevels[0] + 1)));
		Assert.Contains("[Ok/Cancel]", Exec("click AdsManager.ShowRateDialog " + Config.rateLevels[0]));
	}

	[Fact]
	public void WrongPromoCodeIsRefusedAndTheRightOneStillWorks()
	{
		Run("click AdsManager.ShowPromoPopup");
		Assert.Contains("[toast] Invalid code entered", Exec("send AdsManager PromoCallback WRONGCODE"));
		Run("click AdsManager.ShowPromoPopup");
		// An empty code is also refused, and no code is saved under PromoSuccessCodes.
		Assert.Contains("[toast] Invalid code entered", Exec("send AdsManager PromoCallback"));
		Assert.Equal("", PlayerPrefs.GetString("PromoSuccessCodes"));
		Run("click AdsManager.ShowPromoPopup");
		// Earlier wrong attempts do not use up the one valid redemption.
		Assert.Contains("[toast] Promo code applied successfully", Exec("send AdsManager PromoCallback " + Config.promoSuccessCode));
	}

	[Fact]
	public void NoAdsPurchaseStopsInterstitials()
	{
		// answersPaid makes the store report a paid purchase, and product 5 is the no-ads product.
		Purchaser.Instance.answersPaid = true;
		Run("click Purchaser.BuyProductID 5");
		Assert.True(AdsManager.Instance.isPurchasedNoads());
		int mark = Mark;
		StartRide();
		// No [ads] line at all, not even an interstitial load, during the ride start or on retry.
		Assert.DoesNotContain("[ads]", Since(mark));
		Assert.DoesNotContain("[ads]", Exec("click GameManager.Call_Retry"));
	}

	[Fact]
	public void OfflineRewardedVideoPaysNothing()
	{
		int before = Coins;
		// Reachability reported as none makes the rewarded video fail with no payout; finally
		// clears the variable so later tests are online again.
		Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", "none");
		try
		{
			string output = Exec("click UpgradeManager.Check_RewardvideoBtn");
			Assert.Contains("[ads] vungle rewarded video not ready: no connection", output);
			Assert.DoesNotContain("played to the end", output);
			Assert.Equal(before, Coins);
		}
		finally
		{
			Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", null);
		}
	}
}
