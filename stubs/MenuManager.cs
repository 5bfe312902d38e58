// Working replacement for the racing kit's menu: only the members the game's scripts call.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RGSK
{
    public class MenuManager : MonoBehaviour
    {
        public class MenuVehicle
        {
            public string name;
            public bool unlocked;
        }

        public MenuVehicle[] menuVehicles;
        public int vehicleIndex;
        public int trackIndex;

        // Races through the between-levels scene, build index 2.
        public void Play()
        {
            PlayerPrefs.SetInt("TrackIndex", trackIndex);
            SceneManager.LoadSceneAsync(2);
        }

        public void UpdateUI()
        {
            MenuVehicle vehicle = menuVehicles[vehicleIndex];
            Debug.Log(vehicle.name + (vehicle.unlocked ? " unlocked" : " locked"));
        }
    }
}
