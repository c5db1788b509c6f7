/*
 * Menu button handlers for loading a scene by build index or quitting, and a label showing the
 * time held in PlayerMovement.Timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Text TimeText;

    public void ChangeScene(int SceneID)
    {
        SceneManager.LoadScene(SceneID);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Start()
    {
        if(TimeText)
        {
            TimeText.text = "Time: " + Utility.TimeToString(PlayerMovement.Timer);
        }
    }
}
