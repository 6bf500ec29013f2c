/*
 * Draws an overlay that fills its rect except for a rectangular hole, and lets pointer input
 * through only inside that hole. The hole follows the arrow RectTransform. SetInfo,
 * SetInfo4ItemSkill or UpdatePos place and size the arrow. Every Update, DoUpdate copies the
 * arrow's anchored position and size into center and size and marks the graphic dirty, and
 * OnPopulateMesh then rebuilds the four strips around the hole. The first call to either SetInfo
 * method wires the simulate button to onNextStep2, which forwards to the guide module's
 * GoNextAndOperate.
 */
using System;
using WelriLix.Module.Guide;
using WelriLix.Module.UI;

namespace UnityEngine.UI
{
    public class GuideHollow : MaskableGraphic,ICanvasRaycastFilter
    {
        /// <summary>
        /// Hole centre and size in this graphic's local rect space. The serialized defaults are
        /// replaced by the arrow's values whenever DoUpdate finds that they differ.
        /// </summary>
        [SerializeField] Vector2 center = Vector2.zero;
        [SerializeField] Vector2 size = new Vector2(100,100);

        [SerializeField] private RectTransform arrow;
        [SerializeField] private Button simulateBtn;
        [SerializeField] private Transform hand;
        public Action onNextStep2;
        /// <summary>
        /// Shared by both SetInfo methods, so the guide handler and the button listener are
        /// attached once in total. Without it, each call would add another pair, and one click
        /// would call GoNextAndOperate several times.
        /// </summary>
        private bool _hasInit;


        /// <summary>
        /// Moves only the arrow, scaling the given centre by the UI-camera fix rate. The size is
        /// untouched, and the mesh follows on the next DoUpdate.
        /// </summary>
        public void UpdatePos(Vector2 center)
        {
            arrow.anchoredPosition = center * UIAdaptScreen.instance.GetFixRate4TransformUICamera();
        }
        /// <summary>
        /// Does the same as SetInfo, except that the arrow goes to a fixed offset that does not
        /// depend on the centre argument.
        /// </summary>
        public void SetInfo4ItemSkill(Vector2 center, Vector2 size, int handPosid)
        {
            if (!_hasInit)
            {
                _hasInit = true;
                onNextStep2 += Module_Guide.instance.GoNextAndOperate;

                if (simulateBtn != null)
                {
                    simulateBtn.onClick.AddListener((() =>
                    {
                        if (onNextStep2 != null)
                        {
                            onNextStep2();
                        }
                    }));
                }
            }

            // The fixed offset is divided by the screen scale rate. With a rate of 2, for example,
            // the arrow lands at (-134, -9).
            arrow.anchoredPosition = new Vector2(-268, -18) / UIAdaptScreen.instance.GetScaleRate();
            
            arrow.sizeDelta = size;

            if (simulateBtn != null)
            {
                simulateBtn.gameObject.SetActive(true);
            }

            if (hand != null)
            {
                // Ids 1 to 8 turn the hand in 45 degree steps, from 45 for id 1 down to -270 for
                // id 8. Any other id leaves the hand's rotation and scale as they were.
                switch (handPosid)
                {
                    case 1:
                        hand.localEulerAngles = new Vector3(0, 0, 45);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 2:
                        hand.localEulerAngles = new Vector3(0, 0, 0);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 3:
                        hand.localEulerAngles = new Vector3(0, 0, -45);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 4:
                        hand.localEulerAngles = new Vector3(0, 0, -90);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 5:
                        // Ids 5 to 7 also flip the hand's local Y scale, mirroring it while it
                        // points through the lower rotations.
                        hand.localEulerAngles = new Vector3(0, 0, -135);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 6:
                        hand.localEulerAngles = new Vector3(0, 0, -180);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 7:
                        hand.localEulerAngles = new Vector3(0, 0, -225);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 8:
                        hand.localEulerAngles = new Vector3(0, 0, -270);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike UpdatePos, this method also sets the arrow size and shows the simulate button.
        /// Callers rely on it for the first-time wiring of the button.
        /// </summary>
        public void SetInfo(Vector2 center, Vector2 size, int handPosid)
        {
            if (!_hasInit)
            {
                _hasInit = true;
                onNextStep2 += Module_Guide.instance.GoNextAndOperate;

                if (simulateBtn != null)
                {
                    simulateBtn.onClick.AddListener((() =>
                    {
                        if (onNextStep2 != null)
                        {
                            onNextStep2();
                        }
                    }));
                }
            }

            // The centre is multiplied by the fix rate here, whereas SetInfo4ItemSkill divides its
            // fixed offset by the scale rate.
            arrow.anchoredPosition = center * UIAdaptScreen.instance.GetFixRate4TransformUICamera();
            arrow.sizeDelta = size;

            if (simulateBtn != null)
            {
                simulateBtn.gameObject.SetActive(true);
            }

            if (hand != null)
            {
                switch (handPosid)
                {
                    case 1:
                        hand.localEulerAngles = new Vector3(0, 0, 45);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 2:
                        hand.localEulerAngles = new Vector3(0, 0, 0);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 3:
                        hand.localEulerAngles = new Vector3(0, 0, -45);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 4:
                        hand.localEulerAngles = new Vector3(0, 0, -90);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                    case 5:
                        hand.localEulerAngles = new Vector3(0, 0, -135);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 6:
                        hand.localEulerAngles = new Vector3(0, 0, -180);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 7:
                        hand.localEulerAngles = new Vector3(0, 0, -225);
                        hand.localScale = new Vector3(1, -1, 1);
                        break;
                    case 8:
                        hand.localEulerAngles = new Vector3(0, 0, -270);
                        hand.localScale = new Vector3(1, 1, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// The hole is redrawn only when the arrow has moved or resized since the last copy, so an
        /// unchanged frame triggers no mesh rebuild. The check is skipped while the arrow is
        /// missing.
        /// </summary>
        public void DoUpdate()
        {
            if (arrow && (center != arrow.anchoredPosition || size != arrow.sizeDelta))
            {
                center = arrow.anchoredPosition;
                size = arrow.sizeDelta;
                SetAllDirty();
            }
        }

        /// <summary>
        /// Returns false inside the arrow rect, so this graphic is not hit there and clicks reach
        /// whatever lies beneath. Everywhere else it blocks input.
        /// </summary>
        public bool IsRaycastLocationValid(Vector2 sp,Camera eventCamera)
        {
            return !RectTransformUtility.RectangleContainsScreenPoint(arrow, sp, eventCamera);
        }

        protected override void OnPopulateMesh(Mesh toFill)
        {
            // rect的四个点
            Vector4 outer = new Vector4(-rectTransform.pivot.x * rectTransform.rect.width, -rectTransform.pivot.y * rectTransform.rect.height, (1 - rectTransform.pivot.x) * rectTransform.rect.width, (1 - rectTransform.pivot.y) * rectTransform.rect.height);
            // Both vectors hold (left, bottom, right, top). With pivot (0.5, 0.5) and a 200x100
            // rect, outer is (-100, -50, 100, 50). A hole centred at (10, 0) with size 100x100
            // gives inner (-40, -50, 60, 50).
            Vector4 inner = new Vector4(center.x - size.x / 2, center.y - size.y / 2, center.x + size.x * 0.5f, center.y + size.y * 0.5f);

            // The mesh is emptied before it is wrapped, so no vertices from the previous build are
            // kept.
            toFill.Clear();

            var verts = new VertexHelper(toFill);
            
            // There are 16 vertices in four groups of four. They form a full-height left strip, a
            // top strip over the hole, a full-height right strip and a bottom strip under it,
            // which leaves the inner rect uncovered.
            UIVertex vertex = UIVertex.simpleVert;
            vertex.position = new Vector2(outer.x, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(outer.x, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, inner.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, inner.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);
            
            vertex.position = new Vector2(outer.z, outer.w);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(outer.z, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.x, inner.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, inner.y);
            vertex.color = color;
            verts.AddVert(vertex);

            vertex.position = new Vector2(inner.z, outer.y);
            vertex.color = color;
            verts.AddVert(vertex);

            // Each pair of triangles closes one group of four vertices into a quad, for the strips
            // in the order left, top, right, bottom.
            verts.AddTriangle(0, 1, 2);
            verts.AddTriangle(2, 3, 0);
            
            verts.AddTriangle(4, 5, 6);
            verts.AddTriangle(6, 7, 4);
            
            verts.AddTriangle(8, 9, 10);
            verts.AddTriangle(10, 11, 8);
            
            verts.AddTriangle(12, 13, 14);
            verts.AddTriangle(14, 15, 12);

            verts.FillMesh(toFill);
        }

        /// <summary>
        /// Polling every frame keeps the hole aligned with the arrow, including while the arrow is
        /// animated or moved by other code.
        /// </summary>
        private void Update()
        {
            DoUpdate();
        }
    }
}
