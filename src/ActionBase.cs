using UnityEngine;

/// <summary>
/// One step of a skill's show, a component of the skill's action object. ActionManager hands it
/// the cast (variables), runs DoAction once and UpdateAction every frame until it calls Finish.
/// </summary>
public class ActionBase : MonoBehaviour
{
    public SkillVariables variables;
    /// <summary>
    /// The step may be broken off (by its caster's death or the end of the fight).
    /// </summary>
    public bool interrupt;

    private bool finished;

    internal bool IsFinished
    {
        get { return finished; }
    }

    protected virtual void DoAction()
    {
        Finish();
    }

    protected virtual void UpdateAction(float elapse)
    {
    }

    protected void Finish()
    {
        finished = true;
    }

    internal void Play(SkillVariables skillVariables)
    {
        variables = skillVariables;
        finished = false;
        DoAction();
    }

    internal void Tick(float elapse)
    {
        if (!finished)
        {
            UpdateAction(elapse);
        }
    }
}
