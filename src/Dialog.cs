/*
 * Holds one question and its three answers, lists the answers in sorted order, and maps a chosen
 * answer's text back to a score of -1, 0 or 1.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Dialog {
	public string Question;
	public string NegativeAnswer;
	public string NeutralAnswer;
	public string PositiveAnswer;

	public List<string> RandomizeAnswers() {
		List<string> list = new List<string>(3);
		list.Add(NegativeAnswer);
		list.Add(NeutralAnswer);
		list.Add(PositiveAnswer);
		// Sorting by text puts the answers in alphabetical order, so a line's place on screen does
		// not follow its score.
		list.Sort();
		return list;
	}

	public int GetAnswerValue(string answer) {
		if (answer == NegativeAnswer) return -1;
		else if (answer == NeutralAnswer) return 0;
		return 1;
	}
}
