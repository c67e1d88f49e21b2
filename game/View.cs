/// <summary>
/// Contract for anything that draws itself through render.
/// </summary>
public interface View
{
    void render();
}
