/*
 * Holds one row of model configuration, parsed from a string array whose column positions are
 * looked up by header name in a dictionary. Parse fills the bundle names, group lists, size,
 * offsets, rotation, scale and effect id. It then reads five pairs of animation columns into
 * AnimationData objects, each holding a length and a list of key frame numbers.
 */
using UnityEngine;
using WelriLix.Module.Data;
using System.Collections.Generic;
using System.Globalization;
namespace WelriLix.Module.UI.Model3D
{
	public  class ModelData: ConfigSet {
		#region Fetch this data attribute;
		public string BundleName { get; private set; }

		public string VOSoundBundle { get; private set; }

		public string WeaponSoundBundle { get; private set; }

		public string[] PersonalGroup { get; private set; }

		public string[] PublicGroup { get; private set; }
		public float ModelSize { get; private set; }

		public int ModelRadius { get; private set; }
				
		public float XOffset { get; private set; }

		public float YOffset { get; private set; }
		
		public float YRotation { get; private set; }
		
		public float Scale { get; private set; }

		public int FxId { get; private set; }

		public List<AnimationData> AnimData { get; private set; }

		#endregion Fetch this data attribute;
				
		#region Parse
		/// <summary>
		/// Column 0 is always the id, and every other column is found by header name, so a missing
		/// header throws KeyNotFoundException and a malformed number throws while parsing. Floats
		/// use the invariant culture, so a dot is the decimal separator whatever the locale.
		/// </summary>
		public override void Parse(string[] itemInfoList, Dictionary<string, int> _idxOf)
		{
		Id = int.Parse(itemInfoList [0]);
		BundleName = itemInfoList [_idxOf ["Bundlename"]];
		VOSoundBundle=itemInfoList [_idxOf ["SoundBundle"]];
		WeaponSoundBundle=itemInfoList [_idxOf ["WeaponSoundBundle"]];
		// Splitting on commas always yields at least one element, so an empty cell gives a
		// one-element array holding an empty string.
		PersonalGroup = itemInfoList [_idxOf ["PersonalGroup"]].Split (',');
		PublicGroup = itemInfoList [_idxOf ["PublicGroup"]].Split (',');
		ModelSize = float.Parse (itemInfoList [_idxOf ["Modelsize"]], CultureInfo.InvariantCulture);
		ModelRadius = int.Parse (itemInfoList [_idxOf ["ModelRadius"]]);
		XOffset = float.Parse (itemInfoList [_idxOf ["Xoffset"]], CultureInfo.InvariantCulture);
		YOffset = float.Parse (itemInfoList [_idxOf ["Yoffset"]], CultureInfo.InvariantCulture);
		YRotation = float.Parse (itemInfoList [_idxOf ["Yrotation"]], CultureInfo.InvariantCulture);
		Scale = float.Parse (itemInfoList [_idxOf ["Scale"]], CultureInfo.InvariantCulture);
		FxId = int.Parse (itemInfoList [_idxOf ["FxId"]]);
		AnimData = new List<AnimationData> ();
		// The five animation pairs sit in consecutive columns starting at Attackframes. For i = 2
		// the length is read at j + 4 and the key string at j + 5.
		int j = _idxOf ["Attackframes"];
		for (int i = 0; i < 5; i++)				
				AnimData.Add (new AnimationData (int.Parse (itemInfoList [j + i * 2]), itemInfoList [j + 1 + i * 2]));
		}
		#endregion Parse
				
		#region Overrides
		public override string ToString()
		{
		return "Id: " + Id + " Name "+BundleName;
		}
		#endregion
}
public class AnimationData
		{
			public AnimationData(int length, string keys)
			{
				Length = length;
				KeyFrames = new List<int>();
				// An empty key string leaves KeyFrames empty. Otherwise each semicolon-separated
				// entry must parse as an int, so "3;7" gives [3, 7].
				if (keys == string.Empty)
					return;
				string[] keyframes = keys.Split(';');
				foreach (string keyframe in keyframes)
				{
					KeyFrames.Add(int.Parse(keyframe));
				}
			}

			public int Length { get; private set; }

			public List<int> KeyFrames { get; private set; }
		}
}
