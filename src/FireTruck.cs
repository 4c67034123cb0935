/*
 * Swaps player 1's carried tool on each entry into the truck's trigger, then shows on the truck
 * the tool the player does not hold. For example, a player now holding the axe sees the
 * extinguisher shown on the truck.
 */
using UnityEngine;

public class FireTruck : MonoBehaviour {

	public SpriteRenderer fireAxe;
	public SpriteRenderer extinguisher;

	void OnTriggerEnter(Collider col) {
		if(col.tag == Tags.Player) {
			PlayerManager player = col.GetComponent<PlayerManager>();
      if (player.player == 1) {
        player.SwapObjects();
				if(player.hasAxe) {
					fireAxe.enabled = false;
					extinguisher.enabled = true;
				} else {
					fireAxe.enabled = true;
					extinguisher.enabled = false;
				}
  	  }
	  }
  }
}
