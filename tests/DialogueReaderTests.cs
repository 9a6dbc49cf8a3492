/*
 * Builds a scene that holds only a DialogueReader and runs one frame. It then checks how GetText
 * splits Igor's text into frames of coloured text pieces and marks words as known. Tests run one
 * at a time because scenes, input and saved values live in static state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DialogueReaderTests
{
	static List<TextMesh> Pieces(GameObject frame)
	{
		// Returns each child's TextMesh in child order, so index i is the i-th piece of the frame.
		return Enumerable.Range(0, frame.transform.childCount).Select(i => frame.transform.GetChild(i).GetComponent<TextMesh>()).ToList();
	}

	[Fact]
	public void MarksColourNamesAndWordsAndShownWordsBecomeKnown()
	{
		DialogueReader reader = null;
		Engine.scenes["Reader"] = () =>
		{
			reader = new GameObject("Reader").AddComponent<DialogueReader>();
			reader.nameColor = Color.red;
			reader.wordColor = Color.gray;
		};
		Engine.LoadScene("Reader");
		Engine.Frame(0.05f);
		Assert.False(reader.wordList["Darkness"]);

		GameObject[] frames = reader.GetText("Igor", "Default");

		Assert.Equal(2, frames.Length);
		List<TextMesh> first = Pieces(frames[0]), second = Pieces(frames[1]);
		Assert.Equal(new[] { "I am ", "Igor", ". I trade furs.", "I played ", "Cards", " with the dead man." }, first.Select(p => p.text));
		Assert.Equal(Color.red, first[1].color);
		Assert.Equal(Color.gray, first[4].color);
		// Each line gives three pieces: the text before the mark, the mark, and the text after it.
		// A line that ends on its mark therefore ends in an empty piece. Words shown only in the
		// second frame still become known.
		Assert.Equal(new[] { "Then came the ", "Darkness", "", "and a ", "Scream", "" }, second.Select(p => p.text));
		Assert.Equal(Color.gray, second[1].color);
		Assert.True(reader.wordList["Cards"] && reader.wordList["Darkness"] && reader.wordList["Scream"]);
		Assert.Equal(Color.red, Pieces(reader.GetText("Igor", "Default2")[0]).Single(p => p.text == "Natalia").color);
	}
}
