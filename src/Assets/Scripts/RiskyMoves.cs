/*
 * Handles a penalty tile. On touching an object tagged number4, it takes two points off through
 * ScoringSystem.PunishmentUpdate, shows the punishment indicator for 3.4 s and deactivates
 * gottagobuddy. The per-frame ray against numberLayer3 only sets areNumbersMatched.
 */
using UnityEngine;
using UnityEngine.Playables;


public class RiskyMoves : MonoBehaviour
{
    [Header("Raycasting stuff")]
    [SerializeField] LayerMask numberLayer3;
    [SerializeField] bool areNumbersMatched;

   
    [SerializeField] GameObject gottagobuddy;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        // If no ScoringSystem exists this stays null and the collision handler throws.
        scoringScript = FindObjectOfType<ScoringSystem>();
       

    }

    public void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number4"))
        {
            Debug.Log("number 1 tile  has collided with number 2nd tile. make sure to update the perfect square score accordingly");

            scoringScript.PunishmentUpdate();
            // Started on scoringScript before gottagobuddy is deactivated, so the indicator still
            // hides after 3.4 s even if gottagobuddy is this object.
            scoringScript.StartCoroutine(scoringScript.DisableRiskyIndicator());
            gottagobuddy.SetActive(false);

        }


    }

    // Update is called once per frame
    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer3);

        if(hit.collider != null) 
        {
            // Stays true after the first hit.
            areNumbersMatched = true;
          
           
        }
      


    }
}
