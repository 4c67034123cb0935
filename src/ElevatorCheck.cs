using UnityEngine;

/// <summary>
/// Elevator door that opens while a player is inside, unless powerOff is set.
/// </summary>
public class ElevatorCheck : MonoBehaviour {

	public bool elevatorOpened;
	public bool powerOff;

	// Use this for initialization
	void Start () {
		elevatorOpened = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)	
	{
		// With powerOff set, the door keeps its last animator state.
		if (other.tag == Tags.Player && !powerOff)
		{
			elevatorOpened = true;
			OpenDoor();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == Tags.Player && !powerOff)
		{
			elevatorOpened = false;
			OpenDoor();
		}
	}
	
	void OpenDoor()
	{
		gameObject.GetComponent<Animator>().SetBool("Opened",elevatorOpened);
	}
	
	/// <summary>
	/// Turns the power back on, so the door follows the players again.
	/// </summary>
	public void PowerOn()
	{
		powerOff = false;
	}
}
