/*
 * Main-menu button handlers. Play loads the Game scene and Quit exits the application. The music
 * toggle sets the global AudioListener volume to 1 or 0, and the vibration toggle stores 1 or 0
 * under the Vibration key in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainMenu : MonoBehaviour
{
    public GameObject musicBox;
    public GameObject vibrationBox;
    public void pressedPlay()
    {
        SceneManager.LoadScene("Game");
    }

    public void pressedQuit()
    {
        Application.Quit();
    }

    public void music()
    {
        if(musicBox.GetComponent<Toggle>().isOn == true)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void vibration()
    {
        PlayerPrefs.SetInt("Vibration", vibrationBox.GetComponent<Toggle>().isOn ? 1 : 0);
    }
}
