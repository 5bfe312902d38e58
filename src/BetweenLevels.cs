/*
 * Reads the saved track index, adds three to it, and loads that build-index scene asynchronously,
 * copying the load progress into a slider each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class BetweenLevels : MonoBehaviour
{
    public int TrackIndex;
    public AsyncOperation async;
    public Slider loadingBar;

    public void Start()
    {
        // If the TrackIndex key is missing, it reads as 0, so build index 3 loads; a saved 2 loads
        // index 5.
        TrackIndex = PlayerPrefs.GetInt("TrackIndex")+ 3;
        StartCoroutine(Load());
    }
    public IEnumerator Load()
    {
        async = SceneManager.LoadSceneAsync(TrackIndex);
        while (!async.isDone)
        {
            loadingBar.value = async.progress;
            yield return null;

        }
    }
    void Update()
    {

    }
}
