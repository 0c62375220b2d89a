/*
 * Sets up a camera tagged MainCamera, runs RP_Check.Check and prints its GUIText label, then
 * drives a one-second Timer at 0.25 s per frame, restarting it from the time-up handler for three
 * rounds over fourteen frames.
 */
using UnityEngine;

// Does the engine's part: builds a scene, starts the scripts and runs a fixed number of frames.
public class Program {
	const float frameTime = 0.25f;

	class TimerUpdater : MonoBehaviour {
		public Timer timer;

		public void Update () {
			timer.Update(frameTime);
		}
	}

	public static void Main () {
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		RP_Check.Check();
		System.Console.WriteLine("Label: " + go.GetComponent<GUIText>().text);

		Timer timer = new Timer();
		TimerUpdater updater = go.AddComponent<TimerUpdater>();
		updater.timer = timer;
		timer.UpdatingMono = updater;
		timer.Time = 1;
		int rounds = 0;
		timer.TimeIsUpEvent += () => {
			rounds++;
			System.Console.WriteLine("Time is up, round " + rounds);
			if (rounds < 3) {
				timer.Active = true;
			}
		};

		for (int frame = 1; frame <= 14; frame++) {
			// The timer turns its UpdatingMono off when it stops, so frames after the last round
			// skip the update.
			if (updater.enabled) {
				updater.Update();
			}
			System.Console.WriteLine("Frame " + frame + ": " + (timer.Active ? timer.RemainingTime + " s left" : "timer off"));
		}
	}
}
