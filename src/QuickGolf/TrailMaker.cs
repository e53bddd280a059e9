using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// The ball's trail, drawn by a TrailRenderer; Clear wipes what it has drawn.
    /// </summary>
    public class TrailMaker : MonoBehaviour
    {
        [SerializeField]
        TrailRenderer trail;

        public TrailRenderer Trail
        {
            get { return trail; }
        }

        public void Clear()
        {
            trail.Clear();
        }
    }
}
