/*
 * Behaves like RayC06. On touching an object tagged number5 it hides fifthPerfectSquare, adds two
 * points and shows the stars effect. A per-frame ray against numberLayer4 sets areNumbersMatched.
 */
using UnityEngine;
using UnityEngine.Playables;
using TMPro;

public class RayC07 : MonoBehaviour
{
    [Header("Raycasting stuff")]
    [SerializeField] LayerMask numberLayer4;
    [SerializeField] bool areNumbersMatched;

    [SerializeField] Rigidbody2D rg, rg1,rg2;
    [SerializeField] GameObject fifthPerfectSquare;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        // The first ScoringSystem found. A null result here makes the collision handler throw.
        scoringScript = FindObjectOfType<ScoringSystem>();
       

    }

    public void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number5"))
        {
            Debug.Log("number 1 tile  has collided with number 2nd tile. make sure to update the perfect square score accordingly");

            fifthPerfectSquare.SetActive(false);
           scoringScript.ScoreUpdate();
           // Owned by scoringScript, so the three-second effect continues if this object is
           // deactivated.
           scoringScript.StartCoroutine(scoringScript.DisableEffects());
           
            


        }


    }

    // Update is called once per frame
    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer4);

        if(hit.collider != null) 
        {
            // Stays true once set; nothing here resets it.
            areNumbersMatched = true;
          
           
        }
      


    }
}
