/*
 * Spawns the track ahead of the player from pooled Prop instances. CheckCar places a car every
 * car_Interval units, with props in neighboring lanes, and CheckGold lays a five-coin row every 50
 * units. Instances are kept per prefab index in saveProp and reused by GetProp. GetPropIndext
 * picks a prefab index from a weighted choice of PropType, and AddProp passes pickups from Prop on
 * to AddPropEvent listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropCenter : MonoBehaviour
{
    public Prop[] propPrefabs;

    public PlayerControl player;

    public Vector3 farCarPoint;
    public Vector3 farGoldPoint;

    public GameMain gameMain;

    public float car_Interval;

    public float max_Car_Interval = 50;
    public float min_Car_Interval = 15;

    /// <summary>
    /// One pool per prefab index, so propPrefabs can have at most ten entries.
    /// </summary>
    public SaveProp[] saveProp = new SaveProp[10];


    // Use this for initialization
    void Start()
    {
        farCarPoint = new Vector3(player.transform.position.x, 0f, player.transform.position.z) + new Vector3(0, 0, 50);

        farGoldPoint = player.transform.position + new Vector3(0f, -0.8f, 50);

        // Update shrinks the gap by 0.5 per second from max to min; from 50 to 15 that takes about
        // 70 seconds.
        car_Interval = max_Car_Interval;
    }

    // Update is called once per frame
    void Update()
    {
        if (car_Interval > min_Car_Interval)
        {
            car_Interval += -Time.deltaTime * 0.5f;
        }
        CheckCar();

        CheckGold();

        if (Input.GetKeyDown(KeyCode.F))
        {
            // Pressing F grants the magnet for 25 seconds.
            gameMain.SetMagnet(true, 25f);
        }
    }

    public Prop GetProp(int Indext, bool State) {


        // Returns the first instance not in use, or else instantiates and pools a new one. With
        // State false the returned instance still reads as free. Callers must call SetUse(true)
        // before the next call for the same index, or they get the same object back.
        SaveProp useSave = saveProp[Indext];
        for (int i = 0; i < useSave.haveProp.Count; i++)
        {
            if (!useSave.haveProp[i].isUse)
            {
                useSave.haveProp[i].SetUse(State);
                return useSave.haveProp[i];
            }
        }

        Prop prop = Instantiate(propPrefabs[Indext]);
        prop.SetPropCenter(this);
        prop.SetUse(State);
        saveProp[Indext].haveProp.Add(prop);

        return prop;
    }

    public Prop GetProp(int Indext)
    {
        return GetProp(Indext, false);
    }

  public  void CheckCar() {
        // Spawns once the next car slot is less than 100 units ahead; the slot then moves forward
        // by car_Interval.
        if (farCarPoint.z < player.transform.position.z + 100 )
        {
            int indext = UnityEngine.Random.Range(0, 6);

            Prop prop = GetProp(indext);

            farCarPoint += new Vector3(0f, 0f, car_Interval);
            Vector3 position = farCarPoint;

            int showNumber = UnityEngine.Random.Range(0, 3);

            // Prefab 0 always takes the middle lane. The others take lane 0 or 2, since a roll of
            // 1 becomes 2.
            if (indext == 0)
            {
                showNumber = 1;
            }
            else {


                showNumber = UnityEngine.Random.Range(0, 2);
                if (showNumber == 1)
                {
                    showNumber+=1;
                }
            }

            CheckProp(showNumber, position);

            position.x = player.toObject[showNumber].transform.position.x;
            prop.transform.position = position;
            prop.SetUse(true);

        }
    }

   /// <summary>
   /// Places props at the car's z. A car in lane 0 gets one obstacle in lane 1 or 2, and a car in
   /// lane 2 gets one in lane 0 or 1. A middle car gets two picks from the wider pool, in lanes 0
   /// and 1.
   /// </summary>
   public void CheckProp(int StateIndext, Vector3 ToPosition) {
        int[] props = new int[0];
        int[] toObject = new int[0];

        if (StateIndext == 0 || StateIndext == 2)
        {
            props = new int[1];

            props[0] = GetPropIndext(propPrefabs,
                   new PropType[] { PropType.Jump, PropType.Down },
                   new float[] { 0.3f, 0.3f, 0.1f});

            

            toObject = new int[1];

            if (StateIndext == 0)
            {
                toObject[0] = UnityEngine.Random.Range(1, 1 + 2);
            }
            else {
                toObject[0] = UnityEngine.Random.Range(0, 2);
            }
           
        }
        else if (StateIndext == 1)
        {
            props = new int[2];

            props[0] = GetPropIndext(propPrefabs,
                  new PropType[] { PropType.Jump, PropType.Down, PropType.Magnet, PropType.Accelerate ,PropType.Invincible},
                  new float[] { 0.3f, 0.3f, 0.1f, 0.1f , 0.1f });

            props[1] = GetPropIndext(propPrefabs,
                new PropType[] { PropType.Jump, PropType.Down, PropType.Magnet, PropType.Accelerate, PropType.Invincible },
                new float[] { 0.3f, 0.3f, 0.1f, 0.1f , 0.1f });

            toObject = new int[] { 0, 1 };
        }


        for (int i = 0; i < props.Length; i++)
        {
            Prop prop = GetProp(props[i]);

            ToPosition.x = player.toObject[toObject[i]].transform.position.x;

            prop.transform.position = ToPosition;

            prop.SetUse(true);
        }
    }

   public void CheckGold() {
        // Each time the player comes within 50 units of the marker, the marker jumps 50 ahead and
        // a coin row is laid there.
        if (farGoldPoint.z < player.transform.position.z + 50)
        {
            farGoldPoint.z += 50;
            ShowPoint(farGoldPoint);
        }
    }

    void ShowPoint(Vector3 StartPoint) {
        Vector3 normalPointA = StartPoint;
        int value = 1;
        for (int i = 0; i < player.toObject.Length; i++)
        {
            if (farGoldPoint.x == player.toObject[i].transform.position.x)
            {
                value = i;
                break;
            }
        }

        // The lane is random. The row is five coins from prefab 9, spaced 2.5 apart over 10 units,
        // and the marker's x ends on that lane.
        value = UnityEngine.Random.Range(0, 3);

        for (int i = 0; i < 5; i++)
        {

            if (value == 0)
            {
                normalPointA.x = player.toObject[0].transform.position.x;
            }
            else if (value == 2)
            {
                normalPointA.x = player.toObject[2].transform.position.x;
            }
            else
            {
                normalPointA.x = player.toObject[1].transform.position.x;
            }

            Prop prop = GetProp(9);

            prop.transform.position = normalPointA;

            prop.SetUse(true);

            normalPointA += new Vector3(0f, 0f, 2.5f);


        }

        farGoldPoint.x = normalPointA.x;
    }

  /// <summary>
  /// Returns the distance to a Car prop hit along the ray, or -1 when nothing is hit or the hit is
  /// not a car.
  /// </summary>
  float ToCarDistance(Vector3 StartPoint, Vector3 StateDirection) {
        float count = -1;

        RaycastHit hit = RayPoint(StartPoint, StateDirection);
        if (hit.collider != null)
        {
            count = Vector3.Distance(StartPoint, hit.point);
        }
        return count;
    }

    RaycastHit RayPoint(Vector3 StatePosition, Vector3 StateDirection) {
        RaycastHit hit;
        if (Physics.Raycast(StatePosition, StateDirection, out hit, 10000000f))
        {
            Prop prop = hit.collider.GetComponent<Prop>();
            if (prop != null)
            {
                if (prop.propType == PropType.Car)
                {
                    return hit;
                }
            }
        }
        return new RaycastHit();
    }


    /// <summary>
    /// Sorts prefab indices into buckets by requested type, picks a type by running probability
    /// sum, then picks a prefab at random within that type. Example: with weights 0.3, 0.3, 0.1,
    /// 0.1, 0.1, a roll of 0.65 stops at 0.7 and gives Magnet. A roll of 0.9 or more matches no sum
    /// and keeps type 0. Each chosen type needs at least one prefab.
    /// </summary>
    public int GetPropIndext(Prop[] FormProp, PropType[] State, float[] StateProb)
    {
        List<int>[] propReslut = new List<int>[State.Length];
        for (int i = 0; i < propReslut.Length; i++)
        {
            propReslut[i] = new List<int>();
        }

        for (int i = 0; i < FormProp.Length; i++)
        {
            for (int j = 0; j < State.Length; j++)
            {
                if (FormProp[i].propType == State[j])
                {
                    propReslut[j].Add(i);
                }
            }
        }

        int indext = 0;
        float randomValueA = UnityEngine.Random.Range(0f, 1f);
        float valueA = 0;
        for (int i = 0; i < State.Length; i++)
        {
            valueA += StateProb[i];
            if (randomValueA < valueA)
            {
                indext = i;
                break;
            }
        }

        int randomValueB = UnityEngine.Random.Range(0, propReslut[indext].Count);
        return propReslut[indext][randomValueB];

    }

    public delegate void AddPropDelegate(PropType State);
    public event AddPropDelegate AddPropEvent;

    public void AddProp(PropType State) {


        if (AddPropEvent != null)
        {
            AddPropEvent(State);
        }
    }
}

[Serializable]
public class SaveProp
{
    public List<Prop> haveProp = new List<Prop>();

}
