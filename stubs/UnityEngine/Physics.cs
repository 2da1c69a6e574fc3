// Stand-in for Unity's UnityEngine: a camera that looks along +z, one world unit a pixel, and
// raycasts against box colliders.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main;

        /// <summary>
        /// A ray straight into the screen through that pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
        }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>
    /// A box around its transform's position, as large as its localScale.
    /// </summary>
    public class BoxCollider : Component { }

    public static class Physics
    {
        /// <summary>
        /// The nearest active object on a layer of the mask whose box the ray meets within distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject o in GameObject.Scene)
            {
                Vector3 p = o.transform.position, size = o.transform.localScale;
                float d = p.z - size.z / 2 - ray.origin.z;
                if (o.activeSelf && (layerMask & 1 << o.layer) != 0 && o.GetComponent<BoxCollider>() != null
                    && Math.Abs(ray.origin.x - p.x) <= size.x / 2 && Math.Abs(ray.origin.y - p.y) <= size.y / 2
                    && d >= 0 && d <= distance)
                {
                    distance = d;
                    hitInfo.transform = o.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
