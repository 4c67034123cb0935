/*
 * Tells the linked SuicideMovement when a player enters this trigger, by setting its playerIsHere
 * flag and its playerPos.
 */
using UnityEngine;

public class CheckCollision : MonoBehaviour
{
    public GameObject suicide;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == Tags.Player)
        {
            print(other.tag);
            suicide.GetComponent<SuicideMovement>().playerIsHere = true;
            // The position is read once, on entry, and is not refreshed while the player stays
            // inside.
            suicide.GetComponent<SuicideMovement>().playerPos = other.transform.position;
        }
    }
}
