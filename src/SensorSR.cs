/*
 * Turns trigger overlaps on a car's sensor objects into obstacle flags on that car's AICarScript.
 * Entering a qualifying collider sets the flag for this sensor, and leaving one clears the same
 * flag. The sensor's exact GameObject name selects the flag, and Start finds the AICarScript on
 * the root of the hierarchy this sensor sits in.
 */
using UnityEngine;

public class SensorSR : MonoBehaviour
{
    public AICarScript aicarscript;
    // Start is called before the first frame update
    void Start()
    {
        // Must be present on the root object; if it is missing, the first qualifying trigger
        // throws a null reference.
        aicarscript = transform.root.GetComponent<AICarScript>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // Roads, objects tagged AI, other sensors and colliders of this same car never count as
        // obstacles.
        if (other.gameObject.tag != "road" && other.gameObject.tag != "AI" && other.gameObject.tag != "sensor" && transform.root.transform != other.transform.root.transform)
        {

            // Names are compared exactly and case-sensitively; a sensor with any other name
            // changes nothing.
            if (this.gameObject.name == "BRSensor")
            {

                aicarscript.isBreakFront = true;
            }
            else if (this.gameObject.name == "FSRSensor")
            {

                aicarscript.isfrontSTRTsensor = true;
            }
            else if (this.gameObject.name == "FSLSensor")
            {

                aicarscript.isfrontSTLtsensor = true;
            }
            else if (this.gameObject.name == "FARSensor")
            {

                aicarscript.isfrontstRTANsensor = true;
            }
            else if (this.gameObject.name == "FALSensor")
            {

                aicarscript.isfrontstLFANsensor = true;
            }

            else if (this.gameObject.name == "RSSensor")
            {

                aicarscript.isrightside = true;
            }
            else if (this.gameObject.name == "LSLSensor")
            {

                aicarscript.isLestside = true;
            }
            else if (this.gameObject.name == "FMLSensor")
            {

                aicarscript.isFrontMidSensor = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Uses the same filter and name mapping as OnTriggerEnter, so each flag set on entry is
        // cleared on exit; both methods must be edited together.
        if (other.gameObject.tag != "road" && other.gameObject.tag != "AI" && other.gameObject.tag != "sensor" && transform.root.transform != other.transform.root.transform)
        {

            if (this.gameObject.name == "BRSensor")
            {

                aicarscript.isBreakFront = false;
            }
            else if (this.gameObject.name == "FSRSensor")
            {

                aicarscript.isfrontSTRTsensor = false;
            }
            else if (this.gameObject.name == "FSLSensor")
            {

                aicarscript.isfrontSTLtsensor = false;
            }
            else if (this.gameObject.name == "FARSensor")
            {

                aicarscript.isfrontstRTANsensor = false;
            }
            else if (this.gameObject.name == "FALSensor")
            {

                aicarscript.isfrontstLFANsensor = false;
            }

            else if (this.gameObject.name == "RSSensor")
            {

                aicarscript.isrightside = false;
            }
            else if (this.gameObject.name == "LSLSensor")
            {

                aicarscript.isLestside = false;
            }
            else if (this.gameObject.name == "FMLSensor")
            {

                aicarscript.isFrontMidSensor = false;
            }
        }
    }
}
