/*
 * Maps animation enum values to clip names stored in a serialized clip array. Each enum overload
 * casts its value to an int and uses it directly as the array index, so all three enums share the
 * same slots of one array.
 */
using UnityEngine;

namespace WelriLix.Module.UI.Model3D
{
		public class AnimationGroup: MonoBehaviour {
		    public enum ClipType{
		        Clip_Idle   ,Clip_Idle2    ,
		        Clip_Attack ,Clip_Attack2  ,
		        Clip_Move   ,Clip_Dash     ,
		        Clip_Damage1,Clip_Attack_Summon,
				Clip_Dizzy ,Clip_Dizzy2     ,
				Clip_Death1,Clip_Out		,
				Clip_Walk,Clip_Walk2		,Clip_Cheer ,
				Clip_Max
		    }
		    
			public enum ClipType2
			{
					Clip_None,
					Clip_Idle,
					Clip_Move,
					Clip_Show,
					Clip_Impact,
					Clip_Dizzy,
					Clip_Born,
					Clip_Death,
					Clip_Win,
					Clip_Max,
			}

		    public enum SkillClipType{
		        SClip_None,
		        SClip_Charge,
		        SClip_ChargeLoop,
		        SClip_Attack,
		        SClip_AttackLoop,
		        SClip_Recover,
		        Clip_Max
		    }

		    public AnimationClip[] clips;

		    public string GetClipName(ClipType _clipType)
		    {
		        return GetClipName((int)_clipType);
		    }

		    public string GetClipName(ClipType2 _clipType)
		    {
		        return GetClipName ((int)_clipType);
		    }

		    public string GetClipName(SkillClipType _clipType)
		    {
		        return GetClipName((int)_clipType);
		    }

		    /// <summary>
		    /// Returns the clip's name only when the index is inside the array and the slot is
		    /// filled, otherwise an empty string. For example, ClipType2.Clip_Impact is 4, the same
		    /// slot as ClipType.Clip_Move.
		    /// </summary>
		    public string GetClipName(int _clipID)
		    {
		        if(_clipID < clips.Length && _clipID >= 0 && clips[_clipID] != null)
		        {
		            return clips[_clipID].name;
		        }
		        return string.Empty;
		    }
		}
}
