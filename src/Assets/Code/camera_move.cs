using UnityEngine;

public class camera_move : MonoBehaviour {

	public Transform player;
	private Vector3 pos;
	
	// Update is called once per frame
	void Update () {
		
		pos = transform.position;
		// Only x follows the player, kept 2 units ahead; y and z stay put.
		pos.x = player.position.x + 2;
		transform.position = pos;
	}
}
