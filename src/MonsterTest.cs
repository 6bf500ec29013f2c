/*
 * Declares a component whose Start is empty, so attaching it changes nothing.
 */
using UnityEngine;
using GameSystem;

public class MonsterTest : MonoBehaviour
{
    void Start()
    {
    }
}
