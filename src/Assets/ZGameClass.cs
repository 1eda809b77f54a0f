/*
 * Keeps per-item values for players and skateboards as strings of single characters, saved in
 * PlayerPrefs and cached in static fields. The getters load the string on first use and store a
 * 21-character default when the key is absent, then return the character at the index. The setters
 * load the string first, then replace one character through SetString, which saves the result and
 * returns it.
 */
using UnityEngine;

public class ZGameClass : MonoBehaviour
{

    public static string shop_Player = string.Empty;
    public static string shop_Skateboard = string.Empty;
    public static string GetPlayer(int Indext)
    {
        if (shop_Player == string.Empty)
        {
            shop_Player = GetString("shop_Player", "100000000000000000000");
        }
        // Indext must be between 0 and Length-1, which for the default string is 0 to 20;
        // Substring throws for anything else.
        return shop_Player.Substring(Indext, 1);
    }
    public static string SetPlayer(int Indext, string Value)
    {
        // Called only to fill the cache before the string is edited.
        GetPlayer(0);
        Debug.LogError("Player:" + shop_Player);

        shop_Player = SetString("shop_Player", shop_Player, Indext, Value);

        Debug.LogError("Player:" + shop_Player);
        return shop_Player;
    }
    public static string GetSkateboard(int Indext)
    {
        Debug.LogError("Get:shop_Skateboard:" + shop_Skateboard);
        if (shop_Skateboard == string.Empty)
        {
            shop_Skateboard = GetString("shop_Skateboard", "100000000000000000000");

        }
        Debug.LogError("Get:shop_Skateboard:" + shop_Skateboard);
        return shop_Skateboard.Substring(Indext, 1);
    }
    public static string SetSkateboard(int Indext, string Value)
    {
        GetSkateboard(0);
        Debug.LogError("shop_Skateboard:" + shop_Skateboard);
        shop_Skateboard = SetString("shop_Skateboard", shop_Skateboard, Indext, Value);
        Debug.LogError("shop_Skateboard:" + shop_Skateboard);
        return shop_Skateboard;
    }
    public static string GetString(string Name, string Defaule)
    {
        if (PlayerPrefs.HasKey(Name))
        {
            return PlayerPrefs.GetString(Name);
        }
        else
        {
            PlayerPrefs.SetString(Name, Defaule);
            return Defaule;
        }
    }
    public static string SetString(string Name, string Form, int Indext, string Value)
    {
        // Rebuilds the string around the replaced position: with Form "100", Indext 1 and Value
        // "1", str1 is "1", str2 is "0" and the result is "110". A Value longer than one character
        // makes the string longer and shifts every later index.
        string str1 = Form.Substring(0, Indext);
        string str2 = Form.Substring(Indext + 1, Form.Length - (Indext + 1));
        string str3 = str1 + Value + str2;
        PlayerPrefs.SetString(Name, str3);

        return str3;
    }
}
