/*
 * Holds the enemy pool as a singleton. Awake collects every child's EnemyControl and deactivates
 * it, GetEnemy activates a random inactive one, and ResetEnemy resets and hides them all. It also
 * owns the stair target and spawn-point lists and the numStair counter that each spawn advances.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListEnemy : MonoBehaviour
{
    public static ListEnemy instance;
    public List<Transform> targetSpawnEnemy = new List<Transform>();
    public EnemyControl currenEnemy;
    public List<Transform> listCurrentPos = new List<Transform>();
    public EnemyControl[] listEnemy;
    public int numStair;

    private void Awake()
    {
        instance = this;
        // Every child must carry an EnemyControl.
        listEnemy = new EnemyControl[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            listEnemy[i] = transform.GetChild(i).GetComponent<EnemyControl>();
            listEnemy[i].gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        

    }

    public void ResetEnemy()
    {
        for (int i = 0; i < listEnemy.Length; i++)
        {
            listEnemy[i].SetEnemy();
            listEnemy[i].gameObject.SetActive(false);
        }
    }

    public void GetEnemy()
    {
        while (true)
        {
            int rand = UnityEngine.Random.Range(0, listEnemy.Length);
            if (listEnemy[rand].gameObject.activeSelf == false)
            {
                currenEnemy = listEnemy[rand];
                currenEnemy.gameObject.SetActive(true);
                return;
            }
        }
    }
}
