/*
 * On touching an object tagged number2, hides firstPerfectSquare, adds two points and shows the
 * stars effect. It then spawns two tiles through TileInstantiator0 and hides firsttogo. A
 * per-frame ray to the right against numberLayer1 sets areNumbersMatched.
 */
using UnityEngine;
using UnityEngine.Playables;
using TMPro;

public class Raycasting : MonoBehaviour
{
    [Header("Raycasting stuff")]
    [SerializeField] LayerMask numberLayer1;
    [SerializeField] bool areNumbersMatched;

    [SerializeField] Rigidbody2D rg, rg1;
    [SerializeField] GameObject firstPerfectSquare;
    [SerializeField] GameObject firsttogo;
    [SerializeField] ScoringSystem scoringScript;


    // Start is called before the first frame update
    private void Start()
    {
        // Both fields take this object's own Rigidbody2D, replacing whatever the inspector held.
        rg = GetComponent<Rigidbody2D>();
        rg1 = GetComponent<Rigidbody2D>();
        scoringScript = FindObjectOfType<ScoringSystem>();

    }

    public void OnCollisionEnter2D(Collision2D collision) 
    {
        if (collision.gameObject.CompareTag("number2"))
        {
            Debug.Log("number 1 tile  has collided with number 2nd tile. make sure to update the perfect square score accordingly");

            firstPerfectSquare.SetActive(false);
            scoringScript.ScoreUpdate();
            // Runs on scoringScript, so the effect completes regardless of what happens to this
            // object.
            scoringScript.StartCoroutine(scoringScript.DisableEffects());
            


            TileInstantiator0 tileInstantiator = FindObjectOfType<TileInstantiator0>();
            if (tileInstantiator != null)
            {
                // The two positions go to TileInstantiator0's prefabInstance and prefabInstance1
                // respectively.
                tileInstantiator.InstantiateTiles(new Vector3(-2.42f, 3.04f, 0f), new Vector3(1.3f, -1.97f, 0f));
                // Inside the null check: unlike RayCasting1, firsttogo stays active when no
                // TileInstantiator0 is found.
                firsttogo.SetActive(false);
                Debug.Log("instantiation 1 successful, you should see two new tiles spawn in");
               
            }


        }


    }

    // Update is called once per frame
    public void Update()
    {

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, Mathf.Infinity, numberLayer1);

        if(hit.collider != null) 
        {
            // Set once on a hit; this class never resets it.
            areNumbersMatched = true;
          
           
        }
      


    }
}
