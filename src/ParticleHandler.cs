/*
 * Plays and recycles particle effects. Static helpers attach a ParticleHandler to any object that
 * lacks one, restart its particle systems and child animator, and schedule its return to the
 * object pool. The particle list is gathered once, including inactive children, and shared by
 * play, stop, loop checks and the return job. A new schedule kills any pending job, so at most one
 * runs per handler. A destroyed system found in the list makes the handler destroy the whole
 * object instead of pooling it.
 */
using System.Collections;
using UnityEngine;
using Utility.JobSystem;
using System.Collections.Generic;

public class ParticleHandler : MonoBehaviour
{
    Animator _animator;
    ParticleSystem[] _particles;
    Job job;
    float _particleScale = 1;

    private Animator animator
    {
        get
        {
            if (_animator == null)
            {
                _animator = transform.gameObject.GetComponentInChildren<Animator>();
            }

            return _animator;
        }
    }

    /// <summary>
    /// 获取或设置或当前特效缩放
    /// </summary>
    public float Scale
    {
        get
        {
            return _particleScale;
        }
        set
        {
            _particleScale = value;
        }
    }

    private ParticleSystem[] particles
    {
        get
        {
            if (_particles == null)
            {
                // Passing true includes inactive children, so systems enabled later are still
                // played and stopped.
                _particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            }
            return _particles;
        }
        set { _particles = value; }
    }

    /// <summary>
    /// 让一个物体的粒子系统在播放完毕之后自动释放掉, 也适用于一个对象放着所有想第归地找他某个组件， 比如挂了一个mono脚本: ParticleHandler
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool AutoDestroyParticle(GameObject obj)
    {
        ParticleHandler p = obj.GetComponent<ParticleHandler>();
        if (p == null)
        {
            p = obj.AddComponent<ParticleHandler>();
        }

        return p.StartAutoDestroy();
    }

    /// <summary>
    /// 让一个对象播放其下包括自己的所有粒子系统, 一般目标（obj）上面不挂ParticleHandler脚本也可以
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static ParticleHandler Play(GameObject obj, bool autoDestory=true)
    {
        GameDebug.BeginSample("ParticleHandler.Play");

        ParticleHandler p = obj.GetComponent<ParticleHandler>();
        if (p == null)
        {
            p = obj.AddComponent<ParticleHandler>();
        }
        if (p != null)
        {
            p.Play();
            if(autoDestory)
            {
                p.StartAutoDestroy();
            }
        }

        GameDebug.EndSample();

        return p;
    }

    /// <summary>
    /// 关闭一个物体的粒子系统并在播放完毕之后自动释放掉 一般目标（obj）上面不挂ParticleHandler脚本也可以
    /// </summary>
    /// <param name="obj"></param>
    public static bool DestroyParticle(GameObject obj, bool instant = false)
    {
        if (obj == null)
        {
            return false;
        }

        ParticleHandler ph = obj.GetComponent<ParticleHandler>();
        if (ph == null)
        {
            ph = obj.AddComponent<ParticleHandler>();
        }

        if (ph == null)
        {
            return false;
        }

        // A non-instant stop lets particles fade for 0.5 s before the pool return. An instant one
        // clears and pools at once.
        return ph.StopAndDestroy(!instant?0.5f:0);
    }

    public void Clear()
    {
        // A null entry means a child system was destroyed, so the object is destroyed rather than
        // pooled. The cache is reset so the next use gathers the systems again.
        foreach (ParticleSystem ps in _particles)
        {
            if (ps == null)
            {
                _particles = null;

                Destroy(gameObject);

                return;
            }

            ps.Clear(false);
        }

        _particles = null;
        return;
    }

    public void Play()
    {
        if(animator != null)
        {
            animator.Rebind();
            animator.Play(0);
        }

        foreach (ParticleSystem ps in particles)
        {
            // false acts on this system only, since every child is already in the list.
            ps.Clear(false);
            ps.Play(false);
        }
    }

    public void SetScale(float scale)
    {
        Scale = scale;
        transform.localScale = Vector3.one * scale;
    }

    public bool IsLoop()
    {
        for (int i = 0; i < particles.Length; ++i)
        {
            if (particles[i].main.loop)
            {
                return true;
            }
        }

        return false;
    }

    public bool StopAndDestroy(float delay = 0.5f)
    {
        bool stopped = false;

        foreach (ParticleSystem ps in particles)
        {
            if (ps == null)
            {
                _particles = null;

                Destroy(gameObject);

                return true;
            }
            ps.Stop(false);
            // Becomes true once any system is stopped, so an object with no systems returns false.
            stopped = true;
        }

        if (job != null)
        {
            job.KillJob();
            job = null;
        }

        if (delay > 0)
        {
            job = Job.Make(AutoDestory(delay));
        }
        else
        {
            Clear();

            ObjectPool.ReturnObjectToPool(gameObject);
        }

        return stopped;
    }

    public bool StartAutoDestroy()
    {
        float maxdurtion = 0;
        bool isLoop = false;
        foreach (ParticleSystem ps in particles)
        {
            maxdurtion = Mathf.Max(maxdurtion, ps.main.duration);

            if (ps.main.loop)
                isLoop = true;
        }

        // Clip lengths on animator layer 0 count too. Particles of 1.5 s and 2.0 s with a 3.0 s
        // clip wait 3.0 s.
        if(animator != null)
        {
            AnimatorClipInfo[] lists = animator.GetCurrentAnimatorClipInfo(0);
            foreach (AnimatorClipInfo  aniclip in lists)
            {
                maxdurtion = Mathf.Max(aniclip.clip.length, maxdurtion);
            }
        }
            
        if (job != null)
        {
            job.KillJob();
            job = null;
        }

        // A looping effect gets no job and returns false. A non-looping effect with zero duration
        // returns true without scheduling a job.
        if (!isLoop)
        {
            if (maxdurtion > 0)
            {
                job = Job.Make(AutoDestory(maxdurtion));
            }
                
            return true;
        }

        return false;
    }

    IEnumerator AutoDestory(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // After the wait, polls every 0.5 s until every remaining system has stopped, skipping
        // destroyed ones.
        while (true)
        {
            bool stopped = true;
            foreach (ParticleSystem it in particles)
            {
                if (it == null)
                {
                    continue;
                }

                if (!it.isStopped)
                {
                    stopped = false;
                    break;
                }
            }

            if (stopped)
            {
                break;
            }

            yield return new WaitForSeconds(0.5f);
        }

        Clear();

        ObjectPool.ReturnObjectToPool(gameObject);

        job = null;
    }

    /// <summary>
    /// Kills a pending job so it cannot later return an already destroyed object to the pool.
    /// </summary>
    void OnDestroy()
    {
        if (job != null)
        {
            job.KillJob();
            job = null;
        }
    }

}
