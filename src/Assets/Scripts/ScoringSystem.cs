/*
 * Holds the perfect square score shared by all the tile scripts. ScoreUpdate adds 2 and shows
 * winIndicator when the total reaches 12; PunishmentUpdate subtracts 2. The three coroutines each
 * show a UI object for a fixed time and then hide it; callers start them on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class ScoringSystem : MonoBehaviour
{

    [SerializeField] float PerfectSquareScore;    
    [SerializeField] Text perfectSquareText;

   [SerializeField] GameObject starsText;
   [SerializeField] GameObject punishmentIndicator;
    [SerializeField] GameObject winIndicator;
    public void ScoreUpdate() 
    
    
    {
        PerfectSquareScore += 2;
       
        perfectSquareText.text = "Perfect Square Score : " + PerfectSquareScore;

        Debug.Log("a perfect square number has been created and thus the score has updated accordingly");
       // Checked only after an increase and only for exact equality. Six rewards from 0 win, and
       // so does 10, penalty to 8, then 10, then 12.
       if (PerfectSquareScore == 12) 
        {
            Debug.Log("Congratulations , you've won!!:)");

            winIndicator.SetActive(true);
        }
        
    }

    public void PunishmentUpdate()
    {
        // No lower bound and no win check, so the score can go below zero.
        PerfectSquareScore -= 2;
        perfectSquareText.text = "Perfect Square Score : " + PerfectSquareScore;
        
        Debug.Log("hahha , you just lost two points because you aint listen");


    }

    /// <summary>
    /// Overlapping runs are not tracked: a run started at 0 s hides starsText at 3 s even if
    /// another started at 2 s.
    /// </summary>
    public  IEnumerator DisableEffects() 
    {  
        starsText.SetActive(true);
        float delay = 3f;
       
        yield return new WaitForSeconds(delay);
        starsText.SetActive(false);
    }


    public IEnumerator DisableImage() 
    {  
        starsText.SetActive(true);
        float delay = 3f;
       
        yield return new WaitForSeconds(delay);
        starsText.SetActive(false);
    }

    public IEnumerator DisableRiskyIndicator() 
    {  
        // Uses its own object, so it does not interfere with starsText timing.
        punishmentIndicator.SetActive(true);
        float delay = 3.4f;
       
        yield return new WaitForSeconds(delay);
        punishmentIndicator.SetActive(false);
    }
}
