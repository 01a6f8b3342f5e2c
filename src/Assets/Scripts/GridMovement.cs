/*
 * Moves this object one grid unit when W, A, S or D is pressed, sliding it over timetoMove seconds
 * and then raising OnMoveMade, which Movement counts. Update starts a move only while isMoving is
 * false. MovePlayer sets that flag before its first yield, so key presses during a slide are
 * ignored. A move that would leave the box x from -5 to 4, y from -4 to 4 is dropped without
 * raising the event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GridMovement : MonoBehaviour
{
    





    [SerializeField] private float timetoMove = 0.1f;
    [SerializeField] private bool isMoving;
    /// <summary>
    /// Start and end of the slide in progress; targetPos always equals the newPosition that passed
    /// the bounds check.
    /// </summary>
    [SerializeField] private Vector3 origPos, targetPos;

    public delegate void MoveMadeAction();
    public event MoveMadeAction OnMoveMade;



    // Update is called once per frame
    public void Update()
    {
        if(!isMoving) 
        {
            // Only one key is acted on per frame, checked in the order W, A, S, D, so holding W
            // and D together moves up.
            if (Input.GetKeyDown(KeyCode.W)) 
            {
                StartCoroutine(MovePlayer(Vector3.up));
            
            }
            else if (Input.GetKeyDown(KeyCode.A)) 
            {
                StartCoroutine(MovePlayer(Vector3.left));
            }
            else if (Input.GetKeyDown(KeyCode.S)) 
            {
                StartCoroutine(MovePlayer(Vector3.down));
            }
            else if (Input.GetKeyDown(KeyCode.D)) 
            
            {
                StartCoroutine(MovePlayer(Vector3.right));
            }
        }
        
    }

    private IEnumerator MovePlayer(Vector3 direction) 
    {
        Vector3 newPosition = transform.position + direction;
        // Example: at x = 4, pressing D gives x = 5, which fails x <= 4, so the coroutine ends at
        // once, isMoving stays false and no move is counted.
        if (newPosition.y <= 4 && newPosition.y >= -4 && newPosition.x >= -5 && newPosition.x <= 4) 
        {
        isMoving =true;
       float elapsedTime = 0; 

        origPos = transform.position;
        targetPos = origPos + direction;

       while (elapsedTime < timetoMove) 
        {
            // With timetoMove 0.1 and 0.05 s elapsed the object is halfway. The loop exits before
            // the fraction reaches 1, so the position is set exactly onto targetPos afterwards.
            transform.position = Vector3.Lerp(origPos,targetPos , (elapsedTime / timetoMove));
            elapsedTime += Time.deltaTime;
            yield return null;
        
        }
        transform.position = targetPos;
        isMoving = false;
        // Raised only after the object has arrived and isMoving is cleared, so listeners see the
        // final position.
        OnMoveMade?.Invoke();
       
        }





    }
}
