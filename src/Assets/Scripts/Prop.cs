/*
 * One pooled track object whose PropType sets its behavior. Update moves nearby cars toward the
 * player and pulls coins under the magnet. OnTriggerEnter applies the effect when the Player
 * touches it. SetUse shows or hides the object and may lay a coin arc at the goldPoint offsets,
 * drawn from the PropCenter pool. goldPoint is baked in the editor through the ShowState context
 * menu.
 */
using System;
using UnityEngine;

public class Prop : MonoBehaviour
{
    public bool isUse;

    public PropType propType;

    public MeshRenderer meshRenderer;
    public ParticleSystem showParticle;

    public Vector3 centerPoint;

    public Vector3 showState;
    public Vector3[] goldPoint;

    public int goldCount;

    public float speed;

    public PropCenter propCenter;

    public Collider collider;
    public Collider[] collider_Object;

    public Vector3 normalPoint;
    public Vector3 n_toPosition;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CheckMove();

        CheckGold();
    }

    void CheckGold() {
        if (propType != PropType.Gold)
        {
            return;
        }


        // The magnet pulls live coins whose z offset from GameMain is under 5, which includes
        // coins already behind. They move at 30 units per second, or 50 when also accelerating.
        // Only in that combined case is a coin collected once within 1 unit.
        if (propCenter.gameMain.isMagnet && isUse)
        {
            n_toPosition = transform.position - propCenter.gameMain.transform.position;
            if (n_toPosition.z < 5f)
            {
                float gSpeed = 30f;
                if (propCenter.gameMain.isMagnet && propCenter.gameMain.isAccelerate)
                {
                    gSpeed = 50f;
                    if (Mathf.Abs(n_toPosition.magnitude) < 1f)
                    {
                        propCenter.gameMain.AddGold();
                        SetUse(false);
                    }
                }
                transform.position += -n_toPosition.normalized * Time.deltaTime * gSpeed;
            }
        }


        // While accelerating, coins are held at normalPoint's height.
        if (propCenter.gameMain.isAccelerate)
        {
            Vector3 position = transform.position;
            position.y = normalPoint.y;
            transform.position = position;
        }
    }

    void CheckMove() {

        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }



        // A car moves toward -z at its speed only within 50 units of the player along z, so
        // distant cars wait.
        if (propType == PropType.Car)
        {
            float toPlayer = propCenter.player.transform.position.z - transform.position.z;

            if (Mathf.Abs(toPlayer) < 50f)
            {
                transform.position += new Vector3(0, 0, -speed * Time.deltaTime);
                
            }
        }
    }

    [ContextMenu("ShowState")]
    public void ShowState() {
        GameObject go = new GameObject();
        // Starts a temporary object at showState and rotates it about the x axis through
        // centerPoint, recording each stop relative to the prop. The arc spans twice the angle
        // between showState-centerPoint and up, split into goldCount steps. For 45 degrees and 5
        // coins each step is 18 degrees, and the first point is already one step past showState.
        goldPoint = new Vector3[goldCount];
        go.transform.position = transform.position + showState;

        Vector3 toCenterA = showState - centerPoint;
        float angleA = Vector3.Angle(toCenterA, Vector3.up) * 2f;

        float neA = angleA / goldCount;

        for (int i = 0; i < goldPoint.Length; i++)
        {
            go.transform.RotateAround(transform.position + centerPoint, Vector3.right, neA);

            goldPoint[i] = go.transform.position - transform.position;

        }
        DestroyImmediate(go);
    }

    [ContextMenu("ShowStateLine")]
    public void ShowStateLine() {
        Vector3 centerPoint = new Vector3();
    }

    void OnDrawGizmosSelected()
    {
        for (int i = 0; i < goldPoint.Length; i++)
        {
            Gizmos.DrawWireSphere(transform.position + goldPoint[i], 0.2f);
        }

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position + showState, 0.2f);
        Gizmos.DrawWireSphere(transform.position + centerPoint, 0.2f);
    }

    /// <summary>
    /// PropCenter is notified of every pickup before the effect applies.
    /// </summary>
    void OnTriggerEnter(Collider Other) {
        if (Other.tag == "Player")
        {
            if (propCenter != null)
            {
                propCenter.AddProp(propType);
            }

            switch (propType)
            {
                case PropType.Gold:
                    GameMain gameMain = Other.GetComponent<GameMain>();
                    if (gameMain != null)
                    {
                        gameMain.AddGold();
                    }
                    SetUse(false);
                    break;
                case PropType.Fly:
                    PlayerControl playerControl = Other.GetComponent<PlayerControl>();
                    if (playerControl)
                    {
                        playerControl.PropFly();
                    }
                    break;
                // Jump and Down props are obstacles: Jump always calls RandomDie, and Down does so
                // only when the player is not sliding.
                case PropType.Jump:
                    playerControl = Other.GetComponent<PlayerControl>();
                    if (playerControl)
                    {
                        playerControl.RandomDie();
                    }
                    break;
                case PropType.Down:
                    playerControl = Other.GetComponent<PlayerControl>();
                    if (playerControl)
                    {
                        if (!playerControl.isDown)
                        {
                            playerControl.RandomDie();
                        }
                    }
                    break;
                case PropType.Magnet:
                    propCenter.gameMain.SetMagnet(true, 15f);
                    SetUse(false);
                    break;
                case PropType.Accelerate:
                    propCenter.gameMain.SetAccelerate(true, 5f);
                    SetUse(false);
                    break;
                case PropType.Invincible:
                    propCenter.gameMain.SetInvincible(true, 30f);
                    SetUse(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Toggles visibility, the main and extra colliders, and the particles together.
    /// collider_Object must be a non-null array.
    /// </summary>
    public void SetUse(bool State) {
        isUse = State;

        if (meshRenderer != null)
        {

            meshRenderer.enabled = State;
        }

        if (collider != null)
        {
            collider.enabled = State;
        }

        for (int i = 0; i < collider_Object.Length; i++)
        {
            collider_Object[i].enabled = State;
        }

        if (showParticle != null)
        {
            if (State)
            {
                showParticle.Play();
            }
            else {
                showParticle.Stop();
            }
        }


        // When enabled, coins are laid at the goldPoint offsets half the time, and always for Fly
        // props.
        if (State)
        {
            float N_A = UnityEngine.Random.Range(0f, 1f);

            if (N_A < 0.5f || propType == PropType.Fly)
            {
                ShowGold();
            }
        }
    }

    public void ShowGold() {
        CheckPropCenter();

        for (int i = 0; i < goldPoint.Length; i++)
        {
            Vector3 position = transform.position + goldPoint[i];

            // Each coin is fetched and activated before the next fetch, because the pool returns
            // the first instance not in use.
            int indext = propCenter.GetPropIndext(propCenter.propPrefabs, new PropType[] { PropType.Gold }, new float[] { 1 });
            Prop prop = propCenter.GetProp(indext);
            prop.transform.position = position;
            prop.SetUse(true);

        }
    }

    public void SetPropCenter(PropCenter StateCenter) {
        propCenter = StateCenter;

        
    }

    /// <summary>
    /// Falls back to a scene search when the prop was placed without SetPropCenter.
    /// </summary>
    public void CheckPropCenter() {
        if (propCenter == null)
        {
            propCenter = FindObjectOfType(typeof(PropCenter)) as PropCenter;
        }
    }
}
