/*
 * Replaces the camera's near clip plane with a plane through the plane transform's position whose
 * normal points down in world space. OnPreCull builds that plane in camera space before each cull,
 * and CalculateObliqueMatrix rewrites the projection's third row so clipping happens against it.
 */
using System;
using UnityEngine;
[Serializable]
public class ObliqueNear : MonoBehaviour
{
    public Transform plane;
    public ObliqueNear()
    {
    }

    public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        // q is the clip-space frustum corner opposite the plane, taken back to camera space.
        // Scaling the plane by 2 over its dot product with q puts that corner on the far plane.
        Vector4 q = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
        Vector4 c = clipPlane * (2f / (Vector4.Dot(clipPlane, q)));
        // Indices are column-major, so 2, 6, 10 and 14 form the third row; setting it to c minus
        // the fourth row makes the near plane equal the clip plane.
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        return projection;
    }

    public virtual void OnPreCull()
    {
        Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
        Vector3 pos = worldToCameraMatrix.MultiplyPoint(plane.position);
        // The normal is world down in camera space, and w is chosen so the plane passes through
        // pos.
        Vector3 normal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        normal.Normalize();
        Vector4 clipPlane = normal;
        clipPlane[3] = -Vector3.Dot(normal, pos);
        camera.projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
    }

    public virtual void Main()
    {
    }
}
