/*
 * Clears props that enter its trigger and counts them per type. With an empty propType list it
 * hides any prop; otherwise it hides and counts only the listed types. Counts are loaded from
 * PlayerPrefs at Start under the enum name and written back when GameMain raises GameEnd_Event.
 */
using UnityEngine;

public class RemoveProp : MonoBehaviour
{
    public PropType[] propType;

    public int[] removeNumber;

    public GameMain gameMain;
    // Use this for initialization
    void Awake()
    {
        // Subscribed in Awake, so the handler exists before any Start runs.
        gameMain.GameEnd_Event += GameEnd;
    }

    void Start()
    {

        removeNumber = new int[propType.Length];

        for (int i = 0; i < propType.Length; i++)
        {
            removeNumber[i] = PlayerPrefs.GetInt(string.Empty + propType[i]);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        Prop prop = Other.GetComponent<Prop>();

        if (prop != null)
        {
            if (propType.Length == 0)
            {
                prop.SetUse(false);
            }

            for (int i = 0; i < propType.Length; i++)
            {
                if (prop.propType == propType[i])
                {
                    removeNumber[i]++;
                    prop.SetUse(false);
                }
            }

        }
    }

    void GameEnd() {
        for (int i = 0; i < removeNumber.Length; i++)
        {
            PlayerPrefs.SetInt(propType[i] + string.Empty, removeNumber[i]);
        }



    }

    public int GetRemoveNumber(PropType State) {
        for (int i = 0; i < propType.Length; i++)
        {
            if (propType[i] == State)
            {
                return removeNumber[i];
            }
        }


        // Types not in the list report zero.
        return 0;
    }
}
