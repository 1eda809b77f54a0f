/*
 * Drives the runner. Update reads swipes first; then, only while GameMain.GameState is Start, it
 * ramps speed, applies gravity, steers toward the target lane and moves the CharacterController.
 * The lanes are the three toObject transforms, and toIndext is the target lane from 0 to 2. Swipes
 * map to lane changes, jumps and slides, and raise ControlEvent, JumperEvent and DownEvent for
 * listeners. Car hits and calls from Prop end the run through Die, which offers the die panel
 * twice before giving up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public CharacterController controller;
    public Vector3 moveVelocity;

    public float gravityDown = 5;

    public int toIndext = 1;

    public float startSpeed = 0.3f;


    public GameObject[] toObject;

    public bool haveTouch;
    public Vector3 startPoint;

    public float jumpVelocity;

    public delegate void JumperDelegate();
    public event JumperDelegate JumperEvent;
    public delegate void DownDelegate();
    public event DownDelegate DownEvent;

    public Animation ani;
    public int touchState;

    public float maxSpeed;

    public bool isDie;

    public int endTimes;

    public GUICamera guiCamera;

    public bool isDown;
    private float downTime;

    public GameMain gameMain;

    // Use this for initialization
    void Start()
    {
        // maxSpeed is fixed here. With startSpeed 0.3 it is 0.6, which the 0.05-per-second ramp in
        // Update reaches after about 6 seconds.
        maxSpeed = startSpeed * 2;
    }

    // Update is called once per frame
    void Update()
    {
        CheckPlayerControl();

        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }

        if (startSpeed < maxSpeed)
        {
            startSpeed += Time.deltaTime * (1f / 20f);
        }

        UsGravity();

        CheckMove();

        ControllerMove();

        // The idle clip is chosen only after the current clip ends, so lane, jump and slide clips
        // play out first.
        if (!ani.isPlaying) {
            if (gameMain.isAccelerate)
            {
               
                PlayAni("Run");
            }
            else
            {
                PlayAni("Normal");
            }
        }


        // The slide flag lasts 1.5 seconds after Down. Prop reads isDown to spare a sliding player
        // from Down obstacles.
        if (isDown && Time.time > downTime) {
            isDown = false;
        
       
        }


    }
    void FixedUpdate() {
    }

    void UsGravity() {
        if (!controller.isGrounded)
        {
            moveVelocity.y -= Time.deltaTime * gravityDown;
        }
    }

    void CheckMove() {
        // A propSpeed of -1 means no override; any other value replaces the forward speed.
        moveVelocity.z = startSpeed;

        if (propSpeed != -1)
        {
            moveVelocity.z = propSpeed;
        }

        Vector3 normalPointA = transform.position - toObject[toIndext].transform.position;

        float moveA = 0f;

        // While the player is more than 0.2 units off the target lane, lateral speed equals the
        // current base speed, aimed toward that lane.
        if (Mathf.Abs(normalPointA.x) > 0.2f)
        {
            if (normalPointA.x > 0)
            {
                moveA = -startSpeed;
            }
            else {
                moveA = startSpeed;
            }
        }

        moveVelocity.x = moveA;
    }

    void ControllerMove() {
        controller.Move(moveVelocity * Time.deltaTime);

        // After the move, x snaps onto the lane once it is within 1 unit, so the player settles
        // exactly on the lane.
        if (Mathf.Abs(transform.position.x - toObject[toIndext].transform.position.x) < 1)
        {
            Vector3 position = transform.position;
            position.x = toObject[toIndext].transform.position.x;
            transform.position = position;
        }
    }

    /// <summary>
    /// touchState is 1 while pressed, 2 once a swipe has fired and 0 on release, so each press
    /// gives at most one swipe. A swipe needs more than 20 pixels from the press point, and the
    /// larger axis sets the direction.
    /// </summary>
    void CheckPlayerControl() {
        if (Input.GetMouseButtonDown(0))
        {
            touchState = 1;
        }

        if (Input.GetMouseButtonUp(0))
        {
            touchState = 0;
            haveTouch = false;
        }

        if (Input.GetMouseButton(0) && touchState != 2)
        {
            if (!haveTouch)
            {
                startPoint = Input.mousePosition;
                haveTouch = true;
            }
            else {
                Vector3 power = Input.mousePosition - startPoint;

                if (power.magnitude > 20)
                {
                    touchState = 2;
                    haveTouch = false;
                    if (Mathf.Abs(power.x) > Mathf.Abs(power.y))
                    {
                        if (power.x < 0)
                        {
                            Left();
                        }
                        else {
                            Right();
                        }
                    }
                    else {
                        if (power.y > 0)
                        {
                            Up();
                        }
                        else {
                            Down();
                        }
                    }
                }
            }
        }
    }

    void Left() {
        // ControlEvent fires before the game-state check, so listeners see swipes even outside
        // play.
        if(ControlEvent != null)
        {
            ControlEvent(Control_Direction.Left);
        }
        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }
        if (toIndext > 0)
        {
            toIndext--;
            PlayAni("Left");
        }
    }
    void Right() {
        if (ControlEvent != null)
        {
            ControlEvent(Control_Direction.Right);
        }

        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }


     

        if (toIndext < 2)
        {
            toIndext++;
            PlayAni("Right");
        }
    }
    void Up() {
        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }
        // Jumps only from the ground, so there is no double jump.
        if (controller.isGrounded)
        {
            if (JumperEvent != null)
            {
                JumperEvent();
            }

            moveVelocity.y = jumpVelocity;

            int index = UnityEngine.Random.Range(0, 2);
      
            PlayAni("Up_" + index);
        }
    }
    void Down() {
        if (GameMain.GameState != (int)GameState.Start) {
            return;
        }
        // A slide in the air pushes the player down at jump speed.
        if (!controller.isGrounded)
        {
            
            moveVelocity.y = -jumpVelocity;
        }

        if (DownEvent != null)
        {
            DownEvent();
        }

        int index = UnityEngine.Random.Range(0, 2);
        PlayAni("Down_" + index);

      
        isDown = true;
        downTime =  Time.time + 1.5f;
        
    }

   public event ControlDelegate ControlEvent;
    public delegate void ControlDelegate(Control_Direction Direction);

    public void PropFly() {
        // Twice the jump speed, applied even in the air.
        moveVelocity.y = jumpVelocity * 2;
        PlayAni("Up_2");
       
    }

   void OnControllerColliderHit(ControllerColliderHit hit) {

        Prop prop = hit.collider.GetComponent<Prop>();
        if (prop != null)
        {
            PropType propType = prop.propType;
            switch (propType)
            {
                case PropType.Car:
                    Vector3 toPlayerA = prop.transform.position - transform.position;

                    print(gameMain.isInvincible);

                    // Car hits are ignored while isRelief is set.
                    if (gameMain.isRelief)
                    {
                        return;
                    }

                    // Invincibility absorbs one hit: it is switched off, Relief is called and the
                    // shield sprite fades over two seconds.
                    if (gameMain.isInvincible)
                    {
                        gameMain.SetInvincible( false, 0f);
                        gameMain.Relief();
                        guiCamera.panel_Particle.ShowInvincible(2);
                    }
                    else
                    {
                        // A car within 2 units sideways and ahead counts as head-on and gets its
                        // own clip; other hits go to RandomDie.
                        if (Mathf.Abs(toPlayerA.x) < 2f && toPlayerA.z > 0)
                        {
                            Die("Die_2");
                        }
                        else {
                            RandomDie();
                        }
                    }
                    break;
            }
        }
    }


    public void RandomDie() {

        if (gameMain.isInvincible)
        {
            gameMain.SetInvincible(false, 0f);
            gameMain.Relief();
            guiCamera.panel_Particle.ShowInvincible(2);
        }
        else {
            string[] dieAni = { "Die_0", "Die_1", "Die_3" };
            int indext = UnityEngine.Random.Range(0, dieAni.Length);
            Die(dieAni[indext]);
        }
        
    }

    public void Die(string Name ) {
        // isDie prevents a second death. endTimes counts deaths: the first two pass 0 and 1 to the
        // die panel after one second, and the third goes straight to ButtonReliveNo.
        if (!isDie)
        {
            ZSound.zSound.StopSound("bg");
            ZSound.zSound.PlaySound("end", false, SourceType.Fx, "Sound/");

            PlayAni(Name);
            isDie = true;
            GameMain.GameState = (int)GameState.End;

            if (endTimes < 2)
            {
                StartCoroutine("DieTime", endTimes);
            }
            else {
                guiCamera.ButtonReliveNo();
            }
            endTimes++;
        }
     
    }

    IEnumerator DieTime(int StateTimes) {
        yield return new WaitForSeconds(1f);
        guiCamera.ShowDiePanel(StateTimes);

    }
    IEnumerator ChestTiem()
    {
        yield return new WaitForSeconds(1f);
        guiCamera.ShowPanelChest(true);

    }

    public void PlayAni(string Name) {


        // After death, no clip can replace the death animation.
        if (isDie)
        {
            return;
        }

        ani.Play(Name);
    }

    public void SetAni(Animation StateAni) {
        ani = StateAni;
    }

    float propSpeed = -1;

    public void SetPropSpeed(float StateSpeed) {
        propSpeed = StateSpeed;
    }

    public void SetStartSpeed(float State) {
        // Multiplies the current speed; maxSpeed keeps the value set in Start.
        startSpeed *= State;

    }
}
