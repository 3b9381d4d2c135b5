/*
 * Helpers that change one axis of a transform's local position. Because localPosition returns a
 * copy of a struct, each builds a new Vector3 that keeps the other two axes and assigns it back.
 */
using UnityEngine;

public class TransformUtil {

    public static void SetX(Transform transform, float x)
    {
        transform.localPosition = new Vector3(
            x,
            transform.localPosition.y,
            transform.localPosition.z);
    }

    public static void SetY(Transform transform, float y)
    {
        transform.localPosition = new Vector3(
            transform.localPosition.x,
            y,
            transform.localPosition.z);
    }

    public static void SetZ(Transform transform, float z)
    {
        transform.localPosition = new Vector3(
            transform.localPosition.x,
            transform.localPosition.y,
            z);
    }
}
