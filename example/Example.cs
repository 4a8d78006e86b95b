// The library's start: a game's own script, calling the scripts as a game does.
using System;

class Example
{
	static void Main()
	{
		Console.WriteLine("bundle " + NSMainBundleBinding.getBundleVersion() + " " + NSMainBundleBinding.getBundleIdentifier());
		Console.WriteLine("IDFA " + NSMainBundleBinding.getIDFA() + ", OpenUDID " + NSMainBundleBinding.getOpenUDID());
		AdventizeSDK sdk = new AdventizeSDK("app-1", "secret-1");
		sdk.startSession();
		sdk.setUserId("player-1");
		sdk.setUserRate(5);
		sdk.sendAction("level_complete");
		// The name-only Location is expected by the banners test to be logged with zero
		// coordinates.
		sdk.askForBanners(new[] { new AdventizeSDK.Location("top", 0, 0, 320, 50), new AdventizeSDK.Location("menu") });
		// GetOffers takes one callback for the offer items and one for when none came, and returns
		// an enumerator that is stepped below.
		var offers = sdk.GetOffers(items => {
			foreach (OfferWallItem item in items)
				Console.WriteLine("offer " + item.Name + ", cost " + item.Cost + ", payout " + item.Payout);
		}, () => Console.WriteLine("no offers came"));
		// Drains the enumerator before stopSession, as the tests do before reading which callback
		// ran.
		while (offers.MoveNext()) { }
		sdk.stopSession();
	}
}
