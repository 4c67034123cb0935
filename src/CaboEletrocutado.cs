using UnityEngine;

/// <summary>
/// Live cable: while isLigado, a player who touches it takes damage.
/// </summary>
public class CaboEletrocutado : MonoBehaviour {
	public bool isLigado = true;

	void OnCollisionEnter(Collision col) {
		if (isLigado && col.gameObject.tag == Tags.Player) {
			col.gameObject.SendMessage("ApplyDamage", 10);
		}
	}
}
