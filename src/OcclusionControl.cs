/*
 * Turns the child ambient occlusion effect on or off by quality level. In-game objects decide once
 * at start and enable it only on level 5. Menu objects check again every frame and enable it above
 * level 3.
 */
using UnityEngine;

public class OcclusionControl : MonoBehaviour
{
    public bool InGame;
    public bool InMenu;
    public int qualitylevel;
    // Start is called before the first frame update
    void Start()
    {
        if (InGame)
        {
            qualitylevel = QualitySettings.GetQualityLevel();

            if (InGame && qualitylevel == 5)
            {
                GetComponentInChildren<AmplifyOcclusionEffect>().enabled = true;
            }
            else
            {
                GetComponentInChildren<AmplifyOcclusionEffect>().enabled = false;
            }
        }

    }
    void Update()
    {
        qualitylevel = QualitySettings.GetQualityLevel();
        // If both flags are set, this per-frame check overrides the choice made in Start.
        if (InMenu && qualitylevel > 3)
        {
            GetComponentInChildren<AmplifyOcclusionEffect>().enabled = true;
        }
        else if (InMenu)
        {
            GetComponentInChildren<AmplifyOcclusionEffect>().enabled = false;
        }
    }


}
