/*
 * Switches the displayed character. ChangeShowPlayer activates one model, plays its start clip and
 * hands its Animation to PlayerControl. It then moves the shared skateboard under that character's
 * bone.
 */
using UnityEngine;

public class PlayerChange : MonoBehaviour
{
    public static PlayerChange Instance;

    public GameMain gameMain;

    public GameObject[] showPlayer;
    public GameObject[] showSkateboard;
    public GameObject[] showSkateboardBone;

    public GameObject skateboard;

    public PlayerControl playerControl;

    void Awake()
    {
        Instance = this;

        // Captured in Awake, before any reparenting, so every switch restores the board's original
        // local rotation.
        startRotation = skateboard.transform.localRotation;

    }

    // Use this for initialization
    void Start()
    {
        ChangeShowPlayer(gameMain.select_Player);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeShowPlayer(int StateIndext) {
        Debug.LogError("切换角色" + StateIndext.ToString());
        for (int i = 0; i < showPlayer.Length; i++)
        {
            if (i == StateIndext)
            {
                showPlayer[i].SetActive(true);
            }
            else {
                showPlayer[i].SetActive(false);
            }
        }

      

        // StateIndext must be valid for both showPlayer and showSkateboardBone, and the model must
        // carry an Animation component.
        Animation ani = showPlayer[StateIndext].GetComponent<Animation>();


        ani.Play(startNormal);

        playerControl.SetAni(ani);

        skateboard.transform.parent = showSkateboardBone[StateIndext].transform;
        skateboard.transform.localPosition = new Vector3(0, 0, 0);
        skateboard.transform.localRotation = startRotation;

    }

    Quaternion startRotation;

    public string startNormal = "StartNormal";
}
