/*
 * Keeps this object 50 units from the target car on x and z at its own height, and turns the
 * minimap UI with the car's yaw.
 */
using UnityEngine;

public class MinimapSR : MonoBehaviour {
    public Transform playerCar;
    public Transform minimapUIObj;
	void  Start () {
		
	}
	
	void Update () {
      
        transform.position = new Vector3(playerCar.position.x + 50, transform.position.y, playerCar.position.z + 50);
        minimapUIObj.eulerAngles = new Vector3(0, 0, playerCar.eulerAngles.y);
    }
}
