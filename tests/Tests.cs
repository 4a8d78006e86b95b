// Checks each job through the scripts, against the stand-ins of stubs/; make test runs it.
using System;
using System.IO;
using UnityEngine;
using static System.Environment;

class Tests
{
	/// <summary>
	/// Tallies of Check results; failed alone decides the exit code.
	/// </summary>
	static int passed, failed;
	/// <summary>
	/// One temp file serves as the SDK_LOG target and, once emptied, as an offers file with no
	/// offers; Main deletes it at the end.
	/// </summary>
	static string log = Path.GetTempFileName();

	static void Check(string name, bool ok)
	{
		// A failed check prints its name and the run goes on, so every check runs.
		if (ok) passed++; else { failed++; Console.WriteLine("FAIL " + name); }
	}

	// What the calls write to SDK_LOG.
	static string Logged(Action calls)
	{
		// Emptying the log first leaves only what these calls write, so each check compares exact
		// text.
		File.WriteAllText(log, "");
		calls();
		return File.ReadAllText(log);
	}

	static string Fields(OfferWallItem o)
	{
		// Fields are tab-joined with booleans as 1 or 0, so an item's line can equal its line in
		// stubs/offers.tsv.
		return string.Join("\t", o.Name, o.Description, o.Cost, o.Payout, o.IconUrl, o.ClickUrl, o.Id, o.AppId, o.CampaignId, o.TimeToReward, o.Expired ? 1 : 0, o.SimpleItem ? 1 : 0, o.OnetimeItem ? 1 : 0);
	}

	static int Main()
	{
		SetEnvironmentVariable("SDK_LOG", log);
		SetEnvironmentVariable("CFBundleVersion", "1.2");
		SetEnvironmentVariable("CFBundleIdentifier", "com.example.game");
		Check("bundle info", NSMainBundleBinding.getBundleVersion() == "1.2" && NSMainBundleBinding.getBundleIdentifier() == "com.example.game");
		SetEnvironmentVariable("IDFA", "idfa-1");
		SetEnvironmentVariable("OpenUDID", "udid-1");
		Check("device ids", NSMainBundleBinding.getIDFA() == "idfa-1" && NSMainBundleBinding.getOpenUDID() == "udid-1");
		// The platform is never set back, so every later check runs as OSXEditor.
		Application.platform = RuntimePlatform.OSXEditor;
		Check("bundle info and ids off iOS", NSMainBundleBinding.getBundleVersion() + NSMainBundleBinding.getBundleIdentifier() + NSMainBundleBinding.getIDFA() + NSMainBundleBinding.getOpenUDID() == "");

		AdventizeSDK sdk = null;
		Check("sessions", Logged(() => { sdk = new AdventizeSDK("app", "key"); sdk.startSession(); sdk.stopSession(); }) == "createPublisher app key\nstartSession\nstopSession\n");
		// 5000000000 is above int.MaxValue; the check expects it logged whole.
		Check("tracking", Logged(() => { sdk.sendAction("buy"); sdk.setUserId("u7"); sdk.setUserRate(5000000000); }) == "sendAction buy\nsetUserId u7\nsetUserRate 5000000000\n");
		Check("banners", Logged(() => sdk.askForBanners(new[] { new AdventizeSDK.Location("top", 1, 2, 3, 4), new AdventizeSDK.Location("menu") })) == "askForBanners top 1 2 3 4\naskForBanners menu 0 0 0 0\n");

		string got = null;
		bool failCalled = false;
		// The for loop drains the enumerator; the success callback stores one Fields line per
		// item, joined by newlines.
		Action getOffers = () => { for (var run = sdk.GetOffers(items => got = string.Join("\n", Array.ConvertAll(items, Fields)), () => failCalled = true); run.MoveNext(); ) { } };
		SetEnvironmentVariable("OFFERS_FILE", "stubs/offers.tsv");
		getOffers();
		Check("offer wall", got == string.Join("\n", File.ReadAllLines("stubs/offers.tsv")) && !failCalled);
		// got is reset so the next check can tell whether the success callback ran.
		got = null;
		File.WriteAllText(log, "");
		SetEnvironmentVariable("OFFERS_FILE", log);
		getOffers();
		Check("offer wall without offers", got == null && failCalled);

		File.Delete(log);
		Console.WriteLine(passed + " passed, " + failed + " failed");
		return failed == 0 ? 0 : 1;
	}
}
