/*
 * Gives the same collision response as RayC04 for tag number4, hiding fourthPerfectSquare. It then
 * spawns three more tiles through a TileInstantiator2 at fixed world positions. The per-frame ray
 * against numberLayer3 only sets areNumbersMatched.
 */
using UnityEngine;
using UnityEngine.Playables;

public class RayC05 : MonoBehaviour
{
    [Header("Raycasting stuff")]
    [SerializeField] LayerMask numberLayer3;
    [SerializeField] bool areNumbersMatched;

    [SerializeField] Rigidbody2D rg, rg1,rg2;
    [SerializeField] GameObject fourthPerfectSquare;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        scoringScript = FindObjectOfType<ScoringSystem>();
       

    }

    public void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number4"))
        {
            Debug.Log("number 1 tile  has collided with number 2nd tile. make sure to update the perfect square score accordingly");

            fourthPerfectSquare.SetActive(false);
           scoringScript.ScoreUpdate();
           // Runs on scoringScript, so the three-second stars effect outlives this object if it is
           // deactivated.
           scoringScript.StartCoroutine(scoringScript.DisableEffects());

           // Looked up at collision time. If none exists, the score and effect are already applied
           // and only the spawn is skipped.
           TileInstantiator2 tileInstantiator2 = FindObjectOfType<TileInstantiator2>();
            if (tileInstantiator2 != null)
            {
                // The positions pair in order with TileInstantiator2's prefabInstance,
                // prefabInstance1 and prefabInstance2.
                tileInstantiator2.InstantiateTiles(new Vector3(-0.53f, 1.25f, 0f), new Vector3(-2.45f, -3.64f, 0f), new Vector3(1.3211f, -3.6323f, 0f));
                Debug.Log("instantiation 4  successful, you should see two new tiles spawn in");

            }
           
            


        }


    }

    // Update is called once per frame
    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer3);

        if(hit.collider != null) 
        {
            // Stays true after the first hit; this class never clears it.
            areNumbersMatched = true;
            
           
        }
      


    }
}
