/*
 * Draws a fixed panel of immediate-mode buttons near the right edge of the screen. Each click
 * changes or fires one parameter on the Animator of the same GameObject, so its transitions can be
 * driven by hand.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class IdleChanger : MonoBehaviour
{
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        // RequireComponent ensures an Animator exists, so OnGUI uses the cached reference without
        // a null check.
        anim = GetComponent<Animator>();
    }

    void OnGUI()
    {
        GUI.Box(new Rect(Screen.width - 200, 45, 120, 350), string.Empty);
        if (GUI.Button(new Rect(Screen.width - 190, 60, 100, 20), "Hp+"))
        {
            // Reads the current value and writes it back 10 higher, so 30 becomes 40; neither
            // health button clamps the result.
            anim.SetInteger("health", anim.GetInteger("health") + 10);
        }
        if (GUI.Button(new Rect(Screen.width - 190, 90, 100, 20), "Hp-"))
        {
            anim.SetInteger("health", anim.GetInteger("health") - 10);
        }
        if (GUI.Button(new Rect(Screen.width - 190, 120, 100, 20), "Attack"))
        {
            anim.SetTrigger("attack");
        }

        if (GUI.Button(new Rect(Screen.width - 190, 150, 100, 20), "Speed+"))
        {
            anim.SetFloat("speed", anim.GetFloat("speed") + 0.1f);
        }
        if (GUI.Button(new Rect(Screen.width - 190, 180, 100, 20), "Speed-"))
        {
            anim.SetFloat("speed", anim.GetFloat("speed") - 0.1f);
        }

        if (GUI.Button(new Rect(Screen.width - 190, 210, 100, 20), "Attacking"))
        {
            anim.SetBool("attacking", true);
        }
    }
}
