/*
 * Gives each of the behaviour's targets a new buff from BuffDatabase. Each buff is linked to the
 * caster, its owner and the source skill, and it may get an overridden duration. It takes its
 * parameters either from InputParams plus level scaler bonuses or from the parent skill's first
 * BuffParam scaler. It is then added to the target's buff collection. BuffId and BuffDuration
 * round-trip through int slot 0 and float slot 0.
 */
#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class AddBuffBehaviour : SkillBehaviour
    {
        private int _buffId;
        private float _buffDuration;

        public AddBuffBehaviour()
        {

        }

        [GameParameter]
        public int BuffId
        {
            set
            {
                _buffId = value;
            }
            get
            {
                return _buffId;
            }
        }

        [GameParameter]
        public float BuffDuration
        {
            set
            {
                _buffDuration = value;
            }
            get
            {
                return _buffDuration;
            }
        }

        public override void DoPerform()
        {
            GameDebug.BeginSample("AddBuffBehaviour.DoPerform");
            base.DoPerform();

            var arr = GetTargets();

            for (int x = 0; x < arr.Count; x++)
            {
                // A separate instance is created for every target, so two targets never hold the
                // same buff object.
                var buff = BuffDatabase.CreateBuffInstance(BuffId);
                buff.Caster = ParentSkill.Caster;
                buff.Owner = arr[x];
                buff.SrcSkill = ParentSkill;

                // A BuffDuration of 0 or less keeps the duration the new instance came with.
                if (BuffDuration > 0)
                {
                    buff.Duration = BuffDuration;
                }

                if (InputParams.Count > 0)
                {
                    foreach (var input in InputParams)
                    {
                        // The bonus is the sum of all BuffParam scalers whose ComponentId equals
                        // this param id, 0 if none match; an int input of 10 with a 2.7 bonus
                        // becomes 10 + (int)2.7 = 12, since the cast truncates.
                        float addedValue = ParentSkill.GetLevelScalerValue(SkillPropertyType.BuffParam, input.ParamId);
                        // The boxed runtime type decides the branch, so ParamValue must be a boxed
                        // int or float; anything else is unboxed as float, and unboxing a double
                        // that way throws InvalidCastException.
                        if (input.ParamValue.GetType() == typeof(int))
                        {
                            int value = (int)input.ParamValue;
                            value += (int)(addedValue);
                            buff.AddParam(input.ParamId, value);
                        }
                        else
                        {
                            float value = (float)input.ParamValue;
                            value += addedValue;
                            buff.AddParam(input.ParamId, value);
                        }
                    }
                }
                else// use parent skill's level scaler!
                {
                    // GetScaler returns only the first BuffParam scaler, whose ComponentId serves
                    // as the parameter id; with none, the buff gets no extra parameters.
                    var scaler = ParentSkill.GetScaler(SkillPropertyType.BuffParam);
                    if(scaler != null)
                    {
                        buff.AddParam(scaler.ComponentId, scaler.Value);
                    }
                }

                arr[x].Buffs.AddBuff(buff);
            }

            GameDebug.EndSample();
        }

        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            BuffId = asset.GetParamInt(0);
            BuffDuration = asset.GetParamFloat(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            asset = base.MakeAsset(asset);

            asset.SetParamInt(0, BuffId);
            asset.SetParamFloat(0, BuffDuration);

            return asset;
        }

        /// <summary>
        /// Creates a throwaway buff only to preload its assets and then recycles it; an id that
        /// yields no instance is skipped.
        /// </summary>
        public override void PreloadAssets()
        {
            base.PreloadAssets();
            var buff = BuffDatabase.CreateBuffInstance(BuffId);
            if (buff != null)
            {
                buff.PreloadAssets();
                buff.Recycle();
            }
        }
    }
}
