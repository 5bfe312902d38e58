// Stand-in for the Amplify Occlusion image effect (a renderer, not rebuilt): only the enabled flag that OcclusionControl sets.
using UnityEngine;

public class AmplifyOcclusionEffect : MonoBehaviour
{
}
