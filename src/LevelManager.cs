/*
 * Sets the chosen level as the menu manager's track index before calling Play, so Play uses that
 * track.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject MenuManager;
    public void Level(int levelindex)
    {
        MenuManager.GetComponent<RGSK.MenuManager>().trackIndex = levelindex;
        MenuManager.GetComponent<RGSK.MenuManager>().Play();

    }
}
