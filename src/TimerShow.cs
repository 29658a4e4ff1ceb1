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
                if (minutes > 0)
                {
                    seconds += 60 - Time.deltaTime;
                    minutes--;
                }
                else
                {
                    seconds = 0;
                    minutes = 0;
                }
                _text.text = string.Format("{0:00}:{1:00}", minutes, (int)seconds);
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }
            else
            {
                seconds -= Time.deltaTime;

                string m1;
                if (minutes < 10)
                {
                     m1 = "0" + minutes.ToString();
                }
                else
                {
                     m1 = minutes.ToString();
                }


                string s1;
                if (seconds < 10)
                {
                     s1 = "0" + Mathf.FloorToInt(seconds).ToString();
                }
                else
                {
                    s1 = Mathf.FloorToInt(seconds).ToString();
                }

                string ss1;
                if (miliseconds < 10)
                {
                    ss1 = "0" + Mathf.FloorToInt(miliseconds).ToString();
                }
                else
                {
                    ss1 = Mathf.FloorToInt(miliseconds).ToString();
                }
                _text.text = string.Format("{0:00}:{1:00}", minutes, (int)seconds);
                _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
            }

            if (miliseconds <= 0)
            {
                miliseconds = 60;
            }
            miliseconds -= Time.deltaTime * 500;
            _text2.text = string.Format(":{0:00}", Mathf.Abs(miliseconds));
        }
    }
}
