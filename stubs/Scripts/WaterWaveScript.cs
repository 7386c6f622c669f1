// Stand-in for the camera water-wave image effect (a renderer, not rebuilt): the game only switches it.
using UnityEngine;

public class WaterWaveScript : MonoBehaviour
{
}
