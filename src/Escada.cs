/*
 * Connects stairway doors through escadaUp and escadaDown and moves players between them
 * instantly. A closed door is opened when player 2 wins a precision minigame, which is spawned at
 * minPos on entry and dropped if player 2 leaves. FixedUpdate moves a player whose vertical axis
 * is fully pressed, but only when both this door and the target door are open.
 */
using UnityEngine;

public class Escada : MonoBehaviour {

  public Escada escadaUp;
  public Escada escadaDown;
  public bool isAberta;
  public Transform minPos;
  GameObject minigame;
  private PlayerManager player1;
  private PlayerManager player2;

  void OnTriggerEnter(Collider col) {
    if (col.tag == Tags.Player) {
      PlayerManager playerCol = col.GetComponent<PlayerManager>();
      if (playerCol.player == 1) {
        player1 = playerCol;
      } else {
        player2 = playerCol;
      }

      // Opening the animation on entry needs both this door's isAberta and a linked door's, while
      // exit closes it whenever a linked door is open.
      if (isAberta && ((escadaUp != null && escadaUp.isAberta) || (escadaDown != null && escadaDown.isAberta))) {
		OpenDoor(true);
      }

      if (playerCol.player == 2 && !isAberta) {
        // Each entry by player 2 while the door is closed spawns a new minigame; success marks the
        // door open and plays the door sound.
        minigame = MiniGameGenerator.Generate("MiniGamePrecision", delegate(bool success) {
          if (success) {
            isAberta = true;
			OpenDoor(true);
          }
        });
        minigame.transform.position = minPos.transform.position;
      }
    }
  }
	
  void OnTriggerExit(Collider col) {
    if (col.tag == Tags.Player) {
      PlayerManager playerCol = col.GetComponent<PlayerManager>();
      if (playerCol.player == 1) {
        player1 = null;
      } else {
        player2 = null;
      }
			
      if ((escadaUp != null && escadaUp.isAberta) || (escadaDown != null && escadaDown.isAberta)) {
		OpenDoor(false);
      }

      // Player 2 leaving the trigger drops an unfinished minigame.
      if (minigame && playerCol.player == 2) {
        Destroy(minigame);
      }
    }
  }

  void FixedUpdate() {
    if (player1 != null) {
      // Movement happens at once, with no delay: -1 on the axis goes up and 1 goes down.
      if (escadaUp != null && Input.GetAxis("Vertical") == -1f && isAberta && escadaUp.isAberta) {
        player1.transform.position = escadaUp.transform.position;
      }

	print(Input.GetAxis("Vertical"));
      if (escadaDown != null && Input.GetAxis("Vertical") == 1f && isAberta && escadaDown.isAberta) {
        player1.transform.position = escadaDown.transform.position;
      }
    }
    if (player2 != null) {
      if (escadaUp != null && Input.GetAxis("VerticalP2") == -1f && isAberta && escadaUp.isAberta) {
        player2.transform.position = escadaUp.transform.position;
      }
      if (escadaDown != null && Input.GetAxis("VerticalP2") == 1f && isAberta && escadaDown.isAberta) {
        player2.transform.position = escadaDown.transform.position;
      }
    }
  }

  void OpenDoor(bool abre) {
    gameObject.GetComponentInChildren<Animator>().SetBool("Opened", abre);
    SoundManager.PlaySFX("porta");
  }
  void OnResult(bool success) {
    Debug.Log("OnResult CaixaElevador: " + success);
    if (success) {
      isAberta = true;
    }
  }
}
