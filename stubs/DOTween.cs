// Stand-in for DOTween (DG.Tweening): DOMove, run frame by frame on the engine stand-in.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves linearly and returns nothing; DOTween's DOMove returns a Tweener eased OutQuad by
        /// default.
        /// </summary>
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            new GameObject("[DOTween]").AddComponent<TweenRunner>().StartCoroutine(Move(target, endValue, duration));
        }

        private static IEnumerator Move(Transform target, Vector3 endValue, float duration)
        {
            var startValue = target.position;
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                target.position = startValue + (endValue - startValue) * (elapsed / duration);
                yield return null;
            }

            target.position = endValue;
        }

        private class TweenRunner : MonoBehaviour
        {
        }
    }
}
