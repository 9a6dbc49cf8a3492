/*
 * Checks the rules behind the jobs on paths the job tests skip. These are a clue that needs
 * another word first, the word count that lets the police arrest, notebook greying per person, the
 * head's angle clamp and the losing end screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, where no job test takes their path.</summary>
public class RuleTests
{
	[Fact]
	public void ClueNeedsItsRequiredWord()
	{
		Game.Spawned("mouse 40 0", "click");
		Assert.Equal("I can't figure how this is related yet.\n", Game.Text("NoticeText"));
		Assert.False(Game.Words["Letter"]);
		Game.Play("wait 3.1");
		Assert.Equal("", Game.Text("NoticeText"));
		// Setting Debt directly meets the clue's requirement without playing for it.
		Game.Words["Debt"] = true;
		Game.Play("click");
		Assert.True(Game.Words["Letter"]);
		Assert.Equal("A letter to Alexei:\nPay your debt tonight.\n", Game.Text("NoticeText"));
	}

	[Fact]
	public void PoliceArrestsFromTheRequiredCountOn()
	{
		Game.Spawned("mouse 56 0");
		Game.LearnWords(7);
		Game.Play("click");
		Assert.StartsWith("I think you should investigate", Game.Text("NoticeText"));
		Game.Play("press Close dialogue", "wait 0.1");
		// Seven learnt words fall one short; the eighth is what opens the suspect list.
		Game.LearnWords(1);
		Game.Play("click", "wait 1");
		Assert.StartsWith("Are you sure", Game.Text("NoticeText"));
		Assert.True(Game.One("SuspectList").transform.position.x < 7.8f);
	}

	[Fact]
	public void NotebookGreysWordsAskedOfThisPersonOnly()
	{
		// Darkness, once asked of Igor, greys in his notebook; after talking to another person it
		// shows white again.
		Game.Spawned("click", "point 760 400", "click", "wait 2", "point 550 500", "click", "wait 2", "point 760 400", "click", "wait 0.1");
		Assert.Equal(Color.gray, Colour("Darkness"));
		Assert.Equal(new Color(1, 1, 1), Colour("Alibi"));
		Assert.Equal("Found: 5/10", Game.Text("CluesFound"));
		Game.Play("press Close dialogue", "mouse 16 0", "click", "point 760 400", "click", "wait 0.1");
		Assert.Equal(new Color(1, 1, 1), Colour("Darkness"));
	}

	static Color Colour(string word)
	{
		return Game.All("Word(Clone)").Select(w => w.GetComponent<TextMesh>()).Single(t => t.text == word).color;
	}

	[Fact]
	public void HeadWrapsAnglesOnceThenClamps()
	{
		// ClampAngle adds or subtracts 360 once and then clamps: 730 - 360 = 370, which is held to
		// 360.
		Assert.Equal(10, Head.ClampAngle(370, -360, 360));
		Assert.Equal(-10, Head.ClampAngle(-370, -360, 360));
		Assert.Equal(360, Head.ClampAngle(730, -360, 360));
		Assert.Equal(-85, Head.ClampAngle(-100, -85, 85));
	}

	[Fact]
	public void EndScreenSettlesOnTheLoss()
	{
		Game.Start();
		PlayerPrefs.SetInt("Win", 0);
		Application.LoadLevel("EndScreen");
		// With Win at 0, the screen settles on the loss in red once the alternation ends.
		Game.Play("wait 4.2", "click", "wait 3.2");
		Assert.Equal("Igor arrested", Game.One("ResultTexture").renderer.material.mainTexture.name);
		Assert.Equal("The killer walks free.", Game.Text("ResultText"));
		Assert.Equal(Color.red, Game.One("ResultText").GetComponent<TextMesh>().color);
	}
}
