using UnityEngine;

/// <summary>
/// Measures the frame rate; fps is the frames per second of real time over the last half
/// second, 0 until the first measure.
/// </summary>
public class FPSDisplay : MonoBehaviour
{
    public static float fps = 0;

    public float updateInterval = 0.5f;

    float _start = -1;
    int _frames = 0;

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        if (_start < 0)
        {
            _start = now;
            return;
        }
        _frames++;
        if (now - _start >= updateInterval)
        {
            fps = _frames / (now - _start);
            _start = now;
            _frames = 0;
        }
    }
}
