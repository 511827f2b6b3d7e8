/*
 * Loads the scene named in destination whenever TransitionScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextSelector : MonoBehaviour
{
    public string destination;

    public void TransitionScene()
    {
        SceneManager.LoadScene(destination);
    }
}
