/*
 * Renders one 3D model off-screen into a RenderTexture for display on a RawImage. Create makes a
 * persistent object on the ModelUI layer. Each instance is stacked 30 units above the one before
 * it, starting at y=1000. AddComponent runs Awake, which adds a child ModelUI holder and an
 * orthographic camera that culls to that layer, before SetModel picks the model. When the model
 * raises OnInitDone, OnInitModel applies offsets, yaw and camera size from ModelData, and queued
 * animations wait up to 20 seconds for that. SetHolder binds the texture to an image and sizes it
 * to the image's rect, and Update keeps the texture created and set as the camera target.
 */
using UnityEngine;
using System.Collections;
using WelriLix.Module.Data;
using UnityEngine.UI;
using WelriLix.Module.UI.Model3D;

namespace WelriLix.Module.UI.Model3D
{
    public class ModelUICamera_New : MonoBehaviour, IUI3DModel
    {
        private ModelUI m_Model;
        private const string m_LayerMask = "ModelUI";
        private Camera m_Camera;
        public RenderTexture m_Texture;
        private RawImage m_Holder;
        /// <summary>
        /// Default texture size, used until SetHolder supplies the RawImage's rect.
        /// </summary>
        private int m_TextureWidth = 250;
        private int m_TextureHeight = 400;
        /// <summary>
        /// Set by OnInitModel and polled by RealDoAnimation.
        /// </summary>
        private bool m_Inited;

        /// <summary>
        /// GetPosition places the model at half of this distance (z=15), midway inside the clip
        /// range.
        /// </summary>
        private int m_ClipFar = 30;
        private float m_CameraSize = 8f;

        /// <summary>
        /// Shared by all instances and counts every call to Create. The third instance (nCount=2)
        /// is placed at y=1000+60=1060.
        /// </summary>
        private static int nCount;

        private Transform vfxPrefab;

        private bool isActive = true; //是否激活

        /// <summary>
        /// The backing field also feeds GetPosition, so a size change moves where later GetPosition
        /// calls place the model.
        /// </summary>
        private float CameraSize
        {
            get
            {
                return m_CameraSize;
            }
            set
            {
                m_CameraSize = value;
                if (m_Camera != null)
                { 
                    m_Camera.orthographicSize = value;
                }
            }
        }

        void Awake()
        {            
            if (m_Model == null)
            {
                GameObject _go = new GameObject("Model_Holder");
                _go.layer = this.gameObject.layer;
                _go.transform.parent = this.transform;
                // m_CameraSize still holds its default of 8 here, so the position is (0, -6.4,
                // 15).
                _go.transform.localPosition = this.GetPosition(0.8f);
                _go.transform.localRotation = Quaternion.identity;
                _go.transform.localScale = Vector3.one;
                m_Model = _go.AddComponent<ModelUI>();
                // OnInitModel is run when ModelUI raises OnInitDone.
                m_Model.OnInitDone += OnInitModel;
            }

            if (m_Camera == null)
            {
                m_Camera = this.gameObject.AddComponent<Camera>();
                m_Camera.clearFlags = CameraClearFlags.SolidColor;
                // Zero alpha leaves pixels that show no model transparent in the texture.
                m_Camera.backgroundColor = new Color(0.7f, 0.7f, 0.7f, 0f);
                m_Camera.cullingMask = LayerMask.GetMask(m_LayerMask);
                m_Camera.orthographic = true;
                m_Camera.useOcclusionCulling = false;
                m_Camera.farClipPlane = m_ClipFar;
                // A lower depth means this camera renders before cameras with a higher depth.
                m_Camera.depth = -100;

                this.CameraSize = 8.0f;
            }

            if (m_Texture == null)
            {
                this.CreateTexture();
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!isActive)
            {
                return;
            }

            if (m_Camera != null)
            {
                // Each frame recreates the texture if it has been lost and reattaches it as the
                // camera target.
                this.CreateTexture();
                if (m_Texture != null)
                {
                    if (m_Camera.targetTexture != m_Texture)
                    {
                        m_Camera.targetTexture = m_Texture;
                    }
                }
            }
        }

        private void CreateTexture()
        {
            this.CreateTexture(m_TextureWidth, m_TextureHeight);
        }

        /// <summary>
        /// Handles three cases. With no texture, it creates one at the given size and binds it to
        /// the current holder. If the size differs, it releases the texture, resizes it and
        /// recreates it. If the size matches, it only recreates the texture when it has not been
        /// created.
        /// </summary>
        private void CreateTexture(int _width, int _height)
        {
            if (m_Texture == null)
            {
                m_TextureWidth = _width;
                m_TextureHeight = _height;
                m_Texture = new RenderTexture(m_TextureWidth, m_TextureHeight, 16, RenderTextureFormat.Default);
                m_Texture.autoGenerateMips = false;
                m_Texture.Create();
                // m_Holder already equals the holder, so SetHolder only assigns the texture and
                // does not resize again.
                this.SetHolder(m_Holder);
            }
            else
            {
                if (m_TextureWidth != _width || m_TextureHeight != _height)
                {
                    // Unity requires a RenderTexture to be released before its width and height
                    // are changed.
                    m_Texture.Release();
                    m_TextureWidth = _width;
                    m_TextureHeight = _height;
                    m_Texture.width = _width;
                    m_Texture.height = _height;
                    m_Texture.Create();
                }
                else
                {
                    if (!m_Texture.IsCreated())
                    {
                        m_Texture.Create();
                    }
                }
            }
        }

        public void SetModel(int _model_id)
        {
            if (m_Model != null)
            {
                m_Model.Set(_model_id);

                // For ids -1 and -2, the camera is set to 8.6 when the size is 8 and the model is
                // lowered to y=-5.6. The CameraSize field itself is left unchanged.
                if (_model_id == -1 || _model_id == -2)
                {
                    if (m_Camera != null)
                    {
                        m_Camera.orthographicSize = this.CameraSize + 0.6f;
                    }

                    m_Model.transform.localPosition = this.GetPosition(0.7f);
                }
            }
        }

        private Vector3 GetPosition(float _yBias)
        {
            // m_ClipFar / 2 is integer division: 30 gives 15.
            return Vector3.forward * (m_ClipFar / 2) + Vector3.down * (m_CameraSize * _yBias);
        }

        private void OnInitModel()
        {
            // If no ModelData exists, position and camera size are kept, but m_Inited is still set
            // so waiting animations run.
            if (m_Model != null && CD.ContainsKey<ModelData>(m_Model.m_ModelID))
            {
                ModelData _data = CD.Get<ModelData>(m_Model.m_ModelID);
                Vector3 _localPosition = m_Model.transform.localPosition;

                // Only x and y are replaced. z stays at the depth chosen by GetPosition.
                _localPosition.y = _data.YOffset;
                _localPosition.x = _data.XOffset;
                Quaternion _rot = Quaternion.Euler(Vector3.up * _data.YRotation);

                m_Model.transform.localPosition = _localPosition;
                m_Model.transform.localRotation = _rot;
                this.CameraSize = _data.Scale;
            }
            m_Inited = true;
        }

        /// <summary>
        /// The texture is assigned on every call, but the resize happens only when a different
        /// holder is passed. The cast truncates the rect, so a width of 250.7 becomes 250.
        /// </summary>
        public void SetHolder(RawImage _holder)
        {
            if (_holder != null)
            {
                _holder.texture = m_Texture;
                if (m_Holder != _holder)
                {
                    m_Holder = _holder;

                    int _width, _height;
                    Rect rect = _holder.rectTransform.rect;
                    _width = (int)rect.width;
                    _height = (int)_holder.rectTransform.rect.height;
                    this.CreateTexture(_width, _height);
                }
            }
        }

        public void DoRotate(float _rotY)
        {
            if (m_Model != null)
            {
                // Adds to the current yaw, so drag deltas accumulate.
                m_Model.transform.localEulerAngles += Vector3.up * _rotY;
            }
        }

        public void DoAnimation(AnimationGroup.ClipType2 _type, float delay)
        {
            StartCoroutine(RealDoAnimation(_type, delay));
        }

        IEnumerator RealDoAnimation(AnimationGroup.ClipType2 _type, float delay)
        {
            float timeStart = Time.realtimeSinceStartup;
            // Yields once per frame until the model is inited or 20 seconds of real time have
            // passed, then plays the animation either way. realtimeSinceStartup is unaffected by
            // timeScale.
            while (!m_Inited && Time.realtimeSinceStartup - timeStart < 20f)
            {
                yield return 1;
            }

            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }

            this.DoRealAnimation(_type);

            yield break;
        }

        private void DoRealAnimation(AnimationGroup.ClipType2 _type)
        {
            if (m_Model != null)
            {
                m_Model.DoAnimation(_type);
            }
        }

        public void LoadVFX(Transform vfxPrefab, float delay)
        {
            this.vfxPrefab = vfxPrefab;
            // Only the latest prefab is stored, so calls that are still pending when it fires all
            // spawn that prefab.
            this.Invoke("RealLoadVFX", delay);
        }

        void RealLoadVFX()
        {
            // Child 0 is the Model_Holder created in Awake, so the effect follows the model's
            // rotation.
            Transform _transModel = this.transform.GetChild(0);
            Transform _transVfx = (Transform)GameObject.Instantiate(vfxPrefab);
            _transVfx.parent = _transModel;
            _transVfx.localPosition = Vector3.zero;
            _transVfx.localRotation = Quaternion.identity;
            // Includes the root and inactive children, and moves all of them to this layer so the
            // culling mask shows them.
            foreach (Transform _child in _transVfx.GetComponentsInChildren<Transform>(true))
            {
                _child.gameObject.layer = this.gameObject.layer;
            }
        }       

        public static ModelUICamera_New Create(int _model_id)
        {
            GameObject _go = new GameObject("ModelUICamera_New");
            // Keeps the rig alive across scene loads until OnEnd destroys it.
            GameObject.DontDestroyOnLoad(_go);
            _go.layer = LayerMask.NameToLayer(m_LayerMask);
            _go.transform.localPosition = Vector3.up * 1000f + Vector3.up * (30f * nCount);

            ModelUICamera_New _cam = _go.AddComponent<ModelUICamera_New>();
            _cam.SetModel(_model_id);
            nCount++;

            return _cam;
        }


        /// <summary>
        /// Both members return null and create nothing.
        /// </summary>
        public GameObject CreateModel<T>(T chara, RenderTexture rtex)
        {
            return null;
        }
        public GameObject CreateModelByID(int charaid, RenderTexture rtex)
        {
            return null;
        }

        /// <summary>
        /// Frees the texture's GPU memory and detaches from the model and holder, but keeps the
        /// GameObject. OnEnd also destroys it.
        /// </summary>
        public void Release()
        {
            if (m_Model != null)
                m_Model.OnInitDone -= OnInitModel;
            m_Holder = null;

            if (m_Texture != null && m_Texture.IsCreated())
            {
                m_Texture.Release();
            }
        }

        void OnDestroy()
        {
            OnEnd();
        }
        public void OnEnd()
        {
            Release();
            Destroy(this.gameObject);
        }

        #region IUI3DModel interface
        public void SetActive(bool isActive)
        {
            this.isActive = isActive;
            // The camera was added to this GameObject, so this toggles the whole rig, including
            // the model holder.
            m_Camera.gameObject.SetActive(isActive);
        }

        public void RotateActor(float deltaX, bool dragging = true)
        {

        }

        public void TriggerAnimation()
        {
        }
        #endregion
    }

}
