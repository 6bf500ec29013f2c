/*
 * A Unity component whose constructor, Start and Update are all empty.
 */
using UnityEngine;

public class StgObjKillPlayer : MonoBehaviour
{
    public StgObjKillPlayer()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

}
