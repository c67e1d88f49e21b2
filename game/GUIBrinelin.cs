/// <summary>
/// Waits four seconds after the scene starts, then loads the Menu scene.
/// </summary>
[System.Serializable]
public class GUIBrinelin : UnityEngine.MonoBehaviour {
    public GUIBrinelin() {
    }
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine.
    /// </summary>
    public System.Collections.IEnumerator Start() {
        yield return new UnityEngine.WaitForSeconds(4f);
        UnityEngine.Application.LoadLevel("Menu");
    }
}
