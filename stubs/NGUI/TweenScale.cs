// Stand-in for NGUI's TweenScale: scales its object from `from` to `to` (or back) over `duration` seconds.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.one;
    public float duration = 0.3f;
    float factor;
    bool forward;

    public void Play(bool forward)
    {
        this.forward = forward;
        enabled = true;
    }

    /// <summary>
    /// Keeps running at either end, unlike NGUI's tweener, which disables itself when a one-shot
    /// play finishes.
    /// </summary>
    void Update()
    {
        factor = Mathf.Clamp01(factor + (forward ? 1 : -1) * Time.deltaTime / duration);
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
