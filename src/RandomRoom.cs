/*
 * Holds one room listing; CompareTo returns other.Ping - Ping, so sorting orders rooms by
 * descending ping (Ping 100 before 50) and puts null entries first.
 */
using UnityEngine;
using System;

public class RandomRoom : IComparable<RandomRoom>
{
    public int Port = 0;
    public int NumPlayers = 0;
    public int MaxPlayers = 0;
    public int Ping;
    public string NameRoom;
    public string MapName;
    public string ModeName;
    public string MasterID;
    public string Password;
    public bool NoRotation;

    void Start()
    {
    }

    public int CompareTo(RandomRoom other)
    {

        if (other == null)
            return 1;

        return other.Ping - Ping;

    }
}
