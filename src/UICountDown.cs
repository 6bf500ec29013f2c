/*
 * Holds a countdown text and an animator, and hides the animator's object when the component
 * starts.
 */
using UnityEngine;
using GameSystem;
using UnityEngine.UI;

public class UICountDown : MonoBehaviour
{

    public Text countDownText = null;
    public Animator animator = null;

    void Start()
    {
       
        animator.gameObject.SetActive(false);
    }


    private void OnCountDownCallback(object sender, GameOverCountDownEventArgs args)
    {
    }
}
