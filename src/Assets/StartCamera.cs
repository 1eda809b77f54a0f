/*
 * Once StartGame(true) sets canMove, each frame eases the rotation toward gameRotation; the two
 * context-menu commands copy the current rotation into gameRotation or menuRotation while editing.
 */
using UnityEngine;

public class StartCamera : MonoBehaviour
{
    public Quaternion gameRotation;
    public Quaternion menuRotation;
    public bool canMove;
    public float speed = 5;
    [ContextMenu("GetRo")]
    void GetRotation()
    {
        gameRotation = transform.rotation;
    }
    [ContextMenu("GetMenu")]
    void GetMenuRotation()
    {
        menuRotation = transform.rotation;
    }
    void Start()
    {

    }
    void Update()
    {
        if (canMove)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, gameRotation, Time.deltaTime * speed);
        }
    }
    public void StartGame(bool State)
    {
        canMove = State;
    }
}
