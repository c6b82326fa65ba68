/*
 * Plain data for a monster's table index, level, size and added speed.
 */
using UnityEngine;

public class MonsterData
{
    public float addSpeed;
    public int tableIndex = 1;
    public int level = 1;
    public float size = 1f;
}
