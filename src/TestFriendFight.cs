/*
 * Exposes a public click method, OnClickTestFriend, for a UI button.
 */
using UnityEngine;
public class TestFriendFight : MonoBehaviour
{

    public void OnClickTestFriend()
    {
    }
}
