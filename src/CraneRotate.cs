using UnityEngine;
    
public class CraneRotate : MonoBehaviour
{   
    public float speed;

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so speed is degrees per second around Y.
        transform.Rotate(0, Time.deltaTime * speed, 0);
    }
}
