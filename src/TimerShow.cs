/*
 * Counts a minutes-and-seconds timer down each frame once LevelManager reports ready, showing
 * mm:ss in one Text and a fast-cycling counter in another.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerShow : MonoBehaviour
{

    public float seconds;
	public float minutes;
	float miliseconds;
   
	public Text _text;
    public Text _text2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        TimeDown();
    }

    public void TimeDown()
    {
        if (LevelManager.StaticInstance.isReadytoGo)
        {
            if (seconds <= 0)
            {
                // Borrows a minute when seconds run out: minutes 2, seconds -0.01 and a 0.02 s
                // frame give 59.97 seconds and 1 minute, shown as 01:59.
                if (minutes > 0)
                {
                    seconds += 60 - Time.deltaTime;
                    minutes--;
                }
                else
                {
                    // At zero both fields stay clamped and the display stays at 00:00.
                    seconds = 0;
                    minutes = 0;
                }
                _text.text = string.Format("{0:00}:{1:00}", minutes, (int)seconds);
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }
            else
            {
                seconds -= Time.deltaTime;
                _text.text = string.Format("{0:00}:{1:00}", minutes, (int)seconds);
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }

            if (miliseconds <= 0)
            {
                miliseconds = 60;
            }
            // Drops by 500 per second and wraps back to 60 after reaching zero, so it cycles about
            // every 0.12 seconds.
            miliseconds -= Time.deltaTime * 500;
            _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
        }
    }
}
