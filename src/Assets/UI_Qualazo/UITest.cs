/*
 * When the EventSystem reports a pointer click on this object, writes a log line and then invokes
 * the m_Event set in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class UITest : MonoBehaviour, IPointerClickHandler
{
    public UnityEvent m_Event;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.LogError("1111111111111111111111111");
        m_Event?.Invoke();

    }
}
