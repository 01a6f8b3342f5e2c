/*
 * Shows hintImg when the scene starts and hides it again after showTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintGuide : MonoBehaviour
{
    [SerializeField] Image hintImg;
    [SerializeField] float showTime;



    // Start is called before the first frame update
    void Start()
    {
        hintImg.gameObject.SetActive(true);

        StartCoroutine(HintImage());
    }

    IEnumerator HintImage() 
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the hint stays visible.
        yield return new WaitForSeconds(showTime);
        hintImg.gameObject.SetActive(false);
    }
}
