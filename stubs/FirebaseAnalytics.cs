// Stand-in for Firebase Analytics, which can't be had here: prints each event and sends nothing.
namespace Firebase.Analytics {
	public static class FirebaseAnalytics {
		public static void LogEvent(string name, string parameter, string value) => System.Console.WriteLine($"FirebaseAnalytics.LogEvent({name}, {parameter}, {value})");
	}
}
