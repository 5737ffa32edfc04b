/// <summary>
/// Объект, который игрок использует клавишей E
/// </summary>
public interface InteractItem
{
    void UseObject();
}
