using UnityEngine;

/// <summary>
/// Currently has no behaviour; its methods are empty.
/// </summary>
public class Move : MonoBehaviour {

  // Use this for initialization
  void Start() {
  
  }
  
  // Update is called once per frame
  void Update() {
  
  }
}
