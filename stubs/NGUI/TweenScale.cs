// Plain stand-in for the NGUI TweenScale tween: a linear scale from `from` to `to` over `duration` seconds.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    public Vector3 from = new Vector3(1f, 1f, 1f);
    public Vector3 to = new Vector3(1f, 1f, 1f);
    public float duration = 1f;

    private float elapsed;

    void Update()
    {
        // Elapsed time starts at 0 before the first Update; each Update (the first too) adds deltaTime.
        elapsed += Time.deltaTime;
        float t = duration <= 0f ? 1f : elapsed / duration;
        if (t > 1f) t = 1f;
        transform.localScale = new Vector3(
            from.x + (to.x - from.x) * t,
            from.y + (to.y - from.y) * t,
            from.z + (to.z - from.z) * t);
    }
}
