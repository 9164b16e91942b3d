/*
 * Applies buffs to the player and to the enemies currently on the map. Some are permanent stat
 * changes, while the timed ones schedule an off method BuffTime seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffsController : MonoBehaviour
{
    public PlayerController player;
    public WaveManagerv2 wavemanager;
    const int BuffTime = 5;
    /// <summary>
    /// The enemies each running slowdown took 0.25 from, once for each slowdown; its off call gives
    /// the 0.25 back to those alone.
    /// </summary>
    List<GameObject> slowed = new List<GameObject>();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    //Aplykace Buffuu
    public void DoubleDamage()
    {
        this.Invoke(DoubleDamageOff, BuffTime);
    }
    void DoubleDamageOff()
    {
    }

    /// <summary>
    /// Only enemies present now are slowed. With animation speed 1, one slowdown gives 0.75, and
    /// two overlapping ones give 0.5.
    /// </summary>
    public void EnemySlowDown()
    {
        for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++)
        {
            if (wavemanager.EnemysOnMap[i] != null)
            {
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().anim.speed -= (float)0.25;
                slowed.Add(wavemanager.EnemysOnMap[i]);
            }
        }
        this.Invoke(EnemySlowDownOff, BuffTime);
    }
    /// <summary>
    /// Each call gives back one 0.25 to each listed enemy still on the map, so in the example 0.5
    /// becomes 0.75 and then 1 again.
    /// </summary>
    void EnemySlowDownOff()
    {
        for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++)
        {
            if (wavemanager.EnemysOnMap[i] != null && slowed.Remove(wavemanager.EnemysOnMap[i]))
            {
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().anim.speed += (float)0.25;
            }
        }
    }

    /// <summary>
    /// Current and maximum rise by the same amount, so the ratio between them shifts but current
    /// never exceeds max through this call.
    /// </summary>
    public void Armor()
    {
        player.ARMOR += 5;
        player.ARMORMAX += 5;
    }
    public void HP()
    {
        player.HP += 10;
        player.HPMAX += 10;
    }
    public void AirStrike()
    {
        for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++)
        {
            if (wavemanager.EnemysOnMap[i] != null)
            {
                // Halves each living enemy's HP, for example 30 becomes 15.
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().HP /= 2;
            }
        }
    }
    public void DoubleMagazine()
    {
        this.Invoke(DoubleMagazineOff, BuffTime);
    }
    void DoubleMagazineOff()
    {

    }
}
