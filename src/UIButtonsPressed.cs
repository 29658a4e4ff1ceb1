/*
 * Enlarges the pressed button to 1.5 times its size after resetting every entry in
 * LevelSelect.ArrivalLevels to normal scale, so only the latest pressed button stays enlarged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonsPressed : MonoBehaviour,IPointerDownHandler, IPointerUpHandler
{
    public LevelSelect levelselObj;
    
    void Start()
    {
        levelselObj = FindObjectOfType<LevelSelect>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        for (int i = 0; i < levelselObj.ArrivalLevels.Length; i++)
        {
            levelselObj.ArrivalLevels[i].transform.localScale = new Vector3(1,1,1);
        }
        this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
