/*
 * Loads build index 18 asynchronously, replacing all currently loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour
{
    public void StartScene()
    {
        SceneManager.LoadSceneAsync(18, LoadSceneMode.Single);
    }

}
