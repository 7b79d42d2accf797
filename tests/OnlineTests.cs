/*
 * Runs the main menu's online parts against a local message server, checking Host.Output lines,
 * the GUI drawn and stored preferences. Through IClassFixture, one MessageServerFixture serves the
 * whole class. It picks a free loopback port, writes the file handed to the server, starts the
 * server and points Example.World.MessagesUrl at it. Before each test, the constructor rewrites
 * that file with message 7 ending one day ahead, so every test begins with a current message. Most
 * tests start with Play.Fresh(true); the offline test starts with Play.Fresh() and switches with
 * the "online" command.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The message server's stand-in on a free loopback port, for the whole class.</summary>
public sealed class MessageServerFixture : IDisposable
{
	public readonly string File = Path.GetTempFileName();
	readonly MessageServer.Server server;

	public MessageServerFixture()
	{
		// Binding to port 0 lets the OS pick a free port. The probe is then stopped so the server
		// can bind that same number.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Message("7", "01.01.2020 00:00:00");
		server = new MessageServer.Server(port, File);
		Example.World.MessagesUrl = "http://127.0.0.1:" + port + "/";
	}

	public void Message(string id, string dateTo)
	{
		// Titles and messages are keyed by language name, and dates use the dd.MM.yyyy HH:mm:ss
		// form that the constructor also writes.
		System.IO.File.WriteAllText(File, "{\"id\":\"" + id + "\",\"dateFrom\":\"01.01.2020 00:00:00\",\"dateTo\":\"" + dateTo + "\"," +
			"\"title_English (United States)\":\"Rally news\",\"message_English (United States)\":\"New stages soon\"," +
			"\"title_Czech\":\"Novinky\",\"message_Czech\":\"Brzy nové tratě\"}");
	}

	public void Dispose() { server.Dispose(); System.IO.File.Delete(File); }
}

// Jobs 15 to 20: the online parts of the main menu.
public class OnlineTests : IClassFixture<MessageServerFixture>
{
	readonly MessageServerFixture messages;

	public OnlineTests(MessageServerFixture messages)
	{
		this.messages = messages;
		// This runs before each test against the shared fixture, so message 7 ends one day from
		// now again, even after a test has written message 8.
		messages.Message("7", DateTime.Now.AddDays(1).ToString("dd.MM.yyyy HH:mm:ss"));
	}

	[Fact]
	public void OfflineThePanelIsGreyedAndNoOnlinePartStarts()
	{
		Play.Fresh();
		// After Play.Fresh(), 6500 frames bring only the no-connection and Facebook icons and no
		// ad or notification line. After "online", the same click opens the Facebook panel.
		Play.Do("click FBIcon", "frames 6500");
		Assert.True(Play.Shows("Texture: NoConnIcon") && Play.Shows("Texture: FBIcon"));
		Assert.DoesNotContain(Host.Output, l => l.StartsWith("AdMob") || l.StartsWith("Notification") || l == "UnityAds: ad shown");
		Play.Do("online", "click FBIcon", "frames 1");
		Assert.True(Play.Shows("Button: Like") && Play.Shows("Button: Connect"));
		Play.Do("click EnvelopeGSIcon", "frames 1");
		Play.NoFault();
	}

	[Fact]
	public async Task AMessageServerThatDoesNotAnswerLeavesTheMenuRunning()
	{
		// A started listener that never accepts takes connections but never answers, so the
		// message request hangs rather than failing.
		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		string url = Example.World.MessagesUrl;
		Example.World.MessagesUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
		try
		{
			// The menu runs on another task so the test can stop waiting after 5000 ms.
			// Assert.Same passes only if the menu task finishes first.
			Task menu = Task.Run(() => { Play.Fresh(true); Play.Do("frames 10", "click EnvelopeGSIcon", "frames 1"); });
			Assert.Same(menu, await Task.WhenAny(menu, Task.Delay(5000)));
			Assert.True(Play.Shows("Button: Start") && Play.Shows("Button: EnvelopeGSIcon"));
			Play.NoFault();
		}
		finally
		{
			// Restores the fixture's URL, because Example.World is shared with the other tests.
			Example.World.MessagesUrl = url;
			silent.Stop();
		}
	}

	[Fact]
	public void EachSocialIconTogglesItsPanelAndClosesTheOthers()
	{
		Play.Fresh(true);
		Play.Do("click ShareIcon", "click FBIcon");
		Assert.Contains(Host.Output, l => l.StartsWith("Share: Share | ") && l.EndsWith(" game for android. http://game.example"));
		Assert.True(Play.Shows("Button: Like") && Play.Shows("Button: Post") && Play.Shows("Button: Connect"));
		// Opening the Google panel closes the Facebook one, so Like disappears. A second click on
		// the Google icon closes its own panel.
		Play.Do("click Like", "click GoogleGSIcon");
		Assert.True(Play.Printed("OpenURL: https://www.facebook.com/pages/ExampleStudio/000000000000000"));
		Assert.False(Play.Shows("Button: Like"));
		Assert.True(Play.Shows("Button: Achievements") && Play.Shows("Button: Leaderboards") && Play.Shows("Button: Gift"));
		Play.Do("click GoogleGSIcon");
		Assert.False(Play.Shows("Button: Gift"));
		Play.NoFault();
	}

	[Fact]
	public void FacebookLogsInPaysForPostsUpToFortyAndLogsOut()
	{
		Play.Fresh(true);
		Play.Do("click FBIcon", "click Post", "frames 1");
		Assert.True(Play.Printed("Toast: Please log in"));
		Play.Do("click FBIcon", "click Connect", "frames 1");
		Assert.True(Play.Printed("Toast: Logging in") && Play.Shows("Button: Disconnect"));
		Play.Do("click Post", "frames 1");
		Assert.True(Play.Printed("Toast: Bonus 1000 Points"));
		Assert.Equal(1000, Play.Int("PlayerPoints"));
		// With the post counter at 40, the next post pays nothing, so points stay at 1000.
		PlayerPrefsLogic.SetInt("isUserPostIrr", 40);
		Play.Do("click FBIcon", "click Post", "frames 1");
		Assert.Equal(1000, Play.Int("PlayerPoints"));
		Play.Do("click FBIcon", "click Disconnect", "frames 1");
		Assert.True(Play.Printed("Toast: Logging out") && Play.Shows("Button: Connect"));
		Play.NoFault();
	}

	[Fact]
	public void GooglePlayConnectsDisconnectsAndOpensItsViews()
	{
		Play.Fresh(true);
		Play.Do("click GoogleGSIcon", "click Connect", "frames 1", "click Achievements", "click Leaderboards");
		Assert.True(Play.Printed("GooglePlay: connecting") && Play.Shows("Button: Disconnect"));
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.True(Play.Printed("GooglePlay: achievements shown") && Play.Printed("GooglePlay: leaderboards shown"));
		Play.Do("click Disconnect", "frames 1");
		Assert.True(Play.Printed("GooglePlay: disconnected") && Play.Shows("Button: Connect"));
		Play.NoFault();
	}

	[Fact]
	public void GiftsAreSentAndAcceptedGiftsPayOnlyOnYes()
	{
		Play.Fresh(true);
		Play.Do("click GoogleGSIcon", "click Gift", "frames 1");
		Assert.True(Play.Printed("Toast: Gift was sent"));
		// The results are dispatched straight to the manager: a cancelled one and a failed one,
		// each with its own toast.
		GooglePlayManager.instance.dispatch("send_gift_result_received", new GooglePlayGiftRequestResult { code = GP_GamesActivityResultCodes.RESULT_CANCELED });
		GooglePlayManager.instance.dispatch("send_gift_result_received", new GooglePlayGiftRequestResult { code = GP_GamesActivityResultCodes.RESULT_FAILED });
		Assert.True(Play.Printed("Toast: Canceled") && Play.Printed("Toast: Gift was not sent"));
		// "gift 2" delivers two gifts, and "answer yes" accepts, paying 2000 points and setting
		// PlayerGifts to 2. After "answer no", the next gift pays nothing.
		Play.Do("gift 2", "answer yes", "frames 1");
		Assert.True(Play.Printed("Dialog: Gifts are waiting for you | Do you want to take a look? (answer yes or no)"));
		Assert.True(Play.Printed("Toast: Bonus 2000Points"));
		Assert.Equal(2000, Play.Int("PlayerPoints"));
		Assert.Equal(2, Play.Int("PlayerGifts"));
		Play.Do("gift 1", "answer no", "frames 1");
		Assert.Equal(2000, Play.Int("PlayerPoints"));
		Play.NoFault();
	}

	[Fact]
	public void ANewMessageIsNotifiedOnceAndShownInTheCurrentLanguage()
	{
		Play.Fresh(true);
		// The 86400 s in the expected line is the one day by which the constructor set dateTo
		// ahead.
		Assert.True(Play.Until(() => Play.Printed("Notification in 86400 s: Rally news | New stages soon")));
		Assert.Equal("7", Play.Text("MessageId"));
		PlayerPrefsLogic.SetString("Language", "Czech");
		// Leaving and re-entering reloads the menu with Czech set. The test waits for
		// ServerMessages to hold text before opening the envelope.
		Play.Do("click Start", "frames 2", "click Back", "frames 2");
		Assert.True(Play.Until(() => GameObject.Find("SocialGUI").GetComponent<ServerMessages>().MessageText != null));
		Play.Do("click EnvelopeGSIcon");
		Assert.Single(Host.Output, l => l.StartsWith("Notification"));
		Assert.True(Play.Shows("Label: Novinky\n---------------------------------\n") && Play.Shows("Label: Brzy nové tratě"));
		// Message 8 has a past dateTo. After another reload, with Back now labelled "Zpět", there
		// is still only one notification.
		messages.Message("8", "01.01.2021 00:00:00");
		Play.Do("click Start", "frames 2", "click Zpět", "frames 2");
		Assert.Single(Host.Output, l => l.StartsWith("Notification"));
		Play.NoFault();
	}

	[Fact]
	public void AdsCountLaunchesAcrossRunsAndShowByTimerAndTurn()
	{
		// GetTempFileName creates the file, so it is deleted to make the first Start run with no
		// stored preferences.
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		Example.Player.Start(prefs, true);
		Assert.True(Play.Printed("AdMob: banner 1 created at LowerCenter SMART_BANNER"));
		Example.Player.Start(prefs, true);
		Assert.Equal(2, Play.Int("repeatAfterGoogleAds"));
		// The loop reloads the menu four times, numbered as launches 3 to 6, and the Google ad is
		// expected to show.
		for (int launch = 3; launch <= 6; launch++) Play.Do("click Start", "frames 2", "click Back", "frames 2");
		Assert.True(Play.Printed("Debug: Showing Googleads3"));
		Example.Player.Start(prefs, true);
		Play.Do("click Start", "frames 2", "click Back", "frames 2");
		File.Delete(prefs);
		Assert.True(Play.Printed("Debug: Dont Showing UnityAds7") && Play.Printed("Debug: Showing UnityAds7") && Play.Printed("UnityAds: ad shown"));
		// Clearing the output keeps only timer-driven lines. Each 1001 frames give one ad, first
		// UnityAds and then Google.
		Host.Output.Clear();
		Play.Do("frames 1001");
		Assert.Equal(new[] { "Debug: unityAds" }, Host.Output.Where(l => l.EndsWith("Ads")));
		Play.Do("frames 1001");
		Assert.Equal("Debug: googleAds", Host.Output.Last(l => l.EndsWith("Ads")));
		GameObject.Find("Ads").GetComponent<ShowUpAds>().random = true;
		Host.Output.Clear();
		Play.Do("frames 1001");
		Assert.Single(Host.Output, l => l == "UnityAds: ad shown" || l == "AdMob: interstitial shown");
		// With repeatAfter set to 0, the Update path is expected to show an AdMob interstitial
		// within 5000 frames.
		GameObject.Find("Ads").GetComponent<unityAdsIrr>().repeatAfter = 0;
		Play.Do("frames 5000");
		Assert.True(Play.Printed("Debug: Update Showing ads") && Play.Printed("AdMob: interstitial shown"));
		Play.NoFault();
	}
}
