/// <summary>
/// Contract for a game mode: launch, courses, boat choice, players.
/// </summary>
public interface IPartie
{
    string Launch();
    void addCourse(Course c);
    void setChoixBoatPlayer(int b);
    void addPlayers(Players p);
    IPartie getPartie();
}
