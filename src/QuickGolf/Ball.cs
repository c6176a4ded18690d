/*
 * Exposes the ball's transform and its scene-set AudioSource to other code.
 */
using UnityEngine;

namespace QuickGolf
{
    public class Ball : MonoBehaviour
    {
        [SerializeField] private AudioSource audioSource;

        public Transform TransBall => transform;
        public AudioSource AudioSource => audioSource;
    }
}
