using UnityEngine;
    
public class WindRotate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // A fixed 200 degrees per second around X, frame-rate independent.
        transform.Rotate(Time.deltaTime * 200, 0, 0);
    }
}
