using UnityEngine;

/// <summary>
/// Holds no behaviour, so adding it to an object changes nothing.
/// </summary>
public class MeeleAttack1 : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
