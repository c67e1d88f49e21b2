/*
 * Destroys its own GameObject timeOut seconds after Awake, by default after 1 second. If
 * detachChildren is set, the children are unparented first, so they are not destroyed with it.
 */
using System;

[Serializable]
public class TimedObjectDestructor : UnityEngine.MonoBehaviour
{
    public float timeOut;
    public bool detachChildren;

    public TimedObjectDestructor()
    {
        timeOut = 1f;
    }

    public virtual void Awake()
    {
        // timeOut is read only here, so changing it after Awake has no effect; the method is found
        // by its name string, so renaming DestroyNow would stop the call.
        Invoke("DestroyNow", timeOut);
    }

    public virtual void DestroyNow()
    {
        if (detachChildren)
        {
            transform.DetachChildren();
        }
        UnityEngine.Object.DestroyObject(gameObject);
    }

    public virtual void Main()
    {
    }
}
