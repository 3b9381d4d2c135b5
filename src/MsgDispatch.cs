/*
 * Keeps one static table from message name to handlers. AddListener appends, so a handler added
 * twice runs twice, and SendMsg calls the handlers in the order they were added. A name with no
 * handlers is dropped, and an error is logged only if requireReceiver is set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AFEngine
{
    public delegate void MsgHandler(object param);

    /// <summary>
    /// Hands a message to every handler added for its name.
    /// </summary>
    public class MsgDispatch
    {
        private static Dictionary<string, List<MsgHandler>> mHandlers = new Dictionary<string, List<MsgHandler>>();

        public static void AddListener(string name, MsgHandler handler)
        {
            if (!mHandlers.ContainsKey(name))
            {
                mHandlers[name] = new List<MsgHandler>();
            }
            mHandlers[name].Add(handler);
        }

        public static void SendMsg(string name, object param, bool requireReceiver)
        {
            List<MsgHandler> handlers;
            if (mHandlers.TryGetValue(name, out handlers))
            {
                // Iterating a copy lets a handler add listeners without breaking the loop; those
                // new listeners run only from the next send.
                foreach (MsgHandler handler in handlers.ToArray())
                {
                    handler(param);
                }
            }
            else if (requireReceiver)
            {
                Debug.Log("error, 消息没有接收者: " + name);
            }
        }
    }
}
