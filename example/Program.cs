// Does the engine's part, in short: builds one small level in code on the engine's stand-in, plays a fixed
// sequence through it and prints what happens.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;
using static Play;

GameObject player1 = Player(1), player2 = Player(2);
Add<GamepadManager>("Gamepads");
// One Slider serves as both the interface's timeSlider and the local time, so the negotiation's
// changes show in the reports.
Slider time = Add<InterfaceManager>("Interface").timeSlider = Add<Slider>("Time");
// 0.5 leaves room to move either way inside the Slider's clamp to 0–1.
time.value = 0.5f;
GameManager gameManager = Add<GameManager>("Game manager");

FireTruck truck = Add<FireTruck>("Fire truck");
truck.fireAxe = Add<SpriteRenderer>("Axe");
truck.extinguisher = Add<SpriteRenderer>("Extinguisher");
// Player 1 starts with hasAxe true, so the truck shows only the extinguisher until the swap in
// step 1.
truck.fireAxe.enabled = false;
Fogo fire = Add<Fogo>("Fire");
CaixaCabo cableBox = Add<CaixaCabo>("Cable box");
CaboEletrocutado cable = cableBox.caboEletrocutado = Add<CaboEletrocutado>("Cable");
// Component.collider is GetComponent<Collider>(), so without this the cable's collider read in
// step 3 would be null.
cable.gameObject.AddComponent<Collider>();

Elevador stop0 = Add<Elevador>("Stop 0"), stop1 = Add<Elevador>("Stop 1", 10);
stop0.elevadorUp = stop1;
stop1.elevadorDown = stop0;
// Only the lower stop starts open; the upper one opens when the box's minigame is won in step 4.
stop0.isAberta = true;
CaixaElevador elevatorBox = Add<CaixaElevador>("Elevator box");
elevatorBox.elevador = stop1;
elevatorBox.minPos = elevatorBox.transform;
elevatorBox.gameObject.AddComponent<SpriteRenderer>();
ElevatorCheck elevatorDoor = Add<ElevatorCheck>("Elevator door", 10);

DoorCheck door = Add<DoorCheck>("Door");
// The door's own object carries the lower stairway, so a trigger sent to the door reaches both its
// DoorCheck and that Escada.
Escada stairs0 = door.gameObject.AddComponent<Escada>(), stairs1 = Add<Escada>("Stairway 1", 10);
stairs0.escadaUp = stairs1;
stairs1.escadaDown = stairs0;
stairs1.isAberta = true;
door.minPos = stairs0.minPos = stairs1.minPos = door.transform;
foreach (Component animated in new Component[] { cableBox, cable, stop0, stop1, elevatorDoor, door, stairs1 }) {
	animated.gameObject.AddComponent<Animator>();
}

CheckCollision ledge = Add<CheckCollision>("Ledge", 20);
SuicideMovement person = Add<SuicideMovement>("Person", 20);
ledge.suicide = person.gameObject;
DialogueSystem dialogue = Add<DialogueSystem>("Dialogue");
dialogue.suicidalDialogBox = Add<Text>("Question");
dialogue.negociatorDialogBox = Add<Text>("Answers");
dialogue.dialogs.Add(new Dialog { Question = "Estou sozinho.", NegativeAnswer = "E daí?", NeutralAnswer = "Entendo.", PositiveAnswer = "Estou aqui." });
dialogue.dialogs.Add(new Dialog { Question = "Por que descer?", NegativeAnswer = "Porque sim.", NeutralAnswer = "Está frio.", PositiveAnswer = "Te esperam." });
dialogue.dialogs.Add(new Dialog { Question = "Vá embora.", NegativeAnswer = "Tá bom.", NeutralAnswer = "Ainda não.", PositiveAnswer = "Fico com você." });
// While disabled, the dialogue gets no Start or Update from Engine.Frame, so it draws no question
// before the ledge step enables it.
dialogue.enabled = false;
Engine.Frame();

Enter(truck, player1);
Report($"1. Player 1 at the truck: has the axe {player1.GetComponent<PlayerManager>().hasAxe}; truck shows axe {truck.fireAxe.enabled}, extinguisher {truck.extinguisher.enabled}");
fire.gameObject.SendMessage("OnCollisionEnter", new Collision(player1, new Vector3(2, 1, 0)));
Report($"2. Player 1 runs into the fire: life {player1.GetComponent<PlayerManager>().life}, velocity {player1.GetComponent<Rigidbody>().velocity}, pad 1 {GamePad.vibration[PlayerIndex.One]}");
// 15 frames advance Time.time by 0.3 s, past the 0.2 s wait after which StopVibration zeroes pad
// 1.
Engine.Frame(15);
Report($"   a moment later pad 1 {GamePad.vibration[PlayerIndex.One]}");
cable.gameObject.SendMessage("OnCollisionEnter", new Collision(player1, new Vector3()));
Report($"3. Player 1 touches the live cable: life {player1.GetComponent<PlayerManager>().life}");
Enter(cableBox, player1);
// Each Press runs one frame, so the tenth X meets MiniGameSmashButton's default count of 10 well
// inside its 3 s (150 frames).
Press("XP1", 10);
Report($"   smashes X at its box: cable live {cable.isLigado}, collider on {cable.collider.enabled}");

Enter(elevatorBox, player2);
// 25 frames carry the marker from 0 to about 0.5, inside 0.4–0.6, where the X press lands.
WinPrecision();
Report($"4. Player 2 at the elevator box: stop 1 open {stop1.isAberta}, box colour {elevatorBox.GetComponent<SpriteRenderer>().color.g} green");
Enter(stop0, player2);
// Push holds the stick at -1 for one frame, then sets it back to 0, so later frames read no input.
Push("VerticalP2", -1);
Exit(stop0, player2);
Report($"5. Player 2 rides up from stop 0: at {player2.transform.position}");
// 105 frames are 2.1 s of Time.time.
Engine.Frame(105);
Report($"   two seconds later at {player2.transform.position}, as stop 1");
Enter(elevatorDoor, player2);
Report($"6. Player 2 at the elevator door: opened {elevatorDoor.GetComponent<Animator>().GetBool("Opened")}");
Exit(elevatorDoor, player2);
Report($"   leaves it: opened {elevatorDoor.GetComponent<Animator>().GetBool("Opened")}");

Enter(door, player2);
WinPrecision();
Exit(door, player2);
Report($"7. Player 2 at the door: opened {door.isOpened}, its stairway open {stairs0.isAberta}");
Enter(stairs0, player1);
Push("Vertical", -1);
Exit(stairs0, player1);
Report($"8. Player 1 climbs the stairs: at {player1.transform.position}");

Enter(ledge, player2);
Report($"11. Player 2 reaches the ledge: the person knows {person.playerIsHere}, at {person.playerPos}");
dialogue.enabled = true;
// Each pass waits 15 frames for the question, then answers with one button. GetValueOrDefault
// gives (0, 0) if pad 2 was never set, where the indexer would throw.
foreach (string button in new[] { "JumpP2", "XP2", "BP2" }) {
	Engine.Frame(15);
	Report($"9. Person: {dialogue.suicidalDialogBox.text} Answers: {dialogue.negociatorDialogBox.text.Replace("\n", " ")}");
	Press(button);
	Report($"   player 2 presses {button}: time slider {time.value}, pad 2 {GamePad.vibration.GetValueOrDefault(PlayerIndex.Two)}");
}
Engine.Frame();
Report($"   closing lines: {dialogue.suicidalDialogBox.text} / {dialogue.negociatorDialogBox.text}");
// Loading a level destroys every object of the running one first.
gameManager.ChangeScene((int) GameManager.Scenes.EndGame);
Report($"10. The game ends: level {Application.loadedLevel} loaded");

// Prints the line, then the sounds played since the last report, and clears the list so each step
// shows only its own sounds.
static void Report(string line) {
	System.Console.WriteLine(line);
	if (SoundManager.played.Count > 0) System.Console.WriteLine("   sounds: " + string.Join(", ", SoundManager.played));
	SoundManager.played.Clear();
}
