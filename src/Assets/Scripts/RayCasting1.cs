/*
 * On touching an object tagged number3, hides secondPerfectSquare, adds two points and shows
 * starsText through DisableImage. It then spawns three tiles through TilesInstantiator1 and
 * finally deactivates firsttogo. A per-frame ray to the right against numberLayer2 sets
 * areNumbersMatched.
 */
using UnityEngine;
using UnityEngine.Playables;

public class RayCasting1 : MonoBehaviour
{
    [Header("Raycasting stuff & effects ")]
    [SerializeField] LayerMask numberLayer2;
    [SerializeField] bool areNumbersMatched;


    [SerializeField] GameObject secondPerfectSquare;
    [SerializeField] GameObject firsttogo;
    [SerializeField] Rigidbody2D rgA, rgB;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        scoringScript = FindObjectOfType<ScoringSystem>();


    }

    private void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number3")) 
        {
            Debug.Log("number 3rd tile  has collided with number 4th tile. Make sure to update the perfect square score accordingly");
            secondPerfectSquare.SetActive(false);
            scoringScript.ScoreUpdate();
            
            
            
 
            // DisableImage has the same body as DisableEffects: starsText is shown for three
            // seconds. It runs on scoringScript so it survives this object's deactivation.
            scoringScript.StartCoroutine(scoringScript.DisableImage());

            TilesInstantiator1 tileInstantiator1 = FindObjectOfType<TilesInstantiator1>();
            if(tileInstantiator1 != null) 
            {
                // Each position pairs in order with TilesInstantiator1's prefabInstance,
                // prefabInstance1 and prefabInstance2.
                tileInstantiator1.InstantiateTiles(new Vector3(3.24f, 3.05f, 0), new Vector3(-4.30f, -3.67f, 0),  new Vector3(3.23f, -1.94f, 0) );
                Debug.Log("instantiation 3  successful, you should see two new tiles spawn in");
            }
            // Outside the null check, so firsttogo is hidden even when no TilesInstantiator1
            // exists and nothing spawns.
            firsttogo.SetActive(false);
        }
    }


    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer2);

        if(hit.collider != null) 
        {
            // Latched true on the first hit and never cleared here.
            areNumbersMatched = true;
         

        }

    }
}
