using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Share : MonoBehaviour
{
}
