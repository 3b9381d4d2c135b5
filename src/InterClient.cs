using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// The client's copy of what the server sent. The network code fills it; the scripts here only
    /// read it, under a lock on the table they read.
    /// </summary>
    public class InterClient
    {
        // Server switches; "windownid" holds the List<int> of activity keys that may open.
        public Dictionary<string, object> mEnable_Window = new Dictionary<string, object>();
        public InterMap mMap = new InterMap();
        public InterCharacter mMainCharacter = new InterCharacter();
    }

    public class InterMap
    {
        // Keyed by the object's id as a decimal string.
        public Dictionary<string, ghost> mGhosts = new Dictionary<string, ghost>();
    }

    /// <summary>
    /// What the server says of one object on the map. mNamePre is its title tag.
    /// </summary>
    public class ghost
    {
        public int mRebornLevel;
        public int mLevel;
        public string mNamePre = string.Empty;
    }

    public class InterCharacter
    {
        public Dictionary<uint, InterItem> mItems = new Dictionary<uint, InterItem>();
    }

    public class InterItem
    {
        public int mPosition;
    }

    /// <summary>
    /// Item positions: the bag holds BAG_SIZE slots from BAG_BEGIN on.
    /// </summary>
    public class InterItemDef
    {
        public const int BAG_BEGIN = 100;
        public const int BAG_SIZE = 60;

        public static bool IsPosInBag(int position)
        {
            return position >= BAG_BEGIN && position < BAG_BEGIN + BAG_SIZE;
        }

        public static int BagSize()
        {
            return BAG_SIZE;
        }
    }
}
