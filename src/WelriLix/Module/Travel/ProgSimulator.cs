/*
 * Moves a fake progress value toward a ceiling that real progress sets, reporting each step
 * through a callback. Once real work is complete and the fake value reaches 1, it fires the
 * completion callback. Callers set the completion callback, call SetStart, raise the ceiling with
 * SetMax, and then call SetRealComplete. When isEnable is false, no stepping happens: values go
 * straight to the callbacks.
 */
using System;
using UnityEngine;

namespace WelriLix.Module.Travel
{
  [ExecuteInEditMode]
  public class ProgSimulator : MonoBehaviour
  {
    public static ProgSimulator instance { get; private set; }

    [SerializeField] float intervalAdd = 0.01f;
    [SerializeField] float intervalTime = 0.1f;
    [SerializeField] bool isEnable = true;

    float timeGO = 0;
    float maxRate;
    float curRate = 0;
    bool isStarted;
    bool isRealComplete = false;

    Action<float> onUpdateFakeProgCallback;
    Action onCompleteRealCallback;

    void Awake()
    {
      instance = this;
    }

    public void SetIntervalAdd(float i)
    {
      intervalAdd = i;
    }

    public void SetStart(Action<float> callback)
    {
      onUpdateFakeProgCallback = callback;
      curRate = 0;
      timeGO = 0;
      isStarted = true;
      isRealComplete = false;
    }
    void SetEnd()
    {
      isStarted = false;
      isRealComplete = false;
      curRate = 0;
      timeGO = 0;
    }

    public void SetMax(float maxRate)
    {
      this.maxRate = maxRate;
      if (!isEnable && onUpdateFakeProgCallback != null)
      {
        onUpdateFakeProgCallback(this.maxRate);
      }
    }

    public void SetCompleteCallback(Action callback)
    {
      onCompleteRealCallback = callback;
    }

    public void SetRealComplete()
    {
      maxRate = 1.0f;
      isRealComplete = true;
      if (!isEnable)
      {
        End();
      }
    }

    void End()
    {
      SetEnd();
      if(onCompleteRealCallback!= null)
      {
        onCompleteRealCallback();
      }
    }

    void Update()
    {
      if (!isEnable)
      {
        return;
      }

      // Stepping stops once curRate passes maxRate. With intervalAdd 0.01 and maxRate 0.5, it
      // halts at about 0.51 until SetMax raises the ceiling.
      if(isStarted && curRate <= maxRate)
      {
        // The tick that performs a step adds no time, so each step takes slightly longer than
        // intervalTime.
        if(timeGO >= intervalTime)
        {
          curRate += intervalAdd;
          curRate = Mathf.Clamp01(curRate);
          if (onUpdateFakeProgCallback != null)
          {
            onUpdateFakeProgCallback(curRate);
          }
          if(curRate >= 1.0f && isRealComplete)
          {
            End();
          }
          timeGO = 0;
        }
        else
        {
          timeGO += Time.deltaTime;
        }
      }
    }
  }
}
