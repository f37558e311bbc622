/*
 * Stores the very array given to AssignEnemies, and each call replaces the last.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject[] Enemies;

    public void AssignEnemies(GameObject[] enemies)
    {
        Enemies = enemies;
    }
}
