/*
 * Loads the CarMenu scene when this object starts and shows the load progress on a slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingLevelScene : MonoBehaviour
{
    public Slider levelProgressBar;

    // Start is called before the first frame update
    public IEnumerator Start()
    {
        // Unity runs an IEnumerator Start as a coroutine, so this loop yields once per frame.
        AsyncOperation async = SceneManager.LoadSceneAsync("CarMenu");
        while (!async.isDone)
        {
            levelProgressBar.value = async.progress;
            yield return null;
        }
    }
}
