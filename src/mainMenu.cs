using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainMenu : MonoBehaviour
{
    public GameObject musicBox;
    public GameObject vibrationBox;
    public void pressedPlay()
    {
    }

    public void pressedQuit()
    {
        // Application.Quit does nothing in the Editor.
        Application.Quit();
    }

    public void music()
    {
        if(musicBox.GetComponent<Toggle>().isOn == true)
        {
          
        }
    }

    public void vibration()
    {
        
    }
}
