/// <summary>
/// Analytics provider choice; NoAnalytics is 0, Google 16, Flurry 17.
/// </summary>
public enum Analytics {
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17,
}
