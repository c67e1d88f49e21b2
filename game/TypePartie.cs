/*
 * Game mode kinds with fixed integer values: course or free mode.
 */
using System;

[Serializable]
public enum TypePartie : int
{
    Course = 0,
    FreeMode = 1,
}
