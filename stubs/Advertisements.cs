// Stand-in for the Unity Ads service, not the service: no advert is fetched or shown. An advert is
// ready once Initialize has run; Show prints a line and reports the advert finished.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true, isInitialized, allowPrecache;
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool isReady() => isInitialized;
		public static void Show(string zoneId, ShowOptions options)
		{
			System.Console.WriteLine("advert plays");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
