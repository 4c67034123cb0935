/*
 * Runs a multiple-choice exchange for player 2. Each frame it shows a randomly picked Dialog's
 * question with its sorted answers, reads one of three buttons and moves the interface's time
 * slider by the chosen answer's score. The answered Dialog is removed and a new one is drawn at
 * random. Once the list is empty, both boxes show closing lines.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DialogueSystem : MonoBehaviour
{
	/// <summary>
	/// Each answer moves the slider by its score times 0.025: a negative answer gives -0.025, a
	/// neutral one 0 and a positive one +0.025.
	/// </summary>
	public float proportion = 2.5f / 100;
	public Text suicidalDialogBox;
	public Text negociatorDialogBox;
	public GameObject suicidal;
	public string suicidalScript;
	public string methodToSendMessage;
	public int iDialog;
	public List<string> randomAnswers;

	public List<Dialog> dialogs = new List<Dialog>();
 
	void Start()
	{
			iDialog = RandomDialog();
	}
	
	void Update() {
      if (suicidalDialogBox != null && negociatorDialogBox != null) {
        if (dialogs.Count > 0) {
					Dialog dialog = dialogs[iDialog];
					// A changed question marks a newly drawn dialog, so the answer box is rebuilt
					// only then and not on every frame.
					if (dialog.Question != suicidalDialogBox.text) {
						suicidalDialogBox.text = dialog.Question;
						randomAnswers = dialog.RandomizeAnswers();
						negociatorDialogBox.text = string.Empty;
						
						foreach(string answer in randomAnswers) {
							negociatorDialogBox.text += answer + "\n";
						}
					}

					// The buttons pick an answer by its displayed line: JumpP2 picks the first,
					// XP2 the second and BP2 the third.
					if(Input.GetButtonDown("JumpP2")) {
						ChangeSpeech(0);
					}
					else if(Input.GetButtonDown("XP2")) {
						ChangeSpeech(1);
					}
					else if(Input.GetButtonDown("BP2")) {
						ChangeSpeech(2);
					}
        }
        else {
					Finish();
				}
      }
	}
	
	private void ChangeSpeech(int iAnswer) {
		string answer = randomAnswers[iAnswer];
		int value = dialogs[iDialog].GetAnswerValue(answer);
		if (value == -1) { 
			GamepadManager.instance.SmallVibration(2);
		}
		InterfaceManager.instance.timeSlider.value += value * proportion;
    	dialogs.RemoveAt(iDialog);
    	iDialog = RandomDialog();
	}

	private int RandomDialog() {
    	return UnityEngine.Random.Range(0, dialogs.Count);
	}

  private void Finish() {
    suicidalDialogBox.text = "Ok, eu desisto.";
    negociatorDialogBox.text = "What do we do now?";
  }
}
