// Stand-in for UnityEngine.RectTransformUtility: hit tests of screen points against RectTransforms.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>Casts the point along the camera's forward axis (into the screen when cam is null, as for an
        /// overlay canvas) onto the rect's plane and tests it against the rect.</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            var ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
            var normal = rect.rotation * Vector3.forward;
            var facing = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(facing) < 1e-6f) return false;
            var hit = ray.origin + ray.direction * (Vector3.Dot(rect.position - ray.origin, normal) / facing);
            return rect.rect.Contains(rect.InverseTransformPoint(hit));
        }
    }
}
