/*
 * Hosts a 3D model under its own transform for display in the UI. Set must store the model id
 * before InitModel runs. InitModel reparents the given transform, reads the model's config row,
 * and finds the AnimationGroup on the child named by the first PublicGroup entry. It then
 * configures the Animation states and starts idle, caches the skinned mesh renderer, copies this
 * object's layer down the hierarchy and raises OnInitDone.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriLix.Module.Data;

/// <summary>
/// This class is a base model UI class. All the future model UI class should use this class as a super class
/// Special or Complex logic will be implemented in subclass!
/// </summary>
namespace WelriLix.Module.UI.Model3D
{
		public class ModelUI : MonoBehaviour {
				private Transform model;
				
		/// <summary>
		/// Assigned only in InitModel; while it is null, DoAnimation returns 0 and plays nothing.
		/// </summary>
		private AnimationGroup animGroup;
		public int m_ModelID;
		public void Set(int modelID)
		{
		m_ModelID = modelID;
		}

		// hold the reference to the skinned mesh renderer for hit detection ray cast
		SkinnedMeshRenderer m_ModelRenderer = null;

		// minimize the effect of callback function, by using delegate.
		public Action OnInitDone;
		#region Model

		/// <summary>
		/// A null transform does nothing, not even OnInitDone. A missing config row skips animation
		/// setup but still caches the renderer, syncs layers and raises the callback.
		/// </summary>
		public void InitModel(Transform _Transform)
		{
				if(_Transform!=null)
				{
						model = _Transform;
						model.parent = this.transform;
						model.position = this.transform.position;
						// Position is matched in world space while scale and rotation are reset
						// locally, so the model sits on this object's pivot.
						model.localScale = Vector3.one;
						model.localRotation = Quaternion.identity;
						if(CD.ContainsKey<ModelData>(m_ModelID))
						{
								if(CD.Get<ModelData>(m_ModelID).PublicGroup.Length > 0){
										if(model.FindChild(CD.Get<ModelData>(m_ModelID).PublicGroup[0])!=null)
										{
												animGroup=model.FindChild(CD.Get<ModelData>(m_ModelID).PublicGroup[0]).GetComponent<AnimationGroup>();
												if(animGroup!=null){
														Animation animation=model.GetComponentInChildren<Animation>();
														if(animation!=null){
																AnimationState state=null;
																// Loop is set as the default for every clip. Impact
																// and Show then play once on layer 1, so they take
																// precedence over the looping idle and move clips on
																// layer 0 while they run.
																animation.wrapMode = WrapMode.Loop;
																// An empty name from an unfilled slot finds no
																// state, so the following check skips it.
																state=animation[animGroup.GetClipName(AnimationGroup.ClipType2.Clip_Impact)];
																if(state){
																		state.wrapMode = WrapMode.Once;
																		state.layer = 1;
																}
																state=animation[animGroup.GetClipName(AnimationGroup.ClipType2.Clip_Show)];
																if(state){
																		state.wrapMode = WrapMode.Once;
																		state.layer = 1;
																}
																state=animation[animGroup.GetClipName(AnimationGroup.ClipType2.Clip_Idle)];
																if(state){
																		state.wrapMode = WrapMode.Loop;
																		state.layer = 0;
																}
																state=animation[animGroup.GetClipName(AnimationGroup.ClipType2.Clip_Move)];
																if(state){
																		state.wrapMode = WrapMode.Loop;
																		state.layer = 0;
																}
																animation.cullingType = AnimationCullingType.AlwaysAnimate;
														}
														// Idle is started only when nothing is already
														// playing, so a clip already running is kept.
														if(animation!=null && animation.isPlaying==false)
																DoAnimation(AnimationGroup.ClipType2.Clip_Idle);
												}
										}
										else
										{
												Debug.LogError("no AnimationGroup holder found!");
										}
								}
								else{
										Debug.LogError("ModelData : "+m_ModelID+"'s PublicGroup length is 0");
								}
						}

						
						// Cached so IntersectRay can test hits without searching the hierarchy
						// again.
						m_ModelRenderer = model.GetComponentInChildren<SkinnedMeshRenderer>();

						SyncLayer();

						if( OnInitDone != null ){
								OnInitDone();
						}
				}
		}

				/// <summary>
				/// Does nothing before a model is set. Every descendant takes this object's layer,
				/// and each light is limited to that single layer; for example, layer 5 gives a
				/// culling mask of 32.
				/// </summary>
				public void SyncLayer()
				{
						if(model!=null)
						{
								foreach (Transform i in this.GetComponentsInChildren<Transform>())
								{
										i.gameObject.layer = this.gameObject.layer;
								}

								foreach (Light i in this.GetComponentsInChildren<Light>())
								{
										i.cullingMask = 1 << this.gameObject.layer;
								}
						}

				}

		// return the state of whether the ray hits the model
		public bool IntersectRay(Ray _ray)
		{
				bool bRet = false;
				if(m_ModelRenderer!=null)
				{
						// Tests the renderer's axis-aligned world bounds, not the mesh itself, so
						// rays near the box corners can count as hits. Returns false when no
						// renderer was found.
						bRet = m_ModelRenderer.bounds.IntersectRay(_ray);
				}
				return bRet;
		}

		/// <summary>
		/// Returns the clip length in seconds and cross-fades to the clip, or returns 0 when the
		/// group, Animation component or clip is missing.
		/// </summary>
		public float DoAnimation(AnimationGroup.ClipType2 _type)
		{
				float retTime = 0;
				if(animGroup==null)
						return retTime;

				string clipName=animGroup.GetClipName(_type);
				Animation animation=model.GetComponentInChildren<Animation>();

				if(animation != null && animation[clipName] != null)
				{
						retTime=animation[clipName].length;
						animation.CrossFade(clipName);
				}
				return retTime;
		}

		public void LoadModelInMain(int _modelID,ModelUI agent)
		{
				StartCoroutine(LoadModelCoroutineInMain(_modelID,agent));
		}

		protected IEnumerator LoadModelCoroutineInMain(int _modelID,ModelUI agent)
		{
				ModelData data=CD.Get<ModelData>(_modelID);
				string bundleName=data.BundleName;
				if(string.IsNullOrEmpty(bundleName))
						yield break;

				yield return null;
		}
		#endregion

}
}
