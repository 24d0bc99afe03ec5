// Stand-in for the Unity engine's physics: a Rigidbody moved by its velocity each physics step,
// and axis-aligned BoxColliders whose overlaps the player loop reports as triggers.
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        /// <summary>
        /// A force of unit mass applied for one physics step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position + center;
            Vector3 b = other.transform.position + other.center;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }
}
