/*
 * Fires when the bound character takes damage, either on every hit or only while its health is
 * below a percentage threshold passed to the constructor.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterDamagedTrigger : GameEventTrigger
    {
        int _healthPercent;

        public CharacterDamagedTrigger(int healthPercent)
        {
            HealthPercent = healthPercent;
        }

        public int HealthPercent
        {
            get { return _healthPercent; }
            set { _healthPercent = value; }
        }

        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.CharacterDamagedTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            Chara.OnTakeDamage += OnTakeDamageCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            Chara.OnTakeDamage -= OnTakeDamageCallback;
        }
        
        void OnTakeDamageCallback(object sender, DamageEventArgs e)
        {
            var health = Chara.Stats.GetStat<ActorVital>(ActorStatType.Health);
            if (CheckBaseCondition())
            {
                // HealthPercent 0 fires on any damage. Otherwise current health divided by the
                // Health stat value, times 100, must be strictly below the threshold: a computed
                // 25 fires for a threshold of 30, but not for a threshold of 25.
                if (HealthPercent == 0 || (health.CurrentValue / health.StatValue * 100) < HealthPercent)
                    TriggerEvent();
            }
                
        }
    }
}
