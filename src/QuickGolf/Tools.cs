using UnityEngine;

namespace QuickGolf
{
    public static class Tools
    {
        /// <summary>
        /// The leftmost (LeftTop) or rightmost (RightTop) field part; of those sharing that x, the
        /// topmost.
        /// </summary>
        public static Transform FindEdgeMeshs(MeshFilter[] meshes, Sides side)
        {
            Transform edge = null;
            foreach (var mesh in meshes)
            {
                var pos = mesh.transform.position;
                if (edge == null)
                {
                    edge = mesh.transform;
                    continue;
                }

                var further = side == Sides.LeftTop ? edge.position.x - pos.x : pos.x - edge.position.x;
                if (further > 0 || (further == 0 && pos.y > edge.position.y)) edge = mesh.transform;
            }

            return edge;
        }
    }
}
