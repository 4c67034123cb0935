/*
 * Links elevator stops through elevadorUp and elevadorDown and carries players between them. The
 * triggers record which player is inside, and any number other than 1 counts as player 2. When a
 * linked stop is open, the door animates open on entry and closed on exit. FixedUpdate moves a
 * recorded player whose vertical axis is fully pressed, using the MoveElevador coroutine.
 */
using UnityEngine;
using System.Collections;

public class Elevador : MonoBehaviour {

	public Elevador elevadorUp;
	public Elevador elevadorDown;
	public bool isAberta;

	public bool powerOn;
	private PlayerManager player1;
	private PlayerManager player2;

	void OnTriggerEnter(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager playerCol = col.GetComponent<PlayerManager>();
			if (playerCol.player == 1) {
				player1 = playerCol;
			}
			else {
				player2 = playerCol;
			}

			// The door follows the linked stops' isAberta, not this stop's own flag.
			if ((elevadorUp != null && elevadorUp.isAberta) || (elevadorDown != null && elevadorDown.isAberta)) {
				OpenDoor(true);
			}
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager playerCol = col.GetComponent<PlayerManager>();
			if (playerCol.player == 1) {
				player1 = null;
			}
			else {
				player2 = null;
			}
			
			if ((elevadorUp != null && elevadorUp.isAberta) || (elevadorDown != null && elevadorDown.isAberta)) {
				OpenDoor(false);
			}
		}
	}
	
	private void OpenDoor(bool abre) {
		gameObject.GetComponent<Animator>().SetBool("Opened",abre);
	}

	void FixedUpdate() {
		if (player1 != null) {
			// The exact comparison means only a fully pressed axis counts: -1 goes up and 1 goes
			// down.
			if (elevadorUp != null && Input.GetAxis("Vertical") == -1f && elevadorUp.isAberta) {
        // The player is parked at (0, 200, 0) during the two-second wait, and then MoveElevador
        // places them at the linked stop's position.
        player1.transform.position = new Vector3(0, 200, 0);
        StartCoroutine(MoveElevador(player1, elevadorUp.transform.position));
			}
			if (elevadorDown != null && Input.GetAxis("Vertical") == 1f && elevadorDown.isAberta) {
        player1.transform.position = new Vector3(0, 200, 0);
        StartCoroutine(MoveElevador(player1, elevadorDown.transform.position));
			}
		}
		if (player2 != null) {
			if (elevadorUp != null && Input.GetAxis("VerticalP2") == -1f && elevadorUp.isAberta) {
        player2.transform.position = new Vector3(0, 200, 0);
        StartCoroutine(MoveElevador(player2, elevadorUp.transform.position));
			}
			// Player 2 going down also needs powerOn to be set.
			if (elevadorDown != null && Input.GetAxis("VerticalP2") == 1f && elevadorDown.isAberta && powerOn) {
        player2.transform.position = new Vector3(0, 200, 0);
        StartCoroutine(MoveElevador(player2, elevadorDown.transform.position));
			}
		}
	}

	private IEnumerator MoveElevador(PlayerManager playerInElevator, Vector3 position) {
		yield return new WaitForSeconds(2);
		playerInElevator.transform.position = position;
	}
}
