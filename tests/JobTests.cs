/*
 * Plays the game's scenes through typed commands and checks each job by what the scene objects
 * show: active flags, audio, lights, positions, text and sprite names. Most tests begin with
 * Game.Spawned, which waits out the opening until the player stands facing Igor. They then steer
 * with mouse turns, walks, clicks at screen points and waits of game time. Each assertion depends
 * on the earlier waits landing inside one phase of a timed sequence, so a changed duration in the
 * scenes shifts these tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, played through the example's scenes.</summary>
public class JobTests
{
	[Fact]
	public void OpeningCutscene()
	{
		// The waits add up to a timeline: the clunk plays at 2.15 s, all lights and lamps are dark
		// at 4.15 s, the victim is dead at 5.15 s, and the lights and title return at 8.65 s. The
		// player appears only at 14.15 s.
		Game.Start("wait 2.15");
		Assert.True(Game.One("ClunckAudio").audio.isPlaying);
		Game.Play("wait 2");
		Assert.All(Game.All("Light"), l => Assert.False(l.light.enabled));
		Assert.All(Game.All("Lamp"), l => Assert.False(l.renderer.enabled));
		Assert.True(Game.One("VictimAlive").activeSelf);
		Game.Play("wait 1");
		Assert.True(Game.One("VictimDead").activeSelf);
		Assert.False(Game.One("VictimAlive").activeSelf);
		Game.Play("wait 3.5");
		Assert.All(Game.All("Light"), l => Assert.True(l.light.enabled));
		Assert.True(Game.One("Cutscene").audio.isPlaying);
		Assert.True(Game.One("Title").activeSelf);
		// No player exists while the title shows; the spawn position is checked once the title is
		// gone.
		Assert.Empty(Game.All("Player(Clone)"));
		Game.Play("wait 5.5");
		Assert.Empty(Game.All("Title"));
		Assert.False(Game.One("CutsceneCamera").activeSelf);
		Assert.Equal("(0.00, 1.00, 0.00)", Game.One("Player(Clone)").transform.position.ToString());
	}

	[Fact]
	public void Walk()
	{
		// The footstep audio plays during the walk and must have stopped 0.1 s after it.
		Game.Spawned("walk 1 1 1");
		GameObject player = Game.One("Player(Clone)");
		Assert.Equal("(1.80, 1.00, 2.60)", player.transform.position.ToString());
		Assert.True(player.audio.isPlaying);
		Game.Play("wait 0.1");
		Assert.False(player.audio.isPlaying);
	}

	[Fact]
	public void Look()
	{
		// Horizontal mouse motion turns the player: 18 across leaves its forward on +x. Vertical
		// motion tilts only the camera, which stops at 85 degrees, so forward.y after 30 up is sin
		// 85°, about 0.996.
		Game.Spawned("mouse 18 0");
		Assert.Equal("(1.00, 0.00, 0.00)", Game.One("Player(Clone)").transform.forward.ToString());
		Game.Play("mouse 0 30");
		Assert.Equal(Math.Sin(85 * Math.PI / 180), Game.One("Camera").transform.forward.y, 3);
		// A head with no body attached turns and tilts itself.
		GameObject head = new GameObject("Head");
		head.AddComponent<Head>().isBodyAttached = false;
		// The loose head takes the same input, and 18 across with 9 down leaves its forward 45
		// degrees below +x.
		Game.Play("mouse 18 -9");
		Assert.Equal("(0.71, -0.71, 0.00)", head.transform.forward.ToString());
	}

	[Fact]
	public void CursorShowsWhatTheRayHits()
	{
		// Each mouse turn sweeps the view, and the cursor sprite's name follows what lies under
		// it, with dot where nothing answers.
		Game.Spawned("wait 0.1");
		Assert.Equal("cursor speak", Game.Cursor);
		Game.Play("mouse 8 0");
		Assert.Equal("cursor investigate", Game.Cursor);
		Game.Play("mouse 32 0");
		Assert.Equal("cursor unknown", Game.Cursor);
		Game.Play("mouse 14 0");
		Assert.Equal("cursor dot", Game.Cursor);
		Game.Play("mouse 2 0");
		Assert.Equal("cursor speak", Game.Cursor);
		Game.Play("mouse 8 0");
		Assert.Equal("cursor dot", Game.Cursor);
		// The last turn showed dot, and walking closer along the same view gives investigate, so
		// distance decides too.
		Game.Play("walk 0 1 0.6");
		Assert.Equal("cursor investigate", Game.Cursor);
	}

	[Fact]
	public void UseButtonSendsUse()
	{
		// Pressing Use while facing Igor makes him the dialogue's active person.
		Game.Spawned("press Use");
		Assert.Equal("Igor", Game.One("DialogueInterface").GetComponent<DialogueInterface>().activePerson.displayName);
	}

	[Fact]
	public void ExamineClue()
	{
		// Clicking the clue learns its word, plays its sound and shows its notice. The notice
		// clears after about 3 s, and a second click stops the sound.
		Game.Spawned("mouse 8 0", "click");
		AudioSource sound = Game.All("Clue")[0].audio;
		Assert.True(Game.Words["Knife"]);
		Assert.True(sound.isPlaying);
		Assert.Equal("A bloody knife under the seat.\n", Game.Text("NoticeText"));
		Game.Play("wait 3.1");
		Assert.Equal("", Game.Text("NoticeText"));
		Game.Play("click");
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void LightSwitch()
	{
		// After two clicks spaced by their waits, the lights are off while the switch animation
		// still plays; a third click brings them back within 2.1 s.
		Game.Spawned("mouse 48 0", "click", "wait 1", "click", "wait 2.5");
		Assert.All(Game.All("Light"), l => Assert.False(l.light.enabled));
		Assert.True(Game.One("Switch").animation.isPlaying);
		Game.Play("click", "wait 2.1");
		Assert.All(Game.All("Light"), l => Assert.True(l.light.enabled));
	}

	[Fact]
	public void Radio()
	{
		// Pausing and resuming must keep the playback position: a second after the pause, time has
		// moved at most 0.1 s past where it stopped.
		Game.Spawned("mouse 64 0", "walk 0 1 0.6", "click", "wait 1");
		AudioSource radio = Game.One("Radio").audio;
		Assert.True(radio.isPlaying);
		Game.Play("click");
		float paused = radio.time;
		Assert.False(radio.isPlaying);
		Game.Play("wait 1", "click");
		Assert.True(radio.isPlaying);
		Assert.InRange(radio.time, paused, paused + 0.1f);
	}

	[Fact]
	public void TalkToPerson()
	{
		// Talking hides the player, moves to the dialogue camera and frees the cursor. Lines of a
		// frame join without a space between them, which is why Shown reads "furs.I".
		Game.Spawned("click");
		GameObject camera = Game.One("DialogueCamera");
		DialogueReader reader = Game.One("DialogueInterface").GetComponent<DialogueReader>();
		Assert.True(camera.activeSelf);
		Assert.False(Game.One("Player(Clone)").activeSelf);
		Assert.Equal("(0.00, 1.60, 0.00)", camera.transform.position.ToString());
		Assert.True(Screen.showCursor && !Screen.lockCursor);
		Assert.Equal("Igor", Game.Text("Name"));
		Assert.Equal("I am Igor. I trade furs.I played Cards with the dead man.", Game.Shown);
		// Pieces are named by line and place. Piece 0_1 is Igor and piece 1_1 is Cards, the
		// middles of the two three-piece lines in the reader test.
		Assert.Equal(reader.nameColor, Game.One("piece 0_1").GetComponent<TextMesh>().color);
		Assert.Equal(reader.wordColor, Game.One("piece 1_1").GetComponent<TextMesh>().color);
		Assert.True(Game.Words["Cards"]);
		Game.Play("wait 2");
		Assert.InRange(camera.transform.position.z, 0.5f, 1.15f);
		// Talking to Igor a second time gives his Default2 text.
		Game.Play("press Close dialogue", "click");
		Assert.Equal("Ask our conductor, Natalia", Game.Shown);
	}

	[Fact]
	public void PageThroughDialogue()
	{
		// Pointing near the top right shows the dots that mark more frames. Clicking pages to the
		// second frame, which is the last, so the dots hide and ShowNextDialogue changes nothing.
		Game.Spawned("click", "point 700 60");
		Assert.True(Game.One("Dots").activeInHierarchy);
		Game.Play("click");
		Assert.Equal("Then came the Darknessand a Scream", Game.Shown);
		Assert.False(Game.One("Dots").activeSelf);
		Game.One("DialogueInterface").GetComponent<DialogueInterface>().ShowNextDialogue();
		Assert.Equal("Then came the Darknessand a Scream", Game.Shown);
		Assert.False(Game.One("Dots").activeSelf);
	}

	[Fact]
	public void Notebook()
	{
		// Opening the notebook slides the word list to about x 2.35. GetText marked every frame's
		// words as known, so Darkness and Scream count among the five although their frame was
		// never paged to.
		Game.Spawned("click", "point 760 400", "click", "wait 2");
		Assert.InRange(Game.One("WordList").transform.position.x, 2.3f, 2.4f);
		Assert.Equal("Found: 5/10", Game.Text("CluesFound"));
		Assert.Equal(new[] { "Alibi", "Victim", "Darkness", "Cards", "Scream" }, Game.All("Word(Clone)").Select(w => w.GetComponent<TextMesh>().text));
		Game.Play("point 550 500");
		// Index 2 is Darkness; hovering it enlarges it, and clicking it asks about it before the
		// list slides back out to about 5.15.
		Assert.Equal(65, Game.All("Word(Clone)")[2].GetComponent<TextMesh>().fontSize);
		Game.Play("click", "wait 2");
		Assert.Equal("The lamps went out all at once.", Game.Shown);
		Assert.InRange(Game.One("WordList").transform.position.x, 5.1f, 5.2f);
	}

	[Fact]
	public void CloseDialogue()
	{
		// Closing by the button and closing by a click at 760 560 must both restore the player,
		// lock the cursor and hide the panels.
		Game.Spawned("click", "press Close dialogue");
		AssertClosed();
		Game.Play("wait 0.1", "click", "point 760 560", "click");
		AssertClosed();
	}

	static void AssertClosed()
	{
		Assert.True(Game.One("Player(Clone)").activeSelf);
		Assert.True(Screen.lockCursor && !Screen.showCursor);
		Assert.All(new[] { "DialogueSystem", "WordList", "SuspectList", "Close" }, name => Assert.False(Game.One(name).activeSelf));
		Assert.True(Game.One("Cursor").activeSelf);
		// All lists inactive objects too, so an empty result means the frames were destroyed, not
		// hidden.
		Assert.Empty(Game.All("frame 0"));
	}

	[Fact]
	public void PoliceWantsTenWordsLearntInPlay()
	{
		// Before enough words are known, the police refuse and the suspect list stays off screen
		// at x 7.8. The long run below learns words only by talking, asking in the notebook and
		// clicking clues.
		Game.Spawned("mouse 56 0", "click");
		Assert.Equal("I think you should investigate some more,\nfor me to arrest someone.\n", Game.Text("NoticeText"));
		Game.Play("wait 1");
		Assert.Equal(7.8f, Game.One("SuspectList").transform.position.x);
		Game.Play("press Close dialogue", "mouse -56 0",
			"click", "point 700 60", "click", "point 760 400", "click", "wait 2", "point 550 490", "click", "press Close dialogue",
			"mouse 8 0", "click", "mouse 16 0", "click",
			"mouse 8 0", "click", "press Close dialogue",
			"mouse 8 0", "click", "mouse 16 0", "click", "wait 2");
		Assert.Equal(10, Game.Words.Count(w => w.Value));
		Assert.StartsWith("Are you sure", Game.Text("NoticeText"));
		Assert.InRange(Game.One("SuspectList").transform.position.x, 3.4f, 3.5f);
		Game.Play("press Close dialogue");
		Assert.Equal(7.8f, Game.One("SuspectList").transform.position.x);
	}

	[Fact]
	public void Accuse()
	{
		Game.Spawned("mouse 56 0");
		// LearnWords flips words directly instead of playing; the click at 740 410 picks the
		// suspect that sets Win to 1.
		Game.LearnWords(8);
		Game.Play("click", "wait 2", "point 740 410", "click");
		Assert.Equal(1, PlayerPrefs.GetInt("Win"));
		Assert.Single(Game.All("GameResultController"));
	}

	[Fact]
	public void EndScreen()
	{
		Game.Start();
		PlayerPrefs.SetInt("Win", 1);
		Application.LoadLevel("EndScreen");
		Game.Play("wait 0.1");
		// With Win at 1, the arrest picture shows at once and the prompt appears after about 4 s.
		Assert.Equal("Alexei arrested", Game.One("ResultTexture").renderer.material.mainTexture.name);
		Assert.Equal("", Game.Text("Continue"));
		Game.Play("wait 4");
		Assert.Equal("Click to Continue", Game.Text("Continue"));
		Game.Play("click");
		HashSet<string> shown = new HashSet<string>();
		// Sampling every 0.05 s for 3 s after the click must find only the two outcome lines while
		// the text alternates.
		for (int i = 0; i < 60; i++)
		{
			Game.Play("wait 0.05");
			shown.Add(Game.Text("ResultText"));
		}
		Assert.Subset(shown, new HashSet<string> { "You caught the killer!", "The killer walks free." });
		Game.Play("wait 0.1");
		Assert.Equal("You caught the killer!", Game.Text("ResultText"));
		Assert.Equal(new Color(0.2f, 1, 0.2f), Game.One("ResultText").GetComponent<TextMesh>().color);
		// Each later click, after its wait, shows the credits, then the restart prompt, then
		// reloads the opening cutscene.
		Game.Play("wait 1.1", "click");
		Assert.Equal("credits", Game.One("ResultTexture").renderer.material.mainTexture.name);
		Assert.Equal("", Game.Text("ResultText"));
		Game.Play("wait 2.1", "click");
		Assert.Equal("Click to Restart Game", Game.Text("Continue"));
		Game.Play("wait 2", "click");
		Assert.Single(Game.All("Cutscene"));
	}

	[Fact]
	public void FlickeringLamps()
	{
		Game.Start("wait 0.5");
		List<Light> lamps = Game.All("Light").Select(l => l.light).ToList();
		float[] before = lamps.Select(l => l.intensity).ToArray();
		Game.Play("wait 0.5");
		// Each lamp's intensity stays within 0.25 to 0.5, yet it differs from half a second
		// earlier.
		Assert.All(lamps, l => Assert.InRange(l.intensity, 0.25f, 0.5f));
		Assert.NotEqual(before, lamps.Select(l => l.intensity).ToArray());
	}

	[Fact]
	public void LightsPassTheWindow()
	{
		Game.Start("wait 1");
		Transform passing = Game.One("PassingLight").transform;
		Assert.Equal(6.5f, passing.position.x, 2);
		Game.Play("wait 1.5");
		// After one second the passing light sits at x 6.5, and 1.5 s later it has moved off that
		// point but stays within -3.5 to 6.4.
		Assert.InRange(passing.position.x, -3.5f, 6.4f);
	}

	[Fact]
	public void SceneryScrolls()
	{
		Game.Start("wait 1");
		// The window texture offset follows game time at half speed.
		Assert.Equal(Time.time * 0.5f, Game.One("Window").renderer.material.GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void PromptPulses()
	{
		Game.Start();
		Application.LoadLevel("EndScreen");
		Game.Play("wait 0.1");
		List<float> scales = new List<float>();
		for (int i = 0; i < 40; i++)
		{
			Game.Play("wait 0.05");
			scales.Add(Game.One("Continue").transform.localScale.x);
		}
		// Two seconds of samples must catch the prompt's scale both low, near 0.75, and high, near
		// 1.3.
		Assert.InRange(scales.Min(), 0.65f, 0.85f);
		Assert.InRange(scales.Max(), 1.2f, 1.4f);
	}

	[Fact]
	public void TrainSounds()
	{
		Game.Start("wait 29.9");
		AudioSource sounds = Game.One("TrainSounds").audio;
		// No clip is set at 29.9 s; by 60.1 s one of the three train sounds has been chosen.
		Assert.Null(sounds.clip);
		Game.Play("wait 30.2");
		Assert.Contains(sounds.clip.name, new[] { "rail clatter", "whistle", "brakes" });
	}
}
