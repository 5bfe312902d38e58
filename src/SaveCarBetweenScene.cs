/*
 * Keeps this object and its children alive across scene loads.
 */
using UnityEngine;

public class SaveCarBetweenScene : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
