/*
 * Declares shared enums: the Bg and Fx audio categories used by ZSound, prop and item kinds, the
 * four control directions that ShowObject handles, and the overall game state.
 */
using UnityEngine;

public enum SourceType
{
    Bg,
    Fx,
}
public enum PropType
{
    Gold,
    Car,
    Down,
    Jump,
    Fly,
    Magnet,
    Accelerate,
    Invincible,
}
public enum ItemId
{
    item1,
    item2,
    item3,
    item4,
    item5,
    item6,
    item7,
    item8,
    item9
}
public enum Control_Direction
{
    Up,
    Down,
    Left,
    Right,
}
public enum GameState
{
    Menu,
    Start,
    End,
}
