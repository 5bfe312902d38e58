using UnityEngine;
    
public class SkyRotate : MonoBehaviour
{    
    public float speed;

    // Update is called once per frame
    void Update()
    {
        // Spins around Z; speed is degrees per second, frame-rate independent.
        transform.Rotate(0, 0, Time.deltaTime * speed);
    }
}
