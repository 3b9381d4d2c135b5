/// <summary>
/// Has no fields or methods; an instance carries no data.
/// </summary>
public class NetLoadData
{
}
