using UnityEngine;

/// <summary>Gives access to the Animator component of the AI object, adding one when missing.</summary>
public class AIAnimator : MonoBehaviour
{
    private Animator _aiAnimator;

    /// <summary>class constructor.</summary>
    public AIAnimator()
    {
    }

    /// <summary>Animator component getter.</summary>
    public Animator aiAnimator
    {
        get
        {
            // Looked up once and cached; Unity treats a destroyed Animator as null, so it is
            // fetched or added again.
            if (_aiAnimator == null)
            {
                _aiAnimator = GetComponent<Animator>();

                if (_aiAnimator == null)
                {
                    // Added when the object has none, so callers get an Animator without setting
                    // one up.
                    _aiAnimator = gameObject.AddComponent<Animator>();
                }
            }

            return _aiAnimator;
        }
    }

    /// <summary>Awake is called when the script instance is being loaded.</summary>
    private void Awake()
    {
    }
}
