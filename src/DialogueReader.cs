/*
 * Reads a dialogue script from a text file under the data path into a table keyed by person, then
 * by word, holding a list of frames. It builds TextMesh objects for one frame list on request. A
 * line starting with '#' sets the current person, '&' sets the current word and adds it to
 * wordList as locked, and any other line is text; blank lines separate frames. Inside text, '@'
 * toggles name colouring, and square brackets mark a word that is unlocked when its frame is
 * built.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class DialogueReader : MonoBehaviour 
{
	#region Private vars
	const string filePath = "/Dialogue/Dialogue.txt";
	/// <summary>
	/// Maps a person name to a word to frame texts; a frame with several rows stores them joined by
	/// newlines.
	/// </summary>
	Dictionary<string, Dictionary<string, List<string>>> dialogues = new Dictionary<string, Dictionary<string, List<string>>>();
	string currentWord;
	string currentPerson;

	/// <summary>
	/// Parser state carried from line to line: whether the previous line was blank decides if a
	/// text line starts a new frame or extends the last one.
	/// </summary>
	bool isPreviousLineEmpty;
	bool isEmptyLine;
	#endregion /Private vars

	#region Public vars
	public Dictionary<string, bool> wordList = new Dictionary<string,bool>();
	
	public Material fontMaterial;
	
	public Color normalColor;
	public Color nameColor;
	public Color wordColor;

	public float fontScale = 0.0175f;

	enum eTextType	{ normal, name, word }

	struct TextPiece
	{
		public eTextType type;
		public string text;
	}
	#endregion /Public vars

	#region Unity functions
	void Start () 
	{
		ReadFile();

		// These words are set after ReadFile has marked every listed word false, so they end up
		// unlocked.
		wordList["Alibi"] = true;
		wordList["Victim"] = true;
	}
	#endregion /Unity functions

	#region File reading functions
	void ReadFile()
	{
		StreamReader file = new StreamReader(Application.dataPath + filePath);

		string line = file.ReadLine();

		while(line != null)
		{
			ParseFile(line);
			line = file.ReadLine();
		}

		file.Close();
	}

	void ParseFile(string line)
	{
		RemoveWhitespace(ref line);

		// Lines shorter than two characters after trimming count as blank, so a one-character line
		// is dropped and acts as a frame break.
		if(line.Length<2)
		{
			isEmptyLine = true;
			isPreviousLineEmpty = isEmptyLine;

			return;
		}
		else
		{
			isEmptyLine = false;
			ParseLine(line);
			isPreviousLineEmpty = isEmptyLine;
		}
	}

	void RemoveWhitespace(ref string line)
	{
		// Only leading tabs and spaces are removed; trailing whitespace stays part of the text.
		while(line.Length>0 && (line[0] == '\t' || line[0] == ' '))
			line = line.Remove(0,1);
	}

	void ParseLine(string line)
	{
		switch(line[0])
		{
			case '&':
				line = line.Remove(0,1);
				currentWord = line;
				wordList[currentWord] = false;
				break;

			case '#':
				line = line.Remove(0,1);
				currentPerson = line;

				if(!dialogues.ContainsKey(currentPerson))
					dialogues.Add(currentPerson, new Dictionary<string, List<string>>());

				break;

			default:
				AddLine(line);
				break;
		}
	}

	/// <summary>
	/// Text lines need an earlier '#' line and '&amp;' line, because currentPerson and currentWord
	/// are used as the dictionary keys.
	/// </summary>
	void AddLine(string line)
	{
		// Example: "Hello", a blank line, then "A" and "B" under one word give the frames
		// ["Hello", "A\nB"].
		if(!dialogues[currentPerson].ContainsKey(currentWord))
		{
			dialogues[currentPerson].Add(currentWord, new List<string>());
			dialogues[currentPerson][currentWord].Add(line);
		}
		else
		if(isPreviousLineEmpty)
			dialogues[currentPerson][currentWord].Add(line);
		else
			dialogues[currentPerson][currentWord][dialogues[currentPerson][currentWord].Count-1] += "\n" + line;
	}
	#endregion /File reading functions

	#region Public functions
	public GameObject[] GetText(string character, string word)
	{
		// GetText overwrites the parser's current person and word, and AddFramesToGameObject reads
		// them to choose the frame list to build.
		currentPerson = character;
		currentWord = word;

		Debug.Log("Asking " + character + " for " + word);

		if(!IsValid(character, word))
			return null;
		
		List<GameObject> retObjects = new List<GameObject>();
		
		AddFramesToGameObject(ref retObjects);
		
		return retObjects.ToArray();
	}
	#endregion /Public functions

	#region Private functions
	void AddFramesToGameObject(ref List<GameObject> retObjects)
	{
		Font newFont = Resources.Load("Lekton-Regular", typeof(Font)) as Font;

		for(int i=0; i<dialogues[currentPerson][currentWord].Count; i++)
		{
			retObjects.Add(new GameObject("frame " + i));

			float height = 0;

			List< List<TextPiece> > pieceList = CreateFrameText(dialogues[currentPerson][currentWord][i]);
			
			for(int j=0; j<pieceList.Count; j++)
			{
				Debug.Log("Row " + j);

				float startPoint = 0;

				for(int k=0; k<pieceList[j].Count; k++)
				{
					GameObject textObject = new GameObject("piece " + j + "_" + k);

					textObject.AddComponent("TextMesh");

					textObject.transform.parent = retObjects[retObjects.Count-1].transform;

					TextMesh text = textObject.GetComponent<TextMesh>();
					MeshRenderer meshRenderer = textObject.GetComponent<MeshRenderer>();
					
					text.font = newFont;
					text.text = pieceList[j][k].text;
					text.fontSize = 200;
					
					textObject.layer = LayerMask.NameToLayer("UI");
					
					meshRenderer.material = fontMaterial;

					// Row j sits j heights of this piece below the frame origin, and startPoint
					// restarts at 0 for each row.
					height = -j * textObject.renderer.bounds.size.y;

					textObject.transform.position = new Vector3(startPoint, height, 0);

					switch(pieceList[j][k].type)
					{
						case eTextType.name:
							text.color = nameColor;
							break;
						case eTextType.word:
							text.color = wordColor;
							break;
						default:
							text.color = normalColor;
							break;
					}

					// The next piece starts after this one's width plus a gap of half its height.
					// Example: width 3 and height 1 move it 3.5 to the right.
					startPoint += textObject.renderer.bounds.size.x + textObject.renderer.bounds.size.y/2;
				}

				height += 1;
			}

			// Positions above are in unscaled units. Scaling the frame root by fontScale shrinks
			// the whole frame, which stays inactive until it is shown.
			retObjects[i].transform.localScale = Vector3.one*fontScale;
			retObjects[i].SetActive(false);
		}
	}

	List< List<TextPiece> > CreateFrameText(string frame)
	{
		List< List<TextPiece> > frameTextPieces = new List<List<TextPiece>>();

		Debug.Log("FRAME:" + frame);

		// Each row is cut into pieces at '@', '[' and ']'. Moving startPoint one step past each
		// marker keeps the markers out of the text.
		string[] rows = frame.Split('\n');

		for(int i=0; i<rows.Length; i++)
		{
			Debug.Log("Row    " + i);

			frameTextPieces.Add(new List<TextPiece>());

			eTextType textType = eTextType.normal;

			int startPoint = 0;
			int endPoint = 0;

			for(int j=0; j<rows[i].Length; j++)
			{
				switch(rows[i][j])
				{
					case '@':
						if(textType != eTextType.name)
						{
							frameTextPieces[i] = AddPiece( frameTextPieces[i], rows[i], ref startPoint, ref endPoint, j, textType );
							startPoint++;

							textType = eTextType.name;
						}
						else
						{
							frameTextPieces[i] = AddPiece( frameTextPieces[i], rows[i], ref startPoint, ref endPoint, j, textType );

							textType = eTextType.normal;

							startPoint++;
						}
						break;

					case '[':
						frameTextPieces[i] = AddPiece( frameTextPieces[i], rows[i], ref startPoint, ref endPoint, j, textType );
						startPoint++;
						textType = eTextType.word;
						break;

					case ']':
						// The text between the brackets becomes an unlocked word. Example: in "see
						// [Alibi] now", '[' at 4 moves startPoint to 5, and ']' at 10 takes
						// "Alibi".
						string currentWord = rows[i].Substring(startPoint, j - startPoint);
						wordList[currentWord] = true;

						frameTextPieces[i] = AddPiece( frameTextPieces[i], rows[i], ref startPoint, ref endPoint, j, textType );

						textType = eTextType.normal;

						startPoint++;
						break;

					default:
						break;
				}
			}

			frameTextPieces[i] = AddPiece( frameTextPieces[i], rows[i], ref startPoint, ref endPoint, rows[i].Length, textType );
		}

		return frameTextPieces;
	}
	
	List<TextPiece> AddPiece(List<TextPiece> pieces, string row, ref int startPoint, ref int endPoint, int index, eTextType type)
	{
		// Index 0 means a marker sits at the start of the row with no text before it, so no piece
		// is added; the caller still moves startPoint past the marker.
		if(index==0)
			return pieces;
		
		pieces.Add(new TextPiece());
		
		endPoint = index;
		
		TextPiece textPiece = new TextPiece();
		
		// The piece runs from startPoint up to index, and startPoint then moves to index, the
		// position of the marker.
		textPiece.text = row.Substring(startPoint, endPoint - startPoint);
		textPiece.type = type;
		
		pieces[pieces.Count-1] = textPiece;
		
		startPoint = endPoint;
		
		return pieces;
	}

    bool IsValid(string character, string word)
    {
        if(dialogues.ContainsKey(character))
        {
            if(dialogues[character].ContainsKey(word))
                return true;
        }

        return false;
    }
	#endregion /Private functions
}
