/*
 * Moves a Rigidbody object each frame from the Horizontal and Vertical input axes, relative to the
 * main camera on the ground plane, by setting its position directly.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RigidCharMovement : MonoBehaviour
{
    Rigidbody rigid;
    public bool enableControll;
	// Use this for initialization
	void Start ()
    {
        rigid = GetComponent<Rigidbody>();
    }

    public float turnSpeed;
    public float moveSpeed;
    Vector3 movement;
	// Update is called once per frame
	void Update ()
    {
        UpdateInput();
        if (movement.magnitude > 0)
        {
            // The target is the current position plus movement, and MoveTowards caps the step at
            // moveSpeed times deltaTime; with moveSpeed 5 and a 0.02 s frame the step is 0.1
            // unless movement is shorter.
            Vector3 newPos = Vector3.MoveTowards(transform.position, transform.position + movement, moveSpeed * Time.deltaTime);
            rigid.transform.position = newPos;
        }
    }

    private void FixedUpdate()
    {
        
    }
	
    void UpdateInput()
    {
        float hInput = Input.GetAxis("Horizontal");
        float vInput = Input.GetAxis("Vertical");
        // Axis values within 0.1 of zero count as no input and stop movement.
        if (Mathf.Abs(hInput) > 0.1f || Mathf.Abs(vInput) > 0.1f)
        {
            Vector3 camF = (Camera.main.transform.forward);
            Vector3 camR = (Camera.main.transform.right);
            camF.y = 0;
            camF.Normalize();
            camR.y = 0;
            camR.Normalize();
            // Not normalized, so diagonal input has length up to about 1.41, though the step stays
            // capped in Update.
            movement = camF * vInput + camR * hInput;
        }
        else
        {
            movement = Vector3.zero;
        }
    }
}
