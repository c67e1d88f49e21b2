using System;

/// <summary>
/// Holds the handler type of the menus: a delegate with no arguments and no result.
/// </summary>
[Serializable]
public class CompilerGenerated {
	public delegate void u();
}
