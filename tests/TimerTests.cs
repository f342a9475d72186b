/*
 * Checks the level's Timer by stepping frames and running simulated time, and asserts on toggles,
 * elapsed time and its start and stop rules.
 */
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
		// One toggle per second over 160 frames; the later totals imply those frames are 3.2
		// seconds, giving 3.
		Assert.Equal (3, toggles);
		timer.pause ();
		Engine.Run (2);
		Assert.False (timer.Toggle ());
		timer.resume ();
		Engine.Run (0.5f);
		// The 2 paused seconds do not count: 3.2 plus 0.5 gives 3.7, and GetElapsedTime gives 3
		// whole seconds.
		Assert.Equal (3.7f, timer.GetElapsedSeconds (), 1);
		Assert.Equal (3, timer.GetElapsedTime ());
	}

	[Fact]
	public void StartIncrementDecrementAndStopRules () {
		Play.Level ();
		Timer timer = Play.Get<Timer> ("Timer");
		Engine.Run (1);
		timer.StartTimer ();
		Engine.Run (2);
		// Starting a running timer does not reset it, so elapsed stays at 2.
		timer.StartTimer ();
		Assert.Equal (2, timer.GetElapsedSeconds (), 1);
		// Increment takes time off and Decrement adds it: 2 minus 0.5 gives 1.5, plus 1 gives 2.5.
		timer.Increment (0.5f);
		Assert.Equal (1.5f, timer.GetElapsedSeconds (), 1);
		timer.Decrement (1);
		Assert.Equal (2.5f, timer.GetElapsedSeconds (), 1);
		// Taking off 10 from 2.5 would go below zero, and the timer stops.
		timer.Increment (10);
		Assert.False (timer.isStarted);
		timer.StartTimer ();
		timer.Decrement (5);
		Assert.False (timer.isStarted);
		timer.StartTimer ();
		Engine.Run (0.5f);
		Assert.Equal (0.5f, timer.GetElapsedSeconds (), 1);
		// Stop freezes elapsed time at 0.5 and ends toggling.
		timer.Stop ();
		Engine.Run (1);
		Assert.Equal (0.5f, timer.GetElapsedSeconds (), 1);
		Assert.False (timer.Toggle ());
	}
}
