/*
 * Opens a door through a precision minigame played by player 2. Entering the trigger while the
 * door is closed spawns the minigame at minPos and sets the player's Action animation. Leaving the
 * trigger cancels it, and success runs OpenDoor. OpenDoor animates the door, marks the Escada on
 * the same object as open, and sets isOpened so that later entries start nothing.
 */
using UnityEngine;

public class DoorCheck : MonoBehaviour
{
  public Transform minPos;
	GameObject minigame;
	GameObject p2;
    public bool isOpened;

    public enum MinigameType {
        Precision,
        SmashButton,
        HoldButton
    }
    // Use this for initialization
    void Start()
    {
        // Start forces the door closed when play begins, whatever value the inspector holds.
        isOpened = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other) {
			if (other.tag == Tags.Player && !isOpened && other.GetComponent<PlayerManager>().player == 2) {
				p2 = other.transform.gameObject;
				minigame = MiniGameGenerator.Generate("MiniGamePrecision", delegate(bool success) {
					if (success) {
						OpenDoor();
					}
				});
        minigame.transform.position = minPos.transform.position;
        p2.GetComponentInChildren<Animator>().SetBool("Action", true);
			}
    }

  void OnTriggerExit(Collider other) {
		// Player 2 leaving cancels the pending minigame, so an unfinished attempt is discarded.
		if (minigame && other.transform.gameObject == p2) {
      Destroy(minigame);
      // The Action animation is cleared along with the discarded minigame.
      other.transform.gameObject.GetComponentInChildren<Animator>().SetBool("Action", false);
		}
	}

  void OpenDoor()
    {
        gameObject.GetComponent<Animator>().SetBool("Opened",true);
        gameObject.GetComponent<Escada>().isAberta = true;
        Destroy(minigame);
        isOpened = true;
        if (p2.GetComponent<PlayerManager>().player == 2)
        {
            p2.GetComponentInChildren<Animator>().SetBool("Action", false);
        }

    }
}
