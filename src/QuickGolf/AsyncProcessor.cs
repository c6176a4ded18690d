/*
 * Empty MonoBehaviour; its only behavior comes from MonoBehaviour itself.
 */
using UnityEngine;

namespace QuickGolf
{
    public class AsyncProcessor : MonoBehaviour
    {
    }
}
