/*
 * Provides button handlers that load scenes by fixed build index (0, 1, 2, 3) or by sceneId, and
 * pause or resume the game through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
  public int sceneId;
    private void Start()
    {
        // timeScale persists across scene loads, so every scene with this component undoes a pause
        // left by PauseGame.
        Time.timeScale = 1f;
    }
    public void RulesScene() 
    {
       SceneManager.LoadScene(1);
    }
    public void BacktoHomeScreen() 
    {
       SceneManager.LoadScene(0);
    }
    public void ChangeScene() 
    {
        
       SceneManager.LoadScene(sceneId);
    }
    public void NextChallenge() 
    {
       SceneManager.LoadScene(3);
    }

    public void PreviousChallenge() 
    {
       SceneManager.LoadScene(2);
    }

    public void UpdateSceneStatus() 
    {
        PauseGame();
    }
    /// <summary>
    /// At timeScale 0, Time.deltaTime is 0 and WaitForSeconds never finishes, so GridMovement
    /// slides and the ScoringSystem timers stall.
    /// </summary>
    public void PauseGame() 
    { Time.timeScale = 0f; }
    public void QuitGame() 
    {
        // In the editor Application.Quit is ignored, so the load of scene 0 that follows is what
        // takes effect there.
        Application.Quit();

        SceneManager.LoadScene(0);
    }
}
