/*
 * Keeps the coin, level, cost and other game values as public floats and carries them between
 * runs: Start loads player.json from the persistent data path when it exists, and
 * OnApplicationQuit sets daluu to 1 and writes the file back.
 */
using System.IO;
using UnityEngine;

public class gamectrl : MonoBehaviour
{
    public float daluu;
    public float chiso1 = 10;
    public float chiso2 = 5;
    public float chiso3 = 3;
    public float chiso4 = 0.5f;
    public float chiso5 = 3;
    public float lv1 = 1, lv2 = 1, lv3 = 1, lv4 = 1, lv5 = 1;
    public float needcoin1 = 500, needcoin2 = 500, needcoin3 = 500, needcoin4 = 500, needcoin5 = 500;
    public float maxtheluc = 10;
    public float theluc = 10;
    public float coin;
    public float haocampointnv1, haocampointnv2, haocampointnv3, haocampointnv4, haocampointnv5, haocampointnv6;

    void Start()
    {
        string path = Application.persistentDataPath + "/player.json";
        if (File.Exists(path))
        {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
            foreach (var field in typeof(PlayerData).GetFields())
                typeof(gamectrl).GetField(field.Name).SetValue(this, field.GetValue(data));
        }
    }

    void OnApplicationQuit()
    {
        this.daluu = 1;
        File.WriteAllText(Application.persistentDataPath + "/player.json", JsonUtility.ToJson(new PlayerData(this)));
    }
}
