/*
 * Exercises the character dialog and the newspaper pop-up under the host's simulated clock and
 * input. Dialog puts a CharacterDialog on any object with a fixed speaker, script and poses, so
 * each test overrides only what it checks. The first test takes one dialog through partial reveal,
 * hold-to-finish, dismissal and hand-off to its chained next dialog. The second drives the
 * newspaper's random start, spin-in, tap-to-skip and dismissal.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
	static CharacterDialog Dialog(GameObject g, string text)
	{
		CharacterDialog d = g.AddComponent<CharacterDialog>();
		d.speakerName = "Pilot";
		d.script = new TextAsset(text);
		d.pose = "Excited";
		d.donePose = string.Empty;
		return d;
	}

	[Fact]
	public void DialogRevealsLetterByLetterFinishesClosesAndChains()
	{
		World.Start();
		CharacterDialog next = Dialog(Host.Prefab("NextDialog"), "Go!!");
		CharacterDialog d = Dialog(new GameObject("Dialog"), "Fires ahead, boss.");
		d.pose = "Worried";
		d.donePose = "Happy";
		d.next = next;
		Host.Wait(0.3f);
		// After 0.3 s only part of the 18-character line should be showing, between 4 and 7
		// characters, while the pilot holds the dialog's pose.
		Assert.InRange(d.display.Length, 4, 7);
		Assert.True(World.Shows(d.display));
		Assert.Equal("Worried", Game.pilot.pose);

		// Holding Select finishes the line at once and switches the pilot to the done pose.
		Host.Hold("Select", true);
		Host.Wait(0.15f);
		Host.Hold("Select", false);
		Host.Frame();
		Assert.True(World.Shows("Fires ahead, boss."));
		Assert.Equal("Happy", Game.pilot.pose);
		// A further Select on a finished line closes it. Two frames pass before the object is gone
		// and the chained dialog has become the main one.
		Host.Press("Select");
		Host.Frame();
		Host.Frame();
		Assert.False(d);
		Assert.Equal("Go!!", CharacterDialog.main.words);

		// A mouse press and release finish the chained dialog too. Its empty done pose leaves the
		// pilot in the Excited pose it opened with.
		Host.SetMouse(640, 200, true);
		Host.Wait(0.05f);
		Host.SetMouse(640, 200, false);
		Host.Frame();
		Assert.True(CharacterDialog.main.Done());
		Assert.Equal("Excited", Game.pilot.pose);
		Host.Click(640, 200);
		Host.Frame();
		Assert.Null(CharacterDialog.main);
		World.NoErrors();
	}

	[Fact]
	public void NewspaperSpinsInATapSkipsAndTapToContinueDismisses()
	{
		World.Start();
		GameObject g = new GameObject("Newspaper");
		Renderer r = g.AddComponent<Renderer>();
		r.enabled = false;
		AudioSource sound = g.AddComponent<AudioSource>();
		sound.clip = Resources.Load<AudioClip>("newspaper");
		Newspaper paper = g.AddComponent<Newspaper>();
		Host.Frame();
		// With seed 1 Animate does not show the paper and with seed 0 it does, so whether it
		// appears comes from Unity's random generator.
		Random.InitState(1);
		paper.Animate();
		Assert.False(Newspaper.visible);
		Random.InitState(0);
		paper.Animate();
		Assert.True(Newspaper.playing && r.enabled && sound.isPlaying);

		// After 1 s the paper is still spinning in, with a scale between 0.2 and 1 and no continue
		// prompt yet.
		Host.Wait(1);
		float scale = g.transform.localScale.x;
		Assert.InRange(scale, 0.2f, 1f);
		Assert.False(World.Shows("TAP TO CONTINUE"));
		// A click during the spin jumps to the end pose, scale 10 and a 180 degree turn about z,
		// and the prompt appears a frame later.
		Host.Click(640, 200);
		Host.Frame();
		Assert.False(Newspaper.playing);
		Assert.Equal(10f, g.transform.localScale.x, 3);
		Assert.Equal(180f, g.transform.rotation.eulerAngles.z, 1);
		Host.Frame();

		World.Click("TAP TO CONTINUE");
		Assert.False(Newspaper.visible || r.enabled || sound.isPlaying);
		Assert.False(World.Shows("TAP TO CONTINUE"));
	}
}
