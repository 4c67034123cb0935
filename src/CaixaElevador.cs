/*
 * Runs the precision minigame that opens a linked elevator. Player 2 entering the trigger launches
 * the minigame at minPos, and OnResult opens the elevator on success. Player references are set on
 * enter and cleared on exit. Entry and OnResult share isMiniGame, so only one minigame runs at a
 * time.
 */
using UnityEngine;

public class CaixaElevador : MonoBehaviour {
	public Elevador elevador;
	private PlayerManager player1;
	public PlayerManager player2;
  private bool isMiniGame;
	private GameObject miniGame;
	public Transform minPos;

	void OnTriggerEnter(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager playerCol = col.GetComponent<PlayerManager>();
			if (playerCol.player == 1) {
				player1 = playerCol;
			}
			if (playerCol.player == 2) {
				player2 = playerCol;
                // No minigame is offered once the elevator is already open, or while one runs.
                if (!elevador.isAberta && !isMiniGame)
                {
                    isMiniGame = true;
                    miniGame = MiniGameGenerator.Generate("MiniGamePrecision", OnResult);
                    miniGame.transform.position = minPos.transform.position;
                }
			}
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager playerCol = col.GetComponent<PlayerManager>();
			if (playerCol.player == 1) {
				player1 = null;
			}
			if (playerCol.player == 2) {
				player2 = null;
			}
		}
	}

  void OnResult(bool success) {
    Debug.Log("OnResult CaixaElevador: " + success);
    if (success) {
      // Trigger messages still reach a disabled component, so after a success it is this isAberta
      // flag, checked on entry, that keeps a new minigame from starting.
      elevador.isAberta = true;
      enabled = false;
	  GetComponentInChildren<SpriteRenderer>().color = new Color(0,255f,0);
	  SoundManager.PlaySFX("botao");
    }
    isMiniGame = false;
  }
}
