using UnityEngine;
using Xunit;

public class TimerTests {
	[Fact]
	public void TogglesEveryDelayAndLeavesPausedTimeOut () {
		Play.Level ();
		Timer timer = Play.Get<Timer> ("Timer");
		timer.SetTimeDuration (1);
		timer.StartTimer ();
		int toggles = 0;
		for (int i = 0; i < 160; i++) {
			Engine.Frame ();
			toggles += timer.Toggle () ? 1 : 0;
		}
		Assert.Equal (3, toggles);
		timer.pause ();
		Engine.Run (2);
		Assert.False (timer.Toggle ());
		timer.resume ();
		Engine.Run (0.5f);
		Assert.Equal (3.7f, timer.GetElapsedSeconds (), 1);
		Assert.Equal (3, timer.GetElapsedTime ());
	}
}
