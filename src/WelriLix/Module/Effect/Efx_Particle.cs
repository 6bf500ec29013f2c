/*
 * Plays the particle systems under this object according to endTyp. The Loop type starts looping
 * playback in Awake and on each Play. The once types show con, wait delay seconds, play every
 * child system once, wait duration seconds, then hide con for Once_Hide or destroy it for
 * Once_Destroy.
 */
using System.Collections;
using UnityEngine;

namespace WelriLix.Module.Effect
{
    public class Efx_Particle : MonoBehaviour, IEfx
    {
        [SerializeField] private EfxEndTyp endTyp;
        [SerializeField] private float delay;

        [SerializeField] private GameObject con;

        [SerializeField] private float duration = 0.1f;

        private void Awake()
        {
            if (con == null)
            {
                // con defaults to this object, so hiding or destroying it also stops this
                // component's own coroutine.
                con = gameObject;
            }
            
            //1次性，隐藏后，再外部再次调用IEfx.Play会显示出来
            if (endTyp == EfxEndTyp.Once_Hide)
            {
                // playOnAwake is turned off so that reactivating con does not start the systems
                // before the delay. Play_delay starts them instead.
                ParticleSystem[] psArr = GetComponentsInChildren<ParticleSystem>(true);
                foreach (var p in psArr)
                {
                    var main = p.main;
                    main.playOnAwake = false;
                }

                con.SetActive(false);
            }
            else if (endTyp == EfxEndTyp.Loop)
            {
                Play();
            }
        }

        public void Play() //当为播放一次的enfTyp时，必须隐藏了，才能再次播放，否则没效果
        {
            if (endTyp == EfxEndTyp.Loop)
            {
                PlayLoop();
            }
            else
            {
                PlayOnce();
            }
        }

        private void PlayLoop()
        {
            ParticleSystem[] psArr = GetComponentsInChildren<ParticleSystem>(true);
            foreach (var p in psArr)
            {
                p.loop = true;
                p.Play(true);
            }
        }

        private void PlayOnce()
        {
            if (con == null)
            {
                // If con is still unset, Awake is run to fill it before it is shown.
                Awake();
            }

            con.SetActive(true);

            // StartCoroutine needs an active object, so an inactive parent leaves con shown but
            // its particles unplayed.
            if (con.activeInHierarchy)
            {
                StartCoroutine(wait_fortime());
            }
        }
        
        private IEnumerator wait_fortime() //特效播放器
        {
            yield return new WaitForSeconds(delay);
            Play_delay();
            yield return new WaitForSeconds(duration);
            if (endTyp == EfxEndTyp.Once_Hide)
            {
                con.SetActive(false);
            }
            else if (endTyp == EfxEndTyp.Once_Destroy)
            {
                Destroy(con);
            }
        }

        private void Play_delay()
        {
            ParticleSystem[] psArr = GetComponentsInChildren<ParticleSystem>(true);
            foreach (var p in psArr)
            {
                p.loop = false;
                p.Play(true);
            }
        }
    }
}
