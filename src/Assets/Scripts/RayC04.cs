/*
 * On touching an object tagged number4, hides thirdPerfectSquare, adds two points through the
 * ScoringSystem found in Start and shows its stars effect for three seconds. Each frame it also
 * casts a ray to the right against numberLayer3 and sets areNumbersMatched on a hit.
 */
using UnityEngine;
using UnityEngine.Playables;

public class RayC04 : MonoBehaviour
{
    [Header("Raycasting stuff")]
    [SerializeField] LayerMask numberLayer3;
    [SerializeField] bool areNumbersMatched;

    [SerializeField] Rigidbody2D rg, rg1,rg2;
    [SerializeField] GameObject thirdPerfectSquare;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        // Takes the first ScoringSystem found. If the scene has none this stays null and the
        // collision handler throws.
        scoringScript = FindObjectOfType<ScoringSystem>();
       

    }

    public void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number4"))
        {
            Debug.Log("number 1 tile  has collided with number 2nd tile. make sure to update the perfect square score accordingly");

            thirdPerfectSquare.SetActive(false);
           
        
           scoringScript.ScoreUpdate();


         

           // Started on scoringScript, so the coroutine belongs to that object and keeps running
           // even if this tile is deactivated.
           scoringScript.StartCoroutine(scoringScript.DisableEffects());



        }


    }

    // Update is called once per frame
    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer3);

        if(hit.collider != null) 
        {
            // Nothing in this class sets the flag back to false.
            areNumbersMatched = true;
          
           
        }
      


    }
}
