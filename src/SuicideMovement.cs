using UnityEngine;

/// <summary>
/// The person on the ledge; CheckCollision tells it that a player is here and where.
/// </summary>
public class SuicideMovement : MonoBehaviour {
	public bool playerIsHere;
	public Vector3 playerPos;
}
