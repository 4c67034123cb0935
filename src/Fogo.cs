/*
 * Pushes back, damages and vibrates any player who collides with the fire while isLigado is set.
 */
using UnityEngine;

public class Fogo : MonoBehaviour {
	public bool isLigado = true;
	public float knockback = 100;
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == Tags.Player) {
			if (isLigado) {
				PlayerManager playerObj = col.gameObject.GetComponent<PlayerManager>();

				// Knockback
				Rigidbody rb = col.rigidbody;
				// Example: a relative velocity of (3, -2) becomes (-3, 0), giving a force of
				// (-300, 0) with knockback 100; the Vector2 drops z.
				Vector2 relativeVelocity = col.relativeVelocity;
				relativeVelocity.x *= -1;
        relativeVelocity.y = 0;
				rb.AddForce(relativeVelocity * knockback);

        col.gameObject.SendMessage("ApplyDamage", 10);
        GamepadManager.instance.SmallVibration(playerObj.player);
        SoundManager.PlaySFX("fogo");
			}
		}
	}
}
