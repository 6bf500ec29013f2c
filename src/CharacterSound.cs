/*
 * Plays a character's swing, hit, parry and death sounds through AudioManager by picking a random
 * FMOD event name from the matching array. Start finds the owning Actor, subscribes to its
 * character's cast and death events (waiting for OnCharacterSet if no character is attached yet),
 * and subscribes to the shared SkillCalculator result event, which reports results for every
 * character. The skill handlers therefore act only on normal attacks cast by this actor's own
 * character.
 */
using UnityEngine;
using GameSystem.SkillSystem;
using GameSystem;

public class CharacterSound : MonoBehaviour 
{
    public Actor actor;

    public AudioSource[] swingSounds;
    public AudioSource[] hitSounds;
    public AudioSource[] parrySounds;
    public AudioSource[] dieSounds;

    public string[] swingSounds_FmodEvent;
    public string[] hitSounds_FmodEvent;
    public string[] parrySounds_FmodEvent;
    public string[] dieSounds_FmodEvent;

    void Start()
    {
        if (actor == null)
        {
            // An actor must be assigned or found here, since actor.Chara is read right after;
            // GetComponentInParent also checks this GameObject itself.
            actor = gameObject.GetComponentInParent<GameSystem.Actor>();
        }

        if (actor.Chara == null)
        {
            actor.OnCharacterSet += OnCharacterSetCallback;
        }
        else
        {
            BindCharacterCallbacks();
        }

        SkillCalculator.Instance.OnResult += OnResultCallback;
    }

    void OnDestroy()
    {
        // Removes only the SkillCalculator subscription; the character events bound in
        // BindCharacterCallbacks are not removed here.
        SkillCalculator.Instance.OnResult -= OnResultCallback;
    }

    void OnResultCallback(object sender, SkillResultArgs e)
    {
        // Only Hit and Parry results play anything; other result types fall through.
        switch (e.Result.ResultType)
        {
            case SkillResultType.Hit:
                OnHitEnemyCallback(sender, e);
                break;
            case SkillResultType.Parry:
                OnParryCallback(sender, e);
                break;
        }
    }

    void BindCharacterCallbacks()
    {
        actor.Chara.OnCastSkill += OnCastSkillCallback;
        actor.Chara.OnCharacterDie += OnCharacterDieCallback;
    }

    void OnCharacterSetCallback(object sender, CharacterEventArgs args)
    {
        BindCharacterCallbacks();
    }

    void OnCharacterDieCallback(object sender, CharacterEventArgs args)
    {
        PlayRandomSound(dieSounds_FmodEvent);
    }

    void OnHitEnemyCallback(object sender, SkillResultArgs args)
    {
        // Hit results identify the attacker through FinalDamage.SourceSkill, while parry results
        // use Result.skill.
        if (args.Result.FinalDamage.SourceSkill.Caster == actor.Chara &&
           args.Result.FinalDamage.SourceSkill.SkillType == SkillType.NormalAttck)
        {
            PlayRandomSound(hitSounds_FmodEvent);
        }
    }

    void OnParryCallback(object sender, SkillResultArgs args)
    {
        if (args.Result.skill.Caster == actor.Chara && args.Result.skill.SkillType == SkillType.NormalAttck)
        {
            PlayRandomSound(parrySounds_FmodEvent);
        }
    }

    void OnCastSkillCallback(object sender, SkillCastEventArgs args)
    {
        if (args.skill.Caster == actor.Chara && args.skill.SkillType == SkillType.NormalAttck)
        {
            PlayRandomSound(swingSounds_FmodEvent);
        }
    }

    void PlayRandomSound(AudioSource[] sounds)
    {
        if (sounds.Length <= 0)
        {
            return;
        }

        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length-1.
        int index = Random.Range(0, sounds.Length);
        sounds[index].Play();
    }

    void PlayRandomSound(string[] sounds)
    {
        if (sounds.Length <= 0)
            return;

        int index = Random.Range(0, sounds.Length);
        // Plays at the actor's position, not at this component's position.
        AudioManager.Instance.PlaySE(sounds[index], actor.transform.position);
    }
}
