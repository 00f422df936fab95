/*
 * A serializable snapshot of a gamectrl's values. The constructor copies coin, theluc, maxtheluc,
 * the six haocampointnv values, daluu, and the five chiso, lv and needcoin values into matching
 * public float fields. Being marked Serializable, an instance can be handed to a serializer as a
 * plain data object.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public float daluu;
    public float chiso1;
    public float chiso2;
    public float chiso3;
    public float chiso4;
    public float chiso5;
    public float lv1;
    public float lv2;
    public float lv3;
    public float lv4;
    public float lv5;
    public float needcoin1;
    public float needcoin2;
    public float needcoin3;
    public float needcoin4;
    public float needcoin5;
    public float maxtheluc;
    public float theluc;
    public float coin;
    public float haocampointnv1;
    public float haocampointnv2;
    public float haocampointnv3;
    public float haocampointnv4;
    public float haocampointnv5;
    public float haocampointnv6;
  /// <summary>
  /// Reads every value once, at construction. Since all fields are floats, later changes on the
  /// gamectrl do not reach an existing PlayerData; a new one has to be built for each snapshot.
  /// </summary>
  public PlayerData(gamectrl gamectrl)
    {
        coin = gamectrl.coin;
        theluc = gamectrl.theluc;
        maxtheluc = gamectrl.maxtheluc;
        haocampointnv1=gamectrl.haocampointnv1;
        haocampointnv2 = gamectrl.haocampointnv2;
        haocampointnv3 = gamectrl.haocampointnv3;
        haocampointnv4 = gamectrl.haocampointnv4;
        haocampointnv5 = gamectrl.haocampointnv5;
        haocampointnv6 = gamectrl.haocampointnv6;
        chiso1 = gamectrl.chiso1;
        chiso2 = gamectrl.chiso2;
        chiso3 = gamectrl.chiso3;
        chiso4 = gamectrl.chiso4;
        chiso5 = gamectrl.chiso5;
        needcoin1 = gamectrl.needcoin1;
        needcoin2 = gamectrl.needcoin2;
        needcoin3 = gamectrl.needcoin3;
        needcoin4 = gamectrl.needcoin4;
        needcoin5 = gamectrl.needcoin5;
        lv1 = gamectrl.lv1;
        lv2 = gamectrl.lv2;
        lv3 = gamectrl.lv3;
        lv4 = gamectrl.lv4;
        lv5 = gamectrl.lv5;
        daluu = gamectrl.daluu;
    }
}
