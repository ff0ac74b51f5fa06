/*
 * Toggles pause with Escape and offers restart and quit. Pausing sets Time.timeScale to 0, which
 * freezes physics and any deltaTime-based countdown or movement, and resuming sets it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseManager : MonoBehaviour
{
    private bool isGamePaused;
    public GameObject pausePanel;
  
    
    void Start()
    {
      
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(isGamePaused == true)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

   public void Resume()
    {
        pausePanel.SetActive(false); 
        Time.timeScale = 1;
        isGamePaused = false;
    }
   public void Pause()
    {
        pausePanel.SetActive(true);
        Time.timeScale = 0;
        isGamePaused = true;
    }

    public void Restart()
    {
        SceneManager.LoadScene("Game");
        pausePanel.SetActive(false);
        Time.timeScale = 1;
    }
  
    public void Quit()
    {
        // A scene load does not reset timeScale, so it is restored here; otherwise the loaded
        // scene would stay frozen.
        Time.timeScale = 1;
        // Loads the scene that comes just before the active one in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
