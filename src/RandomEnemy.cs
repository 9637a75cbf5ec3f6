using UnityEngine;

/// <summary>
/// A spawn area; EnemyControl.Awake fills randomX and randomY from the level collider's box.
/// </summary>
[System.Serializable]
public class RandomEnemy
{
    public BoxCollider2D level;
    public Vector2 randomX;
    public Vector2 randomY;
}
