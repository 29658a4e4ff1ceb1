/*
 * Teleports an AI car back onto its waypoint route when a trigger tagged "top" on that car touches
 * a vehicle collider belonging to a different car, then raises the shared PathScripts spawn flag
 * for five seconds.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public AICarScript AICarObj;
    // Start is called before the first frame update
    void Start()
    {
        AICarObj = transform.root.GetComponent<AICarScript>();

    }

    void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.tag == "top")
        {
            if (other.tag == "AI" || other.tag == "Car Collider" || other.tag == "wheel" || other.tag == "playercollider")
            {

                // Comparing roots ignores contacts with the car's own colliders.
                if (transform.root.transform != other.transform.root.transform)
                {

                    // Advances the waypoint index with wraparound; with five waypoints, index 4
                    // becomes 0 and index 2 becomes 3.
                    if (AICarObj.currentPathObj >= AICarObj.path.Length - 1)
                    {
                        AICarObj.currentPathObj = 0;
                    }
                    else
                    {
                        AICarObj.currentPathObj++;
                    }

                    // The car is placed at the waypoint just before the new target, keeping its x
                    // rotation, taking that waypoint's y rotation and zeroing z; a new index of 0
                    // uses the last waypoint.
                    if (AICarObj.currentPathObj == 0)
                    {
                        AICarObj.transform.position = AICarObj.path[AICarObj.path.Length - 1].position;
                        AICarObj.transform.localEulerAngles = new Vector3(AICarObj.transform.localEulerAngles.x, AICarObj.path[AICarObj.path.Length - 1].localEulerAngles.y, 0);
                    }
                    else
                    {
                        AICarObj.transform.position = AICarObj.path[AICarObj.currentPathObj - 1].position;
                        AICarObj.transform.localEulerAngles = new Vector3(AICarObj.transform.localEulerAngles.x, AICarObj.path[AICarObj.currentPathObj - 1].localEulerAngles.y, 0);
                    }
                    AICarObj.respawnCounter = 0f;
                    AICarObj.deadlockcounter = 0f;
                    PathScripts.isreadytospawn = true;
                    AICarObj.reverCounter = 0f;
                    AICarObj.reversing = false;
                    // Invoke finds spawnCar by name, so renaming the method breaks the reset;
                    // another contact within five seconds queues a further call.
                    Invoke("spawnCar", 5f);
                }
            }
        }
    }

    public void spawnCar()
    {
        PathScripts.isreadytospawn = false;
    }
}
