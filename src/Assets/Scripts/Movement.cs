/*
 * Counts the moves reported by a GridMovement's OnMoveMade event and shows the total in
 * movesmadeText. At 120 moves it disables every GridMovement in the scene, so no further key input
 * is read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movement : MonoBehaviour
{
    [SerializeField] Text movesmadeText;
    [SerializeField] float movesCount;
    [SerializeField] GridMovement movesbyGridscript;
    [SerializeField] bool hasmovebeenmade;

    // Start is called before the first frame update
    private void Start()
    {
        // Returns the GridMovement on the same GameObject as the assigned reference, so the
        // inspector field must already be set.
        movesbyGridscript = movesbyGridscript.GetComponent<GridMovement>();
        movesbyGridscript.OnMoveMade += UpdateMovesCount;
        UpdateMovesText();
    }

    

    private void UpdateMovesCount() 
    {
        movesCount++;
        
        UpdateMovesText();
        // The count grows by exactly 1 per move, so the float lands on 120 exactly and this branch
        // runs once.
        if (movesCount == 120) 
        {
            foreach (GridMovement grid in FindObjectsOfType<GridMovement>())
                grid.enabled = false;
           
            Debug.Log("max moves have been reached by player , please starts again bc you have lost");
        }
    }

    private void UpdateMovesText() 
    
    {
        movesmadeText.text = "Moves made : " + movesCount;
    }
}
