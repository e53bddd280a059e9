using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// Runs coroutines for classes that are not MonoBehaviours, such as the ball's states.
    /// </summary>
    public class AsyncProcessor : MonoBehaviour
    {
    }
}
