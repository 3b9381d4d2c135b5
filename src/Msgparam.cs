namespace InterSource
{
    /// <summary>
    /// A message between the game's parts: its type code, its payload and, for window messages,
    /// its direction (0 opens, any other value closes).
    /// </summary>
    public class Msgparam
    {
        public int msgType;
        public object param;
        public int msgDirection;
    }
}
