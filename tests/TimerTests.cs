/*
 * Tests the Timer countdown: game-time updates subtract the given step, real-time updates follow
 * the clock and ignore it, AutoOff decides whether running out switches the timer off or starts
 * the next interval, and RemapTime scales what is left to a new length.
 */
using UnityEngine;
using Xunit;

public class TimerTests {

	[Fact]
	public void GameTimeCountdownSwitchesOffBeforeItsHandlers () {
		Timer t = new Timer { Time = 1 };
		int fired = 0;
		// The handler finds the timer already off and switches it back on only the first time, so
		// the second firing ends the countdown.
		t.TimeIsUpEvent += () => { fired++; Assert.False(t.Active); t.Active = fired < 2; };
		t.Update(0.6f);
		Assert.Equal(0, fired);
		t.Update(0.6f);
		Assert.Equal(1, fired);
		Assert.True(t.Active);
		t.Update(1);
		Assert.Equal(2, fired);
		Assert.False(t.Active);
		t.Update(5);
		Assert.Equal(2, fired);
	}

	[Fact]
	public void WithoutAutoOffItRepeatsAndCarriesTheOvershoot () {
		Timer t = new Timer { AutoOff = false, Time = 1 };
		int fired = 0;
		Timer.TimeDelegate handler = () => fired++;
		t.TimeIsUpEvent += handler;
		// 1.25 s on a one-second interval fires once and carries the 0.25 s overshoot, leaving
		// 0.75.
		t.Update(1.25f);
		Assert.Equal(1, fired);
		Assert.Equal(0.75f, t.RemainingTime, 3);
		t.Update(0.75f);
		Assert.Equal(2, fired);
		t.TimeIsUpEvent -= handler;
		t.Update(1);
		Assert.Equal(2, fired);
	}

	[Fact]
	public void RealTimeCountdownRollsTheDeadlineForward () {
		int fired = 0;
		Timer late = new Timer { AutoOff = false, Time = 1, RealTime = true };
		late.TimeIsUpEvent += () => fired++;
		late.Update(0);
		Assert.Equal(0, fired);
		Timer t = new Timer { AutoOff = false, RealTime = true, Time = 1 };
		t.TimeIsUpEvent += () => fired++;
		// A real-time timer ignores the step it is given, so 5 s here does not fire.
		t.Update(5);
		Assert.Equal(0, fired);
		System.Threading.Thread.Sleep(1200);
		t.Update(0);
		Assert.Equal(1, fired);
		Assert.True(t.RemainingTime < 0.9f);
		t.Update(0);
		Assert.Equal(1, fired);
		t.LoadRemainingTime(0);
		t.Update(0);
		Assert.Equal(2, fired);
	}

	[Fact]
	public void RemapTimeKeepsTheFractionLeft () {
		Timer t = new Timer { Time = 4 };
		t.Update(1);
		// After 1 of 4 s, three quarters are left; three quarters of 8 gives 6.
		t.RemapTime(8);
		Assert.Equal(6, t.RemainingTime, 3);
		t.LoadRemainingTime(2);
		t.ResetTime();
		Assert.Equal(8, t.RemainingTime);

		Timer zero = new Timer();
		zero.LoadRemainingTime(3);
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		// With Time never set, 3 remaining remapped to 5 gives 15 and a console line containing
		// ZERO, caught by the writer set above.
		zero.RemapTime(5);
		Assert.Equal(15, zero.RemainingTime, 3);
		Assert.Contains("ZERO", log.ToString());
	}

	[Fact]
	public void RealTimeRemapCountsFromTheStartOfTheInterval () {
		Timer t = new Timer { RealTime = true, Time = 1 };
		System.Threading.Thread.Sleep(300);
		t.RemapTime(3);
		Assert.InRange(t.RemainingTime, 1, 2.85f);
	}

	[Fact]
	public void UpdatingMonoFollowsActive () {
		MonoBehaviour mono = new GameObject("mono").AddComponent<MonoBehaviour>();
		Timer t = new Timer { Time = 1, Active = false, UpdatingMono = mono };
		Assert.False(mono.enabled);
		t.Active = true;
		Assert.True(mono.enabled);
		t.Update(2);
		Assert.False(mono.enabled);
	}
}
