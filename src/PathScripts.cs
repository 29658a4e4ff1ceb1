/*
 * Draws a scene-view preview of a waypoint route built from this object's child transforms, and
 * holds a static spawn flag that Start clears and other scripts raise and reset.
 */
using UnityEngine;

public class PathScripts : MonoBehaviour
{
    public Transform[] path;

    public static bool isreadytospawn;

    private Vector3 screenCenter;

    // Start is called before the first frame update
    void Start()
    {
        isreadytospawn = false;
    }
    private void OnDrawGizmos()
    {
        // The colour depends on the object's exact name; any other name leaves Gizmos.color at
        // whatever it was last set to.
        if (gameObject.name == "Paths")
        {
            Gizmos.color = Color.red;
        }else if(gameObject.name == "Paths2")
        {
            Gizmos.color = Color.green;
        }else
             if (gameObject.name == "Paths5")
        {
            Gizmos.color = Color.blue;
        }

            Transform[] children = transform.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren includes this transform itself, so the array is one shorter;
        // grandchildren are included too, in hierarchy order.
        path = new Transform[children.Length - 1];
        int index = 0;
        foreach (Transform t in children)
        {
            if(t!=this.transform)
            {
                path[index] = t;
                index++;
            }
        }
        for (int i=0; i<path.Length; i++)
        {
            Vector3 first = path[i].position;
            // Each segment joins point i-1 to point i, so three waypoints give two lines and two
            // spheres, and the first waypoint gets no sphere.
            if(i>0)
            {
                Vector3 second = path[i - 1].position;
                Gizmos.DrawLine(second, first);
                Gizmos.DrawWireSphere(first, 0.5f);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
