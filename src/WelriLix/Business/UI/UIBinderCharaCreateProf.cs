/*
 * Runs the profession step of character creation. OnStart loads the professions and their configs
 * and builds lists that share one index (fixed font names, icons and descriptions), then shows
 * index 0. SetJobInfo clamps the index, updates the name image, description, 3D model and page
 * arrows, and writes the chosen Profession into TD for the name-and-icon step. ShowNextJob and
 * ShowPrevJob step the index, and OnEnd destroys the model's GameObject.
 */
using System.Collections.Generic;
using GameSystem;

using UnityEngine;

using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录チャラクター作成・職業選択 界面
	/// </summary>
	public class UIBinderCharaCreateProf:UIBinder
	{
		public UIBinderCharaCreateProf(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{			
		}
		
	#region ui上的信息
		CharacterStage _ui3DModle;
		/// <summary>
		/// Skips a value equal to the cached one; because the field starts at 0, a class ID of 0 on
		/// the first set is ignored. The first real value creates the stage through render image 4;
		/// later values reuse the stage with UpdateModel.
		/// </summary>
		int char3DModule { set { 
		    if(value == this._char3DModule) return ; 
		    this._char3DModule = value; 
		    if(this._ui3DModle == null){
				var go = onUpdateRImgByID(4, value, "CharacterStage");
			if (go != null)
				this._ui3DModle = go.GetComponent<CharacterStage>();
		    }else{
		    	this._ui3DModle.UpdateModel(value); 
			}
		} } int _char3DModule;
		
		string _icon { set { onUpdateImg(8, value); } }
		string _name { set { onUpdateTxt(2, value); } }
		string _nameImg { set { onUpdateTxt(10, value); } }
		string _desc { set { onUpdateTxt(3, value); } }
		string _careerNameImg { set { onUpdateImg(11, value); } } 
	#endregion
		
		int _curJobIdx;
		List<string> _jobNames;
		List<string> _jobIconNames;
		List<string> _jobDescs;
		List<Profession> _careerList;
		
		public override void OnStart()
		{
			base.OnStart();
			onUpdateTxt(1, DataParserHelper.getMessage(4595)); //しゅみうどうをきめてください
			onUpdateTxt(7, DataParserHelper.getMessage(4596)); //けってい
			onUpdateTxt(9, DataParserHelper.getMessage(4597)); //きゃんせる
			
			_careerList = UIFeatureChara.GetProfs();
			var careerTypeList = UIFeatureChara.GetCareerTypeList();
			
			// These three names are read with the same jobidx as the config-derived lists and
			// _careerList, so their order must match those lists.
			_jobNames = new List<string>() {
				"Font_charactar_profession_ZS",
				"Font_charactar_profession_CK",
				"Font_charactar_profession_FS"
			};
			
			_jobIconNames = new List<string>();
			_jobDescs = new List<string>();
			careerTypeList.ForEach(delegate (profession_config a) {
							_jobIconNames.Add(a.icon);
						});
			careerTypeList.ForEach(delegate (profession_config a) { _jobDescs.Add(a.description); });
			
			_curJobIdx = 0;
			SetJobInfo(_curJobIdx);
		}
		
		public void SetJobInfo(int jobidx)
		{
			// The clamp also writes back the field. With three entries, ShowNextJob at index 2
			// gives 3, which is clamped back to 2.
			jobidx = _curJobIdx = Mathf.Clamp(jobidx, 0, _jobIconNames.Count - 1);
			
			_careerNameImg = _jobNames[jobidx];
			if (_ui3DModle != null)
			{
				// Releases the current model before the setter reuses the same stage for the new
				// class.
				_ui3DModle.Release();
			}
			char3DModule = (int)_careerList[jobidx].CharaClass;
			_desc = _jobDescs[jobidx];
			SetPageBtnStyle();
			// The name-and-icon step reads this entry in its OnStart, so it must be set before
			// that panel opens.
			TD.obj["Login_Create-Chara_SelectCareer"] = _careerList[_curJobIdx];
		}
		
		//获取下一个
		public void ShowNextJob()
		{
			_curJobIdx++;
			SetJobInfo(_curJobIdx);
		}
		
		//获取前一个
		public void ShowPrevJob()
		{
			_curJobIdx--;
			SetJobInfo(_curJobIdx);
		}
		
		//设置表示图标
		private void SetPageBtnStyle()
		{
			// With one entry both arrows are hidden. Otherwise the last index hides 5 and shows 6,
			// the first index shows 5 and hides 6, and any middle index shows both.
			if (_jobIconNames.Count == 1)
			{
				onUpdateState(5, UIStateType.Hide);
				onUpdateState(6, UIStateType.Hide);
			}
			else if (_curJobIdx == _careerList.Count - 1)
			{
				onUpdateState(5, UIStateType.Hide);
				onUpdateState(6, UIStateType.Show);
			}
			else if (_curJobIdx == 0)
			{
				onUpdateState(5, UIStateType.Show);
				onUpdateState(6, UIStateType.Hide);
			}
			else
			{
				onUpdateState(6, UIStateType.Show);
				onUpdateState(5, UIStateType.Show);
			}
		}

		#region Btn
		public override void OnEnd()
		{
			base.OnEnd();
			if (_ui3DModle != null)
			{
				GameObject.Destroy(_ui3DModle.gameObject);
			}
		}
		
		public void Rotate3DModel(float deltaRotate)
		{
			if (_ui3DModle != null)
			{
				_ui3DModle.RotateActor(deltaRotate, true);	
			}	
		}
		
		public void PlayAnim3DModel()
		{
			if (_ui3DModle != null)
			{
				_ui3DModle.TriggerAnimation();
			}
		}
		#endregion
	}
}
