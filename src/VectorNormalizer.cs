using UnityEngine;

public static class VectorNormalizer
{
    /// <summary>
    /// The vector scaled to length 1, or zero for a zero vector.
    /// </summary>
    public static Vector2 GetNormalize01(Vector2 _vector)
    {
        return _vector.normalized;
    }
}
