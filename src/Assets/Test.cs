/*
 * Exposes one UnityEvent to set up in the Inspector; the class itself never invokes it.
 */
using UnityEngine;
using UnityEngine.Events;
public class Test : MonoBehaviour
{

    public UnityEvent aaa;
}
