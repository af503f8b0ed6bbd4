/// <summary>
/// Tilts the object to match the ground below it. Each frame it writes savLocalRotX + faceNormalZ
/// directly into the z component of the local rotation quaternion, not into an Euler angle. It then
/// casts a 2-unit ray straight down. If the ray hits a mesh collider, it averages the normals of
/// the hit triangle and stores the result as the faceNormalZ used on the next frame.
/// </summary>
[System.Serializable]
public class OrientYoko : UnityEngine.MonoBehaviour
{

	public UnityEngine.RaycastHit Hit;
	public int layerMask;

	public OrientYoko()
	{
		this.layerMask = 10;
	}

	public float faceNormalZ;
	public float savLocalRotX;

	public virtual void Start()
	{
		this.savLocalRotX = this.transform.localRotation.x;
		this.faceNormalZ = -0.3070654f;
	}

	public int nbhit;
	public virtual void Update()
	{
		UnityEngine.MeshCollider meshCollider = null;
		UnityEngine.Quaternion localRot = this.transform.localRotation;
		localRot.z = this.savLocalRotX + this.faceNormalZ;
		this.transform.localRotation = localRot;
		if (UnityEngine.Physics.Raycast(this.transform.position, UnityEngine.Vector3.down, out this.Hit, 2.0f))
		{
			this.nbhit++;
			meshCollider = this.Hit.collider as UnityEngine.MeshCollider;
		}
		// If the ray misses, or the collider is not a mesh with a shared mesh, faceNormalZ keeps
		// its last value.
		if (!meshCollider || !meshCollider.sharedMesh)
		{
			return;
		}
		UnityEngine.Mesh mesh = meshCollider.sharedMesh;
		UnityEngine.Vector3[] vertices = mesh.vertices;
		int[] triangles = mesh.triangles;
		UnityEngine.Vector3[] normals = mesh.normals;
		// triangles holds three vertex indices per triangle, so triangleIndex * 3 through * 3 + 2
		// select this triangle's vertex normals.
		UnityEngine.Vector3 fn0 = normals[triangles[this.Hit.triangleIndex * 3 + 0]];
		UnityEngine.Vector3 fn1 = normals[triangles[this.Hit.triangleIndex * 3 + 1]];
		UnityEngine.Vector3 fn2 = normals[triangles[this.Hit.triangleIndex * 3 + 2]];
		UnityEngine.Vector3 avgN = (fn0 + fn1 + fn2) / 3;
		avgN.Normalize();
		avgN *= -0.6f;
		// A flat face with normal (0,1,0) gives 0. A face whose normal is (0.5,0.866,0) gives 0.5
		// * -0.6 = -0.3, so faceNormalZ becomes 0.3.
		this.faceNormalZ = -avgN.x;
	}
}
