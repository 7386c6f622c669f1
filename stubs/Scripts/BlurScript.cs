// Stand-in for the camera blur image effect (a renderer, not rebuilt): the game only switches it.
using UnityEngine;

public class BlurScript : MonoBehaviour
{
}
