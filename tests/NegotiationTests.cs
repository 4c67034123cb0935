/*
 * Checks the negotiation. Negotiation builds a DialogueSystem with one Dialog per question, its
 * question and answer boxes, and the interface's time slider at 0.5. The tests then press player
 * 2's buttons and read the boxes, the slider, pad 2 and the dialogs left.
 */
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;
using Xunit;
using static Play;

public class NegotiationTests : Level {
	private static Dialog Dialog(string question) =>
		new Dialog { Question = question, PositiveAnswer = "Calma", NegativeAnswer = "Adeus", NeutralAnswer = "Tudo bem" };

	private static DialogueSystem Negotiation(params string[] questions) {
		Add<GamepadManager>("Gamepads");
		InterfaceManager ui = Add<InterfaceManager>("Interface");
		ui.timeSlider = Add<Slider>("Time");
		ui.timeSlider.value = 0.5f;
		DialogueSystem dialogue = Add<DialogueSystem>("Dialogue");
		dialogue.suicidalDialogBox = Add<Text>("Question");
		dialogue.negociatorDialogBox = Add<Text>("Answers");
		foreach (string question in questions) dialogue.dialogs.Add(Dialog(question));
		return dialogue;
	}

	[Fact]
	public void PlayerTwoAnswersEachDialogOnceThenTheClosingLinesShow() {
		DialogueSystem dialogue = Negotiation("Q1", "Q2");
		Slider slider = InterfaceManager.instance.timeSlider;

		Engine.Frame();
		string first = dialogue.suicidalDialogBox.text;
		Assert.Contains(first, new[] { "Q1", "Q2" });
		// The answers box lists the negative, positive and neutral answers in that order, each
		// ending in a newline.
		Assert.Equal("Adeus\nCalma\nTudo bem\n", dialogue.negociatorDialogBox.text);

		Press("JumpP2");
		// JumpP2 takes the first listed answer and lowers the slider by 0.025, from 0.5 to 0.475;
		// XP2 at the next question raises it back by 0.025.
		Assert.Equal(0.475f, slider.value, 4);
		Assert.Equal((0.3f, 0.3f), GamePad.vibration[PlayerIndex.Two]);
		Engine.Frame();
		Assert.NotEqual(first, dialogue.suicidalDialogBox.text);

		Press("XP2");
		Assert.Equal(0.5f, slider.value, 4);
		Engine.Frame();
		Assert.Empty(dialogue.dialogs);
		Assert.Equal("Ok, eu desisto.", dialogue.suicidalDialogBox.text);
		Assert.Equal("What do we do now?", dialogue.negociatorDialogBox.text);
	}

	[Fact]
	public void BChoosesTheThirdAnswer() {
		DialogueSystem dialogue = Negotiation("Q1");
		Engine.Frame();
		Press("BP2");
		Assert.Empty(dialogue.dialogs);
		Assert.Equal(0.5f, InterfaceManager.instance.timeSlider.value);
	}

	[Fact]
	public void AnyDialogCanBeDrawn() {
		bool secondDrawn = false;
		// Each try adds a fresh DialogueSystem with two dialogs. If each draw picked index 1 at
		// even odds, all 40 tries would miss it with a chance of 1 in 2^40.
		for (int i = 0; i < 40 && !secondDrawn; i++) {
			DialogueSystem dialogue = Add<DialogueSystem>("Dialogue");
			dialogue.dialogs.AddRange(new[] { Dialog("Q1"), Dialog("Q2") });
			Engine.Frame();
			secondDrawn = dialogue.iDialog == 1;
		}
		Assert.True(secondDrawn);
	}
}
