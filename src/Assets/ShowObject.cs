/*
 * Shows one ZItem from showObject at a time and gives each item its saved state. On Awake each
 * item gets one character of the stored player or skateboard string from ZGameClass, chosen by
 * showType. Start repeats that and marks the item whose indext equals the selection held in
 * GameMain. ButtonAdd and ButtonReduce move showIndext within 0..Length-1 and reapply it, and
 * direction events from GameMain's player control can call them when control_Direction is set.
 * ButtonSelect sends a chosen index to target by SendMessage.
 */
using UnityEngine;

public class ShowObject : MonoBehaviour
{
    public enum ShowType
    {
        Player,
        Skateboard,
        Null,

    }

    /// <summary>
    /// Only the first instance to wake sets this, so later instances leave it pointing at the first
    /// one.
    /// </summary>
    public static ShowObject Instance;

    public GameMain gameMain;
    public ZItem[] showObject;
    public int showIndext;

    public GameObject target;
    public string functionName;
    public ShowType showType;
    public bool control_Direction = false;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        Update_State();
        if (control_Direction)
        {
            gameMain.playerControl.ControlEvent += Control_Direction_Event;
        }

    }
    void Start()
    {
        gameMain = FindObjectOfType(typeof(GameMain)) as GameMain;

        UpdateShowState();
    }

    void Update_State()
    {
        for (int i = 0; i < showObject.Length; i++)
        {
            // For ShowType.Null this stays empty and the check below skips the item, because
            // ZItem.ShowIndext parses the string as an integer.
            string state = string.Empty;
            switch (showType)
            {
                case ShowType.Player:
                    state = ZGameClass.GetPlayer(i);
                    break;
                case ShowType.Skateboard:
                    state = ZGameClass.GetSkateboard(i);
                    break;
            }
            if (showType != ShowType.Null)
            {
                showObject[i].ShowIndext(state);
            }
        }
    }
    void Update()
    {

    }
    /// <summary>
    /// Activates only the item at StateIndext and hides the rest, so an index outside the array
    /// leaves every item hidden.
    /// </summary>
    public void ShowIndext(int StateIndext)
    {
        showIndext = StateIndext;
        for (int i = 0; i < showObject.Length; i++)
        {
            if (i == StateIndext)
            {
                showObject[i].gameObject.SetActive(true);
            }
            else
            {
                showObject[i].gameObject.SetActive(false);
            }
        }
    }
    public void OnEnable()
    {
        ShowIndext(showIndext);
    }
    public void ButtonAdd()
    {
        // Stops at the last item: with 3 items and showIndext 2, the index stays 2 and ShowIndext
        // only reapplies it.
        if (showIndext < showObject.Length - 1)
        {
            showIndext += 1;
        }
        ShowIndext(showIndext);
    }
    public void ButtonReduce()
    {
        if (showIndext > 0)
        {
            showIndext -= 1;
        }
        ShowIndext(showIndext);
    }

    public void ButtonSelect(int Indext)
    {
        print("ButtonSelect:" + Indext);
        if (target != null)
        {
            target.SendMessage(functionName, Indext);
        }
    }
    public void UpdateShowState()
    {
        Update_State();
        for (int i = 0; i < showObject.Length; i++)
        {
            switch (showType)
            {
                case ShowType.Player:
                    showObject[i].SetSelect(gameMain.select_Player);
                    break;
                case ShowType.Skateboard:
                    showObject[i].SetSelect(gameMain.select_Skateboard);
                    break;
            }
        }
    }
    private void Control_Direction_Event(Control_Direction State)
    {
        Debug.LogError(State);
        switch (State)
        {
            // Left steps forward through the items and Right steps back.
            case Control_Direction.Left:
                ButtonAdd();
                break;
            case Control_Direction.Right:
                ButtonReduce();
                break;
        }
    }
}
