// Stand-in for the Amplify Occlusion image effect (a renderer, not rebuilt).
using UnityEngine;

public class AmplifyOcclusionEffect : MonoBehaviour
{
}
