/*
 * Component with empty Start, Update and Main, so it holds no state and does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class CleanBoatToPresent : MonoBehaviour
{
    public CleanBoatToPresent()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
