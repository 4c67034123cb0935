using UnityEngine;

/// <summary>
/// Lets player 1 cut the live cable through a button-smash minigame while standing in this trigger.
/// </summary>
public class CaixaCabo : MonoBehaviour {
	public CaboEletrocutado caboEletrocutado;
	private PlayerManager player1;
  private bool isMiniGame;

	void OnTriggerEnter(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager player = col.GetComponent<PlayerManager>();
			if (player.player == 1) {
				player1 = player;
        // Entering the trigger starts a minigame at once if the cable is live; the flag keeps X in
        // Update from starting another while it runs.
        if (caboEletrocutado.isLigado) {
          isMiniGame = true;
          var miniGameObject = MiniGameGenerator.Generate("MiniGameSmashButton", OnResult);
          miniGameObject.transform.position = transform.position;
        }
			}
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (col.tag == Tags.Player) {
			PlayerManager player = col.GetComponent<PlayerManager>();
			if (player.player == 1) {
				player1 = null;
			}
		}
	}
	
	void Update() {
		// The isMiniGame flag blocks a second minigame from X while one is pending; it resets in
		// OnResult whatever the outcome.
		if (player1 != null && !isMiniGame) {
			if (caboEletrocutado.isLigado && Input.GetButtonDown("XP1")) {
				isMiniGame = true;
				var miniGameObject = MiniGameGenerator.Generate("MiniGameSmashButton", OnResult);
				miniGameObject.transform.position = transform.position;
				if (player1) {
					player1.GetComponentInChildren<Animator>().SetBool("Attacking", true);
				}
      }
    }
  }

  void OnResult(bool success) {
	Debug.Log("OnResult CaixaCabo: " + success);
	if (success) {
		// On success the cable stops hurting, its collider no longer blocks, and this box stops
		// its Update.
		caboEletrocutado.isLigado = false;
		caboEletrocutado.enabled = false;
		caboEletrocutado.collider.enabled = false;
        enabled = false;
        gameObject.GetComponentInChildren<Animator>().SetBool("isWorking", false);
        caboEletrocutado.GetComponentInChildren<Animator>().SetBool("Actived",false);
    }
		if (player1) {
			player1.GetComponentInChildren<Animator>().SetBool("Attacking", false);
		}
    isMiniGame = false;
		SoundManager.PlaySFX(SoundManager.LoadFromGroup("Machadada"));
  }
}
