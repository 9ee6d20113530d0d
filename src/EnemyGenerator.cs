/*
 * Waits delay seconds, then spawns count enemies. Each one is a random prefab placed at a random
 * spawn point, with a pause before the next spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    public float delay;
    public Transform[] bornPoses;
    public List<GameObject> enemies = new List<GameObject>();
    public float interval;
    public float minInterval;
    public float maxInterval;
    public int count;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        // With an empty list nothing spawns. bornPoses must have at least one entry.
        if(enemies.Count > 0)
        {
            while(count > 0)
            {
                GameObject data = enemies[Random.Range(0, enemies.Count)];
                GameObject enemy = Instantiate(data);

                enemy.transform.position = bornPoses[Random.Range(0, bornPoses.Length)].position;
                count --;

                // The pause is the fixed interval while more than 9995 spawns remain, and random
                // after that. For example, count 10000 gives four fixed pauses and then random
                // ones.
                if(count > 9995)
                {
                    yield return new WaitForSeconds(interval);
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(minInterval, maxInterval));
                }
            }
        }

    }
}
