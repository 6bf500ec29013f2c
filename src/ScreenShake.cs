using System;
using System.Collections;
using UnityEngine;
using Utility;

// This script can be used to shake the camera
// Three methods are given :
// PERIODIC_SHAKE : use the most basic sinus function to create a periodic shake
// PERLIN_SHAKE : use a 1D perlin noise to give a more chaotic shake
// RANDOM_SHAKE : use plain random values to create a quick and light shake
public class ScreenShake : MonoBehaviour
{
    public enum SHAKEMODE
    {
        PERIODIC_SHAKE,
        PERLIN_SHAKE,
        RANDOM_SHAKE
    }

    public float Duration = 0.5f;
    public float Speed = 3f;
    public float Magnitude = 0.1f;

    public Camera shakeCamera;

    public SHAKEMODE ShakeMode = SHAKEMODE.PERIODIC_SHAKE;

    public bool test = false;

    private bool isShake;

    Vector3 originalCamPos;

    int Priority = 0;

    // Define a callback EventHandler
    public event EventHandler OnShakeEnd;

    public bool IsShake
    {
        get { return isShake; }
    }

    /// <summary>
    /// Disabling stops the running shake without resetting isShake or the camera position.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }

    public void ClearCallbacks()
    {
        OnShakeEnd = null;
    }

    private void OnDestroy()
    {
        ClearCallbacks();
    }

    public void PlayShake(SHAKEMODE mode, float duration, float speed, float magnitude, int priority = 0)
    {
        // While shaking, only a request of equal or higher priority replaces the current shake.
        // Once it ends, any priority can play.
        if (isShake && priority < Priority)
            return;

        ShakeMode = mode;
        Duration = duration;
        Speed = speed;
        Magnitude = magnitude;
        Priority = priority;
        PlayShake();
    }

    public void PlayShake()
    {
        // Camera.main is used to restore the position, while Shake moves shakeCamera. The two must
        // be the same camera for the restore to land correctly.
        if (Camera.main == null)
        {
            StopAllCoroutines();
            return;
        }

        if (isShake)
        {
            Camera.main.transform.localPosition = originalCamPos;
        }

        StopAllCoroutines();
        StartCoroutine("Shake");
    }

    void Update()
    {
        if (test)
        {
            test = false;
            PlayShake();
        }
    }

    IEnumerator Shake()
    {
        if (shakeCamera == null)
            yield break;

        float elapsed = 0.0f;

        float damper = 0.0f;
        float percentComplete = 0.0f;
        float x = 0, y = 0;

        // The rest position is captured only when not already shaking, so a restarted shake never
        // saves an offset position as home.
        if (!isShake)
        {
            originalCamPos = shakeCamera.transform.localPosition;
        }

        isShake = true;

        // We randomize a bit the starting point to avoid duplicate patterns if we shake two times in a row
        float randomStartX = UnityEngine.Random.Range(-1000.0f, 1000.0f);
        float randomStartY = UnityEngine.Random.Range(-1000.0f, 1000.0f);
        float randomStart = UnityEngine.Random.Range(-1000.0f, 1000.0f);

        while (elapsed < Duration)
        {
            elapsed += Time.deltaTime;
            percentComplete = elapsed / Duration;

            switch (ShakeMode)
            {
                case SHAKEMODE.PERIODIC_SHAKE:
                    {
                        // Damper increases the periodic function to make the 
                        // screen come to a gradual rest (otherwise the camera is abruptly stoppped)
                        damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

                        // Here's the periodic function (sinus based)
                        // offset.x or y is comprised within [-1,1]
                        // Speed is the freq
                        x = Mathf.Sin(randomStartX + percentComplete * Speed);
                        y = Mathf.Cos(randomStartY + percentComplete * Speed);

                        x *= Magnitude * damper;
                        y *= Magnitude * damper;

                        break;
                    }
                case SHAKEMODE.PERLIN_SHAKE:
                    {
                        // Perlin damping starts halfway through. Periodic and random start at 75%.
                        // For example, at 75% the Perlin damper is 1 - 0.5 = 0.5.
                        damper = 1.0f - Mathf.Clamp(2.0f * percentComplete - 1.0f, 0.0f, 1.0f);
                        float t = randomStart + Speed * percentComplete;
                        // Noise output is mapped to the range -1 to 1, assuming GetNoise returns a
                        // value from 0 to 1.
                        x = Noise.GetNoise(t, 0, 0) * 2 - 1.0f;
                        y = Noise.GetNoise(0, t, 0) * 2 - 1.0f;

                        x *= Magnitude * damper;
                        y *= Magnitude * damper;
                        break;
                    }
                case SHAKEMODE.RANDOM_SHAKE:
                    {
                        damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

                        // Same as before, without the sinus function but with UnityEngine.Random.value
                        x = (UnityEngine.Random.value) * 2.0f - 1.0f;
                        y = (UnityEngine.Random.value) * 2.0f - 1.0f;
                        x *= Magnitude * damper;
                        y *= Magnitude * damper;
                        break;
                    }
            }

            Vector3 offset = new Vector3(x, y, 0);
            // The offset is added to originalCamPos so the camera jitters around its rest position.
            shakeCamera.transform.localPosition = originalCamPos + offset;
            yield return null;
        }

        isShake = false;
        shakeCamera.transform.localPosition = originalCamPos;

        // Fires only when a shake runs to the end. Shakes that are restarted or stopped by
        // disabling do not raise it.
        if (this.OnShakeEnd != null)
        {
            this.OnShakeEnd(this, null);
        }
    }
}
