/// <summary>
/// Handles one type of UI message; UIMsgReceive keeps one deal for each type code.
/// </summary>
public interface IMsgDeal
{
    void Deal(InterSource.Msgparam msg);
}
