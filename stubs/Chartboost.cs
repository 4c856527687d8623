// Stand-in for the Chartboost ad SDK, an ad service: it shows no ad and only prints each call.
using System;

namespace ChartboostSDK {
	public enum CBLocation { MainMenu }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location){
			Console.WriteLine("Chartboost.cacheInterstitial " + location);
		}

		public static void showInterstitial(CBLocation location){
			Console.WriteLine("Chartboost.showInterstitial " + location);
		}
	}
}
