// Stand-in for the maker's 3-D vector (kairo.unity.m3d4.util3d.Vector3D).
namespace kairo.unity.m3d4.util3d
{
	public partial class Vector3D
	{
		public float x, y, z;
		public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
}
